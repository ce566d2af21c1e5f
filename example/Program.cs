// The host's part: builds the named scene, then runs the player loop in real time, 60 frames a
// second. Each line typed names one object to click; the run stops when Application.Quit is
// called or standard input ends.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program {
	public static int Main(string[] args) {
		if (!Scenes.Build(args)) {
			Console.Error.WriteLine("usage: dotnet run --project example -- sprite | sevens | http URL");
			return 2;
		}
		BlockingCollection<string> clicks = new BlockingCollection<string>();
		new Thread(() => {
			string line;
			while ((line = Console.ReadLine()) != null)
				clicks.Add(line.Trim());
			clicks.CompleteAdding();
		}) { IsBackground = true }.Start();
		Stopwatch clock = Stopwatch.StartNew();
		for (long frame = 1; !PlayerLoop.quitting; frame++) {
			while (clicks.TryTake(out string path))
				if (path.Length > 0 && !PlayerLoop.Click(path))
					Console.WriteLine("nothing to click: " + path);
			PlayerLoop.Frame();
			if (clicks.IsCompleted)
				break;
			Thread.Sleep((int)Math.Max(0, frame * 1000 / 60 - clock.ElapsedMilliseconds));
		}
		return 0;
	}
}
