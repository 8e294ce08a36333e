// A plain stand-in for the Chartboost ad plug-in, not the ad network: it shows no ad and never calls back.
// Each call prints itself into the engine's log, in order; an interstitial before init is refused.
namespace Chartboost {
	public static class CBBinding {
		static bool ready;
		
		public static void init(string appId, string appSignature) {
			ready = true;
			UnityEngine.MonoBehaviour.print(@"Chartboost init " + appId);
		}
		
		public static void showInterstitial(string location) {
			UnityEngine.MonoBehaviour.print(@"Chartboost interstitial " + location + (ready ? string.Empty : @" refused: no init"));
		}
	}
}
