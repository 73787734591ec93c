/*
 * Builds each named scene by hand as GameObjects with components, setting inspector fields
 * directly or, for private ones, through Motor.Asignar, and wraps it in an Escena whose estado
 * lambda reports that puzzle's state after each command. construir clears the engine's scene
 * first, so only one scene exists at a time. The new components' Awake and Start wait for the
 * first frame that Escena.iniciar runs. The helpers at the end make positioned objects, box
 * colliders, cameras at z -10, buttons and fade images; comedor and generador also share jugador,
 * which adds the player and a ControlPersistencia that their estado lambdas read through its
 * static instance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five scenes, each laid out in code as the editor would: objects, components, inspector
/// values, tags and layers.
/// </summary>
public static class Escenas {
	public static readonly string[] nombres = { "cofre", "comedor", "generador", "puerta", "papeles" };

	/// <summary>
	/// Empties the stand-in's scene and builds the named one; null for an unknown name. Its first
	/// frame has not run yet.
	/// </summary>
	public static Escena construir (string nombre) {
		// Limpiar runs before the name is checked, so even an unknown name leaves the scene empty.
		Motor.Limpiar ();
		switch (nombre) {
		case "cofre":
			return cofre ();
		case "comedor":
			return comedor ();
		case "generador":
			return generador ();
		case "puerta":
			return puerta ();
		case "papeles":
			return papeles ();
		}
		// Program takes null as an unknown name, prints the names in nombres and exits with 1.
		return null;
	}

	/// <summary>
	/// Three dials side by side before one camera, three turns from zero: right on the first twice,
	/// then left on the second.
	/// </summary>
	static Escena cofre () {
		Camera camara = nuevaCamara ("Camara", 0, 0);
		GestorPuzleCofre gestor = new GameObject ("Cofre").AddComponent<GestorPuzleCofre> ();
		// These starting angles are 8, 5 and 9 steps of 36 degrees.
		float[] grados = { 288, 180, 324 };
		for (int i = 0; i < 3; i++) {
			// x is 3i - 3, which puts the dials at -3, 0 and 3; their boxes are not triggers, and
			// the mouse ray can hit them.
			GameObject dial = objeto ("Cerradura" + (i + 1), 3 * i - 3, 0, 0);
			caja (dial, 2, 2, 1, false);
			PCofre cerradura = dial.AddComponent<PCofre> ();
			cerradura.gpc = gestor;
			cerradura.gradosRotacion = grados [i];
			// The transform is set to match gradosRotacion here because PCofre writes eulerAngles
			// only while a dial is turning.
			dial.transform.eulerAngles = new Vector3 (0, 0, grados [i]);
			DragObjet drag = dial.AddComponent<DragObjet> ();
			drag.id = i + 1;
			drag.cerraduraCofre = cerradura;
			drag.gpc = gestor;
			drag.camara = camara;
			gestor.cerraduras [i] = cerradura;
		}
		Escena escena = new Escena ();
		escena.estado = () => "cerraduras " + string.Join (" ", gestor.cerraduras.Select (c => c.gradosRotacion)) + " puzzleActivo " + gestor.puzzleActivo;
		return escena;
	}

	/// <summary>
	/// The gear puzzle: its trigger at x 20, its board of four gears (positions 1 2 3 2 at start,
	/// solution 2 2 4 1) before its own camera, and the player at x 30.
	/// </summary>
	static Escena comedor () {
		Escena escena = new Escena ();
		GestorEscena ge = jugador (escena);
		GameObject objetoPuzzle = objeto ("PuzzleComedor", 20, 0, 0);
		GestorPuzzleComedor gestor = objetoPuzzle.AddComponent<GestorPuzzleComedor> ();
		DragObjetos drag = objetoPuzzle.AddComponent<DragObjetos> ();
		objetoPuzzle.AddComponent<AudioSource> ();
		// The 4-unit trigger at x 20 spans 18 to 22, and the player's 1-wide box at x 30 spans
		// 29.5 to 30.5, so the player enters it only after a command such as "caminar 20 0 0".
		Motor.Asignar (gestor, "colPuzzle", caja (objetoPuzzle, 4, 4, 4, true));
		Motor.Asignar (gestor, "audiosPuzzle", new[] { new AudioClip { name = "mecanismo" }, new AudioClip { name = "llave" } });
		Motor.Asignar (gestor, "subtitulosPuzzle", new[] { "Conseguiste una llave" });
		// estado reads datosMapas at these same three indices.
		gestor.armandoId (1, 2, 3);
		drag.camaraPuzzle = nuevaCamara ("CamaraPuzzle", 0, 0);
		gestor.objetoCamara = drag.camaraPuzzle.gameObject;
		gestor.fadePuzzle = nuevoFade ("FadePuzzle").GetComponent<Image> ();
		gestor.botonSalir = nuevoBoton ("Salir");
		gestor.botonSalir.onClick.AddListener (gestor.salirPuzzle);
		gestor.anim = new GameObject ("Mecanismo").AddComponent<Animator> ();
		gestor.itemLLave = new GameObject ("Llave");
		gestor.itemLLave.SetActive (false);
		int[] solucion = { 2, 2, 4, 1 };
		string[] cuadrantes = { "SuperiorDerecha", "SuperiorIzquierda", "InferiorDerecha", "InferiorIzquierda" };
		for (int i = 0; i < 4; i++) {
			// Gears stand at x -4.5, -1.5, 1.5 and 4.5.
			GameObject engranaje = objeto ("engranage" + (i + 1), 3 * i - 4.5f, 0, 0);
			caja (engranaje, 2, 2, 0.5f, false);
			RotacionPuzzle rotacion = engranaje.AddComponent<RotacionPuzzle> ();
			rotacion.g_p_c = gestor;
			rotacion.posicionSolucion = solucion [i];
			gestor.engranajes [i] = drag.rotacionPuzzle [i] = rotacion;
			for (int c = 0; c < 4; c++) {
				// Even c is offset +0.5 in x and c below 2 is offset +0.5 in y, at z -1, in front
				// of the gear; for example, "SuperiorIzquierda" (c 1) of the first gear sits at
				// (-5, 0.5, -1).
				GameObject cuadrante = objeto (cuadrantes [c], 3 * i - 4.5f + (c % 2 == 0 ? 0.5f : -0.5f), c < 2 ? 0.5f : -0.5f, -1);
				cuadrante.layer = 12;
				caja (cuadrante, 1, 1, 0.5f, false);
			}
		}
		// The Inventario is fetched once here, so estado does not look it up on every command.
		Inventario inventario = ge.player.GetComponent<Inventario> ();
		// ControlPersistencia.controlPersistencia is set only in its Awake, so this lambda works
		// only after the first frame; iniciar runs that frame before it calls estado.
		escena.estado = () => "engranajes " + string.Join (" ", gestor.engranajes.Select (e => e.posicionActual)) + " puzzleActivo " + gestor.puzzleActivo
			+ " moviendoEngranajes " + gestor.moviendoEngranajes + " inventario [" + string.Join (",", inventario.items.Select (t => t.name)) + "] guardado "
			+ ControlPersistencia.controlPersistencia.datosMapas [1, 2, 3];
		return escena;
	}

	/// <summary>
	/// The generator: its trigger at x 20, and a board of 4 by 3 slots two units apart, walled in,
	/// with ten tiles: eight on slots of their arrow and two each one slot right of theirs.
	/// </summary>
	static Escena generador () {
		Escena escena = new Escena ();
		jugador (escena);
		GameObject objetoPuzzle = objeto ("Generador", 20, 0, 0);
		objetoPuzzle.AddComponent<AudioSource> ();
		caja (objetoPuzzle, 4, 4, 4, true);
		Canvas canvas = new GameObject ("CanvasPuzzle").AddComponent<Canvas> ();
		canvas.enabled = false;
		nuevoFade ("FadePuzzle").transform.parent = canvas.transform;
		GameObject luz = new GameObject ("LuzVerde");
		luz.SetActive (false);
		GestorPuzzleGenerador gestor = objetoPuzzle.AddComponent<GestorPuzzleGenerador> ();
		gestor.canvasPuzzle = canvas;
		// Board slots run from x 0 to 6 and y 0 to 4, so the camera at (3, 2, -10) looks at the
		// board's centre.
		gestor.eventsCamPos = objeto ("PosicionCamara", 3, 2, -10).transform;
		gestor.eventsCamLookDir = objeto ("ObjetivoCamara", 3, 2, 0).transform;
		Motor.Asignar (gestor, "luzVerde", luz);
		Motor.Asignar (gestor, "audiosPuzzle", new[] { new AudioClip { name = "ficha" }, new AudioClip { name = "completo" }, new AudioClip { name = "generador" } });
		gestor.armandoId (4, 5, 6);
		nuevoBoton ("Pausa").onClick.AddListener (gestor.pausePuzzle);
		string[] direcciones = { "arriba", "derecha", "abajo", "izquierda" };
		for (int columna = 0; columna < 4; columna++) {
			for (int fila = 0; fila < 3; fila++) {
				GameObject slot = objeto ("Slot" + columna + fila, 2 * columna, 2 * fila, 0);
				slot.tag = "FichaPuzzle";
				slot.layer = 12;
				caja (slot, 0.5f, 0.5f, 0.5f, true);
				slot.AddComponent<GestorSlotGenerador> ().direccionSlot = direcciones [columna];
				// Columns 0, 1 and 3 get a tile in every row, and column 2 only in row 2: 3 + 3 +
				// 3 + 1 gives ten tiles, leaving slots 20 and 21 empty.
				if (columna < 2 || fila == 2 || columna == 3) {
					GameObject ficha = objeto ("Ficha" + columna + fila, 2 * columna, 2 * fila, 0);
					caja (ficha, 1, 1, 1, false);
					ficha.AddComponent<Rigidbody> ();
					ficha.AddComponent<UnityEngine.EventSystems.EventTrigger> ();
					MoverFichaGenerador mover = ficha.AddComponent<MoverFichaGenerador> ();
					Motor.Asignar (mover, "managerPuzzle", gestor);
					// The tiles in column 3, rows 0 and 1, point "abajo", the arrow of column 2,
					// instead of column 3's "izquierda".
					Motor.Asignar (mover, "direccionFlecha", columna == 3 && fila < 2 ? "abajo" : direcciones [columna]);
				}
			}
		}
		for (int lado = 0; lado < 4; lado++) {
			// Side walls at x -1.5 and 7.5 are 1 wide and 8 high; the walls at y -1.5 and 5.5 are
			// 10 wide and 1 high, so their inner faces sit one unit beyond the outermost slots.
			GameObject muro = objeto ("Muro" + lado, new[] { -1.5f, 7.5f, 3, 3 } [lado], new[] { 2, 2, -1.5f, 5.5f } [lado], 0);
			muro.layer = 12;
			caja (muro, lado < 2 ? 1 : 10, lado < 2 ? 8 : 1, 0.5f, false);
		}
		// SceneManager.escenaCargada is -1 until some script asks for a scene, because Limpiar
		// resets it.
		escena.estado = () => "correctas " + gestor.fichasCorrectas + " PuzzleActivo " + gestor.PuzzleActivo + " luz " + luz.activeSelf + " escena "
			+ UnityEngine.SceneManagement.SceneManager.escenaCargada + " guardado " + ControlPersistencia.controlPersistencia.datosMapas [4, 5, 6]
			+ " iniciandoPartida " + ControlPersistencia.controlPersistencia.iniciandoPartida;
		return escena;
	}

	/// <summary>
	/// A lone door: the scene's own command "palanca" sets activarPuerta, and estado prints the
	/// door's x with two decimals.
	/// </summary>
	static Escena puerta () {
		AbrirPuertaPuzzle puerta = new GameObject ("Puerta").AddComponent<AbrirPuertaPuzzle> ();
		Escena escena = new Escena ();
		escena.comandosPropios ["palanca"] = partes => puerta.activarPuerta = true;
		escena.estado = () => "puerta x " + puerta.transform.position.x.ToString ("F2");
		return escena;
	}

	/// <summary>
	/// A saved game with documents 0 and 3 found, and the menu of fourteen document buttons.
	/// </summary>
	static Escena papeles () {
		// No player here, so this scene creates its own ControlPersistencia and marks the
		// documents before the first frame runs.
		ControlPersistencia control = new GameObject ("ControlPersistencia").AddComponent<ControlPersistencia> ();
		control.estadoLibros [0] = control.estadoLibros [3] = 1;
		GestorPapeles gestor = new GameObject ("Papeles").AddComponent<GestorPapeles> ();
		for (int i = 0; i < gestor.botones.Length; i++) {
			gestor.botones [i] = nuevoBoton ("Documento" + i);
		}
		Escena escena = new Escena ();
		// "documento" without a number throws IndexOutOfRangeException, and a non-integer throws
		// FormatException; ejecutar catches both and answers with an error line.
		escena.comandosPropios ["documento"] = partes => gestor.agregarNuevoDocumento (int.Parse (partes [1]));
		// One character per button, "1" when it is interactable, in the order of gestor.botones.
		escena.estado = () => "interactuables " + string.Concat (gestor.botones.Select (b => b.interactable ? "1" : "0"));
		return escena;
	}

	/// <summary>
	/// The player at x 30 with its collider, model, interface, cameras and scripts; GestorEscena with
	/// GestorCargaEscena; and a ControlPersistencia.
	/// </summary>
	static GestorEscena jugador (Escena escena) {
		GameObject pj = objeto ("Jugador", 30, 0, 0);
		pj.tag = "Player";
		caja (pj, 1, 2, 1, false);
		ActionCameras camaras = pj.AddComponent<ActionCameras> ();
		// The player's camera starts over the player at x 30; the events camera stays off until
		// EventosMapa.switchEventCam turns it on.
		camaras.playerCamera = nuevaCamara ("CamaraJugador", 30, 0);
		camaras.eventsCamera = nuevaCamara ("CamaraEventos", 0, 0);
		camaras.eventsCamera.enabled = false;
		EventosMapa eventos = pj.AddComponent<EventosMapa> ();
		eventos.actionCameras = camaras;
		eventos.interfazPj = new GameObject ("InterfazPj").AddComponent<Canvas> ();
		eventos.modeloPj = new GameObject ("ModeloPj");
		eventos.modeloPj.transform.parent = pj.transform;
		BtnInteraccionAcciones acciones = pj.AddComponent<BtnInteraccionAcciones> ();
		acciones.botonInteraccion = nuevoBoton ("Interaccion");
		acciones.textoSubtitulos = new GameObject ("Subtitulos").AddComponent<Text> ();
		acciones.fadeEscena = nuevoFade ("FadeEscena");
		pj.AddComponent<Inventario> ();
		GameObject objetoGestor = new GameObject ("GestorEscena");
		GestorEscena ge = objetoGestor.AddComponent<GestorEscena> ();
		ge.player = pj;
		ge.btnInteraccion = acciones;
		ge.gce = objetoGestor.AddComponent<GestorCargaEscena> ();
		// Only its Awake registers the static instance that the estado lambdas and the puzzles
		// read.
		new GameObject ("ControlPersistencia").AddComponent<ControlPersistencia> ();
		escena.jugador = pj.transform;
		return ge;
	}

	static GameObject objeto (string nombre, float x, float y, float z) {
		GameObject nuevo = new GameObject (nombre);
		nuevo.transform.position = new Vector3 (x, y, z);
		return nuevo;
	}

	/// <summary>
	/// The collider is returned so that comedor can hand its trigger to the private field
	/// colPuzzle.
	/// </summary>
	static BoxCollider caja (GameObject destino, float ancho, float alto, float fondo, bool disparador) {
		BoxCollider col = destino.AddComponent<BoxCollider> ();
		col.size = new Vector3 (ancho, alto, fondo);
		col.isTrigger = disparador;
		return col;
	}

	static Camera nuevaCamara (string nombre, float x, float y) {
		// With z -10 and the view along +z, these cameras see objects at z 0 and -1.
		return objeto (nombre, x, y, -10).AddComponent<Camera> ();
	}

	static Button nuevoBoton (string nombre) {
		return new GameObject (nombre).AddComponent<Button> ();
	}

	/// <summary>
	/// The FadePuzzles is returned; callers that need the Image reach it with GetComponent, as
	/// comedor does.
	/// </summary>
	static FadePuzzles nuevoFade (string nombre) {
		GameObject imagen = new GameObject (nombre);
		imagen.AddComponent<Image> ();
		return imagen.AddComponent<FadePuzzles> ();
	}
}
