using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The match and what surrounds it, played from the start, and the rules
/// they rest on: matchmaking's branches, the boost counter, death and the stuck car.</summary>
public class MatchTests : GameTest
{
	/// <summary>
	/// The last "scene " line in the output is the scene loaded most recently. Last throws if no
	/// scene has loaded yet.
	/// </summary>
	string Scene => Out.Split('\n').Last(l => l.StartsWith("scene ")).Trim();

	/// <summary>
	/// Counts lines that contain the text, so a line holding it twice counts once.
	/// </summary>
	int Count(string text) => Out.Split('\n').Count(l => l.Contains(text));

	static Player OwnPlayer => OwnCar.GetComponent<Player>();

	/// <summary>
	/// The cast to Vector2 drops z, so only the plane the cars drive on is compared.
	/// </summary>
	static Vector2 Position(int view) => PhotonServer.View(view).transform.position;

	[Fact]
	public void WithNoRoomListedARoomOfTwentyIsCreatedAndTheCarPairedWithItsTrail()
	{
		// As the only player we hold actor 1, so our car is view 1001 and its trail 1002.
		Play();
		Assert.Equal("scene 2", Scene);
		Assert.Equal(20, PhotonNetwork.room.maxPlayers);
		Assert.EndsWith(PhotonNetwork.player.userId, PhotonNetwork.room.name);
		var net = OwnCar.GetComponent<NetworkPlayer>();
		Assert.True(PhotonServer.View(1001).isMine);
		Assert.Same(PhotonServer.View(1002).GetComponent<PolygonCollider2D>(), net.trailController.collider);
		Assert.Same(PhotonServer.View(1002).GetComponent<MeshFilter>().mesh, net.trailController.mesh);
	}

	[Fact]
	public void AListedRoomIsJoinedWithItsPlayerAndTheirCar()
	{
		Launch();
		Do("server room Arena Bob 30");
		// The play button shows only once connected: still hidden at 2.5 s, shown by 3.5 s.
		Do("wait 3.5", "click MainMenuScript.PlayButtonDown", "wait 0.6");
		Assert.Equal("Arena", PhotonNetwork.room.name);
		// No "Player Name" is saved, so our own player's name is empty.
		Assert.Equal(new[] { "Bob", "" }, PhotonNetwork.playerList.Select(p => p.name));
		// Bob holds actor 1, so our car is 2001 and his 1001, each paired with its own trail.
		Assert.True(PhotonServer.View(2001).isMine);
		Assert.Equal("Bob", PhotonServer.View(1001).owner.name);
		Assert.Same(PhotonServer.View(1002).GetComponent<PolygonCollider2D>(), PhotonServer.View(1001).GetComponent<NetworkPlayer>().trailController.collider);
		Assert.Same(PhotonServer.View(2002).GetComponent<PolygonCollider2D>(), PhotonServer.View(2001).GetComponent<NetworkPlayer>().trailController.collider);
	}

	[Fact]
	public void WhenTheListedRoomIsFullARoomOfFifteenIsCreated()
	{
		Launch();
		// Marking the room full makes the join fail, so a room is created, and this branch makes
		// 15 seats where the empty-list branch makes 20.
		Do("server room Arena Bob", "server full Arena");
		Do("wait 3.5", "click MainMenuScript.PlayButtonDown", "wait 0.6");
		Assert.EndsWith(PhotonNetwork.player.userId, PhotonNetwork.room.name);
		Assert.Equal(15, PhotonNetwork.room.maxPlayers);
		Assert.NotNull(OwnCar);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AFailedCreateOrALostServerGoesBackToTheMenu(bool nameTaken)
	{
		Launch();
		// 0.1 s here plus 3.4 s below gives the same 3.5 s before the play tap as the other tests.
		Do("wait 0.1");
		if (nameTaken) {
			// A full room already holds our room's name: the random join fails, then so does the create.
			string ours = typeof(NetworkManager).GetField("roomName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new NetworkManager()) + PhotonNetwork.player.userId;
			Do("server room " + ours + " Bob", "server full " + ours);
		}
		Do("wait 3.4", "click MainMenuScript.PlayButtonDown", "wait 0.6");
		if (!nameTaken) {
			Assert.Equal("scene 2", Scene);
			Do("server down", "wait 0.1");
		}
		Assert.Equal("scene 1", Scene);
		Assert.False(PhotonNetwork.connected);
		Assert.NotNull(Find("Menu"));
	}

	[Fact]
	public void TheCarDrivesUpAndTurnsByButtonControllerAndSwipe()
	{
		PlayerPrefs.SetInt("LeftRight", 1);
		PlayerPrefs.SetInt("Controller", 1);
		PlayerPrefs.SetInt("Swipe", 1);
		Play();
		Assert.True(Find("leftButtonGO").activeSelf && Find("rightButtonGO").activeSelf && Find("controllerGO").activeSelf);
		Do("wait 4.2");
		var p = Position(1001);
		Do("wait 0.2");
		Assert.Equal(p.x, Position(1001).x);
		// 1.7 is ten 0.02 s steps at the starting speed of 0.17 that the boost test checks.
		Assert.Equal(1.7f, Position(1001).y - p.y, 3);

		Do("click Player.OnPointerDownLeft", "wait 0.2");
		Assert.Equal(-1.7f, Position(1001).x - p.x, 3);
		p = Position(1001);
		Do("click Player.ControllerUp", "wait 0.2");
		Assert.Equal(1.7f, Position(1001).y - p.y, 3);
		p = Position(1001);
		Do("swipe 200 0", "wait 0.1");
		// Only a lower bound is checked, because the swipe turns the car partway through the 0.1
		// s.
		Assert.True(Position(1001).x > p.x + 0.5f);
	}

	[Fact]
	public void TurnsAreThrottledOnlyInTheFirstFourSeconds()
	{
		Play();
		// Two taps in a row: the second is dropped, so the car goes left, not down.
		Do("click Player.OnPointerDownLeft", "click Player.OnPointerDownLeft");
		var p = Position(1001);
		Do("wait 0.2");
		Assert.True(Position(1001).x < p.x - 1f);

		// After 4 s both count: left, then up, then right.
		Do("wait 4", "click Player.OnPointerDownRight", "click Player.OnPointerDownRight");
		p = Position(1001);
		Do("wait 0.2");
		Assert.True(Position(1001).x > p.x + 1f);
	}

	[Fact]
	public void ACarThatStopsMovingGoesBackToTheMenu()
	{
		Play();
		Do("wait 1");
		// The speed is zeroed at 1 s, and the menu is back by 3.2 s.
		OwnPlayer.playerSpeed = 0f;
		Do("wait 2.2");
		Assert.Equal("scene 1", Scene);
	}

	[Fact]
	public void TheTrailStartsAfterASecondInTheSkinsMaterial()
	{
		PlayerPrefs.SetInt("character", 3);
		Play();
		var trail = OwnCar.GetComponent<NetworkPlayer>().trailController;
		Assert.Equal(0f, trail.lifeTime);
		Do("wait 1");
		Assert.Equal(4f, trail.lifeTime);
		// Skin 3 selects the two-digit material name "mat03".
		Assert.Equal("mat03", PhotonServer.View(1002).GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void APickupScoresOneAndComesBackFiveToTwentySecondsLater()
	{
		Play();
		Do("wait 21", "hit 1001 Fuel1");
		Assert.Equal(1, PlayerScoreManager.score);
		Assert.Equal("1", Get<Text>("ScoreText").text);
		var fuel = Find("Fuel1");
		Assert.False(fuel.GetComponent<SpriteRenderer>().enabled || fuel.GetComponent<Collider2D>().enabled);
		// Still off at 4.9 s, under the 5 s minimum. On by 20.0 s (4.9 + 15.1), the maximum.
		Do("wait 4.9");
		Assert.False(fuel.GetComponent<Collider2D>().enabled);
		Do("wait 15.1");
		Assert.True(fuel.GetComponent<SpriteRenderer>().enabled && fuel.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void EveryTenthPickupBoostsAndAfterNineBoostsComesMaxSpeed()
	{
		Play();
		Do("wait 21");
		var speed = Get<Text>("MaxSpeedText");
		for (int boosts = 1; boosts <= 10; boosts++) {
			for (int i = 1; i <= 10; i++) {
				// Each boost adds 0.00875. After 9 boosts the speed is 0.24875, and the tenth
				// brings it to 0.2575.
				Assert.Equal(0.17f + 0.00875f * (boosts - 1), OwnPlayer.playerSpeed, 4);
				// A pickup turns its collider off when taken, so it is re-armed by hand for the
				// next hit.
				Find("Fuel1").GetComponent<Collider2D>().enabled = true;
				Do("hit 1001 Fuel1");
			}
			Assert.Equal(boosts < 10 ? "Speed Boost!" : "MAX SPEED!", speed.text);
			// Right after a boost the camera zooms past its target, then settles at 5 + 0.2 per
			// boost, e.g. 5.6 after three.
			Assert.True(OwnPlayer.cam.orthographicSize > 5f + 0.2f * boosts);
			// Cleared so that the next boost's message is the one read.
			speed.text = "";
			Do("wait 1.7");
			Assert.Equal(5f + 0.2f * boosts, OwnPlayer.cam.orthographicSize, 3);
		}
		Assert.Equal(0.2575f, OwnPlayer.playerSpeed, 4);
		Assert.Equal(100, PlayerScoreManager.score);
	}

	[Theory]
	[InlineData(0, 10, "You scored: 10")]
	[InlineData(10, 10, "You can destroy other cars and yourself with your trail")]
	public void DeathStopsTheCarAndTheMenuShowsANewBest(int best, int saved, string shown)
	{
		PlayerPrefs.SetInt("HighScore", best);
		Play();
		// The giveScore from Bob brings the score to 10, and the 4 s wait lets the Deadzone kill.
		Do("server rpc 1001 giveScore Bob", "wait 4", "hit 1001 Deadzone");
		Assert.True(OwnPlayer.isDead && OwnPlayer.particle.isPlaying);
		var p = Position(1001);
		Do("wait 1.9");
		// The dead car stays where it died until the menu loads, between 1.9 and 2.4 s after
		// death.
		Assert.Equal(p, Position(1001));
		Assert.Equal("scene 2", Scene);
		Do("wait 0.5");
		Assert.Equal("scene 1", Scene);
		// A tie with the saved best (10 against 10) is not a new best, so a help line is shown
		// instead of the score.
		Assert.Equal(saved, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(shown, Get<RandomizeHelpText>("HelpText").txt.text);
	}

	[Theory]
	[InlineData("Deadzone", false)]
	[InlineData("1002", false)]
	[InlineData("2002", true)]
	[InlineData("Bot1", false)]
	public void KillsOnlyAfterFourSecondsAndRewardsAnotherTrailsOwner(string what, bool rewarded)
	{
		// Remote cars keep their collider off, so a car is met offline, in a bot.
		Play(what == "Bot1");
		if (what != "Bot1")
			Do("server join Bob", "wait 0.1", "server rpc 2001 activateMyTrail");
		// At 3.6 s a contact is ignored ("no contact"). At 4.0 s the same hit kills.
		Do("wait 3.6", "hit 1001 " + what);
		Assert.Contains("no contact", Out);
		Assert.False(OwnPlayer.isDead);
		Do("wait 0.4", "hit 1001 " + what);
		Assert.True(OwnPlayer.isDead);
		Assert.Equal(0f, OwnPlayer.playerSpeed);
		// Only another player's trail rewards its owner. Our own trail, the Deadzone and an
		// offline bot reward no one.
		Assert.Equal(rewarded, Out.Contains("rpc giveScore -> Bob ("));
		Assert.Equal(0, PlayerScoreManager.score);
		// With the one rpc to Bob removed, no other giveScore was sent.
		Assert.DoesNotContain("rpc giveScore -> ", Out.Replace("rpc giveScore -> Bob (", ""));
	}

	[Fact]
	public void AnotherPlayersGiveScoreAddsTen()
	{
		Play();
		// Each giveScore adds 10 to the local score, the Photon player score, the score text and
		// the kill popup.
		Do("server join Bob", "server rpc 1001 giveScore Bob");
		Assert.Equal(10, PlayerScoreManager.score);
		Assert.Equal(10, PhotonNetwork.player.GetScore());
		Assert.Equal("10", Get<Text>("ScoreText").text);
		Assert.Equal("+10", OwnPlayer.TrailKillText.text);
	}

	[Fact]
	public void TheScoreboardShowsTheTopThreeAndResetsWhenAPlayerLeaves()
	{
		Play();
		// A higher score met later in the list moves the places it passes down; a tie takes the place below.
		Do("server join Ann 20", "server join Bob 30", "server join Cid 10", "wait 4.1");
		string Board() => string.Join(" | ", new[] { "First", "Second", "Third" }.Select(n => Get<Text>(n + "Display").text + " " + Get<Text>(n + "Score").text));
		Assert.Equal("1. Bob 30 | 2. Ann 20 | 3. Cid 10", Board());
		Do("server join Dan 30", "wait 4");
		Assert.Equal("1. Bob 30 | 2. Dan 30 | 3. Ann 20", Board());
		Do("server score Bob 35", "wait 4");
		Assert.Equal("1. Bob 35 | 2. Dan 30 | 3. Ann 20", Board());
		Do("server leave Bob", "server leave Dan", "wait 4");
		Assert.Equal("1. Ann 20 | 2. Cid 10 | 3.  0", Board());
	}

	[Fact]
	public void TheOwnCarSendsItsStateAndItsTrailNameAndSkinAt4sAndOnAJoin()
	{
		PlayerPrefs.SetString("Player Name", "Ann");
		PlayerPrefs.SetInt("character", 3);
		Play();
		Do("wait 3.8");
		// At 3.8 s nothing has been sent. By 4.1 s the name, skin and trail have gone out.
		Assert.DoesNotContain("rpc activateMyTrail", Out);
		Do("wait 0.3");
		Assert.Contains("rpc playerNameTag -> Others (Ann)", Out);
		Assert.Contains("rpc changePlayerSkin -> Others (3)", Out);
		int sent = Count("rpc activateMyTrail -> Others ()");
		Assert.True(sent > 0);
		Do("server join Bob", "wait 4");
		// A join makes exactly one more activateMyTrail within 4 s.
		Assert.Equal(sent + 1, Count("rpc activateMyTrail -> Others ()"));

		var state = PhotonServer.Sent(1001);
		Assert.Equal(3, state.Length);
		// The car drives up, so the sent y lags the current y by at most one unit.
		Assert.InRange(((Vector2)state[0]).y, Position(1001).y - 1f, Position(1001).y);
		Assert.IsType<Vector2>(state[1]);
		Assert.Equal(OwnCar.transform.rotation, (Quaternion)state[2]);
	}

	[Fact]
	public void ARemoteCarFollowsItsStateAndTakesItsSkinNameColourAndTrail()
	{
		Play();
		Do("server join Bob", "wait 0.1", "server rpc 2001 changePlayerSkin 5", "server rpc 2001 playerNameTag Bob",
			"server rpc 2001 PowerUpAnim 1,0,0", "server rpc 2001 activateMyTrail");
		var bob = PhotonServer.View(2001).GetComponent<NetworkPlayer>();
		Assert.Equal("car5", bob.customChar.spriteRend.sprite.name);
		Assert.Equal("mat05", PhotonServer.View(2002).GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("Bob", bob.nameText.text);
		Assert.Equal(new Color(1f, 0f, 0f), bob.customPowerUpColor.thisRenderer.color);
		Assert.True(bob.trailController.enabled);

		Do("server state 2001 10 0 0 0", "wait 0.1", "server state 2001 10 0 5 0", "wait 0.2");
		Assert.Equal(10.5f, Position(2001).x, 3);
	}

	[Fact]
	public void OfflineTheWandererComesBackAfterATrailAndTheOtherBotDies()
	{
		Play(true);
		Assert.Equal("scene 3", Scene);
		Assert.True(PhotonNetwork.offlineMode);
		Assert.True(OwnCar.GetPhotonView().isMine);
		Do("wait 2");
		// Bot9 starts at (-50, 50) and has left it within 2 s.
		Assert.NotEqual(new Vector2(-50f, 50f), (Vector2)Find("Bot9").transform.position);

		Do("hit Bot9 1002", "hit Bot1 1002");
		Assert.True(Get<PlayerAI>("Bot1").isDead);
		var wanderer = Get<PlayerAIWanderer9>("Bot9");
		Assert.Equal(0f, wanderer.playerSpeed);
		// A little over 3 s after stopping, the wanderer is back near (-50, 50) and has its 0.2
		// speed again.
		Do("wait 3.02");
		Assert.InRange(((Vector2)Find("Bot9").transform.position - new Vector2(-50f, 50f)).magnitude, 0f, 0.5f);
		Assert.Equal(0.2f, wanderer.playerSpeed);

		// A second bot with its own trail leaves Bot1's trail as it was.
		var trail2 = new GameObject("Bot2Trail") { tag = "BotTrail" };
		trail2.AddComponent<MeshFilter>();
		trail2.AddComponent<Renderer>().material = new Material();
		trail2.AddComponent<PolygonCollider2D>();
		var bot2 = new GameObject("Bot2").AddComponent<PlayerAI>();
		bot2.myTrail = bot2.gameObject.AddComponent<Trail>();
		bot2.customTrail = bot2.gameObject.AddComponent<CustomizeTrail>();
		bot2.customTrail.mat00 = new Material();
		bot2.bot1Trail = trail2;
		// One 0.02 s step lets the new bot pick up its own trail.
		Do("wait 0.02");
		var bot1 = Get<PlayerAI>("Bot1");
		Assert.Same(Find("Bot1Trail").GetComponent<MeshFilter>().mesh, bot1.myTrail.mesh);
		Assert.Same(Find("Bot1Trail").GetComponent<PolygonCollider2D>(), bot1.myTrail.collider);
		Assert.Same(trail2.GetComponent<PolygonCollider2D>(), bot2.myTrail.collider);
	}

	[Theory]
	[InlineData(4, true)]
	[InlineData(5, false)]
	public void MatchTimersShowTheMapAfter2sTheHintUnder5AndTheTrailTagAfter5s(int best, bool hint)
	{
		PlayerPrefs.SetInt("HighScore", best);
		Play();
		// The swipe hint shows only for a best under 5, and is gone after 1 s.
		Assert.Equal(hint, Find("SwipeHint") != null);
		// Spawners starts inactive, so it is read from Host.Objects rather than through Find.
		Assert.False(Host.Objects.First(g => g.name == "Spawners").activeSelf);
		Do("wait 1");
		Assert.Null(Find("SwipeHint"));
		Do("wait 1");
		Assert.NotNull(Find("Spawners"));
		Assert.NotNull(Find("Grid01"));
		Assert.NotNull(Find("MinimapCamera"));
		Assert.True(Get<PlayButtonFix>("PlayButtonFix").leaderboardFadeAnim.plays > 0);
		// At 2 s the spawn block is still untagged. By 5 s it counts as a trail.
		Assert.Equal("Untagged", Find("SpawnBlock").tag);
		Do("wait 3");
		Assert.Equal("Trail", Find("SpawnBlock").tag);
	}

	[Fact]
	public void TheMenuTypesItsTaglineFadesKeepsItsRotationAndCameraAcrossTheLoad()
	{
		Launch();
		var tagline = Get<Text>("Tagline");
		Assert.True(tagline.text.Length <= 1);
		const string full = "Race people around the world and become the fastest!";
		Do("wait 0.5");
		// 5 or 6 characters at 0.5 s is about 0.1 s each, so the 52-character line is complete by
		// about 5.2 s.
		Assert.InRange(tagline.text.Length, 5, 6);
		// Assert.StartsWith takes the prefix first, so the typed text must be a start of the full
		// line.
		Assert.StartsWith(tagline.text, full);
		Assert.Matches("^The [A-Za-z ]+ \\.\\.\\.$", Get<PrefixText>("Prefix").txt.text);
		Assert.True(Get<playFadeAnim>("LeaderboardFade").leaderboardFadeAnim.plays > 0);
		var canvas = Find("WorldCanvas").transform;
		canvas.rotation = Quaternion.Euler(0f, 0f, 45f);
		// A rotated canvas is set back to identity within one step.
		Do("wait 0.02");
		Assert.Equal(Quaternion.identity, canvas.rotation);

		Do("wait 5");
		Assert.Equal(full, tagline.text);
		// Typing again, even over a run still typing, starts from empty.
		Do("click UITextTypeWriter.ChangeNames", "wait 0.3", "click UITextTypeWriter.ChangeNames", "wait 5.5");
		Assert.Equal(full, tagline.text);
		Do("click MainMenuScript.PlayButtonDown");
		// Stepped until the load is seen. The menu camera outlives the load, and the Menu does
		// not.
		while (!Out.Contains("scene 2"))
			Do("wait 0.02");
		Assert.NotNull(Find("MainMenuCamera"));
		Assert.Null(Find("Menu"));
	}

	[Fact]
	public void TheScoreTableKeepsScoresByUserAndTypeAndSortsNames()
	{
		var table = new GameObject("Scores").AddComponent<ScoreManager>();
		table.SetScore("ann", "kills", 2);
		table.SetScore("bob", "kills", 5);
		table.SetScore("bob", "deaths", 1);
		table.SetScore("ann", "kills", 3);
		// Setting a score again replaces it. An unset type or user reads 0.
		Assert.Equal(3, table.GetScore("ann", "kills"));
		Assert.Equal(0, table.GetScore("ann", "deaths"));
		Assert.Equal(0, table.GetScore("cid", "kills"));
		Assert.Equal(new[] { "bob", "ann" }, table.GetPlayerNames("kills"));
		// Names come out by that type's score, highest first, including users with no entry (0).
		Assert.Equal(new[] { "bob", "ann" }, table.GetPlayerNames("deaths"));
	}
}
