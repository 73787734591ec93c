/*
 * Lets the player drag a puzzle tile along one axis and snaps it into tagged slots. Start
 * registers the drag callbacks on the EventTrigger. Trigger events claim or release a
 * GestorSlotGenerador and adjust managerPuzzle.fichasCorrectas when the tile's arrow matches the
 * slot's direction, completing the puzzle at 10. FixedUpdate sweeps a ray over each physics step,
 * so a step longer than the tile's smallest half-extent still detects slots it crossed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MoverFichaGenerador : MonoBehaviour {
	[SerializeField] private GestorPuzzleGenerador managerPuzzle;
	[SerializeField] private string direccionFlecha;
	char ejeMovimiento;
	GestorSlotGenerador slotActual;
	GestorSlotGenerador slotAnterior;
	Transform tr;
	Vector3 dragDirection;
	Vector3 startDragDirection;
	Vector3 centerCol;
	Vector3 mousePos;
	Vector3 startPos;
	bool selectDirection;
	bool verificandoPunto;
	bool moviendoFicha;
	float z;
	float y;


	//seguro de recorrido ficha
	LayerMask layerMask;
	public float skinWidth = .1f;
	float minimumExtent;
	float partialExtent;
	float sqrMinimumExtent;
	Vector3 previousPosition;
	Rigidbody myRigidbody;
	Collider myCollider;                     

	void Awake(){
		tr = GetComponent<Transform> ();
		myRigidbody = GetComponent<Rigidbody>();
		myCollider = GetComponent<Collider>();
		// 4096 is 1 << 12, so the sweep hits only layer 12.
		layerMask = 4096;
		previousPosition = myRigidbody.position;
		// Smallest half-size of the collider. With skinWidth 0.1 and an extent of 0.5,
		// partialExtent is 0.45 and sqrMinimumExtent is 0.25.
		minimumExtent = Mathf.Min(Mathf.Min(myCollider.bounds.extents.x, myCollider.bounds.extents.y), myCollider.bounds.extents.z);
		partialExtent = minimumExtent * (1.0f - skinWidth);
		sqrMinimumExtent = minimumExtent * minimumExtent;
	}

	void Start(){
		centerCol = GetComponent<BoxCollider> ().bounds.center;
		EventTrigger trigger =GetComponent<EventTrigger> ();
		EventTrigger.Entry beginDrag = new EventTrigger.Entry ();  //comenzar a arrastrar ficha
		beginDrag.eventID = EventTriggerType.BeginDrag;
		beginDrag.callback.AddListener ((BaseEventData data) => {OnBeginDragDelegate ((PointerEventData)data);});
		trigger.triggers.Add (beginDrag);
		EventTrigger.Entry onDrag = new EventTrigger.Entry ();			 //arrastrando ficha
		onDrag.eventID =  EventTriggerType.Drag;
		onDrag.callback.AddListener ((data) => {OnDragDelegate ((PointerEventData)data);});
		trigger.triggers.Add (onDrag);
		EventTrigger.Entry endDrag = new EventTrigger.Entry ();		//dejas de arrastrar la ficha
		endDrag.eventID =  EventTriggerType.EndDrag ;
		endDrag.callback.AddListener ((data) => {OnEndDragDelegate ((PointerEventData)data);});
		trigger.triggers.Add (endDrag); 

	}
		
	//Funcion ejecutada por el drag and drop
	public void OnBeginDragDelegate(PointerEventData data){
		if (managerPuzzle.PuzzleActivo){
			moviendoFicha = true;
			verificandoPunto = false;
			startDragDirection = new Vector3 (data.position.x,data.position.y,1);
			startPos = tr.position;
			// Remembering the slot left behind gives OnEndDragDelegate and OnTriggerEnter a place
			// to send the tile back.
			slotAnterior = slotActual;
		}
	}

	public void OnDragDelegate(PointerEventData data){
		if (managerPuzzle.PuzzleActivo) {
			// The z of 0.5 is the distance from eventsCam at which the pointer is placed in world
			// space.
			dragDirection = new Vector3 (data.position.x, data.position.y, .5f);
			mousePos = managerPuzzle.eventsCam.ScreenToWorldPoint (dragDirection);
			//arrastrar objeto
			float difX = dragDirection.x - startDragDirection.x;
			float difY = dragDirection.y - startDragDirection.y;
			// The axis is fixed by the first drag event in which one component dominates; for
			// example, a move from (100,100) to (130,110) locks x. On a tie neither branch fires,
			// and the else below moves along y.
			if (Mathf.Abs (difY) > Mathf.Abs (difX) && !selectDirection) {
				selectDirection = true;
				ejeMovimiento = 'y';
			} 

			if (Mathf.Abs (difX) > Mathf.Abs (difY) && !selectDirection) {
				selectDirection = true;
				ejeMovimiento = 'x';
			}
			// Once a slot is reached, verificandoPunto stops the tile following the pointer for
			// the rest of the drag.
			if (!verificandoPunto) {
				if (ejeMovimiento == 'x') {
					tr.position = new Vector3 (mousePos.x, startPos.y, tr.position.z);
				} else {
					tr.position = new Vector3 (startPos.x, mousePos.y,tr.position.z);
				}
			}
		}
	}

	public void OnEndDragDelegate(PointerEventData data){
		// Only a drag that began while the puzzle was active moved the tile.
		if (!verificandoPunto && moviendoFicha) {
			tr.position = slotAnterior.transform.position;
		}
		moviendoFicha = false;
		selectDirection = false;
	}
	//interacciones con slots que pueden llevar fichas
	void OnTriggerEnter(Collider col){
		if (col.CompareTag("FichaPuzzle")) {
			if (moviendoFicha) {
				verificandoPunto = true;
			}
			slotActual = col.GetComponent<GestorSlotGenerador> ();
			// Snapping does not require a drag, so an overlap outside a drag also claims the slot.
			// The sound plays only while the puzzle is active.
			if (slotActual.fichaActual == null) {
				tr.position = col.transform.position;
				slotActual.fichaActual = this;
				if (managerPuzzle.PuzzleActivo) {
					managerPuzzle.playSounds (0);
				}
				if (direccionFlecha == slotActual.direccionSlot) {
					managerPuzzle.fichasCorrectas ++;
				}
				// Ten correct arrows complete the puzzle, and this check runs only when a free
				// slot is claimed.
				if (managerPuzzle.fichasCorrectas>=10) {
					managerPuzzle.puzzleCompletado ();
				}
			} else {
				// An occupied slot sends the tile back to the slot it came from.
				tr.position = slotAnterior.transform.position;
			}

		}
	}

	void OnTriggerExit(Collider col){
		GestorSlotGenerador slotSaliente = col.GetComponent<GestorSlotGenerador> ();
		// Only the tile the slot records can release it, so passing through an occupied slot
		// leaves the count untouched.
		if (col.CompareTag ("FichaPuzzle") && slotSaliente.fichaActual == this) {
			if (direccionFlecha == slotSaliente.direccionSlot) {
				managerPuzzle.fichasCorrectas --;
			}
			slotSaliente.fichaActual = null;
			slotAnterior = slotSaliente;
			// The tile may already stand in a slot it entered before leaving this one.
			if (slotActual == slotSaliente) {
				slotActual = null;
			}
		}
	}

	//fix movment
	void FixedUpdate(){
		Vector3 movementThisStep = myRigidbody.position-previousPosition;
		float movementSqrMagnitude = movementThisStep.sqrMagnitude;

		// Squared lengths are compared to skip a square root. Example: moving from (0,0,0) to
		// (2,0,0) with an extent of 0.5 gives 4 > 0.25, so a 2-unit ray is cast from the old
		// position.
		if (movementSqrMagnitude > sqrMinimumExtent) {
			float movementMagnitude = Mathf.Sqrt (movementSqrMagnitude);
			RaycastHit hitInfo;
			if (Physics.Raycast (previousPosition, movementThisStep, out hitInfo, movementMagnitude, layerMask)) {
				if (!hitInfo.collider)
					return;
				if (hitInfo.collider.gameObject.CompareTag ("FichaPuzzle")) {
					verificandoPunto = true;
					// Hitting a slot snaps the tile onto it and stops pointer following, as
					// OnTriggerEnter would.
					tr.position = hitInfo.transform.position;
				}
				if (!hitInfo.collider.isTrigger) {
					// A solid hit backs the body off along the movement to partialExtent from the
					// hit point, slightly less than its smallest half-size.
					myRigidbody.position = hitInfo.point - (movementThisStep / movementMagnitude) * partialExtent;
				}
			}
		}
		// Updated every step so the next sweep starts where this one ended.
		previousPosition = myRigidbody.position;
	}
}
