/*
 * A chest pickup. When the "ego"-tagged collider enters its trigger, it plays the pickup sound and
 * adds 500 to the score. It also marks the player's first pick, destroys its parent object, and
 * leaves an IcySmoke particle effect for five seconds.
 */
using UnityEngine;

public class pick_chest : MonoBehaviour {

private ParticleSystem stars2;

public sunete snt;
public react scr;
public int once ;


public fps cobos;



public pick_chest ()
	{

	}





private void Start()
	{
	// Loads the prefab from Resources and keeps its ParticleSystem as the template that
	// Instantiate copies.
	GameObject stars2Object = Resources.Load ("IcySmoke", typeof(GameObject)) as GameObject;
	stars2 = stars2Object.GetComponent <ParticleSystem> ();

    cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();
    snt = GameObject.Find("sounder").GetComponent<sunete>();
	scr = GameObject.Find("points").GetComponent<react>();

	}







private void OnTriggerEnter(Collider collision)
	{


    if (collision.tag == "ego")
		{
        snt.ridica();



		scr.cresc_scor(500);
        if (cobos.first_pick == 0)
            {cobos.first_pick = 1;}


		Destroy(transform.parent.gameObject);

		// The effect can still be placed here because the requested Destroy only happens at the
		// end of the frame.
		ParticleSystem sistem = Instantiate(stars2, transform.position, transform.rotation);
		Destroy(sistem.gameObject, 5f);



		}







	}
}
