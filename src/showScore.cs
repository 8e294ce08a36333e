using UnityEngine;

[System.Serializable]
public partial class showScore : MonoBehaviour {
	
	public virtual void Start() {}
	/// <summary>
	/// Reads every frame, giving 0 if never saved. Needs a "Score" object with a GUIText.
	/// </summary>
	public virtual void Update() {
		int _score = System.Convert.ToInt32(UnityEngine.PlayerPrefs.GetInt(@"highscore"));
		UnityEngine.GameObject.Find(@"Score").guiText.text = string.Empty + _score;
	}
	
	public virtual void Main() {}
}
