using UnityEngine;

/// <summary>
/// Base of the puzzles that the player enters with the interaction button; puzzleActivado 1 means
/// it was solved before.
/// </summary>
public abstract class GestorPuzzles : MonoBehaviour {
	public int puzzleActivado;
	public abstract void entrarPuzzle();
	public abstract void comprobarPuzzle();
	public abstract void armandoId(int num1,int num2,int num3);
}
