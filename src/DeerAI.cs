/*
 * Drives one deer through a timed hunting round: a four-point walking patrol with pauses, a
 * six-point fleeing loop after a shot or a time-out, and a charge to one point for deer tagged to
 * attack. Update moves the transform toward whichever point flag is set, and on arrival it
 * switches the flags to the next point, but only while the Timer field is below zero. Bullet hits,
 * the round countdown and trigger contact switch the deer between walking, running and dying.
 * Delayed Invoke calls handle pauses, destruction, end screens and ads, and each kill updates the
 * shared target count, the coins and the level unlock.
 */
using UnityEngine;

public class DeerAI : MonoBehaviour {

	/// <summary>
	/// Hidden until DeerDead activates it.
	/// </summary>
	public GameObject blood;
	/// <summary>
	/// A body shot takes 50 and a head shot takes 100, so from 100 it takes two body shots or one
	/// head shot to kill.
	/// </summary>
	public int health = 100;

	/// <summary>
	/// Points a to d form the walking patrol, e to j the fleeing loop, and k the charge target used
	/// after an attacking deer is hit.
	/// </summary>
	public GameObject pointa;
	public GameObject pointb;
	public GameObject pointc;
	public GameObject pointd;
	public GameObject pointe;
	public GameObject pointf;
	public GameObject pointg;
	public GameObject pointh;
	public GameObject pointi;
	public GameObject pointj;
	public GameObject pointk;

	/// <summary>
	/// These flags mark the current target point; arriving at a point clears them and sets the flag
	/// for the next one.
	/// </summary>
	bool  pB;
	bool  pA = true;
	bool  pC;
	bool  pD;
	bool  pE;
	bool  pF;
	bool  pG;
	bool  pH;
	bool  pI;
	bool  pJ;
	bool  pK;

	/// <summary>
	/// Used as the per-second Slerp factor: at 2 and 50 frames a second, t is 0.04, so each frame
	/// turns 4% of the remaining angle.
	/// </summary>
	public float smooth = 2.0f;
	/// <summary>
	/// Length of the pause at patrol points a and c, loaded into Timer; the walk resumes through a
	/// separate fixed 5-second Invoke.
	/// </summary>
	public float timestep = 5.0f;
	/// <summary>
	/// Set only by a hit on a "WildDeerAttack" deer; it switches the running branch from the e to j
	/// loop to point k.
	/// </summary>
	bool attack;

	public bool backtoWalk;

	public bool    iswalking;
	public bool   isRunning;
	Animator anim;
	public float speed;
	public float Timer;

	public float gravity = 20.0F;
	Vector3 moveDirection  = Vector3.zero;

	/// <summary>
	/// Cleared on death; nothing shown sets it again, so a dead deer never enters the running
	/// branch.
	/// </summary>
	public bool notMove;
	public bool notTimer;
	public bool moveTowrds;
	/// <summary>
	/// Round countdown in seconds; when it runs out, each deer flees and calls gameover.
	/// </summary>
	public float gameTimer;
	public bool gameOverBool;
	/// <summary>
	/// Guards DeerDead, BulletHit and backtowalk so that death is handled once and a dead deer
	/// stays put.
	/// </summary>
	public bool deadDeer;
	public bool missionComplete;

	Vector3 targetDir;
	GameObject player;

	/// <summary>
	/// Resets the shared GUI for the round, so it depends on GUIManager, zoommanager and Targets
	/// already existing.
	/// </summary>
	void Start ()
	{
		GUIManager.Instance.bloody.SetActive(false);
		GUIManager.Instance.Loading.SetActive (false);
		zoommanager.Instance.Slider.value = 0;
		GUIManager.Instance.Targettxt.text = Targets.Instance.Target.ToString ();
		anim = (Animator)gameObject.GetComponent("Animator");
		if(iswalking)
		{
			pA = true;
			walking(); 
		}
		gameOverBool = true;
		notMove = true;
		notTimer = true;
		gameTimer = 100;
		deadDeer = false;
		missionComplete = false;


    }
	  // Update is called once per frame
	void Update ()
	{
		// The display value is taken before the decrement and clamped, so the text stops at 0
		// while gameTimer keeps going negative.
		int timerInt = (int)gameTimer;
		if(timerInt <=0)
		{
			timerInt = 0;
		}
		gameTimer -= Time.deltaTime;
		GUIManager.Instance.gameTimerTxt.text = timerInt.ToString();
		// Timer gates all movement, arrival checks and the time-out check below; a pause sets it
		// to timestep and nothing moves until it drops below zero.
		Timer -= Time.deltaTime;

		if(Timer < 0)
		{
			// gameOverBool makes this fire once per deer: the deer starts fleeing and the failed
			// screen follows 3 seconds later.
			if(gameTimer <=0 && gameOverBool && !missionComplete)
			{
				gameOverBool = false;
				gameTimer = 0;
				Running ();
				Invoke("gameover",3);
			}
			if (isRunning && notMove)
			{			
				iswalking = false;
				anim.SetInteger ("DeerState", 2);
				// These are separate ifs, so every set flag adds its own MoveTowards step in the
				// same frame. MoveTowards never overshoots, so at speed 60 and 0.02 s a frame,
				// each 1.2-unit step ends exactly on the point when it is that close.
				if (pE && !attack) {
					Vector3 targetE = pointe.transform.position;
					Quaternion rotatione = Quaternion.LookRotation (targetE - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotatione, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointe.transform.position, Time.deltaTime * speed);
				}
				if (pF && !attack) {
					Vector3 targetF = pointf.transform.position;
					Quaternion rotationf = Quaternion.LookRotation (targetF - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationf, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointf.transform.position, Time.deltaTime * speed);
				}
				if (pG && !attack) {
					Vector3 targetG = pointg.transform.position;
					Quaternion rotationg = Quaternion.LookRotation (targetG - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationg, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointg.transform.position, Time.deltaTime * speed);
				}
				if (pH && !attack) {
					Vector3 targetH = pointh.transform.position;
					Quaternion rotationh = Quaternion.LookRotation (targetH - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationh, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointh.transform.position, Time.deltaTime * speed);
				}
				if (pI && !attack) {
					Vector3 targeti = pointi.transform.position;
					Quaternion rotationi = Quaternion.LookRotation (targeti - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationi, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointi.transform.position, Time.deltaTime * speed);
				}
				if (pJ && !attack) {
					Vector3 targetj = pointj.transform.position;
					Quaternion rotationj = Quaternion.LookRotation (targetj - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationj, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointj.transform.position, Time.deltaTime * speed);
				}
				// Reached only after BulletHit sets both attack and pK; the e to j moves are
				// skipped while attack is true.
				if (pK && attack) {
					Vector3 targetK = pointk.transform.position;
					Quaternion rotationK = Quaternion.LookRotation (targetK - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationK, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointk.transform.position, Time.deltaTime * speed);
				}

				// Arrival means being inside a 2 by 2 square around the point in x and z, with
				// height ignored. These checks do not test the current flag, so passing near any
				// loop point moves the target on (e to f to g to h to i to j and back to e).
				if (transform.position.x <= pointe.transform.position.x + 1) {
					if (transform.position.x >= pointe.transform.position.x - 1) {
						if (transform.position.z <= pointe.transform.position.z + 1) {
							if (transform.position.z >= pointe.transform.position.z - 1) {

								pB = false;
								pA = false;
								pC = false;
								pD = false;
								pE = false;
								pF = true;
								pG = false;
								pH = false;
								pI = false;
								pJ = false;
								pK = false;
							}
						}
					}
				}

				if (transform.position.x <= pointf.transform.position.x + 1) {
					if (transform.position.x >= pointf.transform.position.x - 1) {
						if (transform.position.z <= pointf.transform.position.z + 1) {
							if (transform.position.z >= pointf.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = false;
								pD = false;
								pE = false;
								pF = false;
								pG = true;
								pH = false;
								pI = false;
								pJ = false;
								pK = false;
							}
						}
					}
				}

				if (transform.position.x <= pointg.transform.position.x + 1) {
					if (transform.position.x >= pointg.transform.position.x - 1) {
						if (transform.position.z <= pointg.transform.position.z + 1) {
							if (transform.position.z >= pointg.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = false;
								pD = false;
								pE = false;
								pF = false;
								pG = false;
								pH = true;
								pI = false;
								pJ = false;
								pK = false;
							}
						}
					}
				}
				if (transform.position.x <= pointh.transform.position.x + 1) {
					if (transform.position.x >= pointh.transform.position.x - 1) {
						if (transform.position.z <= pointh.transform.position.z + 1) {
							if (transform.position.z >= pointh.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = false;
								pD = false;
								pE = false;
								pF = false;
								pG = false;
								pH = false;
								pI = true;
								pJ = false;
								pK = false;
							}
						}
					}
				}

				if (transform.position.x <= pointi.transform.position.x + 1) {
					if (transform.position.x >= pointi.transform.position.x - 1) {
						if (transform.position.z <= pointi.transform.position.z + 1) {
							if (transform.position.z >= pointi.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = false;
								pD = false;
								pE = false;
								pF = false;
								pG = false;
								pH = false;
								pI = false;
								pJ = true;
								pK = false;
							}
						}
					}
				}

				if (transform.position.x <= pointj.transform.position.x + 1) {
					if (transform.position.x >= pointj.transform.position.x - 1) {
						if (transform.position.z <= pointj.transform.position.z + 1) {
							if (transform.position.z >= pointj.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = false;
								pD = false;
								pE = true;
								pF = false;
								pG = false;
								pH = false;
								pI = false;
								pJ = false;
								pK = false;
							}
						}
					}
				}
				// Reaching k clears every flag, so the charging deer stops there.
				if (transform.position.x <= pointk.transform.position.x + 1) {
					if (transform.position.x >= pointk.transform.position.x - 1) {
						if (transform.position.z <= pointk.transform.position.z + 1) {
							if (transform.position.z >= pointk.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = false;
								pD = false;
								pE = false;
								pF = false;
								pG = false;
								pH = false;
								pI = false;
								pJ = false;
								pK = false;
							}
						}
					}
				}


			}
			// The else-if chain gives a priority of a over b over c over d, so at most one patrol
			// step is taken per frame.
			if (iswalking && !deadDeer)
			{
				if (pA) {
					Vector3 targetA = pointa.transform.position;
					Quaternion rotationa = Quaternion.LookRotation (targetA - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationa, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointa.transform.position, Time.deltaTime * speed);
				} else if (pB) {
					Vector3 targetB = pointb.transform.position;
					Quaternion rotationb = Quaternion.LookRotation (targetB - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationb, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointb.transform.position, Time.deltaTime * speed);
				} else if (pC) {
					Vector3 targetC = pointc.transform.position;
					Quaternion rotationc = Quaternion.LookRotation (targetC - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationc, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointc.transform.position, Time.deltaTime * speed);
				} else if (pD) {
					Vector3 targetD = pointd.transform.position;
					Quaternion rotationd = Quaternion.LookRotation (targetD - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotationd, Time.deltaTime * smooth);
					transform.position = Vector3.MoveTowards (transform.position, pointd.transform.position, Time.deltaTime * speed);
				}

				// Arriving at a sets b as the next target and starts a pause. For example, with
				// timestep 5, Timer becomes 5 and the check below is always true at this point. A
				// walking deer goes idle with iswalking false, and walkingtrue restores it after 5
				// seconds, just as Timer falls below zero.
				if (pA && transform.position.x <= pointa.transform.position.x + 1) {
					if (transform.position.x >= pointa.transform.position.x - 1) {
						if (transform.position.z <= pointa.transform.position.z + 1) {
							if (transform.position.z >= pointa.transform.position.z - 1) {
								pB = true;
								pA = false;
								pC = false;
								pD = false;
								Timer = timestep;
								if(Timer == timestep && !isRunning)
								{
									anim.SetInteger ("DeerState", 0);
									iswalking = false;
									Debug.Log ("walking stop");
									Invoke ("walkingtrue", 5.0f);
								}
							}
						}
					}
				}

				// Unlike a and c, the b and d checks ignore the current flag, so being inside
				// either square redirects the deer whatever point it was heading for.
				if (transform.position.x <= pointb.transform.position.x + 1) {
					if (transform.position.x >= pointb.transform.position.x - 1) {
						if (transform.position.z <= pointb.transform.position.z + 1) {
							if (transform.position.z >= pointb.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = true;
								pD = false;
							}
						}
					}
				}

				if (pC && transform.position.x <= pointc.transform.position.x + 1) {
					if (transform.position.x >= pointc.transform.position.x - 1) {
						if (transform.position.z <= pointc.transform.position.z + 1) {
							if (transform.position.z >= pointc.transform.position.z - 1) {
								pB = false;
								pA = false;
								pC = false;
								pD = true;
								Timer = timestep;
								if(Timer == timestep && !isRunning)
								{
									anim.SetInteger ("DeerState", 0);
									iswalking = false;
									Debug.Log ("walking stop");
									Invoke ("walkingtrue", 5.0f);
								}

							}
						}
					}
				}

				// Arriving at d goes back to a, which closes the patrol loop a, b, c, d.
				if (transform.position.x <= pointd.transform.position.x + 1) {
					if (transform.position.x >= pointd.transform.position.x - 1) {
						if (transform.position.z <= pointd.transform.position.z + 1) {
							if (transform.position.z >= pointd.transform.position.z - 1) {
								pB = false;
								pA = true;
								pC = false;
								pD = false;
							}
						}
					}
				}
					
			}
		}

			
	}

	public void  DestroyGameObject ()
	{	
		Debug.Log ("Game Object Destroy");
		MonoBehaviour.Destroy (gameObject);

	}

	public void AdsCall()
	{
		AdsManager.Instance.ShowUnityAdmobHeyzap ();
	}

	public void walkingtrue()
	{
		iswalking = true;
		anim.SetInteger ("DeerState", 1);
		Debug.Log ("walking true");
	}

	/// <summary>
	/// Hits on a dead deer are ignored. A tag other than the two below takes no damage, but it
	/// still reaches the health check.
	/// </summary>
	public void BulletHit()
	{
		if (deadDeer) {
			return;
		}
		if (gameObject.tag == "WildDeer") {
			Debug.Log ("Bullet Hit");
			health -= 50;
			anim.SetInteger ("DeerState", 3);
			Running ();
		} else if (gameObject.tag == "WildDeerAttack") {
			Debug.Log ("Bullet Hit Attack");
			attack = true;
			health -= 50;
			anim.SetInteger ("DeerState", 3);
			Running ();
			// Set after Running, which has just set pE; the attack flag then limits movement to
			// point k.
			pK = true;
		}
		// Clears the running and walking states before DeerDead, so no branch of Update moves the
		// deer again.
		if (health <= 0) {
			notMove = false;
			Debug.Log ("Health Less Than 0");
			isRunning = false;
			iswalking = false;
			pE = false;
			DeerDead ();
		}

	}

	/// <summary>
	/// With no dead check here, every head hit subtracts 100 and awards coins, while DeerDead still
	/// acts only once.
	/// </summary>
	public void BulletHitHead()
	{
		Debug.Log ("Bullet Hit Head");
		health -= 100;
		anim.SetInteger ("DeerState", 3);
		// Added before the death check, so a killing head shot awards 250 here plus 250 in
		// DeerDead.
		ScoreManager.Instance.addcoins (250);
		if(health <= 0)
		{
			notMove = false;
			Debug.Log ("Health Less Than 0");
			isRunning = false;
			iswalking = false;
			pE = false;
			DeerDead();
		}
	}

	/// <summary>
	/// Sets the running animation state and a speed of 50.
	/// </summary>
	void getWalkInvoke()
	{
		anim.SetInteger ("DeerState", 2);
		speed = 50;
	}
	
	/// <summary>
	/// Runs its body only once. levelComplete is invoked at 3 seconds and destruction at 5 seconds,
	/// so the level-complete call fires before this object is destroyed.
	/// </summary>
	public void DeerDead()
	{
		if (!deadDeer) {
			deadDeer = true;
			Debug.Log ("Deer Dead Call");
			pE = false;
			iswalking = false;
			isRunning = false;
			Debug.Log ("DeerDead");
			blood.SetActive (true);
			anim.SetInteger ("DeerState", 4);
			ScoreManager.Instance.addcoins (250);
			// Targets is shared by all deer, so the kill that brings the count to 0 or below is
			// the one that triggers levelComplete.
			Targets.Instance.Target--;
			GUIManager.Instance.Targettxt.text = Targets.Instance.Target.ToString ();
			if (Targets.Instance.Target <= 0) {
				Invoke ("levelComplete", 3.0f);
			}
			Invoke ("DestroyGameObject", 5.0f);
		}
	}

	public void walking()
	{
		anim.SetInteger ("DeerState", 1);
	}
	/// <summary>
	/// Starts the flee loop at point e at speed 60. It is called from a hit and from the time-out,
	/// and each call with backtoWalk set schedules its own return to walking.
	/// </summary>
	public void Running()
	{
		iswalking = false;
		isRunning = true;
		pE = true;
		Debug.Log ("IN RUNNING");
		anim.SetInteger ("DeerState", 2);
		speed = 60;
		// With backtoWalk set, the deer returns to patrol 10 seconds after it starts running, unless
		// it has died by then.
		if (backtoWalk) {
			Invoke ("backtowalk", 10.0f);
		}
	}

	/// <summary>
	/// Resumes the patrol from point a at speed 10, unless the deer has died during the 10-second
	/// run.
	/// </summary>
	void backtowalk ()
	{
		if (deadDeer) {
			return;
		}
		iswalking = true;
		isRunning = false;
		pE = false;
		pA = true;
		speed = 10;
		walking ();
		Debug.Log ("back to walk");
	}

	/// <summary>
	/// Sets missionComplete only on this instance, which blocks this deer's own time-out check;
	/// GUIManager.what is 3 here, 2 for a charge kill and 1 for a time-out.
	/// </summary>
	public void levelComplete()
	{
		Debug.Log ("Level Complete");
		missionComplete = true;
		GUIManager.Instance.what = 3;
		GUIManager.Instance.LevelComplete ();

	// Only scene indices 2 to 10 store their index as "LockLevel" and hide the matching unlock
	// object; any other index writes nothing.
	if(Application.loadedLevel == 2){
				PlayerPrefs.SetInt ("LockLevel", 2);
				GUIManager.Instance.unLock2.SetActive (false);
			}
			if (Application.loadedLevel == 3) {
				PlayerPrefs.SetInt ("LockLevel", 3);
				GUIManager.Instance.unLock3.SetActive (false);
			}
			if(Application.loadedLevel == 4){
				PlayerPrefs.SetInt ("LockLevel", 4);
				GUIManager.Instance.unLock4.SetActive (false);
			}
			if(Application.loadedLevel == 5){
				PlayerPrefs.SetInt ("LockLevel", 5);
				GUIManager.Instance.unLock5.SetActive (false);
			}
			if(Application.loadedLevel == 6){
				PlayerPrefs.SetInt ("LockLevel", 6);
				GUIManager.Instance.unLock6.SetActive (false);
			}
			if(Application.loadedLevel == 7){
				PlayerPrefs.SetInt ("LockLevel", 7);
				GUIManager.Instance.unLock7.SetActive (false);
			}
			if(Application.loadedLevel == 8){
				PlayerPrefs.SetInt ("LockLevel", 8);
				GUIManager.Instance.unLock8.SetActive (false);
			}
			if(Application.loadedLevel == 9){
				PlayerPrefs.SetInt ("LockLevel", 9);
				GUIManager.Instance.unLock9.SetActive (false);
			}
			if(Application.loadedLevel == 10){
				PlayerPrefs.SetInt ("LockLevel", 10);
				GUIManager.Instance.unLock10.SetActive (false);
			}

		Invoke ("AdsCall", 1);
	}

	/// <summary>
	/// Contact with a "GetAttack" collider stops the deer and plays state 5. The camera turns after
	/// 1 second and the killed screen shows after 3 seconds.
	/// </summary>
	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "GetAttack") {
			Debug.Log ("get Attack by Dear");
			isRunning = false;
			iswalking = false;
			anim.SetInteger ("DeerState", 5);
			Invoke ("cameraRotation", 1.0f);
			Invoke ("gameoverkill", 3.0f);
		}
	}

	/// <summary>
	/// Looks up the "Player" object at call time and sets its local rotation to fixed angles,
	/// together with the blood overlay.
	/// </summary>
	public void cameraRotation()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		player.transform.localEulerAngles = new Vector3 (0, -140, 75);
		GUIManager.Instance.bloody.SetActive (true);
	
	}

	/// <summary>
	/// Does not check the mission state, unlike gameover.
	/// </summary>
	public void gameoverkill()
	{
		GUIManager.Instance.what = 2;
		GUIManager.Instance.GameOver ();
		Invoke ("AdsCall", 0.8f);

	}
	public void gameOverAds()
	{
	
	}
	public void gameover()
	{	
		// Each live deer times out and calls this; the first one shows the failed screen.
		if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONFAILED) {
			return;
		}
		Debug.Log ("GameOverCall");
		GUIManager.Instance.what = 1;
		GUIManager.Instance.GameOver ();
		Invoke ("AdsCall", 0.8f);
	}
}
