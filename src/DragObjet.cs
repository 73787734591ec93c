/*
 * Turns a click-and-release on a lock object into a left or right turn request to
 * GestorPuzleCofre. OnMouseDown stores the object's screen position and the cursor's offset from
 * it, and OnMouseUp rebuilds where the object would sit under the released cursor and compares the
 * two. The drag-handler methods only record and print positions.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragObjet : MonoBehaviour, IBeginDragHandler, IDragHandler,IEndDragHandler {
	private Transform transf;
	private Vector2 mousePosition;
	public int id;
	public PCofre cerraduraCofre;
	public GestorPuzleCofre gpc;
	public Vector3 posicionInicialDrag;
	private Vector3 inicio;
	public Camera camara;
	private float posX;
	private float posY;
	void Start(){
		transf = GetComponent<Transform> ();
	}

	void Update(){

	}

	//metodo generico una manera de mover objetcos
	public void OnBeginDrag(PointerEventData eventData){
		print (" tome posicion ");
		inicio = transf.position;
	}
	public void OnDrag(PointerEventData data){
		if (Input.touchCount > 1)
			return;
		mousePosition = camara.ScreenToWorldPoint(Input.mousePosition);
		print (" " + name + "moviendo ->" + mousePosition);
	}

	public void OnEndDrag(PointerEventData eventData){
		print (name+mousePosition);
	}



	//metodo mas primitivo
	public void OnMouseDown(){
		// The offset makes the later comparison relative to the grab point rather than to the
		// cursor's raw position.
		posicionInicialDrag = camara.WorldToScreenPoint (transform.position);
		posX = Input.mousePosition.x - posicionInicialDrag.x;
		posY = Input.mousePosition.y - posicionInicialDrag.y; 
	}

	public void OnMouseDrag(){
	}

	public void OnMouseUp(){
		if (gpc.puzzleActivo) {
			Vector3 posActual = new Vector3 (Input.mousePosition.x-posX, Input.mousePosition.y-posY, posicionInicialDrag.z);
			// Left wins whenever either coordinate fell, so a drag down and to the right counts as
			// left. Example: object at screen (100,200), pressed at (110,205), released at
			// (160,195): posActual is (150,190), y fell, so the turn is left. The lock number
			// comes from the object name, and any other name does nothing.
			if (posicionInicialDrag.x > posActual.x || posicionInicialDrag.y > posActual.y){
				print ("girar Izquierda izquierda "+name);
				if (name =="Cerradura1") {
					gpc.moverCerraduraIzquierda (1);
				} else if (name == "Cerradura2") {
					gpc.moverCerraduraIzquierda (2);
				} else if (name == "Cerradura3") {
					gpc.moverCerraduraIzquierda (3);
				}

			}else if(posicionInicialDrag.x < posActual.x || posicionInicialDrag.y < posActual.y){
				print ("girar derecha");
				if (name =="Cerradura1") {
					gpc.moverCerraduraDerecha (1);
				} else if (name == "Cerradura2") {
					gpc.moverCerraduraDerecha (2);
				} else if (name == "Cerradura3") {
					gpc.moverCerraduraDerecha (3);
				}
			}
		}else{
			print ("prueba superada");
		}
	}
}
