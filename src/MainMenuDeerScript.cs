/*
 * Animates an animal in the menu scene with the same walk, idle and run cycle as the level animal,
 * driven by distance to the gun object. Collisions and tagged triggers only pick a new heading;
 * they never clear the scared flag or record contact. Die plays the death clip once and schedules
 * removal, while isDead halts Update.
 */
using UnityEngine;

/// <summary>
/// Menu version of the animal: same wandering and fleeing but with no level index 3 rule and no
/// height clamp.
/// </summary>
public class MainMenuDeerScript : MonoBehaviour {
	public bool IsMainMenu = true;
	float timer = 0.0f;
	float walkTimer = 0.0f;
	float idleTimer = 0.0f;
	float rotationFactor = 0;
	public bool isDead=false;
	bool scared = false;
	float walkRandom;
	float idleRandom;
	bool collided = false;

	public GameObject player;
	public GameObject deer;

	public bool IsRunning = false;
	
	public bool HeadshotLocked = false;
	
	Animation anim;
	
	public AnimationClip death;
	public AnimationClip attack;
	public AnimationClip walk;
	public AnimationClip run;
	public AnimationClip idle;
	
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
		
		
		// Walk phases last 10 to 19 seconds and idle phases 5 to 24, since integer Range excludes
		// its maximum.
		walkRandom = Random.Range (10,20);
		idleRandom = Random.Range (5,25);
		// This replaces any player assigned in the Inspector with the object found by name.
		player = GameObject.Find("M24_Gun");
	}
	
	// Update is called once per frame
	void Update () {
		if(!isDead){
		if(!HeadshotLocked){
				if(!scared){
					walkTimer+=Time.deltaTime;
					if(walkTimer<walkRandom){
						anim.clip = walk;
						anim.Play();
						IsRunning = false;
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
				// Scared under 30 units, calm beyond 50, unchanged in between.
				if(dist < 30){
					scared = true;
				}
				if(dist > 50){
					scared = false;
				}
			}
		}
	}
	
	public void Die(){
		isDead = true;
		if(anim.clip != death){
			anim.clip = death;
			anim.Play();
			Destroy(gameObject, 5.0f);
		}
	}
	
	void OnCollisionEnter(Collision collision){
		if(!HeadshotLocked){
			// A collision sets only a target heading of 90 to 179, which Update reaches gradually;
			// the Lerp here moves at most one frame's step.
			rotationFactor = Random.Range(90, 180);
			rigidbody.transform.localEulerAngles = new Vector3(0, Mathf.Lerp(transform.localEulerAngles.y, rotationFactor ,Time.deltaTime), 0);
		}
	}
	
	void OnTriggerEnter(Collider collider){
		if(!HeadshotLocked){
			if(collider.gameObject.tag == "mountain"||collider.gameObject.tag == "prey"){
				transform.Rotate(new Vector3(0, 180,0));
				// Trigger contacts turn the animal around at once and pick any target heading from
				// -180 to 179.
				rotationFactor = Random.Range(-180, 180);
			}
			if(collider.gameObject.tag == "tree"){
				transform.Rotate(new Vector3(0, 180,0));
				rotationFactor = Random.Range(-180, 180);
			}
			if(collider.gameObject.tag == "Player"){
				transform.Rotate(new Vector3(0, 180,0));
				rotationFactor = Random.Range(-180, 180);
			}
		}
	}
}
