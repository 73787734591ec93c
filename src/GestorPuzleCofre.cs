/*
 * Coordinates three lock rotations for a chest puzzle. A turn request on one lock also turns a
 * coupled lock the opposite way, and verificarCerradura marks the puzzle solved when all three sit
 * near zero degrees.
 */
using UnityEngine;
public class GestorPuzleCofre : MonoBehaviour {
	public static bool enAccion;
	public bool puzzleActivo;
	public PCofre[] cerraduras=new PCofre[3];
	void Start () {
		enAccion = false;
		puzzleActivo = true;
	}

	void Update () {

	}

	//cerraduras 1 y 3 en la misma direccion /////cerradura 2 direccion contraria
	public void moverCerraduraDerecha(int numCerradura){
		// Requests are dropped while any lock is still moving, so turns never overlap. The
		// argument passed differs between pairings; for example, lock 1 turning right turns lock 2
		// left with 2.
		if (!cerraduras[0].moviendome && !cerraduras[1].moviendome && !cerraduras[2].moviendome) {
			if (numCerradura == 1) {
				cerraduras [0].girarCerradura (1);
				cerraduras [1].girarCerraduraIzquierda (2);
			} else if (numCerradura == 2) {
				cerraduras [1].girarCerradura (1);
				cerraduras [2].girarCerraduraIzquierda (2);
			} else if (numCerradura == 3) {
				cerraduras [2].girarCerradura (1);
				cerraduras [0].girarCerraduraIzquierda (1);
			} 
		}
	}


	public void moverCerraduraIzquierda(int numCerradura){
		if (!cerraduras[0].moviendome && !cerraduras[1].moviendome && !cerraduras[2].moviendome) {
			if (numCerradura == 1) {
				cerraduras [0].girarCerraduraIzquierda (1);
				cerraduras [1].girarCerradura (2);
			} else if (numCerradura == 2) {
				cerraduras [1].girarCerraduraIzquierda (1);
				cerraduras [2].girarCerradura (1);
			} else if (numCerradura == 3) {
				cerraduras [2].girarCerraduraIzquierda (1);
				cerraduras [1].girarCerradura (2);
			}
		}
	}
	public void verificarCerradura(){
		// Anything within 2 degrees of 0 on either side passes, so 359 and 1 pass while 3 fails.
		if (cerraduras [0].gradosRotacion < 2 || cerraduras [0].gradosRotacion > 358) {
			if (cerraduras [1].gradosRotacion < 2 || cerraduras [1].gradosRotacion > 358) {
				if (cerraduras [2].gradosRotacion < 2 || cerraduras [2].gradosRotacion > 358) {
					print ("resolviste el puzzle ******");
					puzzleActivo = false;
				}
			}
		}
	}
}
