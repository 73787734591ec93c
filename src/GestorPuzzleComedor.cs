/*
 * Runs a four-gear puzzle. Entering switches to the puzzle camera and lets DragObjetos accept
 * swipes, and verificarPuzzle counts the gears in their correct position. Four correct gears start
 * a sequence that grants a key item, stores a completion flag and returns to the main game.
 * moviendoEngranajes and puzzleActivo are the flags DragObjetos polls before accepting input.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class GestorPuzzleComedor : GestorPuzzles {
	public bool moviendoEngranajes;
	public bool puzzleActivo;
	public bool puzzleComenzado;
	[SerializeField] private string[] subtitulosPuzzle;
	[SerializeField] private AudioClip[] audiosPuzzle;
	public AudioSource audioSource;
	public GameObject objetoCamara;
	public GestorEscena ge;
	public Image fadePuzzle;
	public Button botonSalir;
	public Animator anim;
	public GameObject itemLLave;
	public RotacionPuzzle[] engranajes=new RotacionPuzzle[4];
	[SerializeField] private BoxCollider colPuzzle;
	/// <summary>
	/// Indices of the persisted completion flag in datosMapas, filled by armandoId.
	/// </summary>
	public int[] temporalId=new int[3];

	void Start () {
		puzzleActivo = false;
		moviendoEngranajes =false;
		objetoCamara.SetActive (false);
		if (ge == null) {
			ge = GameObject.Find ("GestorEscena").GetComponent<GestorEscena>();
		}
		if (colPuzzle == null) {
			colPuzzle = GetComponent<BoxCollider> ();
		}
		audioSource = GetComponent<AudioSource> ();
		// Runs after the lookups, as it disables colPuzzle when the puzzle was solved before.
		comprobarPuzzle();
	}

	//Entrar y salir del puzzle
	public override void entrarPuzzle(){ 
		reiniciarPuzzle ();
		ge.deshabilitarPersonajePuzzle ();
		objetoCamara.SetActive (true);
		puzzleActivo = true;
		fadePuzzle.GetComponent <FadePuzzles>().fade(false,2);
	}

	//Comprobar si el puzzle fue realizado
	public override void comprobarPuzzle(){
		// When puzzleActivado, inherited from GestorPuzzles, is 1, the collider is switched off
		// instead of the gears being set up.
		if (puzzleActivado == 1) {
			colPuzzle.enabled = false;
		} else {
			reiniciarPuzzle();
		}
	}

	public override void armandoId(int num1,int num2,int num3){
		temporalId[0] =  num1;
		temporalId[1] = num2;
		temporalId[2] = num3;
	}

	//Para volver al juego principal
	public void salirPuzzle(){
		fadePuzzle.GetComponent <FadePuzzles>().fade(true,1.2f);
		objetoCamara.SetActive (false);
		ge.habilitarPersonajePuzzle ();
		puzzleActivo = false;
		ge.btnInteraccion.botonInteraccion.enabled= true;
	}

	public void reiniciarPuzzle(){
		// Start already runs this through comprobarPuzzle and sets puzzleComenzado, so later
		// entries leave the gears where the player left them. The loop runs from 0 to Length
		// inclusive: 0 does nothing, and 1 to 4 place gears 0 to 3 at positions 1, 2, 3 and 2.
		if (!puzzleComenzado) {
			for (int i = 0; i <=engranajes.Length; i++) {
				switch (i) {
				case 1:
					engranajes [0].posicionarManualmente (1);
					break;
				case 2:
					engranajes [1].posicionarManualmente (2);
					break;
				case 3:
					engranajes [2].posicionarManualmente (3);
					break;
				case 4:
					engranajes [3].posicionarManualmente (2);
					break;
				}
			}
		}
		puzzleComenzado = true;
		botonSalir.interactable = true;
	}

	//Comprobar Movimientos
	public void verificarPuzzle(){
		int auxCorrectos = 0;
		for (int i = 0; i < engranajes.Length; i++) {
			if (engranajes [i].posicionCorrecta) {
				auxCorrectos++;
			}
		}

		// Fewer than four correct clears moviendoEngranajes so DragObjetos takes input again. Four
		// keeps input blocked for the finishing sequence.
		if (auxCorrectos < 4) {
			moviendoEngranajes = false;
		}else{
			moviendoEngranajes = true;
			StartCoroutine (accionesTerminadoPuzzle ());
			ControlPersistencia.controlPersistencia.datosMapas[temporalId[0],temporalId[1],temporalId[2]]=1;
		}
	}

	//Acciones al terminar el puzzle antes de salir
	IEnumerator accionesTerminadoPuzzle(){
		botonSalir.interactable = false;
		itemLLave.SetActive (true);
		audioSource.PlayOneShot (audiosPuzzle [0]);
		anim.SetBool ("ActivarMecanismo", true);
		yield return new WaitForSeconds (5.5f);
		ge.player.GetComponent<Inventario> ().tomarItem (itemLLave.transform);
		yield return new WaitForSeconds (0.5f);
		itemLLave.SetActive (false);
		audioSource.PlayOneShot (audiosPuzzle [1]);
		ge.btnInteraccion.subtitulos (subtitulosPuzzle [0]);
		salirPuzzle ();
		// Raises the collider center 100 units after leaving, moving it away from its original
		// place.
		colPuzzle.center = new Vector3 (colPuzzle.center.x, colPuzzle.center.y + 100, colPuzzle.center.z);
	}
}
