// The start (stands in for the engine's build settings and asset folders): the levels the code loads by name and what Resources gives.
using UnityEngine;

namespace Player
{
	public static class Levels
	{
		public static void RegisterAll()
		{
			Engine.RegisterLevel("MainMenu", MainMenuLevel.Build);
			Engine.RegisterLevel("InGame", InGameLevel.Build);
			// Art is a blank placeholder named after its path; only sizes the code reads are given.
			Resources.RegisterTexture("TEXTURES/TEX_DUCK_SPRITE", 900, 675);
			foreach (var sky in new[] { "SkyBox/Sunny3 Skybox", "SkyBox/StarryNight Skybox" })
			{
				string n = sky;
				Resources.Register(n, () => new Material { name = n });
			}
		}
	}
}
