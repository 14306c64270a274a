/*
 * While an object tagged "ego" stays in this trigger, the first step of that contact plays
 * musca_05 on the "sounder" object, spawns a two-second "sange_hit" particle effect at the object
 * and takes 10 from mark on the "points" react component. The once flag allows one hit per contact
 * and is cleared on exit.
 */
using UnityEngine;

public class arma_ghost : MonoBehaviour {
	
	public float inPush;
	public int once;
	public react scr;
	public int vatamarea;
	public counting ctg;
	public ParticleSystem stars;
	public sunete snt;
	
	// Use this for initialization
	void Start () {
		inPush = 0;
		scr = GameObject.Find ("points").GetComponent<react> ();
		GameObject starsPrefab = (GameObject)Resources.Load ("sange_hit", typeof(GameObject));
		stars = starsPrefab.GetComponent<ParticleSystem> ();
		ctg = GameObject.Find ("morti").GetComponent<counting> ();
		vatamarea = ctg.enn_05_raneste_cu;
		snt = GameObject.Find ("sounder").GetComponent<sunete>();
	}
	
	
	void OnTriggerStay(Collider collision)
	{
		if (collision.tag == "ego") {
			if(once == 0){
				snt.musca_05();
				ParticleSystem cur = Instantiate(stars, collision.transform.position, transform.rotation);
				Destroy(cur.gameObject, 2.0f);
				scr.mark = scr.mark - 10;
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
