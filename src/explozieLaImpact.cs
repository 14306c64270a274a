/*
 * Breaks the object when a collider tagged sp_5 enters: adds 40 points through react, destroys it,
 * and spawns IcySmoke and bucati 1.5 units above its position with its rotation. Plays the
 * explosion sound and clears the effects after 5 and 1 seconds.
 */
using UnityEngine;

public class explozieLaImpact : MonoBehaviour {

	ParticleSystem stars;
	GameObject stars2;
	public GameObject ns;
	public int valoare;
	public fps cobos;
	public react scr;
	public sunete sdr;

	// Use this for initialization
	void Start () {
		
   GameObject starsPrefab = (GameObject)Resources.Load("IcySmoke", typeof(GameObject));
	stars = starsPrefab.GetComponent<ParticleSystem>();
		
	
		cobos = GameObject.Find ("Capsule").transform.Find ("Capsule_GameObject").GetComponent<fps> ();
		
		stars2 = (GameObject)Resources.Load("bucati", typeof(GameObject));
		
		scr = GameObject.Find ("points").GetComponent<react> ();
		
		sdr = GameObject.Find("sounder").GetComponent<sunete>();
		
	}
	
	void OnCollisionEnter(Collision collision) { 
	
	}
	
	  void OnTriggerEnter(Collider collision) {
	  if (collision.tag == "sp_5") {
		scr.cresc_scor(40);
	  		Vector3 p1 = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z);
			Quaternion ps = transform.rotation;
			// Destroy with delay 0 takes effect after the current update, so the spawning below
			// still runs.
			Destroy(gameObject, 0);
			ParticleSystem clone;
	    	GameObject stars2Clone;
	   		clone = Instantiate(stars, p1, ps);
		   stars2Clone = Instantiate(stars2, p1, ps);
	   	   sdr.explodezi();
		   Destroy(clone.gameObject, 5);
		   Destroy(stars2Clone.gameObject, 1);
   }
  }
}
