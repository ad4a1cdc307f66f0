/*
 * Runs the player each physics step and routes every input and contact into the player's state
 * machine. FixedUpdate casts six short rays around the body and stores the hits on DP. It then
 * zeroes the rigidbody velocity around the state machine update and applies the magnet and
 * invincibility boosts. Collisions with traps, gaps, enemies, pickups, bars and walls pick a new
 * state or change the static jump forces. A protection bubble absorbs one harmful hit. Awake must
 * run first, because it publishes this object and its components to DP and builds the state
 * machine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Created in Awake and set to MainMenuState; taps, releases, triggers and every state change
	/// pass through it.
	/// </summary>
	public FiniteStateMachine _FSM;

	/// <summary>
	/// Head-bump effect borrowed from particle pool 12; while it is non-null no second effect
	/// starts, and HeadFXLifetime nulls it after 0.3 s.
	/// </summary>
	private ParticleSystem ps;

	/// <summary>
	/// Number of clicks made while the main panel alpha is exactly 1, each within 0.75 s of the
	/// previous one; it resets to 0 otherwise.
	/// </summary>
	private int ol;
	private float oltimer;
	/// <summary>
	/// Each flag flips once, so its achievement unlock is requested only once per controller
	/// lifetime.
	/// </summary>
	private bool _doneOnceIngameAch1;
	private bool _doneOnceIngameAch2;
	private bool _doneOnceIngameAch3;

	// ready to receive input
	public bool _ready = true;
	// Singleton itself
	public PlayerController singleton;
	
	// Invincibility effect
	public GameObject _projectorInvincibility;
	/// <summary>
	/// Tint alpha of the invincibility projector, swept up and down; _alphaInv is true while it is
	/// falling.
	/// </summary>
	private float _alphaInvincibility;
	private bool _alphaInv;

	// Magnet radius for the bonus
	private float sphereRadius = 3.5f;
	/// <summary>
	/// Coins inside 3.5 are also inside this 4.5 sphere, so they are both magnetized and shaken;
	/// coins between 3.5 and 4.5 only shake.
	/// </summary>
	private float sphereRadius2 = 4.5f;

	/// <summary>
	/// Serializable so Unity can show and save lists of this struct in the inspector.
	/// </summary>
	[System.Serializable]
	public struct rawData{
		public float x;
		public float y;
	}

	public List<rawData> _listTiles = new List<rawData>();
	
	
	/**
	 * Initialisation of the variables, the behavior, and the state
	 * Called when the object is created
	 */
	public void Awake() {

		// These references are set before this object's first FixedUpdate, which reads them
		// through DP.
		DP._player = gameObject;

		DP._playerController = this;

		DP._playerAnimator = DP._player.GetComponentInChildren<Animator>();

		DP._playerRigidbody = DP._player.GetComponent<Rigidbody>();

		// GetComponent is called on the result of Find, so this throws if no object named "Main
		// Camera" exists.
		DP._camController = GameObject.Find("Main Camera").GetComponent<CameraController>();

		_FSM = new FiniteStateMachine ();

		_FSM.Configure (MainMenuState.Instance);

		singleton = this;

		// Replaces whatever was assigned in the inspector with the scene object of that name.
		_projectorInvincibility = GameObject.Find("projectorInvincibility");
	}
	//Change an instance
	public void ConfigureState (FMSstates _newState ) {

		// Each state type supplies its own instance through GetInstance, so callers can pass any
		// FMSstates value.
		_FSM.Configure (_newState.GetInstance());
	
	}
	
	/**
	 * Update at frame rate
	 */
	public void FixedUpdate () {

		//==============================================checker pour achievements
		if(Input.GetMouseButtonDown(0) && UIData.mainPanel.alpha==1){
			// Example: clicks at 0, 0.5 and 1.0 s give ol = 3; after that, the first step where
			// oltimer passes 0.75 s without a click sets it back to 0.
			ol +=1;
			oltimer = 0;
		}else{
			if(UIData.mainPanel.alpha!=1 || oltimer>0.75f){
				ol = 0;
			}else{
				oltimer += Time.fixedDeltaTime;
			}
		}

		//==============================================
		CheckRaycast ();
		// Velocity is zeroed before and after the state update, so no rigidbody velocity survives
		// into the next physics step.
		DP._playerRigidbody.velocity = Vector3.zero;

		//Executer l'event de l'etat courant AVANT changement d'etat
		_FSM.UpdateExec ();
		_FSM.Update ();
		
		// fix 
		DP._playerRigidbody.velocity = Vector3.zero;

		// The head-top hit is fresh because CheckRaycast ran above; the state name is compared in
		// lower case against four jump states.
		if (DP._raycastHitHeadTop.collider != null) {
			if (DP._currentState.ToLower() == "jump" || DP._currentState.ToLower() == "jumpenemy" || DP._currentState.ToLower() == "doublejump" || DP._currentState.ToLower() == "walljump"){
			if (ps == null){
				// Takes the first inactive entry of pool 12, so the pool must have at least one
				// inactive entry.
				ps = ParticlesManager.singleton._pool[12].Find (x => x.gameObject.activeSelf == false)._ps;
				ps.transform.parent.gameObject.SetActive(true);
				// Parenting the effect to the player makes it follow the body; localPosition zero
				// places it at the player's origin.
				ps.transform.parent.transform.parent = DP._player.transform;
				ps.transform.parent.transform.localPosition = Vector3.zero;
				ps.Play();
				StartCoroutine(HeadFXLifetime());
			}
		}
		}

		if(LevelManager.singleton._boostType.Exists(x=>x==BoostType.MAGNET)){
			//Find near coins and fake anim them
			Collider[] cols = Physics.OverlapSphere(transform.position, sphereRadius, LayerMask.GetMask("Coins"));
			Collider[] cols2 = Physics.OverlapSphere(transform.position, sphereRadius2, LayerMask.GetMask("Coins"));
			for(int i=0;i<cols.Length;i++){
				if(cols.Length>i){
					// Any collider on the Coins layer without a Coin component is treated as a
					// Gem.
					if(cols[i]!=null && cols[i].GetComponent<Coin>()!=null){
            			cols[i].GetComponent<Coin>().Magnetize();
					}else{
            			cols[i].GetComponent<Gem>().Magnetize();
					}
				}
			}
			for(int j=0;j<cols2.Length;j++){
				if(cols2.Length>j){
					if(cols2[j]!=null && cols2[j].GetComponent<Coin>()!=null){
						cols2[j].GetComponent<Coin>().Shake();
					}else{
						cols2[j].GetComponent<Gem>().Shake();
					}
				}
			}
		}

		//===========================GooglePlay achievements
		
		if(GV._killEnemiesCount > 0 && _doneOnceIngameAch1 == false){
			_doneOnceIngameAch1 = true;
			GPGScript.UnlockAchievement("ACHIEVEMENT_ID_KILL_ENEMY");
		}
		if(GV._gemsCollectedCount > 9 && _doneOnceIngameAch2 == false){
			_doneOnceIngameAch2 = true;
			GPGScript.UnlockAchievement("ACHIEVEMENT_ID_TEN_GEMS");
		}
		if(GV._coinsCollectedCount > 99 && _doneOnceIngameAch3 == false){
			_doneOnceIngameAch3 = true;
			GPGScript.UnlockAchievement("ACHIEVEMENT_ID_HUNDRED_COINS");
		}

		//invincibility effect
		if(LevelManager.singleton._boostType.Exists(x=>x==BoostType.INVINCIBILITY)){
			SoundManager.singleton.hasInvincibility = true;
			if(_alphaInv==false){
				_alphaInvincibility+=Time.deltaTime*2;
				if(_alphaInvincibility > 0.4f){
					_alphaInv=true;
				}
			}else{
				_alphaInvincibility-=Time.deltaTime*2;
				if(_alphaInvincibility < -0.15f){
					_alphaInv=false;
				}
			}
			// hack bizarre il fallait remettre tint color a chaque fois pour qu'il apparaisse qq part
			_projectorInvincibility.GetComponent<Projector>().material.SetColor("_TintColor",(new Color(1.0f, 0.7647059f, 0.0f,_alphaInvincibility)));
		}else{
			SoundManager.singleton.hasInvincibility = false;
			// _alphaInv is left as it is, so the next invincibility pulse may start by falling
			// from 0.
			_alphaInvincibility = 0;
			_projectorInvincibility.GetComponent<Projector>().material.SetColor("_TintColor",(new Color(1.0f, 0.7647059f, 0.0f,_alphaInvincibility)));
		}
	}

	/// <summary>
	/// Stops and hides the pooled head effect after 0.3 s, then clears ps so the next head bump can
	/// start a new one.
	/// </summary>
	IEnumerator HeadFXLifetime(){
		yield return new WaitForSeconds(0.3f);
		ps.Stop();
		ps.transform.parent.gameObject.SetActive(false);
		ps = null;
	}
	
	/**
	 * Check the raycast around the player
	 */
	public void CheckRaycast(){
		
		// FeetDown runs last, so DP._grounded reflects this step's position before the state
		// machine update reads it.
		CheckRaycastHeadTop();
		CheckRaycastHeadRight();
		CheckRaycastHeadLeft ();
		CheckRaycastHipsRight ();
		CheckRaycastHipsLeft ();
		CheckRaycastFeetDown ();

	}
	
	private void CheckSide(){
		// A miss stores a default RaycastHit whose point is zero, which is how a miss is detected
		// here; if both sides hit, Right wins, and if neither hits, the side is unchanged.
		if (DP._raycastHitHipsLeft.point != Vector3.zero){
			DP._playerSide = "Left";
		}
		if (DP._raycastHitHipsRight.point != Vector3.zero){
			DP._playerSide = "Right";
		}
	}

	/**
	 * For the GUI Button, changes state
	 */
	public void ButtonTap(){
		
		// Taps are dropped while _ready is false, but releases below are always forwarded, so a
		// release can reach the state machine without a matching tap.
		if(_ready){
			
			_FSM.Tap();
			
		}
		
	}
	
	/**
	 * For the GUI Button, changes state
	 */
	public void ButtonRelease(){
		
		_FSM.Release();
		
	}

	/**
	 * On Collision with certain object, changes the state dynamically
	 */
	public void OnCollisionEnter(Collision col){
		// With invincibility the trap is destroyed with an effect instead of killing the player.
		// Other traps within radius 1 are cleared too, so adjacent spikes do not cause a second
		// hit.
		if(col.gameObject.tag=="Traps"){
			if(LevelManager.singleton._boostType.Exists(x=>x==BoostType.INVINCIBILITY)){
				DP._playerController.singleton.InstantiateParticleSpike(col.gameObject);
				col.gameObject.SetActive(false);
				
				//pour rester consistent on appelle le fall state comme ca l animation timer recommence a zero
				DP._playerController.ConfigureState(Fall.Instance);
				Collider[] cols = Physics.OverlapSphere(DP._player.transform.position, 1);
				for(int i =0;i<cols.Length;i++){
					if(cols[i].tag=="Traps"){
						DP._playerController.singleton.InstantiateParticleSpike(cols[i].gameObject);
						cols[i].gameObject.SetActive(false);						
					}
				}
			}else{
				// The bubble is consumed: matching boost entries are removed, its effect is
				// stopped, and traps and enemies within DP._rayonBubbleInvincibility are cleared.
				if(LevelManager.singleton._boostType.Exists(x=>x==BoostType.PROTECTIONBUBBLE)){
					for (int j=0;j<LevelManager.singleton._boostType.Count;j++){
						if(LevelManager.singleton._boostType[j]==BoostType.PROTECTIONBUBBLE){
							LevelManager.singleton._boostType.RemoveAt(j);
							if(BonusFunctions.psBubble != null){
								BonusFunctions.psBubble.Stop();
								BonusFunctions.psBubble.transform.parent.gameObject.SetActive(false);
												
								// Swaps in an effect from pool 40 unless the current effect's
								// parent already has that exact clone name.
								if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)"){
									BonusFunctions.psBubble = ParticlesManager.singleton._pool[40].Find (x => x.gameObject.activeSelf == false)._ps;
									BonusFunctions.psBubble.transform.parent.gameObject.SetActive(true);
									BonusFunctions.psBubble.transform.parent.transform.parent = DP._player.transform;
									BonusFunctions.psBubble.transform.parent.transform.localPosition = Vector3.zero;
									BonusFunctions.psBubble.Play();			
								}
							}
						}
					}
					//pour rester consistent on appelle le fall state comme ca l animation timer recommence a zero
					DP._playerController.ConfigureState(Fall.Instance);
					Collider[] cols2 = Physics.OverlapSphere(DP._player.transform.position, DP._rayonBubbleInvincibility);
					for(int k=0;k<cols2.Length;k++){
						if(cols2[k].tag=="Traps"){
							DP._playerController.singleton.InstantiateParticleSpike(cols2[k].gameObject);
							cols2[k].gameObject.SetActive(false);
						}else if(cols2[k].tag=="Enemy"){
							KillEnemy(cols2[k].gameObject);
						}
					}
				}else{
					// The cause is stored before entering Death so the death handling can read it.
					MenuManager.singleton._tmpDeathBy = "Trap";
					ConfigureState (Death.Instance);
				}
			}
		}else if(col.gameObject.tag=="Gap"){
      		// All boosts are cleared first, so neither a bubble nor invincibility can save the
      		// player from a gap.
      		LevelManager.singleton._boostType.Clear ();
			MenuManager.singleton._tmpDeathBy = "Gap";
			TweenDeath ();
			ConfigureState (Death.Instance);
		}else if(col.gameObject.tag=="Enemy"){
			// Passing false turns collision between this enemy and the player's capsule back on.
			Physics.IgnoreCollision(col.collider,GetComponent<CapsuleCollider>(),false);
			// The hit is harmful when the enemy's transformed y is more than 0.1 above the
			// player's, or when the enemy is ahead in x, level within 0.1, and the player is not
			// in Death. Example: player y 0, enemy y 0.15 is harmful. Enemy y -0.5 falls to the
			// stomp branch at the end.
			if(col.transform.TransformPoint(col.transform.position).y - (transform.TransformPoint(transform.position).y+0.1f)>0  || (col.transform.TransformPoint(col.transform.position).x-(transform.TransformPoint(transform.position).x)>0 && Mathf.Abs(col.transform.TransformPoint(col.transform.position).y-transform.TransformPoint(transform.position).y)<0.1f && DP._currentState!="Death")){
        		if(LevelManager.singleton._boostType.Exists(x=>x==BoostType.INVINCIBILITY)){
					DP._grounded = false;
					KillEnemy(col.gameObject);
					JumpEnemy.Instance.Reset();
					ConfigureState (Fall.Instance);
					Collider[] cols = Physics.OverlapSphere(DP._player.transform.position, 1);
					for(int j =0;j<cols.Length;j++){
						if(cols[j].tag=="Traps"){
							DP._playerController.singleton.InstantiateParticleSpike(cols[j].gameObject);
							cols[j].gameObject.SetActive(false);						
						}
					}
				}else{
					if(LevelManager.singleton._boostType.Exists(x=>x==BoostType.PROTECTIONBUBBLE)){
						for (int i=0;i<LevelManager.singleton._boostType.Count;i++){
							if(LevelManager.singleton._boostType[i]==BoostType.PROTECTIONBUBBLE){
								LevelManager.singleton._boostType.RemoveAt(i);
								if(BonusFunctions.psBubble != null){
									BonusFunctions.psBubble.Stop();
									BonusFunctions.psBubble.transform.parent.gameObject.SetActive(false);
												
									if (BonusFunctions.psBubble.transform.parent.name != "0040_bubblePop(Clone)(Clone)"){
										BonusFunctions.psBubble = ParticlesManager.singleton._pool[40].Find (x => x.gameObject.activeSelf == false)._ps;
										BonusFunctions.psBubble.transform.parent.gameObject.SetActive(true);
										BonusFunctions.psBubble.transform.parent.transform.parent = DP._player.transform;
										BonusFunctions.psBubble.transform.parent.transform.localPosition = Vector3.zero;
										BonusFunctions.psBubble.Play();			
									}
								}
							}
							
						}
						//pour rester consistent on appelle le fall state comme ca l animation timer recommence a zero
						DP._grounded = false;
						JumpEnemy.Instance.Reset();
						DP._playerController.ConfigureState(Fall.Instance);
						Collider[] cols2 = Physics.OverlapSphere(DP._player.transform.position, DP._rayonBubbleInvincibility);
						for(int k=0;k<cols2.Length;k++){
							if(cols2[k].tag=="Traps"){
								DP._playerController.singleton.InstantiateParticleSpike(cols2[k].gameObject);
								cols2[k].gameObject.SetActive(false);
							}else if(cols2[k].tag=="Enemy"){
								KillEnemy(cols2[k].gameObject);
							}
						}
					}else{
						// The enemy's FinalDeathReset coroutines run on this controller, so they
						// stop if this object is disabled.
						MenuManager.singleton._tmpDeathBy = "Enemy";
						ConfigureState (Death.Instance);
						if (col.gameObject.GetComponent<CrawlEnemy>()!=null){
							StartCoroutine(col.gameObject.GetComponent<CrawlEnemy>().FinalDeathReset());
						}
						if (col.gameObject.GetComponent<FlyingEnemy>()!=null){
							StartCoroutine(col.gameObject.GetComponent<FlyingEnemy>().FinalDeathReset());
						}
						if (col.gameObject.GetComponent<UperEnemy>()!=null){
							StartCoroutine(col.gameObject.GetComponent<UperEnemy>().FinalDeathReset());
						}
					}

				}
			}else{
				// Stomp: the enemy dies and JumpEnemy is reset before being entered, so the bounce
				// starts fresh.
				DP._grounded = false;
				KillEnemy(col.gameObject);
				JumpEnemy.Instance.Reset();
				ConfigureState(JumpEnemy.Instance);
			}
		}else if(col.gameObject.tag=="Coins"){
			TakeCoin (col.gameObject.GetComponent<Coin>());
		}else if(col.gameObject.tag=="Gem"){
			TakeGem (col.gameObject.GetComponent<Gem>());
		}else if(col.gameObject.tag=="Bar"){
			// While already on a bar, touching another bar does not replace GB._targetBar.
			if(DP._currentState!="GrabBar"){
				GB._targetBar = col.gameObject;
				ConfigureState (GrabBar.Instance);
			}
		}else if(col.gameObject.tag=="Wall"){
			// A wall above the player ends the rise of the current jump. Upward instant speed is
			// zeroed and a positive force is flipped. Example: a _yForce of 300 becomes -300, and
			// a force of -300 with a 0.02 s delta becomes -310.
			if(col.gameObject.transform.position.y>DP._player.transform.position.y){
				// "^jump$" is anchored so it does not also match walljump, doublejump, jumpenemy
				// or jumpbar, which have their own branches.
				if(Regex.IsMatch(DP._currentState, "walljump", RegexOptions.IgnoreCase)){
							if(WJ._yInstSpeed>0){
								WJ._yInstSpeed=0;
							}
							if(WallJump._yForce>0){
								WallJump._yForce *=-1;	
							}else{
								WallJump._yForce = WallJump._yForce - 500*Time.deltaTime;	
              				}
            			}else if(Regex.IsMatch(DP._currentState,"^jump$",RegexOptions.IgnoreCase)){
							if(JS._yInstSpeed>0){
								JS._yInstSpeed=0;
							}
							if(Jump._yForce>0){
								Jump._yForce *=-1;	
							}else{
								Jump._yForce = Jump._yForce - 500*Time.deltaTime;	
              				}
            			}else if(Regex.IsMatch(DP._currentState,"doublejump",RegexOptions.IgnoreCase)){
							if(DJS._yInstSpeed>0){
								DJS._yInstSpeed=0;
							}
							if(DoubleJump._yForce>0){
								DoubleJump._yForce *=-1;	
							}else{
								DoubleJump._yForce = DoubleJump._yForce - 500*Time.deltaTime;	
              				}
            			}else if(Regex.IsMatch(DP._currentState,"jumpenemy",RegexOptions.IgnoreCase)){
							if(JE._yInstSpeed>0){
								JE._yInstSpeed=0;
							}
							if(JumpEnemy._yForce>0){
								JumpEnemy._yForce *=-1;	
							}else{
								JumpEnemy._yForce = JumpEnemy._yForce - 500*Time.deltaTime;	
              				}
            			}else if(Regex.IsMatch(DP._currentState,"jumpbar",RegexOptions.IgnoreCase)){
							if(JB._yInstSpeed>0){
								JB._yInstSpeed=0;
							}
							if(JumpBar._yForce>0){
								JumpBar._yForce *=-1;	
							}else{
								JumpBar._yForce = JumpBar._yForce - 500*Time.deltaTime;
              				}
            			}
			}
		}
	}
	
	public void TakeCoin(Coin coin){
		coin.taken();
	}
	
	public void TakeGem(Gem gem){
			gem.taken();
	}

	/* ==========
	 * RAYCAST
	 */
	
	private void CheckRaycastFeetDown(){

		// The ray starts 0.1 above the origin and runs 0.3 down, so it reaches 0.2 below the feet.
		// While rising in Jump or Bump the ray is skipped so the ascent cannot land.
		Debug.DrawLine(transform.position+transform.up*0.1f, transform.position+transform.up*-0.2f, Color.black);
		if((Jump._yForce>0 && DP._currentState=="Jump") || (Bump._yForce>0 && DP._currentState=="Bump")){
			DP._grounded = false;
			DP._raycastHitFeetDown = new RaycastHit();
		}else{
			if(Physics.Raycast(transform.position+transform.up*0.1f, -transform.up, out DP._raycastHitFeetDown, 0.3f, ~LayerMask.GetMask("Player","Ignore Raycast", "Coins"))){
				// Hits tagged Enemy, Gap or Spike never ground the player, and the stored hit is
				// cleared so it reads as a miss.
				if(DP._raycastHitFeetDown.collider.gameObject.tag!= "Enemy" && DP._raycastHitFeetDown.collider.gameObject.tag!= "Gap" && DP._raycastHitFeetDown.collider.gameObject.tag!= "Spike"){
					DP._grounded = true;
					if (DP._currentState == "Run"){
						// Only in Run is the height snapped to the ground point, which keeps the
						// player glued to slopes and steps.
						DP._player.transform.position = new Vector3(DP._player.transform.position.x,DP._raycastHitFeetDown.point.y,DP._player.transform.position.z);
					}
				}else{
					DP._grounded = false;
					DP._raycastHitFeetDown = new RaycastHit();
				}					
			}else{
				DP._grounded = false;
				DP._raycastHitFeetDown = new RaycastHit();
			}
		}
	}

	/// <summary>
	/// Hip-height side ray at 0.4 up with reach 0.25; during a rising WallJump it is forced to a
	/// miss so the wall just left is not detected again.
	/// </summary>
	private void CheckRaycastHipsLeft(){
		
			Debug.DrawLine(transform.position+transform.up*0.4f, transform.position+transform.up*0.4f-transform.right*0.25f, Color.green);
			//Store collider hit when walk against the wall to determine the positioning
			if(WallJump._yForce>0 && DP._currentState=="WallJump"){
				DP._raycastHitHipsLeft = new RaycastHit();
			}else{
				if(Physics.Raycast(transform.position+transform.up*0.4f, -transform.right, out DP._raycastHitHipsLeft, 0.25f, ~LayerMask.GetMask("Player","Platform","Enemies","Ignore Raycast", "Coins"))){
					// Ok
				}else{
					DP._raycastHitHipsLeft = new RaycastHit();
				}
			}
	}
	
	private void CheckRaycastHipsRight(){
		
			Debug.DrawLine(transform.position+transform.up*0.4f, transform.position+transform.up*0.4f+transform.right*0.25f, Color.yellow);
			//Store collider hit when walk against the wall to determine the positioning
			if(WallJump._yForce>0 && DP._currentState=="WallJump"){
				DP._raycastHitHipsRight = new RaycastHit();
			}else{
				if(Physics.Raycast(transform.position+transform.up*0.4f, transform.right, out DP._raycastHitHipsRight, 0.25f, ~LayerMask.GetMask("Player","Platform","Enemies","Ignore Raycast", "Coins"))){
					// Ok
				}else{
					DP._raycastHitHipsRight = new RaycastHit();
				}
			}
	
	}
	
	private void CheckRaycastHeadLeft(){

			if(WallJump._yForce>0 && DP._currentState=="WallJump"){
				DP._raycastHitHipsLeft = new RaycastHit();
			}else{
			
				Debug.DrawLine(transform.position+transform.up*0.9f, transform.position+transform.up*0.9f-transform.right*0.25f, Color.yellow);
				//Store collider hit when walk against the wall to determine the positioning
				if(Physics.Raycast(transform.position+transform.up*0.9f, -transform.right, out DP._raycastHitHeadLeft, 0.25f, ~LayerMask.GetMask("Player","Platform","Enemies","Ignore Raycast", "Coins"))){
					// Ok
				}else{
					DP._raycastHitHeadLeft = new RaycastHit();
				}
			}
	}
	
	private void CheckRaycastHeadRight(){
			if(WallJump._yForce>0 && DP._currentState=="WallJump"){
				DP._raycastHitHipsLeft = new RaycastHit();
			}else{
				Debug.DrawLine(transform.position+transform.up*0.9f, transform.position+transform.up*0.9f+transform.right*0.25f, Color.green);
				//Store collider hit when walk against the wall to determine the positioning
				if(Physics.Raycast(transform.position+transform.up*0.9f, transform.right, out DP._raycastHitHeadRight, 0.25f, ~LayerMask.GetMask("Player","Platform","Enemies","Ignore Raycast", "Coins"))){
					// Ok
				}else{
					DP._raycastHitHeadRight = new RaycastHit();
				}
			}
	}
	
	private void CheckRaycastHeadTop(){
		
			// Covers only the 0.1 between heights 0.9 and 1.0, so a ceiling registers only when it
			// is nearly touching the head.
			Debug.DrawLine(transform.position+transform.up*0.9f, transform.position+transform.up*1, Color.blue);
			//Store collider hit when walk against the wall to determine the positioning
			if(!Physics.Raycast(transform.position+transform.up*0.9f, transform.up, out DP._raycastHitHeadTop, 0.1f, ~LayerMask.GetMask("Player","Platform","Enemies","Ignore Raycast", "Coins"))){
				DP._raycastHitHeadTop = new RaycastHit();
			}
		
		
	}
	
	
	// Use for touching the wall's top and jump on it a bit later
	public void clearRaycast (){
		// Default hits have a null collider and a zero point, the two values the checks here treat
		// as "no hit".
		DP._raycastHitHeadTop = new RaycastHit();
		DP._raycastHitHeadRight = new RaycastHit();
		DP._raycastHitHeadLeft = new RaycastHit();
		DP._raycastHitHipsRight = new RaycastHit();
		DP._raycastHitHipsLeft = new RaycastHit();
		DP._raycastHitFeetDown = new RaycastHit();
	}

	
	// Other Trigger Event
	public void TriggerEnter(Transform trigger, Transform collider){
		// Lets other objects' trigger scripts report their events to the current state.
		_FSM.TriggerEnter(trigger, collider);
	}
	// Other Trigger Event
	public void TriggerExit(Transform trigger, Transform collider){
		_FSM.TriggerExit(trigger, collider);
	}
	
	/* ==========
	 * 
	 *  HELPER
	 * 
	 */
	
	public static void KillEnemy (GameObject enemy){
				
			// Calls DoDeath on each enemy component present; an object with none of the three is
			// left untouched.
			if (enemy.GetComponent<CrawlEnemy>() != null){
				enemy.GetComponent<CrawlEnemy>().DoDeath();
			}
		
			if (enemy.GetComponent<FlyingEnemy>() != null){
				enemy.GetComponent<FlyingEnemy>().DoDeath();
			}
		
			if (enemy.GetComponent<UperEnemy>() != null){
				enemy.GetComponent<UperEnemy>().DoDeath();
			}
	}
	
	void OnTriggerEnter(Collider col){
		
		// The bumper is matched by object name, not tag, and fires only while grounded.
		if(col.gameObject.name == "bumper"){
			if (DP._grounded == true){
				col.gameObject.GetComponent<BumpBehaviour>().bump();
				GameManager.singleton.bumpState();
			}
		}
		if(col.gameObject.tag == "Chest"){
			// The camera flag is set before the state change, so it is already true when AtChest
			// starts.
			CameraController.isInEndDailyChallenge = true;
			DP._playerController.ConfigureState(AtChest.Instance);
		}


	
	}

	public IEnumerator DelaySlide(){
		// Must be started as a coroutine; WS._canSlide becomes true after WS._delaySlide seconds.
		yield return new WaitForSeconds(WS._delaySlide);
		WS._canSlide = true;
	}
	
	public void TweenDeath(){
		// Moves the player to 3.5 below the camera's height over 0.5 s; with the camera at y 10
		// the target is 6. SetUpdate(true) lets it run while time is scaled, and the id lets
		// TweenDeathKill stop it.
		DG.Tweening.ShortcutExtensions.DOMoveY(DP._player.transform, Camera.main.transform.position.y - 3.5f, 0.5f, false).SetEase(DG.Tweening.Ease.OutBack).SetUpdate(true).SetId("DeathAboveSky");
	}

	public void TweenDeathKill(){
		DG.Tweening.DOTween.Kill("DeathAboveSky");
	}

	public void InstantiateParticleSpike (GameObject spike){
		// Loads the prefab from Resources on every call; the copy has no parent, so the spike's
		// localPosition is used as a world position.
		GameObject instPS = Instantiate(Resources.Load("Particles/0042_spikeExplosion")) as GameObject;
		instPS.transform.localPosition = spike.transform.localPosition;

		instPS.GetComponentInChildren<ParticleSystem>().Play();
	}

	
}
