/*
 * Pickup trigger: when an object tagged "ego" enters, it calls indications_go_planet_6 on the
 * "points" react component and leaves a five-second IcySmoke effect. It removes itself, adds one
 * to levGun on the fps component at Capsule/Capsule_GameObject and sets armaCurent to 1.
 */
using UnityEngine;

public class arma_gun_LaImpact : MonoBehaviour {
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
			scr.indications_go_planet_6();
			ParticleSystem cur=Instantiate(stars,transform.position,transform.rotation);
			Destroy(cur.gameObject,5.0f);
			// Destroy only completes at the end of the frame, so the fps updates below still run.
			Destroy(gameObject,0.0f);		
			cobos.levGun=cobos.levGun+1;
			cobos.armaCurent=1;
		}
		
	}
	
	void update(){
		
	}

}
