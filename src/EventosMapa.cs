using UnityEngine;
using System.Collections;

/// <summary>
/// On the player, for map events: holds it still, hides its interface and model, and switches
/// between its camera and the events camera.
/// </summary>
public class EventosMapa : MonoBehaviour {
	public ActionCameras actionCameras;
	public Canvas interfazPj;
	public GameObject modeloPj;
	public bool movimientoRestringido;

	public void restringirMovimiento (bool restringir) {
		movimientoRestringido = restringir;
	}

	public void deshabilitarInterfazPj (bool deshabilitar) {
		interfazPj.enabled = !deshabilitar;
	}

	public void invisiblePj (bool invisible) {
		modeloPj.SetActive (!invisible);
	}

	/// <summary>
	/// After espera seconds (at once when 0) turns the events camera on or off, placed at posicion
	/// looking at objetivo when on, and the player's camera on or off; a later call replaces one
	/// still waiting.
	/// </summary>
	public void switchEventCam (Vector3 posicion, Vector3 objetivo, float espera, bool camaraEventos, bool camaraJugador) {
		StopAllCoroutines ();
		StartCoroutine (cambiarCamaras (posicion, objetivo, espera, camaraEventos, camaraJugador));
	}

	IEnumerator cambiarCamaras (Vector3 posicion, Vector3 objetivo, float espera, bool camaraEventos, bool camaraJugador) {
		if (espera > 0) {
			yield return new WaitForSeconds (espera);
		}
		Camera camara = actionCameras.eventsCamera;
		camara.enabled = camaraEventos;
		if (camaraEventos) {
			camara.transform.position = posicion;
			camara.transform.LookAt (objetivo);
		}
		actionCameras.playerCamera.enabled = camaraJugador;
	}
}
