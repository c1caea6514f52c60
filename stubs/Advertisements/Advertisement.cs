// Stand-in for Unity Ads: no ad network; an ad shown is a line on the console, and counted.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static int shown;
		static bool ready;

		public static void Initialize(string gameId) {
			ready = true;
		}

		public static bool isReady() {
			return ready;
		}

		public static void Show() {
			shown++;
			System.Console.WriteLine("ad shown");
		}
	}
}
