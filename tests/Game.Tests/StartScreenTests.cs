// Start screen jobs (S1-S12) through the host's "Start" scene, and the rules they rest on (login reply, save file).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Web;
using UnityEngine;
using Xunit;

public class StartScreenTests : GameTest
{
	/// <summary>
	/// Each run pushes the axis for one frame and then returns it to zero for a frame, so one run
	/// moves the highlight by one entry.
	/// </summary>
	static readonly string[] Down = { "axis Vertical -1", "frames 1", "axis Vertical 0", "frames 1" };
	static readonly string[] Up = { "axis Vertical 1", "frames 1", "axis Vertical 0", "frames 1" };
	/// <summary>
	/// Set only by Listen. Dispose closes it, which makes the listening thread's blocked GetContext
	/// throw and end in its empty catch.
	/// </summary>
	HttpListener listener;

	/// <summary>Starts the "Start" scene with the services up and bob's login saved, as a returning player would.</summary>
	void StartLoggedIn()
	{
		// The services start and the login is stored before Load, so the scene finds both when it
		// starts; S5 then expects bob to be signed in without any input.
		Serve();
		PlayerPrefs.SetString("username", "bob");
		PlayerPrefs.SetString("password", "hunter");
		Load("Start");
	}

	/// <summary>
	/// Dispose closes the listener before the base cleanup, so a test that called Listen leaves no
	/// open port behind.
	/// </summary>
	public override void Dispose()
	{
		if (listener != null) listener.Close();
		base.Dispose();
	}

	/// <summary>
	/// Looks up the StartScreen on each access, so after a second Load it returns the new scene's
	/// instance rather than a stale one.
	/// </summary>
	static StartScreen Title { get { return Find<StartScreen>(); } }

	// S1: a new player on another data folder gets another id.
	[Fact]
	public void OpenShowsStartForANewPlayerAndLowQualityDropsEffects()
	{
		// The low LOD bias is the only setting this test changes before the effect assertions,
		// which expect bloom, depth of field and vignette off and AmpColEFfect still on.
		QualitySettings.lodBias = 0.4f;
		Load("Start");
		string screen = Run("frames 5", "show");
		Assert.Contains("startContinue: Start", screen);
		Assert.Contains("login: not logged in", screen);
		Assert.NotEqual(0, PlayerSetup.playerId);
		Assert.False(Title.fastBloom.enabled || Title.depthField.enabled || Title.vignett.enabled);
		Assert.True(Title.AmpColEFfect.enabled);
		int id = PlayerSetup.playerId;
		// A new GAME_DATA folder plus ResetStatics makes the next Load see no save for this
		// player, so the id it gives must differ from the first.
		Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(DataFolder, "other"));
		ResetStatics();
		Load("Start");
		Run("frames 5");
		Assert.NotEqual(id, PlayerSetup.playerId);
	}

	// S2
	[Fact]
	public void VerticalMovesTheHighlightRoundTheFourEntries()
	{
		Load("Start");
		Run("frames 2");
		Run(Down);
		Assert.True(Title.TutorialTween.IsForward);
		Assert.False(Title.StartTween.IsForward);
		// From Tutorial, the first Up goes back to Start and the second wraps past the top to
		// Exit.
		Run(Up);
		Run(Up);
		Assert.True(Title.ExitTween.IsForward);
	}

	// S3
	[Fact]
	public void StartLoggedOutWarnsThenOfflineLoadsMenuAsAnonymous()
	{
		Load("Start");
		Run("frames 2", "press Select");
		Assert.True(Title.Warning.IsForward);
		// Horizontal 1 moves the warning's choice before Select. The scene is still Start after 50
		// frames and Menu after 20 more, so the load comes only after the transition.
		Run("axis Horizontal 1", "frames 1", "axis Horizontal 0", "press Select", "frames 50");
		Assert.Equal("Start", Application.loadedLevelName);
		Run("frames 20");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(StatKeeper.offlineMode);
		Assert.Equal("anonymous" + PlayerSetup.playerId, StatKeeper.username);
	}

	// S4: the login goes over TLS; a short name and password whose Base64 holds no digit are refused, not a fault.
	[Theory]
	[InlineData("bob", "hunter", true, "login: logged in as bob")]
	[InlineData("bob", "wrong", true, "verificationText: Incorrect username or password.")]
	[InlineData("bob", "hunter", false, "verificationText: Connectivity error")]
	[InlineData("a", "b", true, "verificationText: Incorrect username or password.")]
	public void SignInWindowPostsTheLogin(string name, string password, bool serverUp, string expected)
	{
		// Checked before anything is posted, so every theory row also asserts that the login URL
		// uses TLS.
		Assert.StartsWith("https://", Auth.authenticationURL);
		if (serverUp) Serve();
		Load("Start");
		// On the warning, Select takes the choice left in place, which opens the sign-in window.
		// Each Down moves from the name field to the password field and then to the button.
		Run("frames 2", "press Select", "press Select", "type " + name);
		Run(Down);
		Run("type " + password);
		Run(Down);
		string screen = Run("press Select", "frames 60", "show");
		Assert.Contains(expected, screen);
		// The typed name and password are stored even when the login is refused or the service is
		// unreachable.
		Assert.Equal(name, PlayerPrefs.GetString("username"));
		Assert.Equal(password, PlayerPrefs.GetString("password"));
	}

	// S5
	[Fact]
	public void SavedLoginSignsInByItselfAndStartLoadsMenu()
	{
		StartLoggedIn();
		Assert.Contains("login: logged in as bob", Run("frames 60", "show"));
		Run("press Select", "frames 70");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(StatKeeper.offlineMode);
		Assert.Equal("bob", StatKeeper.username);
	}

	// S6
	[Fact]
	public void SettingsLogOutThenLogInOpensTheSignInWindow()
	{
		StartLoggedIn();
		Run("frames 2");
		// Two Downs from Start reach the third entry, the settings.
		Run(Down); Run(Down);
		Run("press Select");
		Run(Down);
		// Selecting the second settings row logs out and empties the saved username.
		Assert.Contains("login: not logged in", Run("press Select", "show"));
		Assert.Equal("", PlayerPrefs.GetString("username"));
		Run("press Select", "press Select", "frames 30");
		Assert.True(Title.signInWindowTween.IsForward);
		Assert.False(Title.settingsWindow.IsForward);
	}

	// S7
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ClearTheSavedGameOnYesOnly(bool yes)
	{
		GameStartup.Level1Visted[0] = true;
		GameStartup.PlayerOneMoney = 500;
		PlayerSetup.BlastFuser = 2;
		DataManagement.Save();
		Load("Start");
		Run("frames 2");
		Run(Down); Run(Down);
		// Horizontal -1 picks Yes and +1 picks No in the clear-save prompt.
		Run("press Select", "press Select", "axis Horizontal " + (yes ? "-1" : "1"), "frames 1", "axis Horizontal 0", "press Select");
		Assert.Contains("startContinue: " + (yes ? "Start" : "Continue"), Run("show"));
		// After ResetStatics, the values below can only come from the file. A cleared save loads
		// the starting 20 money and no Blast Fuser.
		ResetStatics();
		DataManagement.Load();
		Assert.Equal(yes ? 20 : 500, GameStartup.PlayerOneMoney);
		Assert.Equal(yes ? 0 : 2, PlayerSetup.BlastFuser);
		Assert.Equal(!yes, GameStartup.Level1Visted[0]);
	}

	// S8
	[Fact]
	public void TutorialLoadsWithLocation99()
	{
		Load("Start");
		Run("frames 2");
		Run(Down);
		Run("press Select", "frames 70");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		// The tutorial is entered as location 99, level 1.
		Assert.Equal(99, Map.LocationSelected);
		Assert.Equal(1, Map.LevelSelected);
	}

	// S9
	[Theory]
	[InlineData("great game", true, true)]
	[InlineData("", true, false)]
	[InlineData("great game", false, false)]
	public void ExitSendsFeedbackThenQuits(string feedback, bool serverUp, bool sent)
	{
		if (serverUp) Serve();
		Load("Start");
		Run("frames 2");
		Run(Up);
		// Escape requests the quit even when nothing is sent. Empty feedback or a stopped service
		// leaves messageSent hidden.
		Run("press Select", "type " + feedback, "key escape", "frames 60");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(sent, Title.messageSent.activeSelf);
		// No login has taken place, so the service records the feedback under "not logged in".
		if (serverUp) Assert.Equal(sent, server.Feedback.Any(f => f.Username == "not logged in" && f.Text == feedback));
	}

	// S10: every kind of saved field (flags, scores, times, levels, the ghost grid) comes back in the next run; a save
	// without a ghost grid loads an empty 11 by 6 one.
	[Fact]
	public void ProgressSavedInOneRunIsLoadedInTheNext()
	{
		Load("Start");
		Run("frames 2");
		int id = PlayerSetup.playerId;
		GameStartup.Level1Visted[0] = true;
		GameStartup.Level5Visted[10] = true;
		GameStartup.PlayerOneMoney = 345;
		GameStartup.WorldScoreTotalLevel3[4] = 1234;
		GameStartup.WorldTimeTotalLevel2[1] = 61.5f;
		PlayerSetup.PrimaryWingShieldingOwned = true;
		PlayerSetup.HomingShockMissilePrime = 2;
		PlayerSetup.GhostRun[3, 2] = "run";
		RootMenu.usernameVerified = true;
		DataManagement.Save();
		// All the fields set above go into one .dat file in the data folder.
		Assert.Single(Directory.GetFiles(DataFolder, "*.dat"));

		ResetStatics();
		Load("Start");
		Assert.Contains("startContinue: Continue", Run("frames 2", "show"));
		Assert.Equal(id, PlayerSetup.playerId);
		Assert.Equal(345, GameStartup.PlayerOneMoney);
		Assert.Equal(1234, GameStartup.WorldScoreTotalLevel3[4]);
		Assert.Equal(61.5f, GameStartup.WorldTimeTotalLevel2[1]);
		Assert.True(GameStartup.Level5Visted[10] && PlayerSetup.PrimaryWingShieldingOwned && RootMenu.usernameVerified);
		Assert.Equal(2, PlayerSetup.HomingShockMissilePrime);
		Assert.Equal("run", PlayerSetup.GhostRun[3, 2]);

		// Saving with a null ghost grid and loading it back must give a fresh 11 by 6 grid, not
		// null.
		PlayerSetup.GhostRun = null;
		DataManagement.Save();
		DataManagement.Load();
		Assert.Equal(new[] { 11, 6 }, new[] { PlayerSetup.GhostRun.GetLength(0), PlayerSetup.GhostRun.GetLength(1) });
	}

	// S11
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ConnectionProbeSetsNoDataConnection(bool serverUp)
	{
		if (serverUp) Serve();
		// The flag starts opposite to the expected result, so only the probe can make the
		// assertion pass.
		Auth.noDataConnection = serverUp;
		Load("Start");
		Run("frames 60");
		Assert.Equal(!serverUp, Auth.noDataConnection);
	}

	// S12
	[Fact]
	public void DemoKeysLoadTheSixDemoScenes()
	{
		string[] scenes = { "demo-eremos", "demo-map", "demo-menu", "demo-nimbulos", "demo-nimbulos2", "demo-start" };
		Load("demo-start");
		// Key n loads scenes[n - 1], and every loaded demo scene must hold a DemoController.
		for (int key = 1; key <= 6; key++)
		{
			Run("frames 2", "key " + key);
			Assert.Equal(scenes[key - 1], Application.loadedLevelName);
			Assert.NotNull(Find<DemoController>());
		}
	}

	// ---- rules ----

	/// <summary>Answers every request with the reply, keeping each request's path and form fields.</summary>
	List<KeyValuePair<string, NameValueCollection>> Listen(string reply)
	{
		// Locked on both sides, because the listening thread adds to the list while the test may
		// read it.
		var got = new List<KeyValuePair<string, NameValueCollection>>();
		int port = FreePort();
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		// Each request is answered with the same reply, and its body is parsed as a URL-encoded
		// form. Any exception, including the one from Close, ends the thread quietly.
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext c = listener.GetContext();
					using (var r = new StreamReader(c.Request.InputStream))
						lock (got) got.Add(new KeyValuePair<string, NameValueCollection>(c.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(r.ReadToEnd())));
					byte[] body = Encoding.UTF8.GetBytes(reply);
					c.Response.OutputStream.Write(body, 0, body.Length);
					c.Response.Close();
				}
			}
			catch (Exception) { }
		}) { IsBackground = true }.Start();
		// The game reads its server address from GAME_SERVER, so Listen must run before Load, as
		// it does below.
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
		return got;
	}

	// S4: the login posts Base64("name;password;") with the hash of its first digits, and a reply whose digits do not
	// answer that hash is refused.
	[Fact]
	public void AuthPostsBase64AndHashAndRefusesAReplyWithOtherDigits()
	{
		// The reply's digits differ from the hash the login posts, so the reply must be refused.
		var got = Listen("OK 5792722");
		Load("Start");
		Auth auth = Find<Auth>();
		Run("frames 1");
		auth.username = "bob";
		auth.password = "hunter";
		// Called directly with the fields set by hand, so the sign-in window plays no part.
		auth.sendToApi();
		Run("frames 60");
		NameValueCollection form = got.Single(r => r.Key.EndsWith("passwdv2.php")).Value;
		Assert.Equal("Ym9iO2h1bnRlcjs=", form["contentstring"]);
		Assert.Equal("5785812", form["hash"]);
		Assert.False(Auth.logged_in);
		Assert.True(auth.failed);
	}

	/// <summary>
	/// Serializable but not one of the save's own types. Its nonzero Money would show if a load
	/// took its fields.
	/// </summary>
	[Serializable]
	public class Intruder { public int Money = 99; }

	// S10: the save file's binder refuses any other type, and nothing is changed.
	[Fact]
	public void SaveFileHoldingAnotherTypeIsRefusedAndChangesNothing()
	{
		DataManagement.Save();
		string file = Directory.GetFiles(DataFolder, "*.dat").Single();
#pragma warning disable SYSLIB0011 // the save file's own format
		// Overwrites the real save file in place with another type, written in the same binary
		// format.
		using (FileStream f = File.Create(file)) new BinaryFormatter().Serialize(f, new Intruder());
#pragma warning restore SYSLIB0011
		// Money is set after the save was overwritten. It still reads 5 after the throw, so the
		// refusal comes before any field is assigned.
		GameStartup.PlayerOneMoney = 5;
		Assert.Throws<SerializationException>(() => DataManagement.Load());
		Assert.Equal(5, GameStartup.PlayerOneMoney);
	}
}
