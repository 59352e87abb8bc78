using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the player does, from its own layouts, with a fresh save folder (or the given one, for a restart).
static class Play {
	public static void Start(string dataFolder = null) {
		Host.Reset();
		Host.DataPath = dataFolder ?? Directory.CreateTempSubdirectory().FullName;
		Layouts.Register();
		Host.LoadScene("HomeScene");
		Host.Step(3);
	}
}
