using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so all the tests stand in one class and run one after another.
public class GameTests
{
	private readonly List<string> reports = new List<string>();

	public GameTests()
	{
		Engine.Report = reports.Add;
		Time.timeScale = 1;
		Scenes.Register();
	}

	private static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	private static void Press(KeyCode key)
	{
		Engine.keys.Add(key);
		Engine.Frame();
	}

	// As in the example, one more frame runs after the click, to show what it led to. The reports
	// are only the click's.
	private void Click(string label)
	{
		reports.Clear();
		Engine.click = label;
		Frames(2);
	}

	private static T Find<T>() where T : Component
	{
		return Engine.objects.Select(obj => obj.GetComponent<T>()).First(found => found != null);
	}

	// Presses the player's current keys, one frame each, until the results screen shows.
	private int ReachFinish()
	{
		int presses = 0;
		for (; !Engine.drawn.Contains("Box \"You won !\""); presses++)
			Press(Find<Player>().actualKeyValue[0]);
		return presses;
	}

	private void AnswerForm(string answers)
	{
		DialogMedic2.score = 0;
		Engine.Load("Hospital");
		Click("Next");
		Frames(760);
		Click("Next");
		Click("Validate");
		Click("Validate");
		foreach (char answer in answers)
			Click(answer.ToString());
	}

	[Fact]
	public void Player_RightKeysPushForward_WrongKeysOnlyCount_EscapeLeaves()
	{
		Engine.Load("Bagdady");
		Frames(10);
		Player player = Find<Player>();
		Rigidbody2D body = player.gameObject.rigidbody2D;
		Assert.True(body.velocity.x < 0 && player.transform.position.x < 0);

		float before = body.velocity.x;
		Press(player.actualKeyValue[0]);
		Assert.Contains("sound Player", reports);
		Assert.Equal(1, player.numberKeyPressed);
		Assert.True(body.velocity.x > before);

		reports.Clear();
		before = body.velocity.x;
		Press(Enum.GetValues<KeyCode>().First(key => key != KeyCode.None && key != KeyCode.Escape && !player.actualKeyValue.Contains(key)));
		Assert.DoesNotContain("sound Player", reports);
		Assert.Equal(2, player.numberKeyPressed);
		Assert.True(body.velocity.x < before);

		Press(KeyCode.Escape);
		Assert.Equal(new[] { "cursor shown", "scene StartGame" }, reports.TakeLast(2));
	}

	[Fact]
	public void Camera_FollowsTheParent_AndTheShakeKeyRaisesTheIntensityUpToTheCap()
	{
		Engine.Load("Bagdady");
		Frames(5);
		CameraEffects camera = Find<CameraEffects>();
		Vector3 parent = camera.transform.parent.position;
		Assert.Equal(new Vector3(parent.x, parent.y + 2, -10), camera.transform.position);

		Press(camera.shakeActivator);
		Assert.Equal(0.002f, camera.shake_Intensity);
		Assert.Contains("sound Camera", reports);

		HashSet<KeyCode> drawn = new HashSet<KeyCode>();
		camera.shake_Intensity = 0.19f;
		for (int i = 0; i < 20; i++)
		{
			drawn.Add(camera.shakeActivator);
			Press(camera.shakeActivator);
		}
		Assert.Equal(0.2f, camera.shake_Intensity);
		Assert.True(drawn.Count > 1);
	}

	[Fact]
	public void Form_PagesComeInTurn_AndMoreAThanBLeadsToPedobear()
	{
		DialogMedic2.score = 0;
		Engine.Load("Hospital");
		Engine.Frame();
		Assert.Contains("Label \"As you arrive to the hospital, you are transfered in psychologic departement!\"", Engine.drawn);
		Click("Next");
		Frames(740);
		Assert.Contains("Label \"else if you are diagnosed \"Pedobear\" you will get de blue pill.\"", Engine.drawn);
		Assert.DoesNotContain("Button \"Next\"", Engine.drawn);
		Frames(20);
		Click("Next");
		Assert.Contains("Label \"What is your name \"", Engine.drawn);

		Engine.typed = "Bob";
		Engine.Frame();
		Click("Validate");
		Assert.Contains("Label \"What is your age \"", Engine.drawn);
		Assert.Contains("TextField \"Answer\"", Engine.drawn);
		Click("Validate");
		Assert.Contains("Label \"What do you see ?\"", Engine.drawn);

		foreach (string answer in new[] { "A", "B", "A", "B", "A" })
			Click(answer);
		Assert.Equal(-1, DialogMedic2.score);
		Assert.Contains("Label \"After taking the blue pill you are supposed to see the world as you are !\"", Engine.drawn);
		Click("Next");
		Assert.Contains("scene Pedobear", reports);
	}

	[Fact]
	public void Form_MoreBThanA_LeadsToBagdady()
	{
		AnswerForm("BABAB");
		Assert.Contains("Label \"After taking the red pill you are supposed to see the world as you are !\"", Engine.drawn);
		Click("Next");
		Assert.Contains("scene Bagdady", reports);
	}

	[Fact]
	public void Finish_FreezesTimeAndShowsTheResults_OnTheFirstContactOnly()
	{
		Engine.Load("Bagdady");
		Engine.Frame();
		Assert.Contains("Label \"Find the correct input to move forward\"", Engine.drawn);

		int presses = ReachFinish();
		Player player = Find<Player>();
		Assert.Equal(0, Time.timeScale);
		float seconds = float.Parse(Engine.drawn.Single(call => call.StartsWith("Label \"You needed ")).Split(' ')[3]);
		Assert.InRange(seconds, presses * 0.02f - 0.001f, presses * 0.02f + 0.001f);
		Assert.Contains("Label \"You burned " + player.numberKeyPressed * 1.42f / 1000f + " kcal\"", Engine.drawn);
		Assert.Contains("Label \"You typed " + player.numberKeyPressed * 1.42f / seconds + " key/s\"", Engine.drawn);

		List<string> results = Engine.drawn.ToList();
		Press(KeyCode.A);
		player.transform.position = new Vector3(-5, 0, 0);
		Engine.Frame();
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Frame();
		Assert.Equal(results, Engine.drawn);

		Click("Retry");
		Assert.Contains("scene Bagdady", reports);
		Assert.Equal(1, Time.timeScale);
		ReachFinish();
		Click("Menu");
		Assert.Contains("scene StartGame", reports);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Webcam_TakesPhotosUntilTheFinish_AndTheResultsStepThroughThem()
	{
		Engine.Load("Bagdady");
		Frames(30);
		string folder = "Assets/Ressources/Screenshot/" + PlayerPrefs.GetInt("idPartie");
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(folder + "/0.png").Take(4));
		Assert.True(File.Exists(folder + "/1.png"));

		ReachFinish();
		Assert.Contains("Label texture 640x480", Engine.drawn);
		Assert.False(Webcam.webcam.isPlaying);
		int photos = Directory.GetFiles(folder).Length;
		Click("Next");
		Assert.EndsWith("/1.png", reports.Last());
		Assert.Contains("Button \"Previous\"", Engine.drawn);
		Click("Previous");
		Assert.EndsWith("/0.png", reports.Last());
		Assert.DoesNotContain("Button \"Previous\"", Engine.drawn);
		Assert.Equal(photos, Directory.GetFiles(folder).Length);
	}

	[Fact]
	public void HPtoHome_FollowsTheFormsScore()
	{
		AnswerForm("AABAB");
		Engine.Load("HPtoHome");
		Engine.Frame();
		GameObject transition = Engine.objects.Single();
		Assert.Contains("Label \"After taking the blue pill you are supposed to see the world as you are !\"", Engine.drawn);
		Click("Next");
		Assert.Contains("scene Pedobear", reports);
		Assert.DoesNotContain(transition, Engine.objects);

		AnswerForm("BBABA");
		Engine.Load("HPtoHome");
		Engine.Frame();
		Assert.Contains("Label \"After taking the red pill you are supposed to see the world as you are !\"", Engine.drawn);
		Click("Next");
		Assert.Contains("scene Bagdady", reports);
	}
}
