using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene by its build index.
/// </summary>
public class GestorCargaEscena : MonoBehaviour {
	public void cargarNuevaEscena (int indiceEscena) {
		SceneManager.LoadScene (indiceEscena);
	}
}
