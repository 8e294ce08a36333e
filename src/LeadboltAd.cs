/*
 * A static loader sets up a display ad section, caches the ad and shows it; a failed-module event
 * reruns the same load.
 */
using UnityEngine;

[System.Serializable]
public partial class LeadboltAd : MonoBehaviour {
	// Use this for initialization
	public virtual void Start() {}
	
	
	public virtual void Update() {}
	
	public virtual void onModuleFailedEvent() {
		loadDisplayAd();
	}
	
	
	public static void loadDisplayAd() {
		AdController.initAdWithSectionId("YOUR_LEADBOLT_SECTION_ID",AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
	
	public virtual void Main() {}
}
