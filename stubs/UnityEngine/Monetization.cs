// A plain stand-in for Unity's ad service.
namespace UnityEngine.Monetization {
	public static class Monetization {
		public static bool isSupported = true;
		static bool ready;
		/// <summary>
		/// Ready at once here; Unity Ads loads placements asynchronously.
		/// </summary>
		public static void Initialize (string gameId, bool testMode) { ready = true; }
		public static bool IsReady (string placementId) => ready;
		public static ShowAdPlacementContent GetPlacementContent (string placementId) => new ShowAdPlacementContent { placementId = placementId };
	}
	public class ShowAdPlacementContent {
		public string placementId;
		public void Show () { System.Console.WriteLine ("ad " + placementId); }
	}
}
