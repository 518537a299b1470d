// World map jobs (P1-P9) through the host's "Map" scene, then the rules they rest on: star counting, unlocks, ghost replies, edge moves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
	// Opens the map and waits out its fade-in (2 s), after which levels can be chosen.
	static Map Open()
	{
		Load("Map");
		Run("frames 130");
		return Find<Map>();
	}

	static void Move(string axis, int value) { Run("axis " + axis + " " + value, "frames 2", "axis " + axis + " 0", "frames 8"); }

	static void ZoomIn() { Run("press Select", "frames 70"); }

	// Confirms the difficulty popup; returns the frames until the level load happened.
	static int Confirm()
	{
		Run("press Select");
		int frames = 0;
		while (Application.loadedLevelName == "Map" && frames < 600) { Engine.Frame(); frames++; }
		return frames;
	}

	// Chooses level 1 of the selected world and starts it.
	static int Launch()
	{
		Map.MapZoomed = false;
		Open();
		ZoomIn();
		Run("press Select");
		return Confirm();
	}

	// The services, holding the runs of the stats records posted to them.
	void ServeRuns(params string[] runs)
	{
		Serve();
		using (var client = new HttpClient())
			foreach (string run in runs)
			{
				string content = Convert.ToBase64String(Encoding.UTF8.GetBytes(run));
				string digits = Regex.Replace(content, "[^0-9]", "");
				int v = int.Parse(digits.Length > 6 ? digits.Substring(digits.Length - 6) : digits);
				var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "contentstring", content }, { "hash", (v + 5784891).ToString() } });
				string reply = client.PostAsync("http://127.0.0.1:" + server.Port + "/api/receive_006.php", form).Result.Content.ReadAsStringAsync().Result;
				Assert.Equal("OK", reply);
			}
	}

	// P1: opening saves and shows money, stars, thresholds and badges; the map then runs idle and firing without faults.
	[Fact]
	public void OpeningSavesAndShowsProgress()
	{
		GameStartup.PlayerOneMoney = 350;
		GameStartup.WorldScoreTotalLevel1[0] = 5000;
		Load("Map");
		string screen = Run("frames 5", "show");
		Assert.Contains("moneyLabel: $ 350", screen);
		Assert.Contains("starsLabel: 3", screen);
		Assert.Contains("worldName: Terradomus", screen);
		Assert.Single(Directory.GetFiles(DataFolder, "*.dat"));
		Assert.Equal(80, GameStartup.ScoreNeededLevel1Star2World[0]);
		Map map = Find<Map>();
		Assert.True(map.MapNewSprite[0].enabled);
		Assert.False(map.MapNewSprite[1].enabled);
		Run("frames 600", "hold Fire1", "frames 600", "release Fire1");
		Assert.Empty(Engine.Exceptions);
	}

	// P2
	[Fact]
	public void BrowsingFollowsTheLines()
	{
		Open();
		Move("Horizontal", 1);
		Assert.Contains("worldName: Debris Field", Run("show"));
		Move("Vertical", 1);
		Move("Horizontal", -1);
		Assert.Equal(1, Map.LocationSelected);
		Assert.Contains("worldName: Katora", Run("show"));
	}

	// P3, F8 (the map's music turns intense on zoom)
	[Fact]
	public void SelectZoomsInAndBackZoomsOut()
	{
		Map map = Open();
		Music music = Find<Music>();
		Run("press Select", "frames 10");
		Assert.True(map.MapCamera.animation.IsPlaying("Zoom Terradomus"));
		Run("frames 60");
		Assert.True(Map.MapZoomed);
		Assert.Equal(1f, music.intenseLayer.volume);
		Assert.Equal(0f, music.normalLayer.volume);
		Assert.Contains("SelectALabel: Select a level.", Run("show"));
		Run("press Back", "frames 70");
		Assert.False(Map.MapZoomed);
		Assert.Equal(1f, music.normalLayer.volume);
		Assert.Contains("SelectALabel: Select a world.", Run("show"));
	}

	// P4: two stars (score 100) unlock level 2 exactly, level 3 stays locked and cannot be chosen.
	[Fact]
	public void ZoomedWorldShowsBestRunsAndLocks()
	{
		GameStartup.WorldScoreTotalLevel1[0] = 100;
		GameStartup.WorldTimeTotalLevel1[0] = 75.5f;
		Map map = Open();
		ZoomIn();
		string screen = Run("show");
		Assert.Contains("BestScore1: 100", screen);
		Assert.Contains("BestTime1: 1:15.5", screen);
		Assert.Contains("Level1TotalStar1: 160", screen);
		Assert.Contains("level2Message: [00ffff]Unlocked!", screen);
		Assert.Contains("level3Message: You need [ffc600]4 Stars[ffffff] to unlock.", screen);
		Assert.True(map.newLevel[1].enabled);
		Assert.False(map.newLevel[2].enabled);
		Assert.Equal(new[] { "Star Gold", "Star Gold", "Star Grey" }, map.level1Star.Select(s => s.spriteName));
		Assert.Equal("Lock", map.level3Star[2].spriteName);
		Move("Vertical", -1);
		Move("Vertical", -1);
		Run("press Select");
		Assert.Equal(3, Map.LevelSelected);
		Assert.True(map.myAudio[3].isPlaying);
		Assert.DoesNotContain("forward Map/popUpWindow", Run("show"));
	}

	// P4, P5, L10: a good run on the map's thresholds earns three stars, which unlock the next level.
	[Fact]
	public void AGoodRunEarnsThreeStarsThatUnlockTheNextLevel()
	{
		PlayerSetup.difficulty = 1;
		Launch();
		Run("frames 450", "hold Boost", "frames 1100", "release Boost", "frames 1800");
		Assert.Equal(3, FinishLine.starRating);
		Load("Map");
		string screen = Run("frames 5", "show");
		Assert.Contains("starsLabel: 3", screen);
		Assert.Contains("level2Message: [00ffff]Unlocked!", screen);
		Assert.Contains("level3Message: You need [ffc600]4 Stars[ffffff] to unlock.", screen);
	}

	// P5, P6 (option 4: no ghost)
	[Fact]
	public void ChosenLevelAsksDifficultyAndLoads()
	{
		PlayerSetup.GhostOptionSelected = 4;
		Open();
		ZoomIn();
		Run("press Select");
		Assert.NotNull(GameObject.Find("rankLow"));
		Assert.Contains("popUpWindowDesc: Minimal scoring potential", Run("show"));
		Move("Horizontal", 1);
		Assert.Contains("popUpWindowDesc: Low scoring potential", Run("show"));
		Move("Horizontal", 1);
		Confirm();
		Assert.Equal("Terradomus - Level 1", Application.loadedLevelName);
		Assert.Equal(2, PlayerSetup.difficulty);
	}

	// P6
	[Fact]
	public void NamedPlayersRunIsFetchedForTheLevel()
	{
		ServeRuns("ace;0.0.6;0;1;42.5;900;0;4;0;20;0^10,20;30,40;^");
		PlayerSetup.GhostOptionSelected = 3;
		PlayerSetup.GhostUsername = "ace";
		Launch();
		Assert.Equal("Terradomus - Level 1", Application.loadedLevelName);
		Assert.Equal("ace", GhostShip.ghostName);
		Assert.Equal("42.5", GhostShip.ghostTime);
		Assert.Equal(new[] { 10, 20, 30, 40 }, new[] { GhostShip.xPos[1], GhostShip.yPos[1], GhostShip.xPos[2], GhostShip.yPos[2] });
		Assert.False(GhostShip.noConnection || GhostShip.noRun);
	}

	// P6: the service keeps a player's run only from a finish (died 0) faster than the run it keeps; the world record
	// (option 2) is the fastest kept run. Bob finishes, dies, then finishes more slowly.
	[Fact]
	public void WorldRecordAndNamedRunAreThePlayersFastestFinish()
	{
		ServeRuns("bob;0.0.6;0;1;30;900;0;4;0;20;0^1,1;^", "bob;0.0.6;0;1;5;100;0;4;0;20;1^2,2;^", "bob;0.0.6;0;1;40;900;0;4;0;20;0^3,3;^");
		PlayerSetup.GhostUsername = "bob";
		foreach (int option in new[] { 2, 3 })
		{
			PlayerSetup.GhostOptionSelected = option;
			Launch();
			Assert.Equal("30", GhostShip.ghostTime);
			Assert.Equal(1, GhostShip.xPos[1]);
		}
	}

	// P7
	[Fact]
	public void BackOnTheOverviewLoadsMenu()
	{
		Load("Map");
		Run("frames 5", "press Back", "frames 40");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	// P8: world 1's rows then show its own locks.
	[Fact]
	public void BeatLevelPromptAutoSelectsWorldOne()
	{
		Map.MapZoomed = true;
		GameStartup.WorldScoreTotalLevel1[0] = 500;
		Load("Map");
		Assert.Contains("forward Map/beatLevelPopup", Run("frames 5", "show"));
		Run("press Select", "frames 200");
		Assert.Equal(1, Map.LocationSelected);
		Assert.True(Map.MapZoomed);
		string screen = Run("show");
		Assert.Contains("worldName: Katora", screen);
		Assert.Contains("level1Message: You need [ffc600]7 Stars[ffffff] to unlock.", screen);
	}

	// P9
	[Fact]
	public void CameraTestKeysPlayTheZoomClips()
	{
		Load("Map");
		Animation clips = Find<MapCameraTesting>().animation;
		Run("hold Fire1", "frames 1", "release Fire1");
		Assert.True(clips.IsPlaying("Zoom to 1"));
		Run("hold Boost", "frames 1", "release Boost");
		Assert.True(clips.IsPlaying("Zoom to 2"));
		Run("axis WeaponSelect 1", "frames 1");
		Assert.True(clips.IsPlaying("Zoom from 1 to 2"));
	}

	// ---- rules ----

	// P1: a level counts a star only above each threshold.
	[Fact]
	public void StarsCountByStrictScoreThresholds()
	{
		GameStartup.WorldScoreTotalLevel1[0] = 1;     // > 0: one star
		GameStartup.WorldScoreTotalLevel2[0] = 81;    // > 80: two
		GameStartup.WorldScoreTotalLevel3[0] = 160;   // = 160, not above: still two
		GameStartup.WorldScoreTotalLevel4[0] = 161;   // > 160: three
		GameStartup.WorldScoreTotalLevel1[5] = 81;    // world 5: > 80, two
		Load("Map");
		Assert.Contains("starsLabel: 10", Run("frames 2", "show"));
	}

	// P6: a stored own run is used as it is; one fetched from the service is kept.
	[Fact]
	public void StoredRunIsUsedAndFetchedOwnRunIsKept()
	{
		PlayerSetup.GhostRun[0, 1] = "5,6;7,8";
		Launch();
		Assert.Equal(new[] { 5, 6, 7, 8 }, new[] { GhostShip.xPos[1], GhostShip.yPos[1], GhostShip.xPos[2], GhostShip.yPos[2] });
		Assert.False(GhostShip.noConnection);

		ServeRuns("me;0.0.6;0;1;50;0^1,2;^");
		StatKeeper.username = "me";
		PlayerSetup.GhostRun[0, 1] = null;
		Launch();
		Assert.Equal("1,2;", PlayerSetup.GhostRun[0, 1]);
	}

	// P6: no service, a reply slower than the 4 s timeout (its time passes in the game), a malformed run, "No run" and
	// no data connection all still load the level.
	[Fact]
	public void GhostRepliesWithoutARunStillLoadTheLevel()
	{
		PlayerSetup.GhostOptionSelected = 2;
		Assert.InRange(Launch(), 1, 240);
		Assert.True(GhostShip.noConnection);

		var slow = new TcpListener(IPAddress.Loopback, 0);
		slow.Start();
		new Thread(() =>
		{
			using (Socket s = slow.AcceptSocket())
			{
				Thread.Sleep(4500);
				s.Receive(new byte[8192]);
				s.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 10\r\n\r\nace^1^1,2;"));
			}
		}) { IsBackground = true }.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + ((IPEndPoint)slow.LocalEndpoint).Port);
		GhostShip.noConnection = false;
		Assert.InRange(Launch(), 241, 300);
		Assert.True(GhostShip.noConnection);
		Assert.Contains("[FF0000]No Connection", Run("frames 60", "show"));
		slow.Stop();

		ServeRuns("bad;0.0.6;0;1;9;0^x,1;^");
		Launch();
		Assert.True(GhostShip.noConnection);

		PlayerSetup.GhostOptionSelected = 3;
		PlayerSetup.GhostUsername = "nobody";
		Launch();
		Assert.True(GhostShip.noRun);
		Assert.False(GhostShip.noConnection);
		Assert.Equal("nobody", GhostShip.ghostName);

		Auth.noDataConnection = true;
		Launch();
		Assert.True(GhostShip.noConnection);
		Assert.Equal("Terradomus - Level 1", Application.loadedLevelName);
	}

	// P2: from every world, the four moves reach exactly the worlds its lit lines join.
	[Fact]
	public void MovesGoExactlyAlongTheDrawnLines()
	{
		for (int world = 0; world <= 10; world++)
		{
			Map.LocationSelected = world;
			Map map = Open();
			Vector3 here = map.locations[world].transform.position;
			var lit = map.lineRenderers.Where(l => l.startColor.a == 1f).Select(l => l.positions[0] == here ? l.positions[1] : l.positions[0]);
			var linked = new HashSet<int>(lit.Select(p => Array.FindIndex(map.locations, g => g.transform.position == p)));
			var reached = new HashSet<int>();
			foreach (string move in new[] { "Horizontal 1", "Horizontal -1", "Vertical 1", "Vertical -1" })
			{
				Map.LocationSelected = world;
				Load("Map");
				Move(move.Split(' ')[0], int.Parse(move.Split(' ')[1]));
				if (Map.LocationSelected != world) reached.Add(Map.LocationSelected);
			}
			Assert.True(linked.SetEquals(reached), "world " + world + ": lines " + string.Join(",", linked) + ", moves " + string.Join(",", reached));
		}
	}
}
