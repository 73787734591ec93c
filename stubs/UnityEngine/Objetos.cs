// Plain stand-in for the Unity engine, not Unity's code: objects, components, transforms and
// behaviours of the one static scene, written from what the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		public static implicit operator bool (Object o) {
			return (object)o != null;
		}
	}

	public class GameObject : Object {
		internal List<Component> componentes = new List<Component> ();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Motor.objetos.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T componente = new T ();
			componente.gameObject = this;
			componentes.Add (componente);
			if (componente is MonoBehaviour mb) {
				Motor.sinAwake.Add (mb);
			}
			return componente;
		}

		public T GetComponent<T> () {
			return componentes.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Self first, then the objects whose Transform.parent is this one, depth first.
		/// </summary>
		public T GetComponentInChildren<T> () {
			T encontrado = GetComponent<T> ();
			foreach (GameObject hijo in Motor.objetos.Where (o => o.transform.parent == transform)) {
				if (encontrado != null) {
					break;
				}
				encontrado = hijo.GetComponentInChildren<T> ();
			}
			return encontrado;
		}

		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public static GameObject Find (string name) {
			return Motor.objetos.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}

		public bool CompareTag (string tag) {
			return gameObject.CompareTag (tag);
		}
	}

	/// <summary>
	/// World position and angles only: rotation and scale move nothing, and a parent does not carry
	/// its children.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public void Translate (Vector3 translation) {
			position += translation;
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			eulerAngles = new Vector3 (-Mathf.Atan2 (d.y, Mathf.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool activo { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool iniciado;

		public static void print (object message) {
			Debug.Log (message);
		}

		/// <summary>
		/// Runs the routine to its first yield at once; the frame resumes it from then on.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Motor.Corrutina corrutina = new Motor.Corrutina { duenio = this, rutina = routine };
			if (corrutina.avanzar ()) {
				Motor.corrutinas.Add (corrutina);
			}
		}

		public void StopAllCoroutines () {
			Motor.corrutinas.RemoveAll (c => c.duenio == this);
		}
	}
}
