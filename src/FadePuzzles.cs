using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// An image over the screen that turns opaque or clear over the given seconds; a new fade replaces
/// one still running.
/// </summary>
public class FadePuzzles : MonoBehaviour {
	Image imagen;

	void Awake () {
		imagen = GetComponent<Image> ();
	}

	public void fade (bool oscurecer, float segundos) {
		StopAllCoroutines ();
		StartCoroutine (transicion (oscurecer ? 1 : 0, segundos));
	}

	IEnumerator transicion (float alfa, float segundos) {
		Color color = imagen.color;
		while (color.a != alfa) {
			color.a = Mathf.MoveTowards (color.a, alfa, Time.deltaTime / segundos);
			imagen.color = color;
			yield return null;
		}
	}
}
