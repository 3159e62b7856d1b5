// Test helpers: a fresh game started through the player, commands fed as a player types them, and what it drew.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static void Start(int seed = 1)
	{
		Engine.Echo = false;
		Player.Program.Start(seed, null);
	}

	public static void Run(params string[] commands)
	{
		// One more frame after each command, so the screen shows the command's outcome.
		foreach (var c in commands) { Player.Program.Execute(c); Engine.Frame(); }
	}

	// Commands exactly as the player runs them (no extra frames), where a swipe's moment matters.
	public static void Script(params string[] commands)
	{
		foreach (var c in commands) Player.Program.Execute(c);
	}

	// Frames until the condition holds (at most the given seconds of frames); whether it came.
	public static bool Until(System.Func<bool> condition, float seconds = 15)
	{
		for (int frame = 0; frame < seconds * 30; frame++)
		{
			if (condition()) return true;
			Engine.Frame();
		}
		return condition();
	}

	// The match start: Quick Match, Play, Skip the ground view, Play with the two openers, Skip their walk,
	// the bowler picked by itself, the camera's pan to the pitch; onTheMenu runs first, on the main menu.
	public static void ToPitch(int seed = 1, params string[] onTheMenu)
	{
		Start(seed);
		Run(onTheMenu);
		Run("click 760 421", "click 829 611", "wait 3", "click 829 611", "wait 1", "click 829 611", "wait 1", "click 829 611", "wait 5", "wait 3");
	}

	public static bool Drew(string texture) => Engine.Draws.Any(d => d.Texture != null && d.Texture.EndsWith(texture));
	public static bool Shows(string text) => Engine.Draws.Any(d => d.Text != null && d.Text.Contains(text));
	public static bool Printed(string text) => Engine.Printed.Any(l => l.Contains(text));
}
