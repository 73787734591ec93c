/*
 * Enables each document button whose slot in the persisted estadoLibros array is 1 and disables
 * the rest. agregarNuevoDocumento sets that flag and enables the button at once. estadoLibros
 * needs at least as many entries as botones.
 */
using UnityEngine;
using UnityEngine.UI;

public class GestorPapeles : MonoBehaviour {
	public Button[] botones=new Button[14];
	// Use this for initialization
	void Start () {
		verificarListaLibros ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void  verificarListaLibros(){
		for (int i = 0; i < botones.Length; i++) {
			if (ControlPersistencia.controlPersistencia.estadoLibros [i] == 1) {
				botones[i].interactable = true;
			} else {
				botones[i].interactable = false;
			}
		}
	}

	public void agregarNuevoDocumento(int indiceDocumento){
		ControlPersistencia.controlPersistencia.estadoLibros[indiceDocumento]=1;
		botones [indiceDocumento].interactable = true;
	}
}
