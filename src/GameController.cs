using UnityEngine;
using System.Collections;

/// <summary>
/// One for each gameplay scene: the round's score, its clock and its end.
/// </summary>
public class GameController : MonoBehaviour {

	public UILabel loadingLabel;
	public UILabel scoreLabel;
	public UILabel timeLabel;
	public UILabel messageLabel;
	// Shows how the round ended.
	public UILabel resultLabel;

	public bool isUsingControls;
	public bool createNewTrain;
	public GameObject trainGroup;

	public float roundTime = 60f;
	public float timeIncrement = 10f;
	public string leaderboardId;

	int score;
	bool hasEnded;

	static GameController sharedInstance;

	void Awake(){
		if(sharedInstance == null){
			sharedInstance = this;
		}
	}

	public static GameController SharedController(){
		return sharedInstance;
	}

	// The clock does not run for unlimited-time buyers or the pro version.
	void Update(){
		if(hasEnded || Controller.SharedController().IsUnlimitedTimePurchased() || Controller.SharedController().isProVersion){
			return;
		}
		roundTime -= Time.deltaTime;
		timeLabel.text = "" + (int)Mathf.Ceil(roundTime);
		if(roundTime <= 0){
			if(Controller.SharedController().isMissions){
				EndMissions(true);
			}else{
				hasEnded = true;
				SoundManager.SharedController().PlayGameOverSound();
				resultLabel.text = "Game Over";
			}
		}
	}

	public void UpdateScore(int score, string objName){
		this.score += score;
		scoreLabel.text = "" + this.score;
		messageLabel.text = objName;
	}

	public void IncreaseTime(){
		roundTime += timeIncrement;
		SoundManager.SharedController().PlayTimeIncrementSound();
	}

	/// <summary>
	/// Ends the round once. A reached goal saves the mission as completed; time up fails it.
	/// </summary>
	public void EndMissions(bool isTimeUp){
		if(hasEnded){
			return;
		}
		hasEnded = true;
		if(isTimeUp){
			SoundManager.SharedController().PlayGameOverSound();
			resultLabel.text = "Mission Failed";
		}else{
			Controller.SharedController().CompleteMission(Controller.SharedController().isDayMission, Controller.SharedController().missionNumber);
			SoundManager.SharedController().PlayMissionCompleteSound();
			resultLabel.text = "Mission Complete";
		}
	}

	public void CalculateAndSubmitScore(){
		KTGameCenter.SharedCenter().SubmitScore(score, leaderboardId);
	}
}
