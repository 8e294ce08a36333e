/*
 * Tracks body and head hit counts for the running level, decides from them whether the level is
 * won or lost, and draws the matching end screen. headValue and bodyValue store the counts in
 * static fields. Each frame, Update compares them against thresholds keyed to the scene index read
 * in Start. OnGUI reads the resulting gameEnd and gameOver flags to show awards and navigation
 * buttons. Because the counts are static, every button that loads a scene also resets them to
 * zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class gamEnd : MonoBehaviour {
	
	
 /// <summary>
 /// Captured once in Awake. The award and clear images use these cached
 /// sizes, while labels and buttons read Screen each frame.
 /// </summary>
 private float SW;
 private float SH;
/// <summary>
/// Set by Update when the current level's win threshold is met; it gates the clear screen in OnGUI
/// and is cleared by that screen's buttons.
/// </summary>
public	bool gameEnd = false;
public	bool gameOver = false;
/// <summary>
/// Build index of the loaded scene, read in Start; every win threshold and award choice keys off
/// it, and Next loads this index plus one.
/// </summary>
public	int gameLevel = 0;
public	int zero = 0;
 /// <summary>
 /// Body-hit count shared by all instances and kept across scene loads because it is static; only
 /// bodyValue and the OnGUI buttons change it.
 /// </summary>
 [System.NonSerialized]
 public static	 int body1 = 0;
 /// <summary>
 /// Head-hit count, handled like body1: headValue sets it and each navigation button resets it to
 /// zero.
 /// </summary>
 [System.NonSerialized]
 public static	int head = 0;
public	Transform player;
/// <summary>
/// Switched on when a level is won.
/// </summary>
public	Transform admob;
	
public	Texture2D background;
public	Texture2D next;
public	Texture2D main;
public	Texture2D restart;
public	Texture2D gamOver;
public	Texture2D award;
public	Texture2D award2;
public	Texture2D award3;
public	Texture2D award4;
public	Texture2D award5;
public	Texture2D clear;
public	GameObject ad;
public	GUISkin myskin;
	
	public GUISkin	mySkin;
public	int level = 0;
	
	
	
	public virtual void Awake() {
		SW = UnityEngine.Screen.width;
		SH = UnityEngine.Screen.height;
	}
	
	
	public virtual void Start() {
		// The system language name is matched against a fixed list of ten languages; any other
		// value falls back to English.
		string _lang = UnityEngine.Application.systemLanguage.ToString();
		if( _lang == "German" || _lang == "Spanish" || _lang == "French" || _lang == "Japanese" || _lang == "Italian" || _lang == "Russian" || _lang == "Portuguese" || _lang == "Turkish" || _lang == "Indonesian" || _lang == "Chinese") {
			LocalizationText.SetLanguage(_lang);
		} else {
			LocalizationText.SetLanguage(@"English");
		}
		gameLevel = UnityEngine.Application.loadedLevel;
		print(@"Game Level of end script " + gameLevel);
	}
	
	
	/// <summary>
	/// Stores the head-hit count; Convert.ToInt32 returns 0 for null and throws for a value it
	/// cannot convert.
	/// </summary>
	public virtual void headValue(object scoreCount) {
		head = System.Convert.ToInt32(scoreCount);
		print(@" head shot head value " + head);
	}
	
	
	
	
	public virtual void bodyValue(object scoreCount) {
		body1 = System.Convert.ToInt32(scoreCount);
		print(@" body shot body value " + body1);
	}
	
	
	
	
	/// <summary>
	/// Each block below wins one level: it shows admob, sets gameEnd, saves the scene index under
	/// the gameLevel preference and hides the player. The blocks run every frame while their
	/// condition holds, so the save repeats rather than happening once.
	/// </summary>
	public virtual void Update() {
		if (gameLevel == 7 && body1 >= 1 && head >= 1) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		
		
		if (gameLevel == 8 && body1 >= 2 && head >= 2) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		
		// Levels 9 and 12 use OR, so either count alone can win. With body1 = 1 and head = 0,
		// level 9 is already won.
		if (gameLevel == 9 && (body1 >= 1 || head >= 1)) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		
		
		
		if (gameLevel == 10 && body1 >= 3 && head >= 2) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		
		if (gameLevel == 11 && body1 >= 3 && head >= 3) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		
		if (gameLevel == 12 && (body1 >= 2 || head >= 2)) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		
		
		if (gameLevel == 13 && body1 >= 4 && head >= 3) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		if (gameLevel == 14 && body1 >= 2 && head >= 5) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		// Levels 15, 16 and 17 each test only one count and ignore the other.
		if (gameLevel == 15 && body1 >= 7) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		if (gameLevel == 16 && head >= 3) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		if (gameLevel == 17 && head >= 7) {
			admob.active = true;
			gameEnd = true;
			level = UnityEngine.Application.loadedLevel;
			UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
			player.active = false;
		}
		
		
		// Game over does not depend on the level. Reaching 8 in either count or in their sum sets
		// it: body1 = 5 and head = 3 gives a sum of 8. Nothing in this class sets the flag back to
		// false.
		if (body1 >= 8 || head >= 8 || body1 + head >= 8) {
			print(@"gameover");
			gameOver = true;
		}
		
		
	}
	
	
	
	/// <summary>
	/// The two labels are drawn every frame. The clear and game-over screens draw over them when
	/// their flags are set, and both screens are drawn if both flags are true.
	/// </summary>
	public virtual void OnGUI() {
		UnityEngine.GUI.skin = myskin;
		// The stage label always shows 1; only the level label follows gameLevel.
		UnityEngine.GUI.Label(new Rect(UnityEngine.Screen.width / 2.5f, UnityEngine.Screen.height * 0.9f, UnityEngine.Screen.width * 0.1875f, UnityEngine.Screen.height * 0.104f), LocalizationText.GetText(@"stage") + @" 1", mySkin.label);
		UnityEngine.GUI.Label(new Rect(UnityEngine.Screen.width / 2.5f, UnityEngine.Screen.height * 0.8f, UnityEngine.Screen.width * 0.1875f, UnityEngine.Screen.height * 0.104f), LocalizationText.GetText(@"level") + @" " + gameLevel, myskin.label);
		if (gameEnd) {
			StartCoroutine(mywait());
			UnityEngine.GUI.DrawTexture(new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), background);
			// Award images go by level band: 7 to 9, 10 to 12 and 13 to 15, then 16 and 17 each
			// get their own. Any other level draws no award.
			if (gameLevel == 7 || gameLevel == 8 || gameLevel == 9) {
				UnityEngine.GUI.DrawTexture(new Rect(SW * 0.05f, SH * 0.083f, SW / 5, SH / 3), award);
			}
			
			if (gameLevel == 10 || gameLevel == 11 || gameLevel == 12) {
				UnityEngine.GUI.DrawTexture(new Rect(SW * 0.05f, SH * 0.083f, SW / 5, SH / 3), award2);
			}
			
			if (gameLevel == 13 || gameLevel == 14 || gameLevel == 15) {
				UnityEngine.GUI.DrawTexture(new Rect(SW * 0.05f, SH * 0.083f, SW / 5, SH / 3), award3);
			}
			
			if (gameLevel == 16) {
				UnityEngine.GUI.DrawTexture(new Rect(SW * 0.05f, SH * 0.083f, SW / 5, SH / 3), award4);
			}
			
			if (gameLevel == 17) {
				UnityEngine.GUI.DrawTexture(new Rect(SW * 0.05f, SH * 0.083f, SW / 5, SH / 3), award5);
			}
			
			UnityEngine.GUI.DrawTexture(new Rect(SW / 3.85f, SH / 6, SW / 2, SH / 4), clear);
			// Next loads the following build index (level 9 loads scene 10), then resets the flag,
			// both counts and the player.
			if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2.5f, UnityEngine.Screen.height / 2.3f, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 6), next, string.Empty)) {
				UnityEngine.Application.LoadLevel(gameLevel + 1);
				gameEnd = false;
				body1 = 0;
				head = 0;
				player.active = true;
			}
			
			// Main loads build index 0 and clears the same state.
			if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 7, UnityEngine.Screen.height / 2, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 6), main, string.Empty)) {
				UnityEngine.Application.LoadLevel(0);
				gameEnd = false;
				body1 = 0;
				head = 0;
				player.active = true;
			}
			
			// Restart reloads the current build index with both counts cleared.
			if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 1.5f, UnityEngine.Screen.height / 2, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 6), restart, string.Empty)) {
				UnityEngine.Application.LoadLevel(gameLevel);
				gameEnd = false;
				body1 = 0;
				head = 0;
				player.active = true;
			}
			
		}
		
		
		// The game-over screen offers only Main and Restart, placed where they sit on the clear
		// screen.
		if (gameOver) {
			UnityEngine.GUI.DrawTexture(new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), gamOver);
			if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 7, UnityEngine.Screen.height / 2, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 6), main, string.Empty)) {
				UnityEngine.Application.LoadLevel(0);
				gameEnd = false;
				body1 = 0;
				head = 0;
				player.active = true;
			}
			
			if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 1.5f, UnityEngine.Screen.height / 2, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 6), restart, string.Empty)) {
				UnityEngine.Application.LoadLevel(gameLevel);
				gameEnd = false;
				body1 = 0;
				head = 0;
				player.active = true;
			}
			
		}
		
		
		
	}
	
	public virtual IEnumerator mywait() {
		yield return new WaitForSeconds(2);
	}
	
	public virtual void Main() {}
}
