// The scene table: what each scene of the game holds (GameObjects, tags, layers, components,
// array lengths, the children the code looks up), nothing more. Serialized fields left unset get
// placeholders when the scene is built (see stubs/UnityEngine/Core/Engine.cs).
using UnityEngine;

namespace Player
{
	public static class Scenes
	{
		public static void Register()
		{
			// The first scene. Main and logicScript join it later.
			Engine.RegisterScene("Start", () =>
			{
			});

			// Shown between scenes: loads LoadManager.sceneToLoad behind a spinner.
			Engine.RegisterScene("LoadingScene", () =>
			{
				new GameObject("LoadManager").AddComponent<LoadManager>();
			});
		}
	}
}
