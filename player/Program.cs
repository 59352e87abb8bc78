using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// The start: the engine's part. Save data goes where the engine keeps it, in the user's local app data folder.
Host.DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EscapeRooms");
Directory.CreateDirectory(Host.DataPath);
Layouts.Register();
Host.LoadScene("HomeScene");
Host.Step(3);
Show();

string line;
while ((line = Console.ReadLine()) != null) {
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) {
		continue;
	}
	try {
		if (w[0] == "quit") {
			// Leaving the app pauses it first, and the game saves on pause.
			GameController.controller.gameObject.SendMessage("OnApplicationPause");
			break;
		} else if (w[0] == "tap" && w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
				&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) {
			Host.Tap(new Vector2(x, y));
		} else if (w[0] == "tap" && w.Length > 1) {
			Host.Tap(string.Join(" ", w.Skip(1)));
		} else if (w[0] == "key" && w.Length > 1) {
			KeyCode key = Enum.Parse<KeyCode>(w[1], true);
			Host.HoldKey(key, true);
			Host.Wait(w.Length > 2 ? float.Parse(w[2], CultureInfo.InvariantCulture) : Host.FrameTime);
			Host.HoldKey(key, false);
			Host.Step();
		} else if (w[0] == "wait" && w.Length > 1) {
			Host.Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
		} else {
			Console.WriteLine("commands: tap <name> | tap <x> <y> | key <KeyName> [seconds] | wait <seconds> | quit");
			continue;
		}
	} catch (Exception e) {
		Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}
	// The game runs on while the player reads.
	Host.Wait(2.5f);
	Show();
}

static void Show() {
	// What the game asked of the device: addresses, movies, mail.
	foreach (string request in Host.Requests) {
		Console.WriteLine("asked: " + request);
	}
	Host.Requests.Clear();
	Console.WriteLine("scene: " + Application.loadedLevelName);
	Console.WriteLine("tappable: " + string.Join(", ", Resources.FindObjectsOfTypeAll<Collider2D>()
		.Where(c => c.enabled && c.gameObject.activeInHierarchy).Select(c => c.name + " (" + c.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture)
		+ " " + c.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture) + ")")));
}
