using UnityEngine;

/// <summary>
/// The saved game, kept in memory: documents found, puzzles solved on each map and whether a game
/// is starting.
/// </summary>
public class ControlPersistencia : MonoBehaviour {
	public static ControlPersistencia controlPersistencia;
	public int[] estadoLibros = new int[14];
	public int[,,] datosMapas = new int[10, 10, 10];
	public bool iniciandoPartida;

	void Awake () {
		controlPersistencia = this;
	}
}
