/*
 * Draws a main menu with a play button, a second image button and an icon, plus a quit
 * confirmation opened by Escape. Update clears isQuit on Escape. OnGUI then covers the menu with a
 * background and a quit panel: the left button quits, and the right one sets isQuit back to true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class pauseGame1 : MonoBehaviour {
	
	
	public Texture2D btnPlay;
	public Texture2D btnicon;
	public Texture2D btnlevel2;
	public Texture2D sound;
	public Texture2D moregames;
	public	bool p;
	public	int score = 0;
	/// <summary>
	/// Sized from the screen in Awake: half the width and height, centred.
	/// </summary>
	public Rect windowRect;
	public	Texture texBG;
	public	Texture texQuit;
	public	bool isQuit = true;
	public	GUISkin mySkin;
 /// <summary>
 /// Screen size is cached in Awake. The quit dialog sizes itself from these values, while the menu
 /// buttons read Screen each frame.
 /// </summary>
 private float SW;
 private float SH;
	
	
	
	public virtual void Awake() {
		windowRect = new Rect(UnityEngine.Screen.width / 4, UnityEngine.Screen.height / 4, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2);
		SW = UnityEngine.Screen.width;
		SH = UnityEngine.Screen.height;
	}
	
	
	public virtual void Start() {
		
	}
	
	
	public virtual void OnGUI() {
		UnityEngine.GUI.skin = mySkin;
		
		// Play starts the activity-indicator coroutine, then loads build index 1 in the same
		// click.
		if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 3.3f, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 8), btnPlay, string.Empty)) {
			StartCoroutine(Load());
			UnityEngine.Application.LoadLevel(1);
		}
		
		if (UnityEngine.GUI.Button(new Rect(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2.3f, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 8), moregames, string.Empty)) {
		}
		
		UnityEngine.GUI.DrawTexture(new Rect(UnityEngine.Screen.width / 2.3f, UnityEngine.Screen.height / 1.7f, UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2.6f), btnicon);
		
		if (!isQuit) {
			UnityEngine.GUI.DrawTexture(new Rect(0, 0, SW, SH), texBG);
			UnityEngine.GUI.DrawTexture(new Rect(SW * 0.25f, SH * 0.3f, SW * 0.5f, SH * 0.421f), texQuit);
			// Both dialog buttons are SH * 0.25 wide and SH * 0.13 tall, SH * 0.58 from the top;
			// the second is shifted right by SW * 0.335.
			if (UnityEngine.GUI.Button(new Rect(SW * 0.26f, SH * 0.3f + SH * 0.28f, SH * 0.25f, SH * 0.13f), string.Empty, mySkin.customStyles[0])) {
				UnityEngine.Application.Quit();
			}
			
			if (UnityEngine.GUI.Button(new Rect(SW * 0.26f + SW * 0.335f, SH * 0.3f + SH * 0.28f, SH * 0.25f, SH * 0.13f), string.Empty, mySkin.customStyles[0])) {
				isQuit = true;
			}
			
		}
		
		
	}
	
	public virtual IEnumerator Load() {
		// Uses the large Android spinner style, starts the indicator, then waits two seconds.
		UnityEngine.Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		UnityEngine.Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(2);
	}
	
	public virtual void Update() {
		if (UnityEngine.Input.GetKeyDown(KeyCode.Escape)) {
			isQuit = false;
		}
		
		
	}
	
	public virtual void Main() {}
}
