/*
 * A pickup that, when an ego-tagged object enters it, plays a sound, adds 1000 points and raises
 * react's level count once per instance. It then replaces itself with an IcySmoke effect that is
 * removed after 5 seconds.
 */
using UnityEngine;

public class stop_respawn : MonoBehaviour {

	private ParticleSystem stars2;
	public sunete snt;
	public react scr;

	public int once;

	// Use this for initialization
	void Start () {
		GameObject stars2Object = (GameObject)Resources.Load("IcySmoke", typeof(GameObject));
		stars2  = stars2Object.GetComponent<ParticleSystem>();


		snt = GameObject.Find("sounder").GetComponent<sunete>();
		scr = GameObject.Find("points").GetComponent<react>();

	}
	
	void OnTriggerEnter(Collider collision) 
	{
		if(collision.tag == "ego")
		{
			snt.ridica();
			scr.cresc_scor(1000);

			if (once == 0)
			{
				scr.kill_show = 1;
				scr.nivel = scr.nivel + 1;
				once = 1;
			}
			if (scr.nivel > 3)
			{
				scr.lives_gen = 1;
			}
			
			Destroy (gameObject);
			// Destroy takes effect at the end of the frame, so transform is still readable here.
			ParticleSystem parts = Instantiate(stars2,transform.position, transform.rotation);
			Destroy (parts.gameObject, 5f); 
		}
	}



	
	// Update is called once per frame
	void Update () {
		
		
	}
}
