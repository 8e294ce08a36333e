// A plain stand-in for the Leadbolt ad plug-in, not the ad network: it shows no ad and never calls back.
// Each call prints itself into the engine's log, in order; a load before a section is set is refused.
public static class AdController {
	public const string TYPE_DISPLAY = @"display";
	static string section;
	
	public static void initAdWithSectionId(string sectionId, string type) {
		section = sectionId;
		Print(@"section " + sectionId + @" " + type);
	}
	
	public static void loadAdToCache() { Print(@"cache"); }
	public static void loadAd() { Print(@"load"); }
	
	static void Print(string call) {
		UnityEngine.MonoBehaviour.print(@"Leadbolt " + call + (section == null ? @" refused: no section" : string.Empty));
	}
}
