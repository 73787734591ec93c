/*
 * Builds each scene by name, drives it with text commands such as caminar, esperar, pulsar, soltar
 * and boton, and checks the state line the scene returns, along with components looked up by
 * object name. The escena field links the helpers: iniciar or Escenas.construir must set it before
 * ejecutar or buscar are used. A test that needs to change fields before start-up builds the
 * scene, edits components, and only then calls escena.iniciar.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps one static scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job from its scene's start through example/'s builders and commands, then the rules it
/// rests on.
/// </summary>
public class PruebasEscenas {
	/// <summary>
	/// Prefix that walks the player, waits a little, and presses the Interaccion button; several
	/// tests use it before working a puzzle.
	/// </summary>
	const string entrar = "caminar 20 0 0; esperar 0.1; boton Interaccion";
	Escena escena;

	string iniciar (string nombre) {
		escena = Escenas.construir (nombre);
		return escena.iniciar ();
	}

	/// <summary>
	/// Commands separated by ';'; the state line after the last one.
	/// </summary>
	string ejecutar (string comandos) {
		// Split always gives at least one piece, even for an empty string, so estado is set before
		// it is returned; a trailing ';' would send an empty command as the last one.
		string estado = null;
		foreach (string comando in comandos.Split (';')) {
			estado = escena.ejecutar (comando);
		}
		return estado;
	}

	/// <summary>
	/// A drag is a press, two moves and a release; the first move is to the starting point, so the
	/// pointer starts there before it goes to hasta.
	/// </summary>
	static string arrastrar (string desde, string hasta) {
		return "pulsar " + desde + "; mover " + desde + "; mover " + hasta + "; soltar " + hasta;
	}

	/// <summary>
	/// GameObject.Find skips inactive objects and takes the first name match, so a hidden or
	/// missing object gives null here and then a NullReferenceException.
	/// </summary>
	static T buscar<T> (string nombre) {
		return GameObject.Find (nombre).GetComponent<T> ();
	}

	[Fact]
	public void LaPalancaAbreLaPuertaUnaSolaVez () {
		iniciar ("puerta");
		// The state line is the same after the second pull, so the lever acts only once.
		Assert.Equal ("puerta x -2.52", ejecutar ("palanca; esperar 3"));
		Assert.Equal ("puerta x -2.52", ejecutar ("palanca; esperar 1"));
	}

	[Fact]
	public void UnDocumentoEncontradoHabilitaSuBoton () {
		Assert.Equal ("interactuables 10010000000000", iniciar ("papeles"));
		// Each digit is one interactable: "documento 5" turns only the digit at index 5 from 0 to
		// 1, and the persisted estadoLibros [5] becomes 1.
		Assert.Equal ("interactuables 10010100000000", ejecutar ("documento 5"));
		Assert.Equal (1, ControlPersistencia.controlPersistencia.estadoLibros [5]);
	}

	[Fact]
	public void UnaEscenaOUnComandoDesconocidoDaUnError () {
		Assert.Null (Escenas.construir ("sotano"));
		iniciar ("puerta");
		Assert.Equal ("error: comando desconocido: documento", ejecutar ("documento 1"));
		// Without its argument, esperar gives an error line rather than a state line.
		Assert.StartsWith ("error: ", ejecutar ("esperar"));
	}

	[Fact]
	public void ElCofreSeAbreConElRaton () {
		iniciar ("cofre");
		ejecutar ("pulsar 220 300; soltar 280 300; esperar 1; " + arrastrar ("220 300", "280 300") + "; esperar 1");
		// The third gesture starts at x 400 and ends at x 340, the reverse of the first two; once
		// all three locks read 0, the puzzle is no longer active.
		Assert.Equal ("cerraduras 0 0 0 puzzleActivo False", ejecutar ("pulsar 400 300; soltar 340 300; esperar 1"));
	}

	[Fact]
	public void ElCofreIgnoraSoltarEnElMismoPuntoYMientrasGira () {
		iniciar ("cofre");
		// Releasing at the press point leaves the locks as they were; in the second line the
		// repeated gesture made while the lock is still turning counts only once.
		Assert.Equal ("cerraduras 288 180 324 puzzleActivo True", ejecutar ("pulsar 220 300; soltar 220 300; esperar 1"));
		Assert.Equal ("cerraduras 324 108 324 puzzleActivo True", ejecutar ("pulsar 220 300; soltar 280 300; pulsar 220 300; soltar 280 300; esperar 1"));
	}

	[Fact]
	public void ElComedorSeResuelveYDaLaLlave () {
		iniciar ("comedor");
		ejecutar (entrar + "; pulsar 160 330; soltar 160 480; esperar 0.5; pulsar 520 330; soltar 520 480; esperar 0.5; pulsar 700 330; soltar 700 180");
		// The 6.5 s wait must cover the gears turning and the reward: the key in the inventory and
		// one save.
		Assert.Equal ("engranajes 2 2 4 1 puzzleActivo False moviendoEngranajes True inventario [Llave] guardado 1", ejecutar ("esperar 6.5"));
		Assert.True (buscar<Animator> ("Mecanismo").GetBool ("ActivarMecanismo"));
		Assert.Equal ("Conseguiste una llave", buscar<Text> ("Subtitulos").text);
		Assert.False (buscar<EventosMapa> ("Jugador").movimientoRestringido);
		Assert.True (buscar<Button> ("Interaccion").enabled);
		Assert.Contains ("puzzleActivo False", ejecutar ("boton Interaccion"));
	}

	[Fact]
	public void UnArrastreCortoOFueraDeLosEngranajesNoGiraNada () {
		iniciar ("comedor");
		ejecutar (entrar + "; pulsar 160 330; soltar 160 430; pulsar 400 100");
		// The earlier 100-unit drag and the press at y 100 leave the gears at 1 2 3 2, with none
		// moving.
		Assert.StartsWith ("engranajes 1 2 3 2 puzzleActivo True moviendoEngranajes False", ejecutar ("soltar 400 300; esperar 0.5"));
	}

	[Fact]
	public void SalirDejaElComedorYVolverConservaLosEngranajes () {
		iniciar ("comedor");
		ejecutar (entrar + "; pulsar 160 330; soltar 160 480; esperar 0.5");
		// After leaving, the gears keep the values from the one turn, and re-entering opens the
		// puzzle again with those values.
		Assert.StartsWith ("engranajes 2 2 3 2 puzzleActivo False", ejecutar ("boton Salir"));
		Assert.False (buscar<EventosMapa> ("Jugador").movimientoRestringido);
		Assert.StartsWith ("engranajes 2 2 3 2 puzzleActivo True", ejecutar ("boton Interaccion"));
	}

	[Fact]
	public void UnComedorYaResueltoNoSeAbre () {
		escena = Escenas.construir ("comedor");
		GestorPuzzleComedor gestor = buscar<GestorPuzzleComedor> ("PuzzleComedor");
		// These are set before escena.iniciar, so the scene starts already solved and with
		// colPuzzle set to null.
		gestor.puzzleActivado = 1;
		// As when the inspector leaves it empty.
		Motor.Asignar (gestor, "colPuzzle", null);
		escena.iniciar ();
		Assert.False (buscar<BoxCollider> ("PuzzleComedor").enabled);
		Assert.Contains ("puzzleActivo False", ejecutar (entrar));
	}

	[Fact]
	public void ElGeneradorSeCompletaConDiezFichas () {
		iniciar ("generador");
		ejecutar (entrar + "; " + arrastrar ("580 180", "460 180") + "; " + arrastrar ("580 300", "460 300"));
		Assert.Equal ("correctas 10 PuzzleActivo False luz True escena 55 guardado 1 iniciandoPartida True", ejecutar ("esperar 5"));
		Assert.False (buscar<EventosMapa> ("Jugador").movimientoRestringido);
	}

	[Fact]
	public void UnaFichaVuelveDeUnSlotOcupadoYDeEntreSlots () {
		iniciar ("generador");
		ejecutar (entrar);
		// Dropping Ficha30 onto the occupied slot below it sends it back to (6, 0, 0), and Ficha31
		// stays put; the count of correct pieces stays at 8.
		Assert.StartsWith ("correctas 8 ", ejecutar (arrastrar ("580 180", "580 300") + "; esperar 0.1"));
		Assert.Equal (new Vector3 (6, 0, 0), buscar<Transform> ("Ficha30").position);
		Assert.Equal (new Vector3 (6, 2, 0), buscar<Transform> ("Ficha31").position);
		Assert.StartsWith ("correctas 8 ", ejecutar (arrastrar ("580 180", "520 180") + "; esperar 0.1"));
		Assert.Equal (new Vector3 (6, 0, 0), buscar<Transform> ("Ficha30").position);
	}

	[Fact]
	public void UnaFichaEntraEnUnSlotQueSeSolapaAntesDeSalirDelSuyo () {
		iniciar ("generador");
		// Widening both colliders makes the slots overlap, so the piece reaches Slot20 while it is
		// still inside Slot30 and leaves Slot30 empty.
		buscar<BoxCollider> ("Slot20").size = buscar<BoxCollider> ("Slot30").size = new Vector3 (2.5f, 0.5f, 0.5f);
		Assert.StartsWith ("correctas 9 ", ejecutar (entrar + "; " + arrastrar ("580 180", "550 180") + "; esperar 0.1"));
		Assert.Null (buscar<GestorSlotGenerador> ("Slot30").fichaActual);
		Assert.NotNull (buscar<GestorSlotGenerador> ("Slot20").fichaActual);
	}

	[Fact]
	public void PausaDevuelveElControl () {
		iniciar ("generador");
		// After Pausa, the drag no longer counts, and control goes back to the player.
		Assert.StartsWith ("correctas 8 PuzzleActivo False", ejecutar (entrar + "; boton Pausa; " + arrastrar ("220 180", "220 240")));
		Assert.False (buscar<EventosMapa> ("Jugador").movimientoRestringido);
		Assert.True (buscar<Button> ("Interaccion").enabled);
	}
}
