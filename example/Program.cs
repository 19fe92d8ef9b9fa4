// Does the engine's part for the game: builds its scenes, runs the frames and feeds them the keys,
// clicks and text that it reads from standard input. See README.md for the commands.
using System;
using UnityEngine;

Engine.Report = Console.WriteLine;
Scenes.Register();
Engine.Load(args[0]);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] command = line.Split(' ', 2);
	string rest = command.Length > 1 ? command[1] : "";
	switch (command[0])
	{
	case "press":
		foreach (string key in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			Engine.keys.Add(Enum.Parse<KeyCode>(key));
		Engine.Frame();
		break;
	case "click":
		Engine.click = rest;
		Engine.Frame();
		break;
	case "type":
		Engine.typed = rest;
		Engine.Frame();
		break;
	case "wait":
		for (int frame = 0; frame < Math.Round(float.Parse(rest) / 0.02f); frame++)
			Engine.Frame();
		break;
	case "load":
		Engine.Load(rest);
		break;
	}
	if (Engine.quit)
		break;
	Engine.Frame();
	foreach (string call in Engine.drawn)
		Console.WriteLine(call);
	foreach (GameObject obj in Engine.objects)
		Console.WriteLine(obj.name + " at " + obj.transform.position);
}

// The game's scenes in build order, as the editor would hold them. The art is blank placeholders.
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes.Clear();
		Engine.scenes.Add(new("StartGame", () => { }));
		Engine.scenes.Add(new("Pedobear", () => { }));
		Engine.scenes.Add(new("Hospital", () =>
		{
			DialogMedic2 dialog = new GameObject("Doctor").AddComponent<DialogMedic2>();
			dialog.mySkin = new GUISkin { name = "mySkin" };
			dialog.matrixSkin = new GUISkin { name = "matrick" };
			dialog.morpheus = dialog.redPill = dialog.bluePill = new Texture2D(200, 200);
			dialog.test1 = dialog.test2 = dialog.test3 = dialog.test4 = new Texture2D(250, 250);
		}));
		Engine.scenes.Add(new("HPtoHome", () => new GameObject("Transition").AddComponent<HPtoHome>().mySkin = new GUISkin()));
		Engine.scenes.Add(new("Bagdady", () =>
		{
			GameObject player = new GameObject("Player");
			Player runner = player.AddComponent<Player>();
			player.AddComponent<Rigidbody2D>();
			player.AddComponent<Collider2D>();
			player.AddComponent<AudioSource>();
			GameObject camera = new GameObject("Camera");
			camera.transform.parent = player.transform;
			camera.AddComponent<CameraEffects>();
			camera.AddComponent<AudioSource>();
			GameObject finish = new GameObject("Finish");
			finish.transform.position = new Vector3(10, 0, 0);
			finish.AddComponent<Collider2D>().isTrigger = true;
			EndOfBagadaddyLevel end = finish.AddComponent<EndOfBagadaddyLevel>();
			end.mySkin = new GUISkin();
			end.player = runner;
			new GameObject("Webcam").AddComponent<Webcam>();
		}));
	}
}
