/*
 * While an object tagged "ego" stays in this trigger, the first step of each contact spawns a
 * two-second "sange_hit" effect at that object and takes 30 from mark on the "points" react
 * component. once keeps it to one hit per contact, and exit resets it.
 */
using UnityEngine;

public class arma_wizz : MonoBehaviour {
	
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
		vatamarea = ctg.enn_03_raneste_cu;
	}
	
	void OnTriggerStay(Collider collision)
	{
		if (collision.tag == "ego") {
			if (once == 0) {
				ParticleSystem cur = Instantiate (stars, collision.transform.position, transform.rotation);
				Destroy (cur.gameObject, 2.0f);
				scr.mark = scr.mark - 30;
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
