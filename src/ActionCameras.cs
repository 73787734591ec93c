using UnityEngine;

/// <summary>
/// The cameras of map events: the events camera and the player's own.
/// </summary>
public class ActionCameras : MonoBehaviour {
	public Camera eventsCamera;
	public Camera playerCamera;
}
