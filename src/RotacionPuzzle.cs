using UnityEngine;
using System.Collections;

/// <summary>
/// One gear of the dining-room puzzle: positions 1 to 4 a quarter turn apart; after each turn the
/// puzzle checks all the gears.
/// </summary>
public class RotacionPuzzle : MonoBehaviour {
	public GestorPuzzleComedor g_p_c;
	public int posicionSolucion;
	public int posicionActual = 1;
	public bool posicionCorrecta;
	const float velocidadGiro = 360;

	public void posicionarManualmente (int posicion) {
		posicionActual = posicion;
		posicionCorrecta = posicionActual == posicionSolucion;
		transform.eulerAngles = new Vector3 (0, 0, (posicion - 1) * 90);
	}

	public void girarDerecha () {
		StartCoroutine (girar (posicionActual == 4 ? 1 : posicionActual + 1, 90));
	}

	public void girarIzquierda () {
		StartCoroutine (girar (posicionActual == 1 ? 4 : posicionActual - 1, -90));
	}

	IEnumerator girar (int posicion, float grados) {
		g_p_c.moviendoEngranajes = true;
		float inicio = transform.eulerAngles.z;
		float girado = 0;
		while (girado != grados) {
			girado = Mathf.MoveTowards (girado, grados, velocidadGiro * Time.deltaTime);
			transform.eulerAngles = new Vector3 (0, 0, inicio + girado);
			yield return null;
		}
		posicionarManualmente (posicion);
		g_p_c.verificarPuzzle ();
	}
}
