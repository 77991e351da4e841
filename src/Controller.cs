using UnityEngine;
using System.Collections;

/// <summary>
/// The game-wide controller. It lives in MainMenuScene and lasts across scene loads. Missions
/// completed, purchases and settings are saved in PlayerPrefs.
/// </summary>
public class Controller : MonoBehaviour {

	public bool isMissions;
	public bool isDayMission;
	public int missionNumber;

	public float iOSVersion = 7.0f;
	public string iosProAppleId;
	public string androidProPackageName;
	public string unlimitedTimeProductId;
	public string unlimitedDynamiteProductId;

	// The pro build's flag. This free build leaves it false.
	public bool isProVersion;

	// Targets in mission order: missionCounts[0] is mission 1.
	public int[] missionCounts = new int[]{5, 5, 10, 5, 20, 30, 5, 20};

	static Controller sharedInstance;

	/// <summary>
	/// Keeps the first instance as the shared one, across scene loads. Later instances run but are
	/// not returned by SharedController.
	/// </summary>
	void Awake(){
		if(sharedInstance == null){
			sharedInstance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public static Controller SharedController(){
		return sharedInstance;
	}

	public int GetMissionCount(){
		return missionCounts[missionNumber - 1];
	}

	public void StartGamePlay(int level){
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("GamePlayScene" + level);
	}

	string MissionKey(bool isDay, int mission){
		return (isDay ? "DayMission" : "NightMission") + mission;
	}

	public void CompleteMission(bool isDay, int mission){
		PlayerPrefs.SetInt(MissionKey(isDay, mission), 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Mission 1 is always open; any other opens once the mission before it, of the same set, is
	/// completed.
	/// </summary>
	public bool IsMissionUnlocked(bool isDay, int mission){
		return mission == 1 || PlayerPrefs.GetInt(MissionKey(isDay, mission - 1)) == 1;
	}

	/// <summary>
	/// Map N opens once mission N - 1 is completed, by day or by night.
	/// </summary>
	public bool IsLevelUnlocked(int level){
		return PlayerPrefs.GetInt(MissionKey(true, level - 1)) == 1 || PlayerPrefs.GetInt(MissionKey(false, level - 1)) == 1;
	}

	// A product is saved as owned only when the store says it was paid.
	void Purchase(string productId){
		if(AppStore.Purchase(productId)){
			PlayerPrefs.SetInt(productId, 1);
			PlayerPrefs.Save();
		}
	}

	public void PurchaseUnlimitedTime(){
		Purchase(unlimitedTimeProductId);
	}

	public void PurchaseUnlimitedDynamite(){
		Purchase(unlimitedDynamiteProductId);
	}

	public bool IsUnlimitedTimePurchased(){
		return PlayerPrefs.GetInt(unlimitedTimeProductId) == 1;
	}

	public bool IsUnlimitedDynamitePurchased(){
		return PlayerPrefs.GetInt(unlimitedDynamiteProductId) == 1;
	}

	public void RestorePurchases(){
		foreach(string productId in AppStore.RestorePurchases()){
			PlayerPrefs.SetInt(productId, 1);
		}
		PlayerPrefs.Save();
	}

	public void SetRiderValue(bool isRider){
		PlayerPrefs.SetInt("Rider", isRider ? 1 : 0);
		PlayerPrefs.Save();
	}
}
