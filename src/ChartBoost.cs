/*
 * Starts the interstitial ad service with app identifiers on Start and shows one, then shows
 * another each time Escape is released.
 */
using UnityEngine;

[System.Serializable]
public partial class ChartBoost : MonoBehaviour {
	public virtual void Start() {
		Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
		Chartboost.CBBinding.showInterstitial("Default");
	}
	
	
	public virtual void Update() {
		if (UnityEngine.Input.GetKeyUp(KeyCode.Escape)){
			Chartboost.CBBinding.showInterstitial("Default");
		}
	}
	
	public virtual void Main() {}
}
