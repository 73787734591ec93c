using UnityEngine;

/// <summary>
/// Slides left at one unit per second for 2.5 s once activarPuerta is set, then stops; tiempoMov is
/// never reset, so it only opens once.
/// </summary>
public class AbrirPuertaPuzzle : MonoBehaviour {
	public bool activarPuerta;
	protected Transform trans;
	/// <summary>
	/// Set in Start but not used by the movement.
	/// </summary>
	protected float velocidadPuerta;
	float tiempoMov;
	// Use this for initialization
	void Start () {
		trans = GetComponent<Transform> ();
		velocidadPuerta = 5;
	}


	//para cuando llegue el pj y entre en contacto con la palanca se active la animacion 

	void Update () {
		if (activarPuerta && tiempoMov<=2.5f) {
			transform.Translate (Vector3.left*Time.deltaTime);
			tiempoMov+=Time.deltaTime;
			if (tiempoMov>2.5f) {
				activarPuerta = false;
			}
		}
	}

}
