/*
 * Handles button taps. OnClick branches on the tapped object's name and then loads a scene, starts
 * gameplay through Controller, submits a score, opens a store page or starts a purchase. Map
 * buttons go through CheckForGamePlay and mission buttons through CheckForMission, and both fall
 * back to a lock alert when the content is locked. The lock alert carries tag 10.
 * AlertViewDelegate, which is subscribed to KTAlertView while this object is enabled, reacts only
 * to that tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TapHandler : MonoBehaviour {


	void Start () {
	
	}
	
	void OnEnable(){
		StartCoroutine(RegisterForAlertView());
	}
	
	/// <summary>
	/// Unsubscribing here keeps repeated enable and disable cycles from stacking several handlers
	/// on the same event.
	/// </summary>
	void OnDisable(){
		if(KTAlertView.sharedInstance){
			KTAlertView.sharedInstance.AlertViewReturned -= AlertViewDelegate;
		}
	}
	
	IEnumerator RegisterForAlertView(){
		// The handler is attached only after half a second, and only if the shared instance exists
		// at that moment; otherwise this enable attaches nothing.
		yield return new WaitForSeconds(0.5f);	
		if(KTAlertView.sharedInstance){
			KTAlertView.sharedInstance.AlertViewReturned += AlertViewDelegate;
		}
	}
	
	void AlertViewDelegate(int tag,int clickedIndex){
		print ("CS Alertview tag= " + tag + " clicked= " + clickedIndex);
		// Tag 10 is the tag ShowLockAlert passes, and only clickedIndex 1 is acted on. The form of
		// the store link depends on the iOS version reported by Controller, with 7.0 and later
		// using the direct app link.
		if(tag == 10){
			if(clickedIndex == 1){
				if(Controller.SharedController().iOSVersion >= 7.0f){
					Application.OpenURL("itms-apps://itunes.apple.com/app/id" + Controller.SharedController().iosProAppleId);
				}else{
					Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=" + Controller.SharedController().iosProAppleId);
				}
			}	
		}
	}
	
	void OnClick(){
		switch(transform.name){
	
		case "Map1Button":
			Controller.SharedController().isMissions = true;
			Controller.SharedController().isDayMission = true;
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MissionsScene");
			
			break;
			
		case "Map2Button":
			CheckForGamePlay(2);	
			break;
			
		case "HomeButton":
			// The score is submitted only for players with unlimited time or the pro version, and
			// it happens before the scene changes.
			if(Controller.SharedController().IsUnlimitedTimePurchased() || Controller.SharedController().isProVersion){
				GameController.SharedController().CalculateAndSubmitScore();
			}
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MainMenuScene");
			break;
			
		case "Map3Button":
			CheckForGamePlay(3);
			break;
			
		case "Map4Button":
			CheckForGamePlay(4);
			break;
			
		case "BackButton":
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MainMenuScene");
			break;
			
		case "RestartButton":
			if(Controller.SharedController().IsUnlimitedTimePurchased() || Controller.SharedController().isProVersion){
				GameController.SharedController().CalculateAndSubmitScore();
			}
			
			// This check comes after the score submission, so a tap while the loading label is
			// shown still submits the score but does not reload the scene.
			if(GameController.SharedController().loadingLabel.gameObject.activeSelf){
				return;
			}

			Application.LoadLevel(Application.loadedLevelName);
			break;
		
		case "GameCenterButton":
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				KTGameCenter.SharedCenter().ShowLeaderboard();
			}
			break;
		
		case "AchievementsButton":
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				KTGameCenter.SharedCenter().ShowAchievements();
			}
			break;
			
		case "RestoreButton":
			Controller.SharedController().RestorePurchases();
			break;
			
		case "DynamiteUnlimited":
			
			if(Application.platform == RuntimePlatform.Android){
				Application.OpenURL("market://details?id=" + Controller.SharedController().androidProPackageName);
			}else if(!Controller.SharedController().IsUnlimitedDynamitePurchased()){
				Controller.SharedController().PurchaseUnlimitedDynamite();
			}
			break;
		
		case "TimeUnlimited":
			if(Application.platform == RuntimePlatform.Android){
				Application.OpenURL("market://details?id=" + Controller.SharedController().androidProPackageName);
			}else if(!Controller.SharedController().IsUnlimitedTimePurchased()){
				Controller.SharedController().PurchaseUnlimitedTime();
			}
			break;
			
		case "RiderToggle":
			// On each click, the stored rider setting takes the toggle's current value.
			UIToggle toggle = gameObject.GetComponent<UIToggle>();
			print ("value= " + toggle.value);
			Controller.SharedController().SetRiderValue(toggle.value);
			break;
			
		case "DeerButton":
			// The deer mission is mission 1 and starts without an unlock check. As in
			// CheckForMission, day missions start gameplay 1 and night missions start gameplay 2.
			Controller.SharedController().missionNumber = 1;
			if(Controller.SharedController().isDayMission){
				Controller.SharedController().StartGamePlay(1);
			}else{
				Controller.SharedController().StartGamePlay(2);
			}
			break;
			
		case "SheepButton":
			CheckForMission(2);
			break;

		case "HorseButton":	
			CheckForMission(3);
			break;
			
		case "BearButton":	
			CheckForMission(4);
			break;

		// Mission numbers do not follow button order: PeopleButton is 6 and FullButton is 5.
		case "PeopleButton":	
			CheckForMission(6);
			break;

		case "FullButton":	
			CheckForMission(5);
			break;
			
		case "Deer5Button":	
			CheckForMission(7);
			break;
			
		case "People20Button":	
			CheckForMission(8);
			break;

		case "MoreGamesButton":

			AdManager.SharedController().ShowChartboostMoreApps();

			break;
		
		}		
	}

	void CheckForMission(int missionNumber){
		if(Controller.SharedController().IsMissionUnlocked(Controller.SharedController().isDayMission,missionNumber)){
			Controller.SharedController().missionNumber = missionNumber;
			if(Controller.SharedController().isDayMission){
				Controller.SharedController().StartGamePlay(1);
			}else{
				Controller.SharedController().StartGamePlay(2);
			}
		}else{
			ShowLockAlert();
		}
	}

	void CheckForGamePlay(int level){

		// Pro players skip the unlock check. Level 4 maps to gameplay 1, so StartGamePlay's
		// argument is not the level number, and any other level only clears isMissions. When the
		// level is locked, Android opens the pro package's store page, iPhone shows the lock
		// alert, and other platforms do nothing.
		if(Controller.SharedController().isProVersion || Controller.SharedController().IsLevelUnlocked(level)){
			Controller.SharedController().isMissions = false;
			if(level == 2){
				Controller.SharedController().StartGamePlay(2);
			}else if(level == 3){
				Controller.SharedController().StartGamePlay(3);
			}else if(level == 4){
				Controller.SharedController().StartGamePlay(1);
			}

		}else if(Application.platform == RuntimePlatform.Android){
			Application.OpenURL("market://details?id=" + Controller.SharedController().androidProPackageName);
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			ShowLockAlert();
		}
	}

	void ShowLockAlert(){
		string[] buttons = new string[]{"Purchase Pro Version"};
		// Tag 10 links this alert to the branch in AlertViewDelegate.
		KTAlertView.sharedInstance.ShowAlertViewCS("Unlock Map","You will need to either complete previous missions or purchase pro version to unlock this map.", "Ok", buttons, 10);
	}

}
