using UnityEngine;

/// <summary>
/// Boss enemy reaction: counts hits from physical sword, bullets and laser sword, awards score on a
/// kill, then either jumps to a spawn point away from the player or is destroyed, depending on
/// scr.lives_gen.
/// </summary>
public class enn_boss_react : MonoBehaviour
{
private ParticleSystem stars;
private ParticleSystem stars1;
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

/// <summary>
/// Highest p for which an object "reps_&lt;level&gt;_&lt;p&gt;" exists; stays 0 when the level has
/// none.
/// </summary>
private int max_reps;


public int killval;
public int once_on_first;

public int level;
public int niv;
public int num;


	///-------------------------------------------------------------------------------------
	/// <summary>
	///
	/// constructorul
	///
	/// </summary>
	///-------------------------------------------------------------------------------------
	void Start()
	{
	num=1;



	hits_for_die =5;


	// Hit counter; reset to 0 after every kill that respawns the boss.
	inViata=0;

	// Gate against counting one contact twice: a hit sets it to 0 and only a trigger exit of a
	// weapon tag sets it back to 1.
	posibilMort=1;


	// First kill awards 3000, later kills 3000/4 = 750 (integer division).
	killval=3000;

	GameObject starsPrefab;
	starsPrefab=Resources.Load("debris_boss", typeof(GameObject)) as GameObject;
	stars=starsPrefab.GetComponent<ParticleSystem>();


	GameObject starsPrefab1;
	starsPrefab1=Resources.Load("sniper_flare", typeof(GameObject)) as GameObject;
	stars1=starsPrefab1.GetComponent<ParticleSystem>();

	GameObject starsPrefab2;
	starsPrefab2=Resources.Load("sange_hit", typeof(GameObject)) as GameObject;
	stars2=starsPrefab2.GetComponent<ParticleSystem>();


	GameObject starsPrefab3;
	starsPrefab3=Resources.Load("glont_kill", typeof(GameObject)) as GameObject;
	stars3=starsPrefab3.GetComponent<ParticleSystem>();

	GameObject starsPrefab4;
	starsPrefab4 = Resources.Load("lines", typeof(GameObject)) as GameObject;
	stars4=starsPrefab4.GetComponent<ParticleSystem>();





	cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();

	ctg=GameObject.Find("morti").GetComponent<counting>();
	ctg.mr=0;

	scr=GameObject.Find("points").GetComponent<react>();

	// Registers this enemy with the player's enemy count once, at creation.
	cobos.nrEnn = cobos.nrEnn+1;//a adaugat inamicul in cursul crearii sale

	yInit=gameObject.transform.position.y;//la ce inaltime fizica se afla in context realist vrajitorul

	snt=GameObject.Find("sounder").GetComponent<sunete>();




	// Spawn points must be numbered 1, 2, 3... without gaps; counting stops at the first missing
	// number, so with reps_1_1, reps_1_2 and reps_1_4 present max_reps is 2.
	for (int p=1; GameObject.Find("reps_"+level+"_"+p)!=null; p++) {max_reps=p;};//are ce locatii are, este distribuiat pe acestea;

	if (max_reps==0) {schimb=0;}

	}


public void numara(){
scr.adauga_enns();

}
public void shine(){
//lumina apare si despre explozie in loc bomgole mergatoare(cred):


	Vector3 fp = new Vector3(transform.position.x, 0f, transform.position.z); //part. ex. este la inaltimea podelei
	// Placed at floor height (y = 0) under the enemy rather than at its own height.
	ParticleSystem ps = Instantiate(stars4, fp, transform.rotation);
	Destroy(ps.gameObject, 5.0f);

}
public void takePos(int incercari=0){


	// Counted again for the level the boss is on now, which Update may have raised since Start.
	max_reps=0; for (int p=1; GameObject.Find("reps_"+level+"_"+p)!=null; p++) {max_reps=p;};
	// A level without spawn points leaves the boss where it is.
	if (max_reps==0) {return;}
	// Random.Range with int bounds excludes the upper bound, so this picks 1..max_reps.
	int val= UnityEngine.Random.Range(1 , max_reps+1);
	// diestanta fata de personaj :
float dist=Vector3. Distance
(
cobos.capsula.transform.position,
GameObject.Find("reps_"+level+"_"+val).transform.position
);

// Retries by recursion until a point farther than 6 units from the player is drawn; after
// 10*max_reps near draws the boss stays where it is.
if(dist<=6 && incercari<10*max_reps) { takePos(incercari+1); }

// Also runs after the recursive call returns, but dist here is still from this frame's own draw,
// so only the deepest call moves the boss.
if(dist >6) {

xt=GameObject.Find("reps_"+level+"_"+val).transform.position.x;
// Keeps the spawn point's own height, unlike the dragon, which uses a fixed height.
yt=GameObject.Find("reps_"+level+"_"+val).transform.position.y;//can be higher
zt=GameObject.Find("reps_"+level+"_"+val).transform.position.z;



transform.position= new Vector3(xt,yt,zt);


}


}

	///-------------------------------------------------------------------------------------
	/// <summary>
	///
	///reactia la impinge. orice impingere e preceduta de deziparea efectiva a obiectelui de
	///suprafata; nu solicita efortul intens calcularii pozitiei in timp real, obiecte cascadate;
	///
	/// </summary>
	///-------------------------------------------------------------------------------------
	public void impinge()
	{


	float dx;
	float dz;

	// Horizontal offset from the player to the boss; the impulse is 60 times this offset, so it
	// grows with distance and pushes away from the player. At 2 units apart on x the impulse on x
	// is 120.
	dx=-cobos.transform.position.x+GetComponent<Rigidbody>().transform.position.x;//se calculeaza dx-ul
	dz=-cobos.transform.position.z+GetComponent<Rigidbody>().transform.position.z;//se calculeaza dz-ul

		GetComponent<Rigidbody>().AddForce(60*dx,0,60*dz, ForceMode.Impulse);



	}


	///-------------------------------------------------------------------------------------
	/// <summary>
	///
	///
	/// nu mai repeta, nu mai persista
	///
	///
	///
	///
	///
	/// </summary>
	///-------------------------------------------------------------------------------------
	void lov_sabie_fizica (Collider cl)
	{


		// Only the physical sword also pushes the boss back and plays the cut sound.
		if(posibilMort==1) {
		impinge();
		inViata=inViata+1;

		//efectul particulelor::
		ParticleSystem ps = Instantiate(stars2, cl.transform.position, transform.rotation);
		Destroy(ps.gameObject, 5.0f);
		snt.taie();//sunet

			// Five sword hits kill (hits_for_die), while bullets need 15 and the laser sword one.
			if (inViata>=hits_for_die) {

				if (once_on_first==0) {scr.cresc_scor(killval);once_on_first=1; }//fara pena

				else if (once_on_first==1) {scr.cresc_scor(killval/4);}//cu pena

				ParticleSystem pss = Instantiate(stars, transform.position, transform.rotation);
				Destroy(pss.gameObject, 5.0f);

				// lives_gen 0 respawns the enemy in place of removing it; with 1 the object is
				// destroyed at the end of this frame.
				if(scr.lives_gen==0) {
					takePos();

					inViata=0;


					shine();
				}
				if(scr.lives_gen==1) { Destroy(gameObject); }


				// Guarded so the shared enemy counter never goes below zero.
				if(scr.numar_enns>0) {scr.scade_enns();}//micsorare nr enns
			}





		// Closes the gate even when the hit did not kill.
		posibilMort=0;}




	}




	///-------------------------------------------------------------------------------------
	/// <summary>
	/// reactie glont submunitie;
	/// </summary>
	///-------------------------------------------------------------------------------------
	void lov_glont (Collider cl)
	{


		if(posibilMort==1) {

		inViata=inViata+1;

		//efectul particulelor::
		ParticleSystem ps = Instantiate(stars1, cl.transform.position, transform.rotation);
		Destroy(ps.gameObject, 5.0f);

			// Bullet kills use a fixed 15, not hits_for_die.
			if (inViata>=15) {

				if (once_on_first==0) {scr.cresc_scor(killval);once_on_first=1; }//fara pena

				else if (once_on_first==1) {scr.cresc_scor(killval/4);}//cu pena

				ParticleSystem pss = Instantiate(stars3, transform.position, transform.rotation);
				Destroy(pss.gameObject, 5.0f);

				if(scr.lives_gen==0) {
					takePos();


					inViata=0;


					shine();
				}
				if(scr.lives_gen==1) { Destroy(gameObject); }


				if(scr.numar_enns>0) {scr.scade_enns();}//micsorare nr enns
			}




		posibilMort=0;}


	}




	///-------------------------------------------------------------------------------------
	/// <summary>
	/// reactie sabie laser;
	/// </summary>
	///-------------------------------------------------------------------------------------
	void lov_sabie_laser (Collider cl)
	{


		if(posibilMort==1) {

		inViata=inViata+1;

		//efectul particulelor::
		ParticleSystem ps = Instantiate(stars2, cl.transform.position, transform.rotation);
		Destroy(ps.gameObject, 5.0f);

			// With inViata starting at 0 and incremented just above, one laser hit always kills.
			if (inViata>=1) {

				if (once_on_first==0) {scr.cresc_scor(killval);once_on_first=1; }//fara pena

				else if (once_on_first==1) {scr.cresc_scor(killval/4);}//cu pena

				ParticleSystem pss = Instantiate(stars, transform.position, transform.rotation);
				Destroy(pss.gameObject, 5.0f);

				if(scr.lives_gen==0) {
					takePos();

					inViata=0;


					shine();
				}
				if(scr.lives_gen==1) { Destroy(gameObject); }

				if(scr.numar_enns>0) {scr.scade_enns();}//micsorare nr enns
			}





		posibilMort=0;}


	}
	void OnTriggerEnter (Collider collision)
	{
	// se ajunge aici intrunul din urmatoarele :
	// sabie fizica, bullet, sabie laser

		//sabie fizica:
		if (collision.tag=="sp_1")
		{


		lov_sabie_fizica (collision);
		}
		//bullet:
		if (collision.tag=="sp_3")
		{


		lov_glont (collision);
		}
		//sabie_laser:
		if (collision.tag=="sp_4")
		{


		lov_sabie_laser (collision);
		}








	}


	void OnTriggerExit (Collider collision)
	{
	// se iese dintrunul din urmatoarele :
	// sabie fizica, bullet, sabie laser


		if (collision.tag=="sp_1"||collision.tag=="sp_4"||collision.tag=="sp_3")
		{



		// Any weapon leaving reopens the gate, even if a different weapon is still inside.
		posibilMort=1;
		}



	}
	void Update ()
	{

	// When the shared level advances, re-adds this enemy to the count and follows the new level;
	// takePos then counts and uses the new level's spawn points.
	if(level<scr.nivel) {
	scr.adauga_enns();
	level=scr.nivel;}



	}
}
