/*
 * Holds the tile occupying a slot and the direction it expects.
 */
using UnityEngine;

public class GestorSlotGenerador : MonoBehaviour {
	public MoverFichaGenerador fichaActual;
	public string direccionSlot;
}
