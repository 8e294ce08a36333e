/*
 * On Start, each instance triggers the shared display-ad load once.
 */
using UnityEngine;

[System.Serializable]
public partial class CallLeadbolt : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start() {
		LeadboltAd.loadDisplayAd();
	}
	
	
	public virtual void Update() {}
	
	public virtual void Main() {}
}
