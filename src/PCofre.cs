using UnityEngine;

/// <summary>
/// One dial of the chest lock: turns in steps of 36 degrees over time and, once stopped, has the
/// lock checked.
/// </summary>
public class PCofre : MonoBehaviour {
	public GestorPuzleCofre gpc;
	public bool moviendome;
	public float gradosRotacion;
	float gradosObjetivo;
	const float velocidadGiro = 180;

	public void girarCerradura (int pasos) {
		gradosObjetivo = gradosRotacion + pasos * 36;
		moviendome = true;
	}

	public void girarCerraduraIzquierda (int pasos) {
		girarCerradura (-pasos);
	}

	void Update () {
		if (!moviendome) {
			return;
		}
		gradosRotacion = Mathf.MoveTowards (gradosRotacion, gradosObjetivo, velocidadGiro * Time.deltaTime);
		if (gradosRotacion == gradosObjetivo) {
			gradosRotacion = Mathf.Repeat (gradosRotacion, 360);
			moviendome = false;
		}
		transform.eulerAngles = new Vector3 (0, 0, gradosRotacion);
		if (!moviendome) {
			gpc.verificarCerradura ();
		}
	}
}
