/*
 * Moves a hunted animal in a level: while alive and not headshot-locked it alternates timed walk
 * and idle phases, and runs when scared. The physics callbacks write the scared and collided flags
 * that Update reads on the next frame. Die ends this loop and removes the object five seconds
 * later.
 */
using UnityEngine;

public class DeerScript : MonoBehaviour {
	public bool IsMainMenu = false;
	float timer = 0.0f;
	float walkTimer = 0.0f;
	float idleTimer = 0.0f;
	float rotationFactor = 0;
	public bool isDead=false;
	bool scared = false;
	bool collided = false;
	bool gir = false;
	float walkRandom;
	float idleRandom;
	
	GameObject player;
	public GameObject deer;
	
	public bool IsRunning = false;
	
	public bool HeadshotLocked = false;
	
	Animation anim;
	
	public AnimationClip death;
	public AnimationClip attack;
	public AnimationClip walk;
	public AnimationClip run;
	public AnimationClip idle;
	public AnimationClip fall;
	public AnimationClip fallOnGround;
	
	public bool Scared{
		get{
			return scared;
		}
		set{
			scared = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animation>();
		
		// Integer Range excludes its maximum, so walk phases last 10 to 19 seconds and idle phases
		// 5 to 24; idleRandom is drawn only here.
		walkRandom = Random.Range (10,20);
		idleRandom = Random.Range (5,25);
		
		player = GameObject.Find("M24_Gun");
	}
	
	// Update is called once per frame
	void Update (){
		if(!isDead){
		
			if(!HeadshotLocked){
				if(!scared){
					walkTimer+=Time.deltaTime;
					if(walkTimer<walkRandom){
						anim.clip = walk;
						anim.Play();
						IsRunning = false;
						// Lerp moves the heading Time.deltaTime of the way toward rotationFactor
						// each frame: at 90 with target 0 and a 0.02 s frame it becomes 88.2.
						rigidbody.transform.localEulerAngles = new Vector3(0, Mathf.Lerp(transform.localEulerAngles.y, rotationFactor ,Time.deltaTime), 0);
						rigidbody.transform.position += rigidbody.transform.forward * 2.0f * Time.deltaTime;
					}
					else{
						anim.clip = idle;
						anim.Play();
						IsRunning = false;
						idleTimer+=Time.deltaTime;
						if(idleTimer > idleRandom){
							walkRandom = Random.Range (10,20);
							walkTimer=0;
							idleTimer=0;
						}	
					}
				}
				else{
					rigidbody.transform.localEulerAngles = new Vector3(0, Mathf.Lerp(transform.localEulerAngles.y, rotationFactor ,Time.deltaTime), 0);
					rigidbody.transform.position += rigidbody.transform.forward * 10.0f * Time.deltaTime;
					anim.clip = run;
					anim.Play();
					IsRunning = true;
				}	
				
				float dist = Vector3.Distance(transform.position, player.transform.position);
				// On level index 3 (the fourth level) the animal flees whenever it is not touching
				// something, regardless of distance.
				if(GameStatus.CurrentLevelIndex == 3){
					if(!collided){
						scared = true;
					}
				}
				else{
					// Between 30 and 50 the flag keeps its last value, so the animal does not
					// flicker between fleeing and walking at a single distance.
					if(dist < 30){
						scared = true;
					}
					if(dist > 50){
						scared = false;
					}
				}
			}
			// This runs even while HeadshotLocked: running lifts the body to height 3, and
			// otherwise any height above 0 is pressed back to 0.
			if(IsRunning){
				gameObject.transform.position = new Vector3(transform.position.x, 3,transform.position.z);
			}
			if(!IsRunning){
				if(gameObject.transform.position.y > 0){
					gameObject.transform.position = new Vector3(transform.position.x, 0,transform.position.z);
				}
			}
		}
	}
	
	public void Die(){
		isDead = true;
		 
		// Both branches play the death clip and disable this script so Update stops; only a
		// running animal also gets a non-kinematic Rigidbody. A repeated call skips both branches
		// because the clip is already death.
		if(anim.clip != death && IsRunning){
			gameObject.GetComponent<Rigidbody>().isKinematic=false;
			anim.clip = death;
			anim.Play();
			gameObject.GetComponent<DeerScript>().enabled = false;
			Destroy(gameObject, 5.0f);
		}
		else if(anim.clip != death && !IsRunning){
			anim.clip = death;
			anim.Play();
			gameObject.GetComponent<DeerScript>().enabled = false;
			Destroy(gameObject, 5.0f);
		}
	}

	void OnCollisionEnter(Collision collision){
		rotationFactor = Random.Range(-180,0);
		rigidbody.transform.localEulerAngles = new Vector3(0, Mathf.Lerp(transform.localEulerAngles.y, rotationFactor ,Time.deltaTime), 0);
		scared = false;
		collided = true;
		
	}
	
	void OnTriggerEnter(Collider collider){
		// All three tag checks do the same: an instant half turn, a target heading of 0 to 179,
		// fleeing cleared and contact recorded.
		if(collider.gameObject.tag == "mountain"||collider.gameObject.tag == "prey"){
			transform.Rotate(new Vector3(0, 180,0));
			rotationFactor = Random.Range(0,180);
			scared = false;
			collided = true;
		}
		if(collider.gameObject.tag == "tree"){
			transform.Rotate(new Vector3(0, 180,0));
			rotationFactor = Random.Range(0,180);
			scared = false;
			collided = true;
		}
		if(collider.gameObject.tag == "Player"){
			transform.Rotate(new Vector3(0, 180,0));
			rotationFactor = Random.Range(0,180);
			scared = false;
			collided = true;
		}
	}
	
	/// <summary>
	/// Clearing collided lets level index 3 make the animal flee again.
	/// </summary>
	void OnCollisionExit(Collision collision){
		collided = false;	
	}
	
	void OnTriggerExit(Collider collider){
		collided = false;	
	}
}
