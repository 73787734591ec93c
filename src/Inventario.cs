using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The items the player has taken.
/// </summary>
public class Inventario : MonoBehaviour {
	public List<Transform> items = new List<Transform> ();

	public void tomarItem (Transform item) {
		items.Add (item);
	}
}
