/*
 * Handles an enemy struck by weapon triggers: it counts hits, plays effects and sounds, scores
 * kills, and then respawns or destroys the enemy. OnTriggerEnter routes by collider tag to one of
 * three hit handlers. On a kill, each handler calls the shared react object for score and enemy
 * count, then picks takePos or Destroy from react's lives_gen. posibilMort lets one trigger
 * contact count only once until OnTriggerExit re-arms it. Update follows react's level, which
 * decides which reps_ spawn points takePos uses.
 */
using UnityEngine;

public class enn_ghost_react : MonoBehaviour {
	private ParticleSystem stars;
	private ParticleSystem stars2;
	private ParticleSystem stars3;
	private ParticleSystem stars4;
	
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
	void Start ()  {
		// hits_for_die 1 makes the first accepted hit a kill; posibilMort 1 arms the enemy for
		// hits.
		num=1;
		hits_for_die=1;
		inViata=0;
		posibilMort=1;
		killval=600;
		// Effect prefabs loaded by name from Resources: stars for sword and laser kills, stars2 at
		// the striking collider on each hit, stars3 for bullet kills, stars4 for the respawn flash
		// in shine.
		GameObject starsPrefab = (GameObject) Resources.Load("debris_ghost", typeof(GameObject));
		stars=starsPrefab.GetComponent<ParticleSystem>();	
		
		GameObject starsPrefab2 = (GameObject) Resources.Load("sange_hit", typeof(GameObject));
		stars2=starsPrefab2.GetComponent<ParticleSystem>();	

		GameObject starsPrefab3 = (GameObject) Resources.Load("glont_kill", typeof(GameObject));
		stars3=starsPrefab3.GetComponent<ParticleSystem>();	

		GameObject starsPrefab4 = (GameObject) Resources.Load("lines", typeof(GameObject));
		stars4=starsPrefab4.GetComponent<ParticleSystem>();	

		cobos=GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();
		ctg=GameObject.Find("morti").GetComponent<counting>();
		ctg.mr=0;
		scr=GameObject.Find("points").GetComponent<react>();
		// Registers this enemy with the player's fps component by raising its nrEnn counter.
		cobos.nrEnn=cobos.nrEnn+1;
		yInit=gameObject.transform.position.y;
		snt=GameObject.Find("sounder").GetComponent<sunete>();

		// Counts consecutive spawn points reps_<level>_1, reps_<level>_2 and so on, stopping at
		// the first missing index; with reps_1_1, reps_1_2 and reps_1_4 present, max_reps becomes
		// 2.
		for(int i=1; GameObject.Find("reps_" + level + "_" + i) != null ; i++)
		{
			max_reps=i;
		}

		if(max_reps==0)
		{
			schimb=0;
		}

		level=scr.nivel;
	}

	public void numara()
	{
		scr.adauga_enns();
	}

	public void shine()	{

			// Placed at the enemy's x and z but at height 0, and removed after 5 seconds.
			ParticleSystem newParticleSystem = Instantiate(this.stars4, new Vector3(this.transform.position.x, 0, this.transform.position.z), this.transform.rotation);
			Destroy(newParticleSystem.gameObject, 5);
	}

	/// <summary>
	/// Picks a random spawn point farther than 6 units from the player; recursion retries until one
	/// qualifies, and after 10*max_reps near draws, or with no spawn point, the enemy stays put.
	/// </summary>
	public void takePos(int incercari=0)
	{
		// Counted again for the level the enemy is on now, which Update may have raised since Start.
		max_reps=0;
		for(int i=1; GameObject.Find("reps_" + level + "_" + i) != null ; i++)
		{
			max_reps=i;
		}
		if(max_reps==0)
		{
			return;
		}
		int valpos = Random.Range(1, max_reps+1);
		float distpoz = Vector3.Distance(cobos.capsula.transform.position, GameObject.Find("reps_" + level + "_" + valpos).transform.position);

		// With max_reps 3 this allows up to 30 retries; after a retry returns, this call still
		// holds its own near distance, so only the call that drew a far point moves the enemy.
		if(distpoz<= 6 && incercari<10*max_reps)
		{
			takePos(incercari+1);
		}
		if(distpoz>6.0f)
		{
			xt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.x;
			yt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.y;
			zt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.z;
			transform.position= new Vector3(xt, yt, zt);
		}
	}

	public void impinge()
	{
		
		// The horizontal offset from the fps object to this enemy, times 20, becomes an impulse,
		// so farther enemies are pushed harder: an offset of (1, 0, 2) gives (20, 0, 40).
		float xvec = -cobos.transform.position.x + GetComponent<Rigidbody>().transform.position.x;
		float zvec = -cobos.transform.position.z + GetComponent<Rigidbody>().transform.position.z;
			GetComponent<Rigidbody>().AddForce(20.0f * xvec, 0.0f, 20.0f * zvec, ForceMode.Impulse);
				
	}

	void lov_sabie_fizica(Collider cl){
		// posibilMort is cleared after every accepted hit, so staying inside one weapon trigger
		// counts once until OnTriggerExit sets it back to 1.
		if(posibilMort==1)
		{	
			inViata=inViata+1;

			ParticleSystem newParticleSystem = Instantiate(this.stars2, cl.transform.position, transform.rotation);
			Destroy(newParticleSystem.gameObject, 5);

			snt.taie();

			if(inViata>= hits_for_die)
			{
				// The first kill scores killval (600) and sets once_on_first to 1; later kills score
				// killval/4 (150).
				if(once_on_first==0)
				{
					scr.cresc_scor(killval);
					once_on_first=1;
				}
				else if(once_on_first==1)
				{
					scr.cresc_scor(killval/4);
				}
				
				ParticleSystem newParticleSystem1 = Instantiate(this.stars, transform.position, transform.rotation);
				Destroy(newParticleSystem1.gameObject, 5);
				// lives_gen 0 respawns the enemy at a distant spawn point and resets its hit
				// count; lives_gen 1 destroys it, and since Destroy takes effect at the end of the
				// frame, the count decrement below still runs.
				if(scr.lives_gen==0)
				{
					takePos();
					inViata=0;
					shine();
				}
				if(scr.lives_gen==1)
				{
						Destroy(this.gameObject);
				}

				// Decrements react's enemy count only while it is positive.
				if(scr.numar_enns>0)
				{
					scr.scade_enns();
				}
			}
			posibilMort=0;

		}
		
	}

	void lov_glont(Collider cl){
		if(posibilMort==1)
		{	
			inViata=inViata+1;
			
			ParticleSystem newParticleSystem = Instantiate(this.stars2, cl.transform.position, transform.rotation);
			Destroy(newParticleSystem.gameObject, 5);
			snt.musca_07();
			// This handler kills on the first hit whatever hits_for_die holds, and it uses the
			// bullet-kill effect.
			if(inViata>= 1)
			{
				
				if(once_on_first==0)
				{
					scr.cresc_scor(killval);
					once_on_first=1;
				}
				else if(once_on_first==1)
				{
					scr.cresc_scor(killval/4);
				}
				
				ParticleSystem newParticleSystem1 = Instantiate(this.stars3, transform.position, transform.rotation);
				Destroy(newParticleSystem1.gameObject, 5);
				if(scr.lives_gen==0)
				{
					takePos();
					inViata=0;
					shine();
				}
				if(scr.lives_gen==1)
				{
					Destroy(this.gameObject);
				}
				
				if(scr.numar_enns>0)
				{
					scr.scade_enns();
				}
			}
			posibilMort=0;
			
		}
		
	}

	void lov_sabie_laser(Collider cl){
		if(posibilMort==1)
		{	
			inViata=inViata+1;
			
			ParticleSystem newParticleSystem = Instantiate(this.stars2, cl.transform.position, transform.rotation);
			Destroy(newParticleSystem.gameObject, 5);

			// Kills on the first hit whatever hits_for_die holds, and plays no sound.
			if(inViata>= 1)
			{
				
				if(once_on_first==0)
				{
					scr.cresc_scor(killval);
					once_on_first=1;
				}
				else if(once_on_first==1)
				{
					scr.cresc_scor(killval/4);
				}
				
				
				ParticleSystem newParticleSystem1 = Instantiate(this.stars, transform.position, transform.rotation);
				Destroy(newParticleSystem1.gameObject, 5);
				if(scr.lives_gen==0)
				{
					takePos();
					inViata=0;
					shine();
				}
				if(scr.lives_gen==1)
				{
					Destroy(this.gameObject);
				}
				
				if(scr.numar_enns>0)
				{
					scr.scade_enns();
				}
			}
			posibilMort=0;
			
		}
		
	}



	void OnTriggerEnter(Collider collision)
	{
		// Tags sp_1, sp_3 and sp_4 select lov_sabie_fizica, lov_glont and lov_sabie_laser; any
		// other tag is ignored.
		if(collision.tag=="sp_1")
		{			
			lov_sabie_fizica(collision);
		}

		if(collision.tag=="sp_3")
		{			
			lov_glont(collision);
		}

		if(collision.tag=="sp_4")
		{			
			lov_sabie_laser(collision);
		}
	}

	void OnTriggerExit(Collider collision)
	{
		// Any of the three weapon tags leaving the trigger re-arms the enemy for the next hit.
		if(collision.tag=="sp_1" ||  collision.tag=="sp_4" ||  collision.tag=="sp_3")
			{
			posibilMort=1;
		}
	}

	// Update is called once per frame
	void Update () {

		// When react's level rises, this registers the enemy once more through adauga_enns and
		// adopts the new level.
		if(level < scr.nivel)
		{
			scr.adauga_enns();
			level=scr.nivel;
		}
	
	}
}
