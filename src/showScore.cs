/*
 * Each frame, writes the saved highscore integer, 0 when absent, into the Score object's text.
 */
using UnityEngine;

[System.Serializable]
public partial class showScore : MonoBehaviour {
	
	public virtual void Start() {}
	public virtual void Update() {
		UnityEngine.GameObject.Find(@"Score").guiText.text = string.Empty + UnityEngine.PlayerPrefs.GetInt(@"highscore");
	}
	
	public virtual void Main() {}
}
