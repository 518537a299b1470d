// Builders of the six demo scenes: a game scene plus a DemoController, whose keys 1-6 switch between them.
using System;
using UnityEngine;

public static class DemoScenes
{
	public static void Register()
	{
		Add("demo-start", StartScene.Build);
		Add("demo-menu", MenuScene.Build);
		Add("demo-map", MapScene.Build);
		Add("demo-eremos", () => LevelScene.Build("Eremos - Level 1"));
		Add("demo-nimbulos", () => LevelScene.Build("Nimbulos - Level 1"));
		Add("demo-nimbulos2", () => LevelScene.Build("Nimbulos - Level 2"));
	}

	static void Add(string name, Action build)
	{
		Engine.RegisterScene(name, () =>
		{
			build();
			new GameObject("DemoController").AddComponent<DemoController>();
		});
	}
}
