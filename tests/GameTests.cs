/*
 * Runs the game scripts with no screen, through Program's scene table and command parser, then
 * checks the stub engine's log, the GUI lines of the last frame, the PlayerPrefs file and the
 * scripts' fields. The engine, the preferences and gamEnd's hit counts are static and outlive a
 * test, so each test class inherits a constructor that resets them, and parallel runs are turned
 * off. Run loads a scene and feeds it commands, each of which ends in at least one frame; the
 * helpers then read what that frame drew or what was logged.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the scripts through the example's scene table and commands, as the program joins them.
public abstract class SceneTest {
	/// <summary>
	/// The invariant culture's English name starts with "Invariant", which matches no
	/// SystemLanguage member, so the tests default to SystemLanguage.Unknown.
	/// </summary>
	protected SceneTest() {
		Engine.build = Program.Build;
		Engine.log.Clear();
		Engine.quit = false;
		PlayerPrefs.DeleteAll();
		gamEnd.body1 = gamEnd.head = 0;
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
	}
	
	/// <summary>
	/// Load sends only Awake; Start waits for the first frame, which the first command brings, so
	/// Run(3) with no commands leaves Start unrun.
	/// </summary>
	protected static void Run(int level, params string[] commands) {
		Engine.Load(level);
		foreach (string command in commands) Program.Command(command);
	}
	
	/// <summary>
	/// Throws when no object in the scene has a T; with T as MonoBehaviour it gives the first
	/// script in scene order.
	/// </summary>
	protected static T Find<T>() where T : Component {
		return Engine.scene.Select(o => o.GetComponent<T>()).First(c => c != null);
	}
	
	/// <summary>
	/// The added space makes a call match only whole words, so "DrawTexture texQuit" matches a line
	/// that goes on with its rectangle but not one whose texture name merely starts with texQuit.
	/// </summary>
	protected static bool Drawn(string call) {
		return Engine.gui.Any(l => (l + @" ").StartsWith(call + @" "));
	}
	
	protected static string[] Logged(string prefix) {
		return Engine.log.Where(l => l.StartsWith(prefix)).ToArray();
	}
}

public class LevelTests : SceneTest {
	/// <summary>
	/// Each row gives a level, its body and head hits, and whether that pair clears the level; a
	/// clear must save the level under gameLevel, hide the player and show admob.
	/// </summary>
	[Theory]
	[InlineData(7, 1, 1, true)]
	[InlineData(7, 1, 0, false)]
	[InlineData(9, 1, 0, true)]
	[InlineData(9, 0, 1, true)]
	[InlineData(15, 0, 7, false)]
	[InlineData(15, 7, 0, true)]
	public void HitsClearTheLevelByItsRule(int level, int body, int head, bool cleared) {
		Run(level, @"body " + body, @"head " + head);
		gamEnd end = Find<gamEnd>();
		Assert.Equal(cleared, end.gameEnd);
		Assert.Equal(cleared ? level : 0, PlayerPrefs.GetInt(@"gameLevel"));
		Assert.Equal(!cleared, end.player.active);
		Assert.Equal(cleared, end.admob.active);
		Assert.False(end.gameOver);
	}
	
	[Fact]
	public void EightHitsInAllEndTheGame() {
		// Five body hits and three head hits make eight in all.
		Run(1, @"body 5", @"head 3");
		Assert.True(Find<gamEnd>().gameOver);
		Assert.True(Drawn(@"DrawTexture gamOver"));
	}
	
	[Theory]
	[InlineData(12, @"award2")]
	[InlineData(16, @"award4")]
	public void LevelClearDrawsTheAwardOfItsBand(int level, string award) {
		Run(level, @"body 3", @"head 3");
		// The texture name is the second word of a GUI line, and exactly one award must be drawn.
		Assert.Equal(new[] { award }, Engine.gui.Where(l => l.StartsWith(@"DrawTexture award")).Select(l => l.Split(' ')[1]));
		Assert.True(Drawn(@"DrawTexture clear (207.8, 80, 400, 120)"));
	}
	
	/// <summary>
	/// GUI.Button gives each tap to the first button whose rectangle holds it; the last column is
	/// the build index that must load after that tap.
	/// </summary>
	[Theory]
	[InlineData(7, 1, 1, @"tap 600 220", 8)]
	[InlineData(7, 1, 1, @"tap 200 300", 0)]
	[InlineData(7, 1, 1, @"tap 800 300", 7)]
	[InlineData(1, 5, 3, @"tap 200 300", 0)]
	[InlineData(1, 5, 3, @"tap 800 300", 1)]
	public void EndScreenButtonsLoadTheirSceneAndResetTheCounts(int level, int body, int head, string tap, int loaded) {
		Run(level, @"body " + body, @"head " + head);
		GameObject before = Find<gamEnd>().gameObject;
		// The tap's frame runs OnGUI and then the pending load, so the old objects are gone once
		// Command returns.
		Program.Command(tap);
		Assert.DoesNotContain(before, Engine.scene);
		Assert.Equal(loaded, Application.loadedLevel);
		Assert.Equal((0, 0), (gamEnd.body1, gamEnd.head));
	}
	
	[Theory]
	[InlineData(@"de-DE", @"Etappe 1", @"Stufe 7")]
	[InlineData(@"nl-NL", @"Stage 1", @"Level 7")]
	public void LabelsAreInTheUiLanguageOrEnglish(string culture, string stage, string level) {
		// de-DE's English name is "German (Germany)", so the language is German; nl-NL gives
		// "Dutch", which is no SystemLanguage member, so it becomes Unknown and English is
		// expected.
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		// wait 0 rounds to zero frames, so only Command's closing frame runs.
		Run(7, @"wait 0");
		Assert.True(Drawn(@"Label """ + stage + '"'));
		Assert.True(Drawn(@"Label """ + level + '"'));
	}
	
	[Fact]
	public void WalkerWalksTowardATargetInTheField() {
		Run(3);
		scene1 walker = Find<scene1>();
		// Set before the first frame, so that Start and the first Update see y = 2.
		walker.transform.position = new Vector3(0, 2, 0);
		Program.Command(@"wait 0");
		Vector3 target = walker.targetPosition;
		Assert.InRange(target.x, 47, 69);
		Assert.InRange(target.z, 39, 56);
		Assert.Equal(2, target.y);
		Vector3 at = walker.transform.position;
		Assert.Equal(2, at.y);
		Assert.Equal(0, walker.transform.forward.y);
		// One frame must carry the walker Speed times deltaTime closer to its target, to three
		// decimals.
		Assert.Equal((target - new Vector3(0, 2, 0)).magnitude - walker.Speed * Time.deltaTime, (target - at).magnitude, 3);
	}
	
	[Fact]
	public void BulletKillsTheWalkerAndEndsTheLevelFourSecondsLater() {
		Run(3, @"shoot");
		Assert.Contains(@"walker animation plays death", Engine.log);
		scene1 walker = Find<scene1>();
		Vector3 at = walker.transform.position;
		// The shoot frame plus these 105 frames make about 3.53 s, under four; the 18 frames of
		// wait 0.6 bring it to about 4.13 s.
		Program.Command(@"wait 3.5");
		Assert.Equal(at, walker.transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt(@"gameLevel"));
		Program.Command(@"wait 0.6");
		Assert.Equal(3, PlayerPrefs.GetInt(@"gameLevel"));
		Assert.Contains(@"Scene 1 :3", Engine.log);
		// 19 is the particle scene in Program's table.
		Assert.Equal(19, Application.loadedLevel);
		Assert.IsType<scene1LevelClear>(Find<MonoBehaviour>());
	}
	
	[Fact]
	public void CollisionWithAnythingElseChangesNothing() {
		Run(3);
		// Sent outside any frame, from an object that keeps the default tag Untagged.
		Engine.Send(@"OnCollisionEnter", new Collision { other = new GameObject(@"rock").transform });
		Program.Command(@"wait 5");
		Assert.False(Find<scene1>().walkStatus);
		Assert.Empty(Logged(@"walker"));
		Assert.Equal(3, Application.loadedLevel);
	}
	
	[Fact]
	public void UnderConstructionIsTypedOneCharacterEachStep() {
		// 0.3 s is nine frames of one thirtieth of a second.
		Run(18, @"wait 0.3");
		Assert.True(Drawn(@"Box ""Un"""));
		Program.Command(@"wait 5");
		Assert.True(Drawn(@"Box ""Under Construction .........."""));
	}
}

public class MenuTests : SceneTest {
	[Fact]
	public void PlayShowsTheActivityIndicatorAndLoadsTheFirstLevel() {
		// The tap goes to the first drawn button whose rectangle holds it.
		Run(0, @"tap 600 170");
		Assert.Equal(new[] { @"Handheld activity indicator style Large", @"Handheld activity indicator starts" }, Logged(@"Handheld"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find<gamEnd>());
	}
	
	[Fact]
	public void EscapeOpensTheQuitDialogWhoseButtonsCloseItOrQuit() {
		// The key command runs one frame with Escape down, then its closing frame with Escape up.
		Run(0, @"key Escape");
		Assert.True(Drawn(@"DrawTexture texBG (0, 0, 800, 480)") && Drawn(@"DrawTexture texQuit (200, 144, 400, 202.1)"));
		Program.Command(@"tap 500 300");
		Program.Command(@"wait 0");
		Assert.False(Drawn(@"DrawTexture texQuit"));
		Program.Command(@"key Escape");
		Assert.True(Drawn(@"DrawTexture texQuit"));
		Assert.False(Engine.quit);
		Program.Command(@"tap 250 300");
		Assert.True(Engine.quit);
	}
	
	[Theory]
	[InlineData(120, @"120")]
	[InlineData(null, @"0")]
	public void ScoreShowsTheSavedHighScore(int? saved, string shown) {
		// The null row saves nothing, and GetInt gives 0 for a missing key.
		if (saved != null) PlayerPrefs.SetInt(@"highscore", saved.Value);
		Run(0, @"wait 0");
		Assert.True(Drawn(@"GUIText Score """ + shown + '"'));
	}
	
	[Fact]
	public void LeadboltSetsTheSectionThenCachesThenLoadsAndLoadsAgainOnFailure() {
		Run(0, @"wait 0");
		string[] asked = { @"Leadbolt section YOUR_LEADBOLT_SECTION_ID display", @"Leadbolt cache", @"Leadbolt load" };
		Assert.Equal(asked, Logged(@"Leadbolt"));
		// The failure handler is called directly, outside any frame.
		Find<LeadboltAd>().onModuleFailedEvent();
		Assert.Equal(asked.Concat(asked), Logged(@"Leadbolt"));
	}
	
	[Fact]
	public void ChartboostShowsAnInterstitialAtStartAndOnEachEscapeRelease() {
		Run(0, @"wait 0");
		Assert.Equal(new[] { @"Chartboost init YOUR_CHARTBOOST_APP_ID", @"Chartboost interstitial Default" }, Logged(@"Chartboost"));
		// Set by hand so that the press and the release fall in separate frames, which the key
		// command would not do.
		Engine.down = KeyCode.Escape;
		Engine.Frame();
		Assert.Equal(2, Logged(@"Chartboost").Length);
		Engine.up = KeyCode.Escape;
		Engine.Frame();
		Assert.Equal(@"Chartboost interstitial Default", Logged(@"Chartboost").Last());
		Assert.Equal(3, Logged(@"Chartboost").Length);
	}
}
