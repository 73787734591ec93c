// Plain stand-in for the Unity engine, not Unity's code: the stand-in-only calls that do the
// host's part: the one static scene, the frame, the mouse, button clicks and inspector values.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine {
	public static class Motor {
		internal static List<GameObject> objetos = new List<GameObject> ();
		internal static List<MonoBehaviour> sinAwake = new List<MonoBehaviour> ();
		internal static List<Corrutina> corrutinas = new List<Corrutina> ();
		static HashSet<(Collider, Collider)> pares = new HashSet<(Collider, Collider)> ();
		static GameObject objetivo;
		static bool movido, arrastrando;

		internal class Corrutina {
			public MonoBehaviour duenio;
			public IEnumerator rutina;
			public float espera;

			public bool avanzar () {
				if (!rutina.MoveNext ()) {
					return false;
				}
				WaitForSeconds pausa = rutina.Current as WaitForSeconds;
				espera = pausa == null ? 0 : pausa.segundos;
				return true;
			}
		}

		/// <summary>
		/// Empties the scene, coroutines, triggers, input and loaded scene for the next scene or test.
		/// </summary>
		public static void Limpiar () {
			objetos.Clear ();
			sinAwake.Clear ();
			corrutinas.Clear ();
			pares.Clear ();
			objetivo = null;
			Input.pulsado = Input.soltado = movido = arrastrando = false;
			SceneManager.escenaCargada = -1;
		}

		public static void Pulsar (float x, float y) {
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.pulsado = true;
		}

		public static void Mover (float x, float y) {
			Input.mousePosition = new Vector3 (x, y, 0);
			movido = true;
		}

		public static void Soltar (float x, float y) {
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.soltado = true;
		}

		public static void Clic (Button boton) {
			if (boton.activo && boton.interactable) {
				boton.onClick.Invoke ();
			}
		}

		/// <summary>
		/// Sets a field, public or private, as the inspector would.
		/// </summary>
		public static void Asignar (object destino, string campo, object valor) {
			destino.GetType ().GetField (campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (destino, valor);
		}

		/// <summary>
		/// One frame: Awake of every new behaviour, then Start of every new one; FixedUpdate;
		/// triggers; mouse and pointer; Update; coroutines; then the press and release are cleared.
		/// </summary>
		public static void Cuadro () {
			foreach (MonoBehaviour mb in sinAwake.ToList ()) {
				if (mb.gameObject.activeInHierarchy) {
					sinAwake.Remove (mb);
					llamar (mb, "Awake");
				}
			}
			foreach (MonoBehaviour mb in comportamientos (false)) {
				mb.iniciado = true;
				llamar (mb, "Start");
			}
			foreach (MonoBehaviour mb in comportamientos (true)) {
				llamar (mb, "FixedUpdate");
			}
			disparadores ();
			raton ();
			foreach (MonoBehaviour mb in comportamientos (true)) {
				llamar (mb, "Update");
			}
			foreach (Corrutina corrutina in corrutinas.ToList ()) {
				if (corrutinas.Contains (corrutina) && (corrutina.espera -= Time.deltaTime) < 0.001f && !corrutina.avanzar ()) {
					corrutinas.Remove (corrutina);
				}
			}
			Input.pulsado = Input.soltado = movido = false;
		}

		internal static List<Collider> colliders () {
			return objetos.Where (o => o.activeInHierarchy).SelectMany (o => o.componentes.OfType<Collider> ()).Where (c => c.enabled).ToList ();
		}

		static List<MonoBehaviour> comportamientos (bool iniciados) {
			return objetos.SelectMany (o => o.componentes.OfType<MonoBehaviour> ()).Where (mb => mb.activo && mb.iniciado == iniciados && !sinAwake.Contains (mb)).ToList ();
		}

		static void llamar (MonoBehaviour mb, string mensaje, params object[] argumentos) {
			MethodInfo metodo = mb.GetType ().GetMethod (mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (metodo != null && metodo.GetParameters ().Length == argumentos.Length) {
				metodo.Invoke (mb, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
			}
		}

		static void enviar (GameObject destino, string mensaje, params object[] argumentos) {
			foreach (MonoBehaviour mb in destino.componentes.OfType<MonoBehaviour> ().Where (mb => mb.activo).ToList ()) {
				llamar (mb, mensaje, argumentos);
			}
		}

		/// <summary>
		/// Pairs of enabled colliders, one a trigger, whose boxes overlap, against the last frame:
		/// every exit before any enter, to both objects, each with the other collider.
		/// </summary>
		static void disparadores () {
			List<Collider> cols = colliders ();
			HashSet<(Collider, Collider)> ahora = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					if ((cols [i].isTrigger || cols [j].isTrigger) && cols [i].bounds.solapa (cols [j].bounds)) {
						ahora.Add ((cols [i], cols [j]));
					}
				}
			}
			List<(Collider, Collider)> salidas = pares.Except (ahora).ToList ();
			List<(Collider, Collider)> entradas = ahora.Except (pares).ToList ();
			pares = ahora;
			foreach ((Collider a, Collider b) in salidas) {
				enviar (a.gameObject, "OnTriggerExit", b);
				enviar (b.gameObject, "OnTriggerExit", a);
			}
			foreach ((Collider a, Collider b) in entradas) {
				enviar (a.gameObject, "OnTriggerEnter", b);
				enviar (b.gameObject, "OnTriggerEnter", a);
			}
		}

		/// <summary>
		/// A press picks the nearest collider through the first enabled camera: OnMouseDown, and
		/// OnMouseUp on release; moves while pressed drag it through its pointer handlers.
		/// </summary>
		static void raton () {
			PointerEventData datos = new PointerEventData { position = Input.mousePosition };
			if (Input.pulsado) {
				objetivo = null;
				arrastrando = false;
				Camera camara = objetos.SelectMany (o => o.componentes.OfType<Camera> ()).FirstOrDefault (c => c.activo);
				RaycastHit hit;
				if (camara != null && Physics.Raycast (camara.ScreenPointToRay (Input.mousePosition), out hit)) {
					objetivo = hit.collider.gameObject;
					enviar (objetivo, "OnMouseDown");
				}
			}
			if (objetivo == null) {
				return;
			}
			if (movido) {
				if (!arrastrando) {
					arrastrando = true;
					manejadores<IBeginDragHandler> ().ForEach (h => h.OnBeginDrag (datos));
				}
				manejadores<IDragHandler> ().ForEach (h => h.OnDrag (datos));
			}
			if (Input.soltado) {
				enviar (objetivo, "OnMouseUp");
				if (arrastrando) {
					manejadores<IEndDragHandler> ().ForEach (h => h.OnEndDrag (datos));
				}
				objetivo = null;
			}
		}

		static List<T> manejadores<T> () {
			return objetivo.componentes.OfType<MonoBehaviour> ().Where (mb => mb.activo).OfType<T> ().ToList ();
		}
	}
}
