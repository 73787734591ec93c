using UnityEngine;

/// <summary>
/// The scene's manager: the player, its interaction button and the scene loader; holds the player
/// while a puzzle is open and frees it after.
/// </summary>
public class GestorEscena : MonoBehaviour {
	public GameObject player;
	public BtnInteraccionAcciones btnInteraccion;
	public GestorCargaEscena gce;

	public void deshabilitarPersonajePuzzle () {
		retenerPersonaje (true);
	}

	public void habilitarPersonajePuzzle () {
		retenerPersonaje (false);
	}

	void retenerPersonaje (bool retener) {
		EventosMapa eventosMapa = player.GetComponent<EventosMapa> ();
		eventosMapa.restringirMovimiento (retener);
		eventosMapa.deshabilitarInterfazPj (retener);
		eventosMapa.invisiblePj (retener);
	}
}
