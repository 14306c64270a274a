/*
 * Tags itself sp_1 at Start, so enemy triggers treat it as an sp_1 contact. It explodes on hitting
 * the object named Terrain: it removes itself, spawns IcySmoke and bucati at its own position and
 * rotation, plays the explosion sound, and clears the effects after 5 and 1 seconds.
 */
using UnityEngine;

public class explozieLaImpactCu : MonoBehaviour {

	ParticleSystem stars;
	public GameObject stars2;
	public GameObject ns;
	public int valoare;
	public fps cobos;
	public sunete sdr;

	// Use this for initialization
	void Start () {
	
	
	tag = "sp_1";
	
   GameObject starsPrefab = (GameObject)Resources.Load("IcySmoke", typeof(GameObject));
	stars = starsPrefab.GetComponent<ParticleSystem>();
		
	
		cobos = GameObject.Find ("Capsule").transform.Find ("Capsule_GameObject").GetComponent<fps> ();
		
		stars2 = (GameObject)Resources.Load("bucati", typeof(GameObject));
		
		sdr = GameObject.Find("sounder").GetComponent<sunete>();
	}
	
	void OnCollisionEnter(Collision collision) {
	if (collision.gameObject.name == "Terrain") {
			Vector3 p1 = transform.position;
			Quaternion ps = transform.rotation;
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
