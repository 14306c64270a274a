using UnityEngine;

/// <summary>
/// Dragon reaction: same flow as the boss, but one hit of any weapon kills and respawns are at a
/// fixed height.
/// </summary>
public class enn_dragon_react : MonoBehaviour
{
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


	// One hit from any weapon kills; bullets and laser compare with 1 directly.
	hits_for_die =1;


	inViata=0;

	posibilMort=1;


	// First kill awards 2000, later kills 2000/4 = 500.
	killval=2000;

	GameObject starsPrefab;
	starsPrefab=Resources.Load("debris_dragon", typeof(GameObject)) as GameObject;
	stars=starsPrefab.GetComponent<ParticleSystem>();







	GameObject starsPrefab2;
	starsPrefab2=Resources.Load("sange_hit", typeof(GameObject)) as GameObject;
	stars2=starsPrefab2.GetComponent<ParticleSystem>();


	GameObject starsPrefab3;
	starsPrefab3=Resources.Load("glont_kill", typeof(GameObject)) as GameObject;
	stars3=starsPrefab3.GetComponent<ParticleSystem>();

	GameObject starsPrefab4;
	starsPrefab4 = Resources.Load("lines", typeof(GameObject)) as GameObject;
	stars4=starsPrefab4.GetComponent<ParticleSystem>();














	cobos=GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();

	ctg=GameObject.Find("morti").GetComponent<counting>();
	ctg.mr=0;

	scr=GameObject.Find("points").GetComponent<react>();

	cobos.nrEnn = cobos.nrEnn+1;//a adaugat inamicul in cursul crearii sale

	yInit=gameObject.transform.position.y;//la ce inaltime fizica se afla in context realist vrajitorul

	snt=GameObject.Find("sounder").GetComponent<sunete>();





	// Counts the spawn points of the level as it is before Start sets it from scr.nivel below.
	for (int u=1; GameObject.Find("reps_"+level+"_"+u)!=null; u++) {max_reps=u;};
//max_reps va contine doar cele ale level->

	if (max_reps==0) {schimb=0;}
	// Set after counting, so it sets the name prefix that takePos uses; takePos counts again for
	// it.
	level=scr.nivel;

	}


public void numara(){
scr.adauga_enns();


}

public void shine(){
//lumina apare si despre explozie in loc bomgole mergatoare(cred):


	Vector3 fp = new Vector3(transform.position.x, 0f, transform.position.z); //part. ex. este la inaltimea podelei
	ParticleSystem ps = Instantiate(stars4, fp, transform.rotation);
	Destroy(ps.gameObject, 5.0f);

}
public void takePos(int incercari=0){



	// Counted again for the level the dragon is on now, which Update may have raised since Start.
	max_reps=0; for (int u=1; GameObject.Find("reps_"+level+"_"+u)!=null; u++) {max_reps=u;};
	// A level without spawn points leaves the dragon where it is.
	if (max_reps==0) {return;}
	int val= UnityEngine.Random.Range(1 , max_reps+1);
	// diestanta fata de personaj :
float dist=Vector3. Distance
(
cobos.capsula.transform.position,
GameObject.Find("reps_"+level+"_"+val).transform.position
);

// Needs more than 10 units from the player, not 6 as for the boss; after 10*max_reps near draws
// the dragon stays where it is.
if(dist<=10 && incercari<10*max_reps) { takePos(incercari+1); }

if(dist >10) {

xt=GameObject.Find("reps_"+level+"_"+val).transform.position.x;
// Fixed height of 4 whatever the spawn point's own height.
yt=4f;//extern sa fie la tavan
zt=GameObject.Find("reps_"+level+"_"+val).transform.position.z;



transform.position= new Vector3(xt,yt,zt);


}


}
	///-------------------------------------------------------------------------------------
	/// <summary>
	///
	///reactia la impinge. orice impingere e alimentata de deziparea efectiva a obiectelui de
	///suprafata; nu solicita efortul intens calcularii pozitiei in timp real, obiecte cascadate;
	///
	/// </summary>
	///-------------------------------------------------------------------------------------
	public void impinge()
	{


	float dx;
	float dz;

	// Impulse is 60 times the horizontal offset from the player, pushing away from it.
	dx=-cobos.transform.position.x+GetComponent<Rigidbody>().transform.position.x;//se calculeaza dx-ul
	dz=-cobos.transform.position.z+GetComponent<Rigidbody>().transform.position.z;//se calculeaza dz-ul

		GetComponent<Rigidbody>().AddForce(60*dx,0,60*dz, ForceMode.Impulse);





	}

	void lov_sabie_fizica (Collider cl)
	{


		if(posibilMort==1) {
		impinge();
		inViata=inViata+1;

		//efectul particulelor::
		ParticleSystem ps = Instantiate(stars2, cl.transform.position, transform.rotation);
		Destroy(ps.gameObject, 5.0f);
		snt.taie();//sunet

			if (inViata>=hits_for_die) {

				if (once_on_first==0) {scr.cresc_scor(killval);once_on_first=1; }//fara pena

				else if (once_on_first==1) {scr.cresc_scor(killval/4);}//cu pena

				ParticleSystem pss = Instantiate(stars, transform.position, transform.rotation);
				Destroy(pss.gameObject, 5.0f);

				// 0 respawns the dragon, 1 destroys it.
				if(scr.lives_gen==0) {
					takePos();

					inViata=0;


					shine();
				}
				if(scr.lives_gen==1) { Destroy(gameObject); }


				// Guarded so the shared enemy counter never goes below zero.
				if(scr.numar_enns>0) {scr.scade_enns();}//micsorare nr enns
			}





		posibilMort=0;}




	}





	void lov_glont (Collider cl)
	{


		if(posibilMort==1) {

		inViata=inViata+1;

		//efectul particulelor::
		ParticleSystem ps = Instantiate(stars2, cl.transform.position, transform.rotation);
		Destroy(ps.gameObject, 5.0f);

			if (inViata>=1) {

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




	void lov_sabie_laser (Collider cl)
	{


		if(posibilMort==1) {

		inViata=inViata+1;

		//efectul particulelor::
		ParticleSystem ps = Instantiate(stars2, cl.transform.position, transform.rotation);
		Destroy(ps.gameObject, 5.0f);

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



		// Reopens the hit gate for the next weapon contact.
		posibilMort=1;
		}



	}
	void Update ()
	{

	// Re-adds the dragon to the enemy count once for each level increase.
	if(level<scr.nivel) {
	scr.adauga_enns();
	level=scr.nivel;}



	}
}
