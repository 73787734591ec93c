using System;

/// <summary>
/// The start: builds the scene named by the argument, runs its first frame, then answers each
/// command read from standard input with one line of the scene's state.
/// </summary>
public static class Program {
	public static int Main (string[] args) {
		Escena escena = args.Length == 1 ? Escenas.construir (args [0]) : null;
		if (escena == null) {
			Console.WriteLine ("escena desconocida; una de: " + string.Join (", ", Escenas.nombres));
			return 1;
		}
		Console.WriteLine (escena.iniciar ());
		string linea;
		while ((linea = Console.ReadLine ()) != null) {
			if (linea.Trim () != "") {
				Console.WriteLine (escena.ejecutar (linea));
			}
		}
		return 0;
	}
}
