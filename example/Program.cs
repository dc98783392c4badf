using System;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The console host: builds and runs the game, one typed command a line on standard input;
	/// the end of input quits.
	/// </summary>
	public static class Program
	{
		public static int Main()
		{
			Host host = new Host(Console.Out);
			host.Start();
			string line;
			while (!Engine.IsQuit && (line = Console.ReadLine()) != null) {
				if (!host.Run(line)) {
					break;
				}
			}
			return 0;
		}
	}
}
