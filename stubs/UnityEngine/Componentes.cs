// Plain stand-in for the Unity engine, not Unity's code: colliders, physics queries, the camera,
// the mouse, sound, animator and canvas, written from what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public abstract class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public abstract Bounds bounds { get; }
	}

	/// <summary>
	/// An axis-aligned box at transform.position + center, size wide; rotation and scale are not
	/// applied.
	/// </summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
		public override Bounds bounds { get { return new Bounds (transform.position + center, size); } }
	}

	public class Rigidbody : Component {
		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			return Raycast (ray.origin, ray.direction, out hitInfo, Mathf.Infinity, -1);
		}

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			return Raycast (ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>
		/// The nearest enabled collider of an active object on a layer of the mask; a box that holds
		/// the origin is not hit.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 unidad = direction / direction.magnitude;
			foreach (Collider col in Motor.colliders ()) {
				Bounds caja = col.bounds;
				float distancia = caja.entrada (origin, unidad);
				if ((layerMask & (1 << col.gameObject.layer)) != 0 && !caja.contiene (origin) && distancia < hitInfo.distance) {
					hitInfo = new RaycastHit { collider = col, distance = distancia, point = origin + unidad * distancia };
				}
			}
			return hitInfo.collider;
		}
	}

	/// <summary>
	/// Orthographic, 800x600 pixels, 60 pixels a world unit, looking along +z; pixel (400,300) is the
	/// camera's x,y and its rotation is ignored.
	/// </summary>
	public class Camera : Behaviour {
		const float pixelesPorUnidad = 60;

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			return transform.position + new Vector3 ((position.x - 400) / pixelesPorUnidad, (position.y - 300) / pixelesPorUnidad, position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3 (d.x * pixelesPorUnidad + 400, d.y * pixelesPorUnidad + 300, d.z);
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), new Vector3 (0, 0, 1));
		}
	}

	/// <summary>
	/// Set by the stand-in-only calls of Motor; the press and release last one frame.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool pulsado, soltado;
		public static int touchCount { get { return 0; } }

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && pulsado;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && soltado;
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>
	/// Plays nothing: keeps the clips it was given, for a test to read.
	/// </summary>
	public class AudioSource : Behaviour {
		public List<AudioClip> sonados = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) {
			sonados.Add (clip);
		}
	}

	/// <summary>
	/// Animates nothing: keeps the values it was given.
	/// </summary>
	public class Animator : Behaviour {
		Dictionary<string, bool> valores = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			valores [name] = value;
		}

		public bool GetBool (string name) {
			return valores.TryGetValue (name, out bool valor) && valor;
		}
	}

	public class Canvas : Behaviour {
	}
}
