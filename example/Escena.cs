using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A scene built in code and the commands that drive it: the mouse, time, the player's place, the
/// UI buttons and the scene's own commands. Each command answers with one line of state.
/// </summary>
public class Escena {
	public Func<string> estado;
	public Transform jugador;
	public Dictionary<string, Action<string[]>> comandosPropios = new Dictionary<string, Action<string[]>> ();
	static readonly Dictionary<string, Action<float, float>> raton = new Dictionary<string, Action<float, float>> {
		{ "pulsar", Motor.Pulsar }, { "mover", Motor.Mover }, { "soltar", Motor.Soltar }
	};

	static Escena () {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
	}

	/// <summary>
	/// The first frame: Awake and Start of the whole scene.
	/// </summary>
	public string iniciar () {
		Motor.Cuadro ();
		return estado ();
	}

	public string ejecutar (string linea) {
		string[] partes = linea.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string comando = partes [0];
		Action<float, float> accionRaton;
		Action<string[]> accionPropia;
		try {
			if (raton.TryGetValue (comando, out accionRaton)) {
				accionRaton (numero (partes, 1), numero (partes, 2));
				Motor.Cuadro ();
			} else if (comando == "esperar") {
				for (int i = (int)Math.Round (numero (partes, 1) / Time.deltaTime); i > 0; i--) {
					Motor.Cuadro ();
				}
			} else if (comando == "caminar" && jugador != null) {
				jugador.position = new Vector3 (numero (partes, 1), numero (partes, 2), numero (partes, 3));
			} else if (comando == "boton") {
				GameObject objetoBoton = GameObject.Find (partes.Length > 1 ? partes [1] : "");
				Button boton = objetoBoton == null ? null : objetoBoton.GetComponent<Button> ();
				if (boton == null) {
					return "error: no hay boton " + string.Join (" ", partes, 1, partes.Length - 1);
				}
				Motor.Clic (boton);
			} else if (comandosPropios.TryGetValue (comando, out accionPropia)) {
				accionPropia (partes);
			} else {
				return "error: comando desconocido: " + comando;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			return "error: " + e.Message;
		}
		return estado ();
	}

	static float numero (string[] partes, int indice) {
		if (indice >= partes.Length) {
			throw new FormatException (partes [0] + " pide " + indice + " numero(s)");
		}
		return float.Parse (partes [indice], CultureInfo.InvariantCulture);
	}
}
