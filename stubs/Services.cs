// Stand-ins for the native message box, the ad service and Google Play Games: each logs what it would show.
using UnityEngine;

public class MobileNativeMessage {
	public MobileNativeMessage(string title,string message){
		Debug.Log(title+": "+message);
	}
}

public class AdManager : MonoBehaviour {
	public static AdManager instance;

	void Awake(){
		instance=this;
	}

	public void showInterstialAd(){
		Debug.Log("Interstitial shown");
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance;

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config){
			Instance=new PlayGamesPlatform();
		}

		/// <summary>
		/// Empty in this stub, where the Google Play Games plugin's Activate makes this platform
		/// the one Unity's Social calls go to.
		/// </summary>
		public static void Activate(){
		}

		public void ShowLeaderboardUI(string board){
			Debug.Log("Leaderboard "+board+" shown");
		}
	}
}

namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build(){
				return new PlayGamesClientConfiguration();
			}
		}
	}
}
