/*
 * When a trigger tagged "sp_1" or "sp_4" enters, adds 40 through react.cresc_scor and removes this
 * object. It spawns an upChill effect 1.5 units above its position that lasts five seconds.
 */
using UnityEngine;

public class curatireLaImpact : MonoBehaviour {
	private ParticleSystem stars;
	private GameObject stars2;
	public GameObject ns;
	public int valoare;
	public fps cobos;
	public react scr;

	// Use this for initialization
	void Start () {
		GameObject starsPrefab = (GameObject)Resources.Load ("upChill", typeof(GameObject));
		stars = starsPrefab.GetComponent<ParticleSystem> ();
		cobos = GameObject.Find ("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps> ();
		scr = GameObject.Find ("points").GetComponent<react> ();
	}

	void OnCollisionEnter(Collision collision)
	{
		
	}

	void OnTriggerEnter(Collider collision)
	{

		if (collision.tag=="sp_1" || collision.tag=="sp_4"){

			scr.cresc_scor(40);
			Vector3 nPos=new Vector3(transform.position.x,transform.position.y+1.5f,transform.position.z);
			Quaternion nRot=transform.rotation;
			Destroy(gameObject,0.0f);
			// The effect can still be created after Destroy, because destruction completes only at
			// the end of the frame.
			ParticleSystem cur=Instantiate(stars,nPos,nRot);
			Destroy(cur.gameObject,5.0f);			
		}
		
	}

}
