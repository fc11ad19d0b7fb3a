// Starts the game: loads the board scene and runs the typed commands (see README).
using System;

public static class Program {
	public static void Main() {
		Host host = new Host();
		host.start();
		host.wait(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null && host.command(line)) {
		}
	}
}
