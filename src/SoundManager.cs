/*
 * Central audio player: the first instance to wake becomes the shared one returned by
 * SharedController, and other scripts call its Play methods to put a clip on one of several
 * AudioSources and start it. Awake picks the background track from a persisted index and flips
 * that index, so successive loads alternate between backgroundMusics[0] and backgroundMusics[1].
 * Start plays the opening clip and plays a goat sound every 30 seconds, which also alternates
 * between two persisted indices. Each Play method reassigns a shared source's clip, so a new call
 * cuts off whatever that source was playing, while sounds on different sources can overlap.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource backgroundSource;
	public AudioSource musicSource;
	public AudioSource effectsSource;
	public AudioSource hitSource;
	public AudioSource countDownSource;
	public AudioSource effects2Source;

	public AudioClip[] goatSounds;

	public AudioClip metalCollisionClip;
	public AudioClip woodCollisionClip;
	public AudioClip treeSound;
	public AudioClip cheerSound;
	public AudioClip fallingLeavesClip;
	public AudioClip cowClip;
	public AudioClip horseClip;
	public AudioClip startingClip;
	public AudioClip barrel1Sound;
	public AudioClip barrel2Sound;
	public AudioClip timeIncrementSound;
	public AudioClip carClip;
	public AudioClip sharkClip;
	public AudioClip animals20Clip;
	public AudioClip gameOverClip;
	public AudioClip animals60Clip;
	public AudioClip missionCompleteSound;
	public AudioClip heartClip;

	public AudioClip[] explosionSounds;
	public AudioClip[] audienceSounds;
	public AudioClip[] femaleSounds;
	public AudioClip[] animalSounds;

	public AudioClip[] backgroundMusics;
	public AudioClip[] poopSounds;
	
	/// <summary>
	/// Set only by the first Awake. Later instances keep running but never replace it, and it stays
	/// null until some instance has woken.
	/// </summary>
	static SoundManager sharedInstance;

	void Awake () {

		if(sharedInstance == null){
			sharedInstance = this;
		}

		// GetInt returns 0 when the key has never been saved, so the first run plays
		// backgroundMusics[0]. The array needs at least two entries, because the next load uses
		// index 1.
		int key = PlayerPrefs.GetInt("MusicKey");
		backgroundSource.clip = backgroundMusics[key];
		backgroundSource.Play();
		// Any stored value other than 0 becomes 0, so the stored key only ever cycles 0, 1, 0.
		if(key == 0){
			key = 1;
		}else{
			key = 0;
		}
		PlayerPrefs.SetInt("MusicKey",key);
		PlayerPrefs.Save();
	}

	// Use this for initialization
	void Start () {
		effectsSource.clip = startingClip;
		effectsSource.Play();

		//play random sound clips after 30 secs
		InvokeRepeating("PlayRandomSound",30.0f,30.0f);

	}

	public void PlayGoatMove(){
	}

	public void PlayFallingLeavesClip(){
		effects2Source.clip = fallingLeavesClip;
		effects2Source.Play();
	}

	public void PlayMetalSound(){
		hitSource.clip = metalCollisionClip;
		hitSource.Play();
	}

	public void PlayWoodSound(){
		hitSource.clip = woodCollisionClip;
		hitSource.Play();
	}
	
	public void PlayTreeSound(){
		hitSource.clip = treeSound;
		hitSource.Play();
	}
	
	public void PlayCheerSound(){
		hitSource.clip = cheerSound;
		hitSource.Play();
	}

	public void PlayExplosionSound(){
		// Random.Range with int bounds excludes the upper bound, so the index falls inside the
		// array. An empty array still yields index 0 and fails, so each random-pick array needs at
		// least one clip.
		effects2Source.clip = explosionSounds[Random.Range(0,explosionSounds.Length)];
		effects2Source.Play();
	}

	public void PlayAudienceSound(){
		hitSource.clip = audienceSounds[Random.Range(0,audienceSounds.Length)];
		hitSource.Play();
	}

	public void PlayCountDownSound(){
		countDownSource.Play();
	}
	
	public void StopGoatMove(){
	}

	public void PlayBoltClip(){
	}

	public void PlayTimeIncrementSound(){
		effects2Source.clip = timeIncrementSound;
		effects2Source.Play();
	}

	//Play Random Sound
	void PlayRandomSound(){
		
		// The same 0/1 alternation as the music key, stored under its own key and saved on every
		// call, so it carries across sessions: a stored 1 gives 0, then 1, then 0.
		int key = PlayerPrefs.GetInt("RandomSoundKey");
		key++;
		if(key > 1) {
			key = 0;
		}
		PlayerPrefs.SetInt("RandomSoundKey",key);
		PlayerPrefs.Save();
		effectsSource.clip = goatSounds[key];
		effectsSource.Play();
	}

	public void PlayCowSound(){
		hitSource.clip = cowClip;
		hitSource.Play();
	}

	public void PlayHorseSound(){
		hitSource.clip = horseClip;
		hitSource.Play();
	}

	public void PlayNeighSound(){
	}	

	public void PlayBucketSound(){
	}

	public void PlayBrazierSound(){
	}


	public void PlayBarrel1Sound(){
		effects2Source.clip = barrel1Sound;
		effects2Source.Play();
	}
	
	public void PlayBarrel2Sound(){
		effects2Source.clip = barrel2Sound;
		effects2Source.Play();
	}

	public void PlayTableSound(){
	}

	public void PlayCrateSound(){
	}
	
	public void PlayCoinSound(){
	}
	
	public void PlayCartSound(){
	}

	public void PlayFlowerSound(){
	}

	public void PlayWallSound(){
	}

	public void PlayMissionCompleteSound(){
		effects2Source.clip = missionCompleteSound;
		effects2Source.Play();
	}

	public void PlayFemaleSound(){
		hitSource.clip = femaleSounds[Random.Range(0,femaleSounds.Length)];
		hitSource.Play();
	}
	
	public void PlayAnimalSound(){
		hitSource.clip = animalSounds[Random.Range(0,animalSounds.Length)];
		hitSource.Play();
	}
	
	public void PlayCarHitClip(){	
		hitSource.clip = carClip;
		hitSource.Play();
	}

	public void PlaySharkSound(){
		hitSource.clip = sharkClip;
		hitSource.Play();
	}

	public void PlayAnimals20Sound(){
		effects2Source.clip = animals20Clip;
		effects2Source.Play();
	}

	public void PlayAnimals60Sound(){
		effects2Source.clip = animals60Clip;
		effects2Source.Play();
	}

	public void PlayGameOverSound(){
		effects2Source.clip = gameOverClip;
		effects2Source.Play();
	}

	public void PlayHeartSound(){
		effects2Source.clip = heartClip;
		effects2Source.Play();
	}

	public void PlayPoopSound(){
		effects2Source.clip = poopSounds[Random.Range(0,poopSounds.Length)];
		effects2Source.Play();
	}

	/// <summary>
	/// Returns the instance registered in Awake, or null if no SoundManager has woken yet.
	/// </summary>
	public static SoundManager SharedController(){
		return sharedInstance;
	}
	
}
