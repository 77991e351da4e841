/*
 * Drives a single player-controlled goat in a Unity scene. Input calls such as Run, Walk,
 * BecomeIdle, Jump, Attack and Explode move it through the GoatState machine, and FixedUpdate
 * turns the current state plus the stored movingVec into rigidbody velocity or forces. Update runs
 * each frame to lift the goat on pallets and to clamp it inside a fixed box of the level. Timed
 * coroutines advance multi-step actions, such as rising to falling, and terrain collisions finish
 * them. Hit turns the name of whatever the goat struck into points, sounds, effects and mission
 * progress, then reports the result to GameController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GoatController : MonoBehaviour
{
	
	
	/// <summary>
	/// Steering input stored by Run or Walk. x is the turn rate in degrees per second used in
	/// FixedUpdate, and y is the forward speed before the 1.5 multiplier. The last input keeps
	/// acting until another call replaces it.
	/// </summary>
	Vector2 movingVec = Vector2.zero;
	
	/// <summary>
	/// States drive FixedUpdate's physics and decide which input methods may switch state. This
	/// class compares them only by name, never by their numeric values.
	/// </summary>
	public enum GoatState
	{
		kGoatStateIdle = 0,
		kGoatStateWalking = 1,
		kGoatStateRunning = 2,
		kGoatStateDeath = 3,
		kGoatStateTurnLeft = 4,
		kGoatStateTurnRight = 5,
		kGoatStateAttack = 6,
		kGoatStateAngry = 7,
		kGoatStateJumpingUp = 8,
		kGoatStateJumpingDown = 9,
		kGoatStateExploding = 10,
		kGoatStateExplodingDown = 11,
		kGoatStateHowl = 12,
		kGoatStateDying = 13
	}
	
	/// <summary>
	/// Holds the Animation component that every clip call in this class goes through.
	/// </summary>
	public GameObject model;
	public GameObject shadow;
	
	/// <summary>
	/// Shows mission progress as achieved/required. Start hides it outside mission mode, and
	/// IncreaseAchievementCount rewrites it.
	/// </summary>
	public UILabel coinLabel;
	
	/// <summary>
	/// bloodEffects are prefabs cloned by ShowBloodEffect. cityEffects are scene objects that Hit
	/// switches on and HideEffect switches off; Hit indexes them directly up to 7, so that array
	/// needs at least eight entries.
	/// </summary>
	public GameObject[] bloodEffects;
	public GameObject[] cityEffects;
	
	//Singleton
	static GoatController sharedInstance;
	
	/// <summary>
	/// Clip names in the order the model's Animation component enumerates them. The
	/// AnimationIndexes values are positions in this list.
	/// </summary>
	List<string> animations;
	GoatState state;
	
	/// <summary>
	/// Half the collider's height, read in Start and used as the ground ray length in IsGrounded.
	/// </summary>
	float distToGround;
	/// <summary>
	/// Height at the previous IsGoingDown call, so that method compares against its own last
	/// reading.
	/// </summary>
	float prevYPos;
	float maxLimit = 298f;
	
	/// <summary>
	/// Horizontal box that Update clamps the goat into whenever it is not on a pallet.
	/// </summary>
	float xUpLimit = 47.1f;
	float xDownLimit = -350f;
	float zDownLimit = -34f;
	float zUpLimit = 104.7f;
	
	int rayCastCount;
	int coinCount;
	int achCount = 0;
	
	/// <summary>
	/// Set by CreateRagdoll or DieComplete. Once true, animations stop switching, Attack is
	/// ignored, the downward push in FixedUpdate is skipped and steering follows the sign-based
	/// rule there.
	/// </summary>
	[HideInInspector]
	public bool hasDied = false;
	/// <summary>
	/// Refreshed from IsOnPallet at the start of every Update. While it is true, FixedUpdate zeroes
	/// the velocity, so physics adds nothing to the lift applied in Update.
	/// </summary>
	[HideInInspector]
	public bool isElevating;
	
	bool lastRaycastValue;
	bool isAttackingAnim;
	/// <summary>
	/// Written by IsOnPallet: true whenever the downward ray hits a pallet, including at or above
	/// the 5.5 ceiling where isElevating is false.
	/// </summary>
	bool onPallet = false;
	
	CapsuleCollider capsuleCollider;
	
	/// <summary>
	/// Living targets counted by Hit. The exact values 20 and 60 trigger milestone sounds.
	/// </summary>
	int totalKillings = 0;
	
	//GETTERS
	public GoatState State {
		get
		{
			return state;
		}
	}
	
	/// <summary>
	/// Forward component of the last input, before the 1.5 multiplier that FixedUpdate applies.
	/// </summary>
	public float Speed
	{
		get
		{
			return movingVec.y;
		}
	}
	
	
	/// <summary>
	/// Only the first goat to wake becomes the shared instance. Later goats still run, but
	/// SharedController keeps returning the first one.
	/// </summary>
	void Awake(){
		if(sharedInstance == null)
		{
			sharedInstance = this;
		}
		if (shadow) {
			shadow.SetActive(false);	
		}
		coinCount = 0;
	}
	
	/// <summary>
	/// GetAllAnimations must run here before any PlayAnimation call, because PlayAnimation indexes
	/// the list that it fills.
	/// </summary>
	void Start()
	{
		prevYPos = transform.position.y;
		animations = new List<string> ();
		state = GoatState.kGoatStateIdle;
		// Extents are half sizes, so a collider 4 units tall gives 2.
		distToGround = collider.bounds.extents.y;
		capsuleCollider = gameObject.GetComponent<CapsuleCollider> ();
		xUpLimit = 47.1f;
		xDownLimit = -350f;
		zUpLimit = 104.7f;
		zDownLimit = -34f;
		isAttackingAnim = false;
		
		GetAllAnimations ();
		
		// Without a Controller the label is left as set in the scene. In mission mode it starts at
		// zero out of the mission count, for example 0/5.
		if(Controller.SharedController())
		{
			if(!Controller.SharedController().isMissions)
			{
				coinLabel.gameObject.SetActive(false);
				
			}
			else
			{
				coinLabel.text = "0/" + Controller.SharedController().GetMissionCount();
			}
		}
		onPallet = false;
	}
	
	//COLLISION WITH GROUND
	void OnCollisionEnter(Collision other) {
		
		// Only terrain contact ends an airborne phase. A normal jump lands in Idle, while an
		// explosion fall lands in Death and returns to Idle two seconds later through
		// GetBackExplodeNormal.
		if(other.gameObject.CompareTag("TerrainTag"))
		{
			
			if (state == GoatState.kGoatStateJumpingDown) {
				state = GoatState.kGoatStateIdle;
			}else if(state == GoatState.kGoatStateExplodingDown)
			{
				state = GoatState.kGoatStateDeath;
				StartCoroutine(GetBackExplodeNormal(2f));
			}
			
		}
		
	}
	
	/// <summary>
	/// Waits one second, then pushes everything within 20 units of the collider's centre.
	/// </summary>
	IEnumerator StartExplosion()
	{
		yield return new WaitForSeconds(1f);
		
			ExplosionDamage(collider.bounds.center, 20f);
		
	}
	
	/// <summary>
	/// Gathers colliders overlapping the sphere and skips the goat itself and terrain. It sends
	/// AddExplosionForce with the goat's position only to objects carrying ObjectScript or
	/// HumanScript; DontRequireReceiver means no error is raised when nothing handles the message.
	/// </summary>
	void ExplosionDamage(Vector3 center, float radius)
	{
		Collider[] hitColliders = Physics.OverlapSphere(center, radius);
		for(int i=0; i< hitColliders.Length; i++)
		{
			if(hitColliders[i].gameObject != gameObject && hitColliders[i].tag != "TerrainTag")
			{
				if(hitColliders[i].gameObject.GetComponent<ObjectScript> () || hitColliders[i].gameObject.GetComponent<HumanScript> ())
				{
					hitColliders[i].SendMessage("AddExplosionForce", transform.position, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	
	
	
	
	/// <summary>
	/// Order matters: pallet handling returns early, so the boundary clamps below never run while
	/// the goat is on or above a pallet.
	/// </summary>
	void Update()
	{
		isElevating = IsOnPallet ();
		
		if (isElevating) {
			
			// Lifts 0.1 per frame, so the rise speed depends on frame rate. Going from 0 to the
			// 5.5 ceiling takes 55 frames.
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
			
			return;
		}
		
		// Being on a pallet without rising means the ray hit at or above 5.5, so the height is
		// held at that ceiling.
		if (onPallet && !isElevating) {
			
			if(transform.position.y > 5.5f)
			{
				transform.position = new Vector3(transform.position.x, 5.5f, transform.position.z);
			}
			
			return;
		}
		
		// x is kept in [-350, 47.1] and z in [-34, 104.7]. For example, x = 60 is moved back to
		// 47.1 with y and z unchanged.
		if (transform.position.x > xUpLimit)
		{
			transform.position = new Vector3(xUpLimit, transform.position.y, transform.position.z);
		}
		else if (transform.position.x < xDownLimit)
		{
			transform.position = new Vector3(xDownLimit, transform.position.y, transform.position.z);
		}
		
		if (transform.position.z > zUpLimit)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, zUpLimit);
		}
		else if (transform.position.z < zDownLimit)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, zDownLimit);
		}
		
		
		// A drop below -0.6 is snapped to -0.69, slightly lower than the trigger. A goat at -0.65
		// stays put, while one at -1 is raised to -0.69.
		if (transform.position.y < -0.6f)
		{
			transform.position = new Vector3(transform.position.x, -0.69f, transform.position.z);
		}
	}
	
	/// <summary>
	/// Applies the physics for the state that Update and the input methods left behind. The second
	/// if-chain runs after the first, so its writes win.
	/// </summary>
	void FixedUpdate()
	{
		
		if (isElevating) {
			
			rigidbody.velocity = Vector3.zero;
			
			return;
		}
				
		
		Rigidbody rb = rigidbody;
		Transform tr = transform;
		float impactForce = 100000f;
		
		// Rotation yaws by movingVec.x degrees per second, and velocity follows the goat's forward
		// axis. For example, movingVec (90, 10) turns 1.8 degrees in a 0.02 s step and sets a
		// speed of 15.
		if (state == GoatState.kGoatStateWalking || state == GoatState.kGoatStateRunning || state == GoatState.kGoatStateAttack)
		{
			
			Vector3 direction = transform.TransformDirection(Vector3.forward);
			
			// After death, the world z of the direction is overridden from the input signs. A turn
			// input within ±30 gives 0, opposite signs give 1 and equal signs give -1, with the
			// sign flipped when the goat faces negative x. For input (-50, 10) with direction.x <
			// 0, z becomes 1 and then -1.
			if (hasDied) {
				
				if (movingVec.x < 30 && movingVec.x > -30) {
					direction.z = 0;
				} else if ((movingVec.x < 0 && movingVec.y > 0) || (movingVec.x > 0 && movingVec.y < 0)) {
				
					direction.z = 1;
				} else if ((movingVec.x < 0 && movingVec.y < 0) || (movingVec.x > 0 && movingVec.y > 0)) {
				
					direction.z = -1;
				}
				
				if (direction.z != 0 && direction.x < 0) {
					direction.z *= -1;
				}
			}
			
			tr.Rotate(0f, movingVec.x * Time.deltaTime, 0f);
			rb.velocity = direction * movingVec.y * 1.5f ;
			
			
			
			// An airborne living goat gets a fixed downward speed of 20 instead of relying on
			// gravity alone.
			if (!IsGrounded () && !hasDied) {
				rb.velocity = new Vector3 (rb.velocity.x, -20, rb.velocity.z);
			}
			
		}
		else if (state == GoatState.kGoatStateExploding)
		{
			// The explosion centre is the goat's own position with radius 10, applied every
			// physics step for as long as the state lasts, which is 1.5 s from Explode.
			rb.AddExplosionForce(impactForce,tr.position, 10);
		}
		else if(state == GoatState.kGoatStateJumpingUp)
		{
			// Time.deltaTime inside FixedUpdate is the fixed step, so at 0.02 s this adds 700 each
			// step during the second JumpDown waits.
			rb.AddForce(Vector3.up * Time.deltaTime * 35000);
		}
		
		// Both falling states push down with 50000 times the step, which is 1000 at 0.02 s, until
		// OnCollisionEnter sees terrain.
		if(state == GoatState.kGoatStateJumpingDown && state != GoatState.kGoatStateExploding && state != GoatState.kGoatStateExplodingDown)
		{
			rb.AddForce(Vector3.down * Time.deltaTime * 50000);
		}
		else if(state == GoatState.kGoatStateExplodingDown)
		{
			rb.AddForce(Vector3.down * Time.deltaTime * 50000);
		}
		else if(state == GoatState.kGoatStateAttack)
		{
			// Attack passed through the movement branch above, so the goat still turns, but this
			// cancels its velocity.
			rb.velocity = Vector3.zero;
		}
	}
	
	/// <summary>
	/// Null until some goat has run Awake.
	/// </summary>
	public static GoatController SharedController()
	{
		return sharedInstance;
	}
	
	
	/// <summary>
	/// Delayed BecomeIdle; the usual guards in BecomeIdle still apply when it fires.
	/// </summary>
	IEnumerator BecomeIdleAgain(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		BecomeIdle ();
		
	}
	
	//Movements
	public void Attack()
	{
		
		// Attack only changes the animation, not the state. isAttackingAnim makes Run, Walk and
		// BecomeIdle leave the attack clip playing until GetToIdle clears the flag after the
		// clip's length.
		if (!hasDied) {
			if (state == GoatState.kGoatStateIdle || state == GoatState.kGoatStateRunning || state == GoatState.kGoatStateWalking) {
				
				float animationLength = PlayAnimation (AnimationIndexes.ATTACK_ANIM);
				
				isAttackingAnim = true;
				
				StartCoroutine (GetToIdle (animationLength));
				
			}
		}
		
	}
	
	/// <summary>
	/// Restores the clip that matches whatever state the goat reached during the attack. If the
	/// goat died meanwhile, the flag stays set. Any state other than idle, run or walk leaves the
	/// attack clip in place but still clears the flag.
	/// </summary>
	IEnumerator GetToIdle(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		if (!hasDied) {
			if (state == GoatState.kGoatStateIdle) {
				
				PlayAnimation (AnimationIndexes.IDLE_ANIM);
				
			} 
			else if (state == GoatState.kGoatStateRunning) {
				
				PlayAnimation (AnimationIndexes.RUN_ANIM);
				
			} 
			else if (state == GoatState.kGoatStateWalking) {
				
				PlayAnimation (AnimationIndexes.WALK_ANIM);
			}
			
			isAttackingAnim = false;
		}
		
	}
	
	/// <summary>
	/// movingVec is stored even when the state cannot change, so input given during a jump or
	/// explosion takes effect once those states end. Entering Running from another state plays the
	/// move sound and, unless the goat is dead or attacking, the run clip. Death and Dying are not
	/// in the blocked list.
	/// </summary>
	public void Run(Vector2 moveVelocity)
	{
		movingVec = moveVelocity;
		if (state != GoatState.kGoatStateRunning && state != GoatState.kGoatStateJumpingUp && state != GoatState.kGoatStateJumpingDown
		    &&
		    state != GoatState.kGoatStateAttack && state != GoatState.kGoatStateExploding && state != GoatState.kGoatStateExplodingDown)
		{
			state = GoatState.kGoatStateRunning;
			
			SoundManager.SharedController().PlayGoatMove();
			
			if(!hasDied && !isAttackingAnim)
			{
				PlayAnimation(AnimationIndexes.RUN_ANIM);
			}
		}
	}
	
	/// <summary>
	/// Same gate as Run, with Walking in place of Running. Switching between the two restarts the
	/// move sound each time.
	/// </summary>
	public void Walk(Vector2 moveVelocity)
	{
		
		movingVec = moveVelocity;
		if (state != GoatState.kGoatStateWalking && state != GoatState.kGoatStateJumpingUp && state != GoatState.kGoatStateJumpingDown
		    &&
		    state != GoatState.kGoatStateAttack && state != GoatState.kGoatStateExploding && state != GoatState.kGoatStateExplodingDown)
		{
			state = GoatState.kGoatStateWalking;
			
			SoundManager.SharedController().PlayGoatMove();
			
			if(!hasDied && !isAttackingAnim)
			{
				PlayAnimation(AnimationIndexes.WALK_ANIM);
			}
		}
	}
	
	/// <summary>
	/// Dying and Death cannot be left here, and an already idle goat keeps its clip and sound
	/// untouched.
	/// </summary>
	public void BecomeIdle()
	{
		if (state != GoatState.kGoatStateIdle && state != GoatState.kGoatStateDying && state != GoatState.kGoatStateDeath) {
			state = GoatState.kGoatStateIdle;
			
			SoundManager.SharedController().StopGoatMove();
			
			if(!hasDied && !isAttackingAnim)
			{
				PlayAnimation(AnimationIndexes.IDLE_ANIM);
			}
		}
	}
	
	/// <summary>
	/// Scores a struck object by substring tests on its name, in order, so the first match wins:
	/// Barrel is tested before Bar, Cart before Car, woman before man, and StreetlightCopter before
	/// Streetlight. Each branch sets points, a display name, sounds and possibly a hit effect.
	/// Living targets add blood, a kill and, for the matching mission numbers, achievement
	/// progress. A name that matches nothing reports 0 points with an empty name.
	/// </summary>
	public void Hit(GameObject obj)
	{
		
		string name = obj.name;
		int score = 0;
		string objName = string.Empty;
		GameObject hitEffect = null;
		int missionNumber = 0;
		int killingsBefore = totalKillings;
		// Without a Controller the mission number stays 0, so no mission counting happens.
		if(Controller.SharedController())
		{
			missionNumber = Controller.SharedController().missionNumber;
		}
			
		
		
		if (name.Contains ("Barrel")){
			score = 1;
			objName = "Barrel";
		
			// Only the exact names Barrel1 and Barrel2 get a sound and an effect; other barrels
			// just score.
			if(name == "Barrel1")
			{
				SoundManager.SharedController().PlayBarrel1Sound();
				hitEffect = cityEffects[5];
			}
			else if(name == "Barrel2")
			{
				SoundManager.SharedController().PlayBarrel2Sound();
				hitEffect = cityEffects[3];
			}
		} 
		else if (name.Contains ("Bench")){
			score = 1;
			objName = "Bench";
			SoundManager.SharedController().PlayWoodSound();
			
		}
		else if (name.Contains ("Hammock")){
			score = 1;
			objName = "Hammock";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Crate")){
			score = 1;
			objName = "Crate";
			
			hitEffect = cityEffects[5];
			
			SoundManager.SharedController().PlayCrateSound();
		}
		else if (name.Contains ("Pack")){
			score = 1;
			objName = "Pack";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Gas_Tank2")){
			score = 5;
			objName = "Gas Tank";
			hitEffect = cityEffects[2];
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Ladder")){
			score = 2;
			objName = "Ladder";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Chair") || name.Contains("chair")){
			score = 2;
			objName = "Chair";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Stool") || name.Contains("stool")){
			score = 2;
			objName = "Stool";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Sofa") || name.Contains("sofa")){
			score = 2;
			objName = "Sofa";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if ((name.Contains ("Bar") || name.Contains("bar")) && !name.Contains ("Road_Barrier")){
			score = 5;
			objName = "Bar";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Bed") || name.Contains("bed")){
			score = 5;
			objName = "Bed";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Screen") || name.Contains("screen")){
			score = 5;
			objName = "Screen";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Shelf") || name.Contains("shelf")){
			score = 5;
			objName = "Shelf";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Sink") || name.Contains("sink")){
			score = 5;
			objName = "Sink";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("NightStand")){
			score = 5;
			objName = "Night Stand";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Plant")){
			score = 5;
			objName = "Plant";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("FlowerPot")){
			score = 5;
			objName = "Flower Pot";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Lamp")){
			score = 2;
			objName = "Lamp";
			
			hitEffect = cityEffects[0];
			
			SoundManager.SharedController().PlayMetalSound();
			SoundManager.SharedController().PlayBoltClip();
		}
		else if (name.Contains ("Rope")){
			score = 2;
			objName = "Rope";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Table")){
			score = 2;
			objName = "Table";
			
			SoundManager.SharedController().PlayTableSound();
		}
		else if (name.Contains ("Wheel")){
			score = 2;
			objName = "Wheel";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Lumber")){
			score = 4;
			objName = "Lumber";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Pumpkin")){
			score = 2;
			objName = "Pumpkin";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Watermelon")){
			score = 2;
			objName = "Watermelon";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Watertank")){
			score = 2;
			objName = "Water Tank";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Well")){
			score = 5;
			objName = "Well";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Rock")){
			score = 2;
			objName = "Rock";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Trough")){
			score = 4;
			objName = "Trough";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if(name.Contains("Straw")){
			score = 4;
			objName = "Straw";
			
			SoundManager.SharedController().PlayWoodSound();
			
		}
		else if (name.Contains ("Pallet")){
			score = 1;
			objName = "Pallet";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Box")){
			score = 1;
			objName = "Box";
			
			SoundManager.SharedController().PlayWoodSound();
			
			// Box2's effect depends on the loaded scene: index 1 in GamePlayScene1 and index 7
			// everywhere else.
			if(name.Contains("Box2"))
			{
				if(Application.loadedLevelName == "GamePlayScene1")
				{
					hitEffect = cityEffects[1];
				}
				else
				{
					hitEffect = cityEffects[7];
				}
			}
		}
		else if (name.Contains ("Pipe")){
			score = 5;
			objName = "Pipe";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Road_Barrier")){
			score = 5;
			objName = "Road Barrier";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		
		else if (name.Contains ("Signboard")){
			score = 3;
			objName = "Signboard";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		
		else if (name.Contains ("Shark")) {
			score = 10;
			objName = "Shark";
			
			totalKillings +=1;
			SoundManager.SharedController().PlaySharkSound();
			ShowBloodEffect();
			
			// Shark kills count toward missions 4 and 6. Mission 6 also counts horses and people,
			// mission 2 counts horses, missions 3 and 5 count people, and mission 1 counts hearts.
			if(missionNumber == 4 || missionNumber == 6)
			{
			IncreaseAchievementCount();
			}
		}
		
		else if (name.Contains ("Boat")) {
			score = 3;
			objName = "Boat";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		
		else if (name.Contains ("Brazier")) {
			score = 3;
			objName = "Brazier";
			
			hitEffect = cityEffects[2];
			SoundManager.SharedController().PlayBrazierSound();
		}
		
		else if (name.Contains ("BusStop")) {
			score = 3;
			objName = "Bus Stop";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Bucket")) {
			score = 2;
			objName = "Bucket";
			
			hitEffect = cityEffects[4];
			SoundManager.SharedController().PlayBucketSound();
		}
		
		else if (name.Contains ("StreetlightCopter")) {
			score = 3;
			objName = "Streetlight";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		
		else if (name.Contains ("Streetlight")) {
			score = 3;
			objName = "Streetlight";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		
		else if (name.Contains ("Tire")) {
			score = 1;
			objName = "Tire";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Cabbage")) {
			score = 1;
			objName = "Cabbage";
			
			hitEffect = cityEffects[6];
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Carrot")) {
			score = 1;
			objName = "Carrot";
			
			hitEffect = cityEffects[7];
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Cliff")) {
			score = 2;
			objName = "Cliff";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Heart")) {
			score = 1;
			objName = "Heart";
			
			SoundManager.SharedController().PlayWoodSound();
			
			// Hearts add time through GameController on top of their one point.
			GameController.SharedController().IncreaseTime();
			SoundManager.SharedController().PlayHeartSound();
			
			if(missionNumber == 1)
			{
				IncreaseAchievementCount();
			}
		}
		else if (name.Contains ("GoldCoin")) {
			// The largest single award, 500 points, with the label text passed as the message.
			score = 500;
			objName = "You found a bonus coin";
			
			SoundManager.SharedController().PlayCoinSound();
		}
		else if (name.Contains ("Tree")) {
			score = 10;
			objName = "Tree";
			
			SoundManager.SharedController().PlayTreeSound();
			SoundManager.SharedController().PlayFallingLeavesClip();
			hitEffect = cityEffects[0];
		}
		else if (name.Contains ("Umbrella")) {
			score = 3;
			objName = "Umbrella";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Powrbox")) {
			score = 2;
			objName = "Powerbox";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Gas_Banner")) {
			score = 15;
			objName = "Gas Banner";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Grill")) {
			score = 2;
			objName = "Grill";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Gas_bottle")) {
			score = 2;
			objName = "Gas Bottle";
			
			hitEffect = cityEffects[2];
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Fence") || name.Contains("fence")) {
			score = 2;
			objName = "Fence";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Hydrant")) {
			score = 2;
			objName = "Hydrant";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Hydrant1")) {
			score = 2;
			objName = "Hydrant";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Mailbox")) {
			score = 2;
			objName = "Mailbox";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Metal_Fance")) {
			score = 5;
			objName = "Metal Fence";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Cargo")) {
			score = 2;
			objName = "Cargo";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Cart")) {
			score = 2;
			objName = "Cart";
			
			SoundManager.SharedController().PlayCartSound();
		}
		else if (name.Contains ("Fishnet")) {
			score = 2;
			objName = "Fishnet";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("BeachNet")) {
			score = 2;
			objName = "Beach Net";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Flowers")) {
			score = 2;
			objName = "Flowers";
			
			SoundManager.SharedController().PlayFlowerSound();
		}
		else if (name.Contains ("Food")) {
			score = 2;
			objName = "Food";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Garbage")) {
			score = 2;
			objName = "Garbage";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("Car")) {
			score = 10;
			objName = "Car";
			
			SoundManager.SharedController().PlayMetalSound();
			SoundManager.SharedController().PlayCarHitClip();
			hitEffect = cityEffects[4];
		}
		else if (name.Contains ("Train")) {
			score = 30;
			objName = "Train";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Plane")) {
			score = 50;
			objName = "Plane";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Huey") || name.Contains("Helicopter")) {
			score = 50;
			objName = "Helicopter";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Container")) {
			score = 5;
			objName = "Container";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		
		else if (name.Contains ("wall") || name.Contains("Wall")) {
			score = 2;
			objName = "Wall";
			
			SoundManager.SharedController().PlayWallSound();
		}
		else if (name.Contains ("Billboard")) {
			score = 5;
			objName = "Billboard";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		else if (name.Contains ("Angela") || name.Contains("Jadine")) {
			score = 15;
			objName = "Woman";
			
			SoundManager.SharedController().PlayAudienceSound();
		}
		else if (name.Contains ("hana") || name.Contains("mimi") || name.Contains("nana"))
		{
			score = 15;
			objName = "Girl";
			
			ShowBloodEffect();
			
			if(missionNumber == 3 || missionNumber == 5 || missionNumber == 6)
			{
				IncreaseAchievementCount();
			}
			
			totalKillings +=1;
			
			SoundManager.SharedController().PlayFemaleSound();
		}
		else if (name.Contains ("woman")) {
			score = 15;
			objName = "woman";
			
			ShowBloodEffect();
			
			totalKillings +=1;
			SoundManager.SharedController().PlayFemaleSound();
			
			if(missionNumber == 3 || missionNumber == 5 || missionNumber == 6)
			{
				IncreaseAchievementCount();
			}
		}
		
		else if (name.Contains ("Audience") || name.Contains("Man") || name.Contains("man")) {
			score = 15;
			objName = "Man";
			
			SoundManager.SharedController().PlayAudienceSound();
			
			ShowBloodEffect();
			totalKillings +=1;
			
			if(missionNumber == 3 || missionNumber == 5 || missionNumber == 6)
			{
				IncreaseAchievementCount();
			}
		}
		
		else if (name.Contains ("Cow")) {
			score = 5;
			objName = "Cow";
			
			SoundManager.SharedController().PlayAnimalSound();
		}
		
		else if (name.Contains ("Grizzly") || name.Contains("Bear")) {
			score = 5;
			objName = "Bear";
			
			SoundManager.SharedController().PlayAnimalSound();
		}
		
		else if (name.Contains ("Deer")) {
			score = 5;
			objName = "Deer";
			
			ShowBloodEffect();
			SoundManager.SharedController().PlayAnimalSound();
		}
		else if (name.Contains ("Chicken")) {
			score = 2;
			objName = "Chicken";
			
			
		}
		else if (name.Contains ("Horse")) {
			score = 5;
			objName = "Horse";
			
			SoundManager.SharedController().PlayHorseSound();
			
			ShowBloodEffect();
			
			totalKillings +=1;
			
			if(missionNumber == 2 || missionNumber == 6)
			{
				IncreaseAchievementCount();
			}
			
		}
		
		else if (name.Contains ("Sheep")) {
			score = 5;
			objName = "Sheep";
			
			SoundManager.SharedController().PlayAnimalSound();
		}
		
		
		else if (name.Contains ("Corn")) {
			score = 1;
			objName = "Corn";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		

		else if (name.Contains ("Pumpkin")) {
			score = 2;
			objName = "Pumpkin";
			
			SoundManager.SharedController().PlayWoodSound();
		}
		else if (name.Contains ("T-72")) {
			score = 20;
			objName = "Tank";
			
			SoundManager.SharedController().PlayMetalSound();
		}
		
		// Effects are shared scene objects. A second hit within 1.5 s re-enables the same one, and
		// the earlier HideEffect still switches it off 1.5 s after the first hit.
		if (hitEffect != null)
		{
			hitEffect.SetActive(true);
			StartCoroutine(HideEffect(1.5f, hitEffect));
		}
		
		// Milestone sounds fire on the exact counts 20 and 60, reached by this hit's kill.
		if (totalKillings == 20 && totalKillings != killingsBefore) {

			SoundManager.SharedController().PlayAnimals20Sound();

		} else if (totalKillings == 60 && totalKillings != killingsBefore) {

			SoundManager.SharedController().PlayAnimals60Sound();

		}
		
		GameController.SharedController().UpdateScore(score, objName);
	}
	
	/// <summary>
	/// Clones a random prefab at the goat's position. Random.Range with int arguments excludes the
	/// upper bound, so every entry can be picked, and the array needs at least one entry.
	/// </summary>
	void ShowBloodEffect()
	{
		GameObject blood = Instantiate(bloodEffects[Random.Range(0, bloodEffects.Length)]) as GameObject;
		blood.transform.position = transform.position;
		blood.SetActive(true);
	}
	
	/// <summary>
	/// Works only in mission mode. The count is capped at the mission count, so with 5 required the
	/// label runs 1/5 up to 5/5, and reaching 5 calls EndMissions(false). It needs a Controller;
	/// Hit reaches it only with a nonzero mission number, which comes from a Controller.
	/// </summary>
	void IncreaseAchievementCount()
	{
		if(Controller.SharedController().isMissions)
		{
			achCount += 1;
			if(achCount > Controller.SharedController().GetMissionCount())
			{
				achCount = Controller.SharedController().GetMissionCount();
			}
			coinLabel.text = "" + achCount + "/"+ Controller.SharedController().GetMissionCount();
			
			if(achCount == Controller.SharedController().GetMissionCount())
			{
				GameController.SharedController().EndMissions(false);
			}
		}
	}
	
	/// <summary>
	/// Turns the given effect off after the delay, whatever enabled it in between.
	/// </summary>
	IEnumerator HideEffect(float delay, GameObject effect)
	{
		yield return new WaitForSeconds (delay);
		
		effect.SetActive(false);
	}
	
	
	/// <summary>
	/// Allowed from any state except the two jump states and Death. JumpDown switches to the
	/// falling state after one second, unless something else has replaced JumpingUp by then.
	/// </summary>
	public void Jump()
	{
		
		if(state != GoatState.kGoatStateJumpingUp && state != GoatState.kGoatStateDeath && state != GoatState.kGoatStateJumpingDown)
		{
			state = GoatState.kGoatStateJumpingUp;
			float animationLength = 1f;
			
			StartCoroutine(JumpDown(animationLength));
			
		}
		
	}
	
	/// <summary>
	/// Picks the run clip for the jump and running states, and the idle clip for anything else.
	/// </summary>
	IEnumerator ChangeToNormalAnim(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		if (state == GoatState.kGoatStateJumpingUp ||
		    state == GoatState.kGoatStateJumpingDown ||
		    state == GoatState.kGoatStateRunning) {
			PlayAnimation (AnimationIndexes.RUN_ANIM);
		} else {
			PlayAnimation (AnimationIndexes.IDLE_ANIM);
		}
		
	}
	
	/// <summary>
	/// Only a goat that is still rising starts falling. If a landing or other input changed the
	/// state first, nothing happens.
	/// </summary>
	IEnumerator JumpDown(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		if(state == GoatState.kGoatStateJumpingUp)
			{
			state = GoatState.kGoatStateJumpingDown;
				
			PlayAnimation(AnimationIndexes.FALL_ANIM);
			
			}
			
		
	}
	
	/// <summary>
	/// Explosion sequence: Exploding for 1.5 s while FixedUpdate applies the explosion force, then
	/// ExplodingDown until terrain is hit, then Death for 2 s, then Idle.
	/// </summary>
	public void Explode()
	{
		
		if(state != GoatState.kGoatStateDeath  && state != GoatState.kGoatStateExploding && state != GoatState.kGoatStateExplodingDown)
		{
			state = GoatState.kGoatStateExploding;
			
			PlayAnimation(AnimationIndexes.EXPLODE_ANIM);
			
			StartCoroutine(ExplodeDown(1.5f));
			
		}
		
	}
	
	IEnumerator ExplodeDown(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		if(state == GoatState.kGoatStateExploding)
		{
			state = GoatState.kGoatStateExplodingDown;
			
		}
		
	}
	
	
	/// <summary>
	/// Fills animations in the enumeration order of the model's Animation component. It needs model
	/// to be assigned and is called from Start.
	/// </summary>
	void GetAllAnimations()
	{
		
		foreach (AnimationState state in model.animation) {
			
			animations.Add (state.name);
			
		}
		
	}
	
	/// <summary>
	/// Stops every clip, starts the one at the given list position and returns its length in
	/// seconds, which Attack uses as the wait before GetToIdle. An index past the end of the list
	/// throws.
	/// </summary>
	public float PlayAnimation (int index)
	{
		model.animation.Stop ();
		model.animation.Play (animations[index]);
		return model.animation.GetClip(animations[index]).length;
	}
	
	/// <summary>
	/// After the delay, returns to normal unless the goat is exploding or dead. State is set to
	/// Idle first, so BecomeIdle then finds Idle and does nothing. Run(Vector2.zero), by contrast,
	/// moves to Running with zero speed and plays the move sound and run clip.
	/// </summary>
	IEnumerator GetBackToNormal(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		if(state != GoatState.kGoatStateExploding && state != GoatState.kGoatStateExplodingDown &&
		   state != GoatState.kGoatStateDeath && state != GoatState.kGoatStateDying
		  )
		{
			state = GoatState.kGoatStateIdle;
			
			if(GameController.SharedController().isUsingControls)
			{
				Run(Vector2.zero);
			}
			else
			{
				BecomeIdle ();
			}
			
		}
		
	}
	
	IEnumerator GetBackExplodeNormal(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		// Death cannot be left through BecomeIdle, so the landing's Death is cleared here.
		state = GoatState.kGoatStateIdle;
		PlayAnimation (AnimationIndexes.IDLE_ANIM);
		
	}
	
	/// <summary>
	/// Sets the default wrap mode on the model's Animation component.
	/// </summary>
	void MakeAnimationLoopable(bool loopable)
	{
		if (loopable) {
			model.animation.wrapMode = WrapMode.Loop;
		} else {
			model.animation.wrapMode = WrapMode.Once;
		}
	}
	
	/// <summary>
	/// Casts down from one unit above the pivot for distToGround units against every layer except
	/// 9. A hit also resizes the collider for sand, deck or water surfaces. For example, with
	/// distToGround 2 the ray reaches one unit below the pivot.
	/// </summary>
	bool IsGrounded() {
		
		RaycastHit hit;
		// Bit 9 selects layer 9; inverting the mask leaves every other layer set.
		LayerMask layer = 1 << 9;
		layer = ~layer.value;
		
		Debug.DrawRay(new Vector3(transform.position.x, transform.position.y + 1,
		                          transform.position.z), Vector3.down, Color.green);
		
		
		if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 1,
		                               transform.position.z), Vector3.down, out hit, distToGround, layer.value)) {
			
			if (hit.transform.name.Contains ("Sand") || hit.transform.name.Contains ("Deck")) {
				SetOnSand ();
			} else if (hit.transform.name.Contains ("Water")) {
				SetOnWater ();
			}
			
			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// Moves the collider centre to 1.5, or to 2.3 on water, only when it differs, so repeated
	/// ground checks do not rewrite it every step.
	/// </summary>
	void SetOnSand()
	{
		if (capsuleCollider.center.y != 1.5f) {
			capsuleCollider.center = new Vector3 (capsuleCollider.center.x, 1.5f,
			                                      capsuleCollider.center.z);
		}
	}
	
	void SetOnWater()
	{
		if (capsuleCollider.center.y != 2.3f) {
			capsuleCollider.center = new Vector3 (capsuleCollider.center.x, 2.3f,
			                                      capsuleCollider.center.z);
		}
	}
	
	/// <summary>
	/// Only flags death; the state is left as it is.
	/// </summary>
	public void CreateRagdoll()
	{
		hasDied = true;
	}
	
	/// <summary>
	/// Marks the goat dead after the delay and puts it in Death, which BecomeIdle cannot leave.
	/// </summary>
	IEnumerator DieComplete(float delay)
	{
		yield return new WaitForSeconds (delay);
		state = GoatState.kGoatStateDeath;
		hasDied = true;
	}
	
	/// <summary>
	/// Compares with the height from the previous call and stores the new one, so two calls in a
	/// row without movement give false.
	/// </summary>
	bool IsGoingDown()
	{
		if (transform.position.y < prevYPos) {
			prevYPos = transform.position.y;
			return true;
		} else {
			prevYPos = transform.position.y;
			return false;
		}
	}
	
	/// <summary>
	/// Looks one unit down on layer 13 only. On a PalletTag hit below 5.5 it asks the pallet to
	/// Elevate and reports true. At or above 5.5 it calls StopElevate and reports false. Any other
	/// result clears onPallet.
	/// </summary>
	bool IsOnPallet()
	{
		RaycastHit hit;
		int layerMask = 1 << 13;
		
		if(Physics.Raycast(transform.position, Vector3.down, out hit, 1f, layerMask))
		{		
			if(hit.transform.tag == "PalletTag")
			{
				onPallet = true;
				if (transform.position.y < 5.5f) {
					hit.transform.gameObject.GetComponent<PalletScript> ().Elevate ();
					return true;
				} else {
					hit.transform.gameObject.GetComponent<PalletScript> ().StopElevate ();
					return false;
				}
			}
		
		}
		
		onPallet = false;
		return false;
	}
	
	//struct for animation indexes
	struct AnimationIndexes
	{
		/// <summary>
		/// Positions in the animations list, valid only for the clip order the model's Animation
		/// component enumerates. Adding or reordering clips shifts them.
		/// </summary>
		public const int IDLE_ANIM = 1;
		public const int WALK_ANIM = 8;
		public const int RUN_ANIM = 2;
		public const int ATTACK_ANIM = 10;
		public const int FALL_ANIM = 0;
		public const int EXPLODE_ANIM = 5;
		
	}
}
