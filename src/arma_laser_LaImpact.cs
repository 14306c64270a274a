/*
 * Pickup trigger: when an object tagged "ego" enters, it calls indications_go_planet_7 on the
 * "points" react component and leaves a five-second IcySmoke effect. It then removes itself, adds
 * one to the fps component's levGun and sets armaCurent to 2.
 */
using UnityEngine;

public class arma_laser_LaImpact : MonoBehaviour {
	private ParticleSystem stars;
	private GameObject stars2;
	public GameObject ns;
	public int valoare;
	public fps cobos;
	public react scr;
	public float rotY;

	// Use this for initialization
	void Start () {
		GameObject starsPrefab = (GameObject)Resources.Load ("IcySmoke", typeof(GameObject));
		stars = starsPrefab.GetComponent<ParticleSystem> ();
		cobos = GameObject.Find ("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps> ();
		scr = GameObject.Find ("points").GetComponent<react> ();
	}

	void OnTriggerEnter(Collider collision)
	{
		
		if (collision.tag=="ego"){
			
			scr.indications_go_planet_7();
			ParticleSystem cur=Instantiate(stars,transform.position,transform.rotation);
			Destroy(cur.gameObject,5.0f);
			// Destruction waits until the end of the frame, so the following lines still execute.
			Destroy(gameObject,0.0f);		
			cobos.levGun=cobos.levGun+1;
			cobos.armaCurent=2;
		}
		
	}
	
	void update(){
		
	}

}
