// The start (stands in for the engine's "MainMenu" scene): builds it in code out of the game's own components.
using System;
using System.Linq;
using UnityEngine;

namespace Player
{
	public static class MainMenuLevel
	{
		public static void Build()
		{
			var cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.transform.position = new Vector3(0, 1, -10);
			cam.AddComponent<Camera>();
			cam.AddComponent<AudioListener>();

			var gm = new GameObject("GameManager");
			gm.AddComponent<GameManager>().myTransform = gm.transform;
			gm.AddComponent<Store>();
			gm.AddComponent<Achievement>();
			gm.AddComponent<MySound>().soundClips = Enum.GetValues(typeof(SOUND_CLIP)).Cast<SOUND_CLIP>().OrderBy(c => (int)c).Select(c => new AudioClip(c.ToString())).ToArray();
			gm.AddComponent<FlurryIntegration>();

			new GameObject("ApplicationManager").AddComponent<ApplicationManager>();
		}
	}
}
