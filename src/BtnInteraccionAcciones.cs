using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the player: a click of the interaction button enters the puzzle whose trigger the player is
/// in; also shows subtitles and runs the scene's fade.
/// </summary>
public class BtnInteraccionAcciones : MonoBehaviour {
	public Button botonInteraccion;
	public Text textoSubtitulos;
	public FadePuzzles fadeEscena;
	GestorPuzzles puzzleCercano;

	void Start () {
		botonInteraccion.onClick.AddListener (interactuar);
	}

	void interactuar () {
		if (puzzleCercano != null) {
			botonInteraccion.enabled = false;
			puzzleCercano.entrarPuzzle ();
		}
	}

	void OnTriggerEnter (Collider col) {
		GestorPuzzles puzzle = col.GetComponent<GestorPuzzles> ();
		if (puzzle != null) {
			puzzleCercano = puzzle;
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.GetComponent<GestorPuzzles> () == puzzleCercano) {
			puzzleCercano = null;
		}
	}

	public void subtitulos (string texto) {
		textoSubtitulos.text = texto;
	}

	public void fadeCArgarEscena (bool oscurecer, float segundos) {
		fadeEscena.fade (oscurecer, segundos);
	}
}
