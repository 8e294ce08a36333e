/*
 * Reveals strComplete one character at a time into str, and draws it in a box while stats is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class lasttext : MonoBehaviour {
	
	
	public string str = string.Empty;
	public	string strComplete = "Under Construction ..........";
	public	GUISkin mySkin;
	public	string lang;
	public bool stats = true;
	
	public virtual void Start() {
		StartCoroutine(AnimateText());
	}
	
	
	public virtual void Update() {}
	
	
	/// <summary>
	/// Each character adds 0.15 seconds, so a 20-character text takes 3 seconds to appear in full.
	/// </summary>
	public virtual IEnumerator AnimateText() {
		int i = 0;
		str = string.Empty;
		while(i < strComplete.Length) {
			str += strComplete[i++];
			yield return new WaitForSeconds(.15f);
		}
	}
	
	public virtual void OnGUI() {
		UnityEngine.GUI.skin = mySkin;
		if (stats == true) {
			UnityEngine.GUI.Box(new Rect(UnityEngine.Screen.width / 6, UnityEngine.Screen.height / 4, UnityEngine.Screen.width, UnityEngine.Screen.height / 4), str, mySkin.customStyles[0]);
		}
		
		
	}
	
	public virtual void Main() {}
}
