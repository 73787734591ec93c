/*
 * Manages a tile-placement puzzle shown on canvasPuzzle and viewed through an event camera. The
 * player's trigger entry supplies EventosMapa, BtnInteraccionAcciones and the camera. entrarPuzzle
 * and pausePuzzle use these to freeze and hide the character and to switch cameras.
 * MoverFichaGenerador counts correct tiles in fichasCorrectas and calls puzzleCompletado, which
 * stores a flag and, after timed sounds, loads another scene.
 */
using UnityEngine;
using System.Collections;


public class GestorPuzzleGenerador : GestorPuzzles {
	//el puzzle
	public Canvas canvasPuzzle;
	[SerializeField] private AudioClip[] audiosPuzzle;
	[SerializeField] private GestorEscena ge;

	//camera events
	//el transfor que posicionara su pos para entregar la posicion del evento
	public Transform eventsCamPos;
	public Transform eventsCamLookDir;
	public Camera eventsCam;
	/// <summary>
	/// MoverFichaGenerador reads this to decide whether drags move tiles, and leaving the trigger
	/// clears it.
	/// </summary>
	public bool PuzzleActivo;

	//luz verde de complete
	[SerializeField] private GameObject luzVerde;

	private AudioSource audioSource;
	private FadePuzzles fadePuzzle;
	private EventosMapa eventosMapa;
	private BtnInteraccionAcciones fades;
	private BoxCollider colPuzzle;
	//nueva propiedad
	public int fichasCorrectas;
	public int[] temporalIdPuzzle=new int[3];
	void Awake(){
		colPuzzle = GetComponent<BoxCollider> ();
		audioSource = GetComponent<AudioSource> ();
		fadePuzzle = canvasPuzzle.GetComponentInChildren<FadePuzzles> ();
		if (ge == null) {
			ge = GameObject.Find ("GestorEscena").GetComponent<GestorEscena>();
		}
	}

	//these are simple implemntation for one type of puzzles (collider puzzle)
	public override void entrarPuzzle(){
		PuzzleActivo = true;
		fadePuzzle.fade (false, 2);
		canvasPuzzle.enabled = true;
		// OnTriggerEnter must have run for the player first, since eventosMapa is set only there.
		eventosMapa.restringirMovimiento(true);
		eventosMapa.deshabilitarInterfazPj(true);
		eventosMapa.invisiblePj (true);
		eventosMapa.switchEventCam (eventsCamPos.position, eventsCamLookDir.position, 0,true,false);
		eventsCam.transform.rotation = Quaternion.identity;		
	}

	//to check if the character was activated 
	public override void comprobarPuzzle(){
	}

	//method fot asign the id from other scripts
	public override void armandoId(int num1,int num2,int num3){
		temporalIdPuzzle [0] = num1;
		temporalIdPuzzle [1] = num2;
		temporalIdPuzzle [2] = num3;
	}

	void OnTriggerEnter(Collider col){
		if (col.CompareTag ("Player")) {
			eventosMapa = col.GetComponent<EventosMapa> ();
			fades = col.GetComponent<BtnInteraccionAcciones> ();
			eventsCam = eventosMapa.actionCameras.eventsCamera;
		}
	}

	void OnTriggerExit(Collider col){
		if (col.CompareTag ("Player")) {
			PuzzleActivo = false;
		}
	}

	public void pausePuzzle(){
		fadePuzzle.fade (true, 1);
		PuzzleActivo = false;
		canvasPuzzle.enabled = false;
		eventosMapa.restringirMovimiento(false);
		eventosMapa.deshabilitarInterfazPj (false);
		eventosMapa.invisiblePj (false);
		eventosMapa.switchEventCam (Vector3.zero, Vector3.zero, 5, false,true);
		fades.botonInteraccion.enabled = true;
	}


	//METODOS DEL PUZZLE GENERICO
	public void puzzleCompletado(){
		print ("COMPLETADO");
		luzVerde.SetActive (true);
		audioSource.PlayOneShot (audiosPuzzle [1]);
		// Stores the completion flag at the indices given to armandoId.
		ControlPersistencia.controlPersistencia.datosMapas[temporalIdPuzzle[0],temporalIdPuzzle[1],temporalIdPuzzle[2]]=1;
		canvasPuzzle.enabled = false;
		PuzzleActivo = false;
		// Shifts the collider up 100 units, moving it away from its original place.
		colPuzzle.center = new Vector3 (colPuzzle.center.x, colPuzzle.center.y + 100, colPuzzle.center.z);
		StartCoroutine(yieldPuzzleCompletado());
	}

	IEnumerator yieldPuzzleCompletado(){
		yield return new WaitForSeconds (1f);
		audioSource.PlayOneShot (audiosPuzzle [2]);
		yield return new WaitForSeconds (2f);
		// Requests scene index 55 before the 1.8-second fade, then restores the player state once
		// the fade has run.
		ge.gce.cargarNuevaEscena(55);
		fades.fadeCArgarEscena (true, 1.8f);
		yield return new WaitForSeconds (1.8f);
		eventosMapa.restringirMovimiento(false);
		eventosMapa.deshabilitarInterfazPj (false);
		eventosMapa.invisiblePj (false);
		eventosMapa.switchEventCam (Vector3.zero, Vector3.zero, 0, false,true);
		ControlPersistencia.controlPersistencia.iniciandoPartida = true;
	}

	/// <summary>
	/// Index 0 is the tile placement sound used by MoverFichaGenerador, and indices 1 and 2 play on
	/// completion.
	/// </summary>
	public void playSounds(int index){
		audioSource.PlayOneShot (audiosPuzzle [index]);
	}
}
