/*
 * A coin pickup. On contact with "ego" it plays the pickup sound, adds 50 points and marks the
 * player's first pick. It then removes its parent object and spawns a five-second IcySmoke effect.
 */
using UnityEngine;

public class pick_coin : MonoBehaviour {

private ParticleSystem stars2;

public sunete snt;
public react scr;
public int once ;


public fps cobos;



public pick_coin ()
	{

	}





private void Start()
	{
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


		scr.cresc_scor(50);
        // first_pick only moves from 0 to 1, so later pickups leave it unchanged.
        if (cobos.first_pick == 0)
            {cobos.first_pick = 1;}


		Destroy(transform.parent.gameObject);
		ParticleSystem sistem = Instantiate(stars2, transform.position, transform.rotation);
		Destroy(sistem.gameObject, 5f);

		}







	}
}
