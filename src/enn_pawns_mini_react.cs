/*
 * Handles weapon hits on one enemy. Trigger entries from colliders tagged sp_1, sp_3 or sp_4 go to
 * a handler that spawns hit particles, counts the hit and, once enough hits land, adds score
 * through the shared react object. Depending on react.lives_gen, the enemy is then either moved to
 * a random respawn point named reps_<level>_<k> or destroyed. posibilMort lets one contact count
 * only once, until a tagged collider leaves the trigger. Start loads four particle prefabs from
 * Resources, finds the player and scene helpers, and adds one to the player's enemy count.
 */
using UnityEngine;

public class enn_pawns_mini_react : MonoBehaviour {

	private ParticleSystem stars;
	private ParticleSystem stars2;
	private ParticleSystem stars3;
	private ParticleSystem stars4;

	/// <summary>
	/// 1 while a hit may count; cleared on every tagged trigger entry and set back to 1 on a tagged
	/// exit.
	/// </summary>
	public int posibilMort;
	public fps cobos;
	public int inViata;
	public int hits_for_die;
	public int spk;
	public counting ctg;
	
	public int vrsX;
	public int vrsZ;
	
	public int schimb;

	public react scr;
	public float yInit;
	
	public sunete snt;

	public float ks;

	public float xt;
	public float yt;
	public float zt;	

	private int max_reps;
	public int killval;
	public int once_on_first;
	public int level;
	public int niv;
	public int num;

	// Use this for initialization
	void Start ()
	{
		num = 1;
		// One sword hit kills; the bullet and laser handlers compare against 1 directly instead of
		// this field.
		hits_for_die = 1;
		inViata = 0;
		posibilMort = 1;
		killval=100;
		
		// Only the prefab's ParticleSystem is kept; each effect is later instantiated as a copy
		// and destroyed after 5 seconds.
		GameObject starsPrefab = (GameObject)Resources.Load ("debris_mini_pawns", typeof(GameObject));
		stars = starsPrefab.GetComponent<ParticleSystem> ();
		
		GameObject starsPrefab2 = (GameObject)Resources.Load ("sange_hit", typeof(GameObject));
		stars2 = starsPrefab2.GetComponent<ParticleSystem> ();
		
		GameObject starsPrefab3 = (GameObject)Resources.Load ("glont_kill", typeof(GameObject));
		stars3 = starsPrefab3.GetComponent<ParticleSystem> ();
		
		GameObject starsPrefab4 = (GameObject)Resources.Load ("lines", typeof(GameObject));
		stars4 = starsPrefab4.GetComponent<ParticleSystem> ();
				
		cobos = GameObject.Find ("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps> ();
		
		ctg = GameObject.Find ("morti").GetComponent<counting> ();
		ctg.mr = 0;		
		
		scr = GameObject.Find ("points").GetComponent<react> ();
		
		cobos.nrEnn = cobos.nrEnn + 1;
		
		yInit = gameObject.transform.position.y;
		
		snt = GameObject.Find ("sounder").GetComponent<sunete> ();
		
		// Counts consecutive points from k = 1 and stops at the first missing name; reps_1_1 to
		// reps_1_3 with no reps_1_4 gives 3.
		for(int k =1;GameObject.Find("reps_"+level+"_"+k) != null;k++)
		{
			max_reps = k;		
		}
		if(max_reps == 0) {schimb = 0;}

		level = scr.nivel;
		
	}
	
		public void numara()
	{
		scr.adauga_enns();	
	}	
	
	public void shine()
	{
		
		// Places the lines effect at the enemy's x and z but at height 0.
		ParticleSystem instance = Instantiate(stars4, new Vector3(transform.position.x,0,transform.position.z), transform.rotation);
		Destroy(instance.gameObject,5);					
		
	}	

	public void takePos(int incercari = 0)
	{
		// Counted again for the level the enemy is on now, which Update may have raised since Start.
		max_reps = 0;
		for(int k =1;GameObject.Find("reps_"+level+"_"+k) != null;k++)
		{
			max_reps = k;
		}
		// A level without respawn points leaves the enemy where it is.
		if(max_reps == 0) {return;}
		// The integer upper bound is exclusive, so valpos runs from 1 to max_reps.
		int valpos = Random.Range(1,max_reps+1);		
		float distGo = Vector3.Distance(cobos.capsula.transform.position,GameObject.Find("reps_"+level+"_"+valpos).transform.position);
		// Points within 6 units of the player are rejected by picking again recursively; after
		// 10*max_reps near draws the enemy stays where it is.
		if(distGo <= 6f && incercari < 10*max_reps)
		{
			takePos(incercari + 1);
		}
		// When a nested call has already placed the enemy, this call's distGo is still 6 or less,
		// so it moves nothing.
		if(distGo > 6f)
		{		
			xt = GameObject.Find("reps_"+level+"_"+valpos).transform.position.x;
			yt = GameObject.Find("reps_"+level+"_"+valpos).transform.position.y;
			zt = GameObject.Find("reps_"+level+"_"+valpos).transform.position.z;
			transform.position = new Vector3(xt,yt,zt);
		}
	}

	public void impinge()
	{		
			// Impulse points away from the player and grows with distance: 2 units of offset on x
			// gives an x impulse of 40.
			float driX =-cobos.transform.position.x + transform.GetComponent<Rigidbody> ().transform.position.x;
			float driZ = -cobos.transform.position.z + transform.GetComponent<Rigidbody> ().transform.position.z;
			transform.GetComponent<Rigidbody> ().AddForce(20f*driX,0,20f*driZ, ForceMode.Impulse);
	}	
	
	void lov_sabie_fizica(Collider cl)
	{
		if(posibilMort==1)
		{
			// inViata counts hits since the last spawn or respawn.
			inViata = inViata + 1;
			ParticleSystem instance2 = Instantiate(stars2, cl.transform.position, transform.rotation);
			Destroy(instance2.gameObject,5);	
			snt.taie();
			// Each kill plays the debris effect; then lives_gen 0 respawns the enemy and resets
			// its hit count, while lives_gen 1 destroys it.
			if(inViata >= hits_for_die) // de fiecare data cand ne lovim
			{		
				// The first kill adds killval (100) and sets once_on_first to 1; later kills add
				// only killval/4, 25.
				if(once_on_first == 0)
				{
					scr.cresc_scor(killval);
					once_on_first =1;
				}
				else if(once_on_first == 1)
				{
					scr.cresc_scor(killval/4);
				}
				ParticleSystem instance = Instantiate(stars, transform.position, transform.rotation);
				Destroy(instance.gameObject,5);	
			
				if (scr.lives_gen == 0)
				{	
					takePos();
					inViata = 0;
					shine();
				}
				if (scr.lives_gen == 1)
				{	
					Destroy(gameObject);
				}					
				// The react enemy count is lowered only while it is above zero.
				if(scr.numar_enns > 0)	
				{
					scr.scade_enns();		
				}
			}
			// Cleared even when the hit did not kill, so the same contact cannot hit twice.
			posibilMort = 0;
			
		}
	}
	
	void lov_glont(Collider cl)
	{
		if(posibilMort==1)
		{
			inViata = inViata + 1;
			ParticleSystem instance2 = Instantiate(stars2, cl.transform.position, transform.rotation);
			Destroy(instance2.gameObject,5);
			// Differs from the sword handler only in its sound, the glont_kill effect and a fixed
			// kill threshold of one hit.
			snt.musca_07();
			if(inViata >= 1) // de fiecare data cand ne lovim
			{		
				if(once_on_first == 0)
				{
					scr.cresc_scor(killval);
					once_on_first =1;
				}
				else if(once_on_first == 1)
				{
					scr.cresc_scor(killval/4);
				}
				ParticleSystem instance = Instantiate(stars3, transform.position, transform.rotation);
				Destroy(instance.gameObject,5);	

				if (scr.lives_gen == 0)
				{	
					takePos();
					inViata = 0;
					shine();
				}
				if (scr.lives_gen == 1)
				{	
					Destroy(gameObject);
				}						
				if(scr.numar_enns > 0)	
				{
					scr.scade_enns();		
				}
			}
			posibilMort = 0;
		}
	}
	

	void lov_sabie_laser(Collider cl)
	{
		if(posibilMort==1)
		{
			inViata = inViata + 1;
			ParticleSystem instance2 = Instantiate(stars2, cl.transform.position, transform.rotation);
			Destroy(instance2.gameObject,5);	
			// No sound is played for this weapon; otherwise it matches the bullet handler, using
			// the debris effect.
			if(inViata >= 1) // de fiecare data cand ne lovim
			{		
				if(once_on_first == 0)
				{
					scr.cresc_scor(killval);
					once_on_first =1;
				}
				else if(once_on_first == 1)
				{
					scr.cresc_scor(killval/4);
				}
				ParticleSystem instance = Instantiate(stars, transform.position, transform.rotation);
				Destroy(instance.gameObject,5);	

				if (scr.lives_gen == 0)
				{	
					takePos();
					inViata = 0;
					shine();
				}
				if (scr.lives_gen == 1)
				{	
					Destroy(gameObject);
				}						
				if(scr.numar_enns > 0)	
				{
					scr.scade_enns();		
				}
			}
			posibilMort = 0;
		}
	}
		

	void OnTriggerEnter(Collider collision) {	
		if(collision.tag == "sp_1") {lov_sabie_fizica(collision);}
		if(collision.tag == "sp_3") {lov_glont(collision);}	
		if(collision.tag == "sp_4") {lov_sabie_laser(collision);}
				
	}	
	void OnTriggerExit(Collider collision){			
		if(collision.tag == "sp_1" ||collision.tag == "sp_4" ||collision.tag == "sp_3")
		{posibilMort = 1;}
	}						
			
	// Update is called once per frame
	void Update ()
	{
		// Runs once per rise in react.nivel: the enemy registers again, and later respawns use
		// points of the new level.
		if(level < scr.nivel)
		{
			scr.adauga_enns();
			level = scr.nivel;
		}
	}
}
