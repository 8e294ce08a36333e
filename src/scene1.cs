/*
 * Moves a character toward random ground points until a bullet hits it, then plays its death,
 * removes it and switches scenes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class scene1 : MonoBehaviour {
	
	
	public float Speed = 3;
	public	AudioClip[] footstepSound;
	public	Vector3 targetPosition;
	public	int timethink = 0;
	public	bool walkStatus;
	[System.NonSerialized]
	public static	int scoreCount = 0;
	public	float timer = 5;
 private float SW;
 private float SH;
	
	
	
	public virtual void Awake() {
		SW = UnityEngine.Screen.width;
		SH = UnityEngine.Screen.height;
	}
	
	
	public virtual void Start() {}
	
	
	
	
	/// <summary>
	/// walkStatus turns true on the first bullet hit, which stops all wandering.
	/// </summary>
	public virtual void Update() {
		if (!walkStatus) MyUpdate();
	}
	
	
	
	public virtual void OnCollisionEnter(Collision collision) {
		if (collision.other.tag == @"Bullet") {
			walkStatus = true;
			animation.Play(@"death", PlayMode.StopAll);
			// Destruction waits 5 seconds, so the 4-second EndLevel coroutine loads the next scene
			// first.
			UnityEngine.Object.Destroy(gameObject, 5);
			StartCoroutine(@"EndLevel");
		}
		
	}
	
	
	
	public virtual IEnumerator EndLevel() {
		yield return new WaitForSeconds(4);
		int level = UnityEngine.Application.loadedLevel;
		UnityEngine.PlayerPrefs.SetInt(@"gameLevel", level);
		print(@"Scene 1 :" + level);
		UnityEngine.Application.LoadLevel(@"particle");
	}
	
	
	
	public virtual void MyUpdate() {
		// timethink counts frames. Each new target has integer x in 47 to 69 and z in 39 to 56
		// (int Range excludes its maximum), and is kept for 100 to 299 frames.
		if (timethink <= 0) {
			targetPosition = new Vector3(UnityEngine.Random.Range(47, 70), 0, UnityEngine.Random.Range(39, 57));
			timethink = UnityEngine.Random.Range(100, 300);
		} else {
			timethink--;
		}
		// Matching the target's height to the character keeps LookAt level and movement flat.
		targetPosition.y = transform.position.y;
		transform.LookAt(targetPosition);
		transform.position = Vector3.MoveTowards(transform.position, targetPosition, UnityEngine.Time.deltaTime * Speed);
	}
	
	
	
	public virtual void Main() {}
}
