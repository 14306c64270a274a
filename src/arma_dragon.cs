/*
 * While an object tagged "ego" stays in this trigger, the first physics step of that contact
 * spawns the "sange_hit" particle effect at its position for two seconds and takes 40 from mark on
 * the react component of the "points" object. The once flag then blocks further hits until
 * OnTriggerExit sets it back to 0.
 */
using UnityEngine;

public class arma_dragon : MonoBehaviour {

	public float inPush;
	public int once;
	public react scr;
	public int vatamarea;
	public counting ctg;
	public ParticleSystem stars;

	// Use this for initialization
	void Start () {
		inPush = 0;
		scr = GameObject.Find ("points").GetComponent<react> ();
		GameObject starsPrefab = (GameObject)Resources.Load ("sange_hit", typeof(GameObject));
		stars = starsPrefab.GetComponent<ParticleSystem> ();
		ctg = GameObject.Find ("morti").GetComponent<counting> ();
		vatamarea = ctg.enn_04_raneste_cu;
	}

	
	void OnTriggerStay(Collider collision)
	{
		if (collision.tag == "ego") {
			if(once == 0){
				ParticleSystem cur = Instantiate(stars, collision.transform.position, transform.rotation);
				Destroy(cur.gameObject, 2.0f);
				scr.mark = scr.mark - 40;
				once = 1;
			}
		}
	}

	void OnTriggerExit(Collider collision)
	{
		if (collision.tag == "ego") {
			once = 0;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}


}
