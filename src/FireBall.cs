using UnityEngine;

/// <summary>
/// Moves the projectile forward at 60 units per second once fired, detached from the gun.
/// </summary>
public class FireBall : MonoBehaviour {

	public GameObject fireBall;
	GameObject player;
	/// <summary>
	/// Starts true, so the projectile flies from its first frame and Fire changes nothing.
	/// </summary>
	bool fired = true;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("M24_Gun");
	}
	
	// Update is called once per frame
	void Update () {
		if(!fired){
			fireBall.transform.parent = player.transform;
		}

		if(fired){
			fireBall.transform.parent = null;
			fireBall.transform.Translate(new Vector3(0, 0, 60 * Time.deltaTime));
		}
	}

	public void Fire(){
		fired = true;
	}
}
