/*
 * Reads mouse swipes on a gear puzzle and turns the touched gear left or right through
 * RotacionPuzzle. A press casts two rays from camaraPuzzle: one skips layer 12 and picks the gear
 * by collider name, and the other picks the screen quadrant by collider name. A release more than
 * 100 pixels from the press arms a rotation, which is applied in the same frame from the quadrant
 * and the swipe direction. Input is ignored while GestorPuzzleComedor reports moving gears or an
 * inactive puzzle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragObjetos : MonoBehaviour {
	bool tap;
	private Vector2 captarDelta;
	private Vector2 posicionInicialToque;
	public Camera camaraPuzzle;
	private int AuxPosicion;
	private int auxIndiceObjetivo;
	public LayerMask lm;
	public GestorPuzzleComedor g_p_c;
	private bool accionSoltarBoton;
	private bool tocarSuperficie;
	public RotacionPuzzle[] rotacionPuzzle = new RotacionPuzzle[4];
	void Start () {
		// This replaces any inspector value, so a GestorPuzzleComedor on the same object is
		// required, since Update reads it every frame.
		g_p_c = GetComponent<GestorPuzzleComedor> ();
		AuxPosicion = 0;
		auxIndiceObjetivo = 0;
		 lm.value = -1;
		tocarSuperficie = false;
	}

	//perdon por tener tantos ifs

	void Update () {
		if (g_p_c.moviendoEngranajes) {
			return;
		}
		if (!g_p_c.puzzleActivo) {
			return;
		}
		// Every layer except 12. It is used only for the gear ray, and the quadrant ray below hits
		// any layer.
		int layerMask = 1 << 12;
		layerMask = ~layerMask;

		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit,engranaje;
			Ray ray = camaraPuzzle.ScreenPointToRay(Input.mousePosition);
			accionSoltarBoton = false;
			tocarSuperficie = false;
			if(Physics.Raycast (ray, out engranaje, Mathf.Infinity, layerMask)){
				switch (engranaje.collider.name) {
				case "engranage1":
					auxIndiceObjetivo = 0;
					tocarSuperficie = true;
					break;
				case "engranage2":
					auxIndiceObjetivo = 1;
					tocarSuperficie = true;
					break;
				case "engranage3":
					auxIndiceObjetivo = 2;
					tocarSuperficie = true;
					break;
				case "engranage4":
					auxIndiceObjetivo = 3;
					tocarSuperficie = true;
					break;
				}
			}
			// Only the nearest collider counts. If it is not one of the four quadrants,
			// AuxPosicion becomes 0 and the swipe is dropped at release.
			if(Physics.Raycast (ray, out hit)){
				switch (hit.collider.name) {
				case "SuperiorDerecha":
					AuxPosicion = 1;
					tap = true;
					posicionInicialToque =Input.mousePosition;
					break;
				case "SuperiorIzquierda":
					AuxPosicion = 2;
					tap = true;
					posicionInicialToque =Input.mousePosition;
					break;
				case "InferiorDerecha":
					AuxPosicion = 3;
					tap = true;
					posicionInicialToque =Input.mousePosition;
					break;
				case "InferiorIzquierda":
					AuxPosicion = 4;
					tap = true;
					posicionInicialToque =Input.mousePosition;
					break;
				default:
					print(" se toco una opcion incorrecta-->"+hit.collider.name);
					AuxPosicion = 0;
					break;
				}
			}
		}else if(Input.GetMouseButtonUp(0)){
			captarDelta = (Vector2)Input.mousePosition - posicionInicialToque;
			// The threshold is in screen pixels and also needs tocarSuperficie, so a long swipe
			// that began off every gear rotates nothing.
			if (captarDelta.magnitude>100&& tocarSuperficie) {
				accionSoltarBoton = true;
				tocarSuperficie = false;
			}
		}

		//parte para girar el objeto
		if(accionSoltarBoton){
			accionSoltarBoton = false;
			float difX = captarDelta.x;
			float difY = captarDelta.y;
				if (AuxPosicion == 0 || AuxPosicion > 4) {
					return;
				}

				// Each quadrant maps the swipe to a turn. In quadrant 1, delta (-150,20) is mostly
				// horizontal with difX < difY, so the gear turns right. Delta (10,-150) is mostly
				// vertical with difY < difX, so it turns left. Quadrants 2 to 4 flip one or both
				// of these outcomes.
				switch (AuxPosicion) {
				case 1:
					if (Mathf.Abs (difX) > Mathf.Abs (difY)) {//faltas derechas
						if (difX < difY) {
							rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
						} else {
							rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
						}
					} else if(difY < difX){
						rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
					}else{
						rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
					}
					break;
				case 2:
					if (Mathf.Abs (difX) > Mathf.Abs (difY)) {	//faltas Derechass
						if (difX < difY) {
							rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
						} else {
							rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
						}
					}else if(difY < difX){
						rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
					}else{
						rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
					}
					break;
				case 3:
					if (Mathf.Abs (difX) > Mathf.Abs (difY)) {		// faltas izq
						if (difX < difY) {
							rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
						} else {
							rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
						}
					} else if(difY < difX){
						rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
					}else{
						rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
					}
					break;
				case 4:
					if (Mathf.Abs (difX) > Mathf.Abs (difY)) {		//faltas Izquierdaes
						if (difX < difY) {
							rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
						} else {
							rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
						}
					} else if(difY < difX){
						rotacionPuzzle [auxIndiceObjetivo].girarDerecha ();
					}else{
						rotacionPuzzle [auxIndiceObjetivo].girarIzquierda ();
					}
					break;
				}
				// Resetting means the next rotation needs a fresh press on a quadrant.
				AuxPosicion = 0;
		}
	}
}
