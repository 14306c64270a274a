/*
 * Handles hits on an enemy. Each trigger contact tagged sp_1, sp_3 or sp_4 counts a hit and spawns
 * a hit effect. A killing hit pays score through react and plays a death effect. If lives_gen is
 * 0, the enemy then moves to a random reps_<level>_<i> marker more than 6 units from the player;
 * if lives_gen is 1, it is destroyed. posibilMort acts as a latch, so one overlap counts once and
 * counting resumes only after a tagged collider exits. Start loads four particle prefabs from
 * Resources and finds Capsule, morti, points and sounder by name, so those objects must exist in
 * the scene.
 */
using UnityEngine;

public class enn_wizz_react : MonoBehaviour {

	/// <summary>
	/// posibilMort is the hit latch: at 1 the next tagged contact counts, and at 0 contacts are
	/// ignored until OnTriggerExit sets it back.
	/// </summary>
	ParticleSystem stars; public int posibilMort;
	ParticleSystem stars2;
	ParticleSystem stars3;
	ParticleSystem stars4;
	public	fps cobos;
	public	int inViata;
	/// <summary>
	/// Only sp_1 contacts compare against this; Start sets it to 1, and the sp_3 and sp_4 handlers
	/// use a fixed threshold of 1.
	/// </summary>
	public	int hits_for_die;
	public int spk;
	public	counting ctg;
	public	int vrsX;
	public	int vrsZ;
	public int schimb;
	public	react scr;
	public float yInit;
	public sunete snt;	
	public float ks;
	public float xt;
	public float yt;
	public float zt;
	
	/// <summary>
	/// This is the highest i for which reps_&lt;level&gt;_&lt;i&gt; exists, counting up from 1; 0
	/// means the level has no markers.
	/// </summary>
	int max_reps;
	public int killval;
	/// <summary>
	/// It is 0 until this enemy's first kill and 1 afterwards, and it selects the full or quarter
	/// reward.
	/// </summary>
	public int once_on_first;
	public int level;
	
	public int niv;
	public int num;
	
	void Start () {
	
	num = 1;
	hits_for_die = 1;	
	inViata=0;
	posibilMort = 1;
	killval = 1000;
	GameObject DBris = (GameObject)Resources.Load("debris_wizz", typeof(GameObject));
	stars = DBris.GetComponent<ParticleSystem>();
	
	GameObject sngHit = (GameObject)Resources.Load("sange_hit", typeof(GameObject));
	stars2 = sngHit.GetComponent<ParticleSystem>();
	
	GameObject explGlont = (GameObject)Resources.Load("glont_kill", typeof(GameObject));
	stars3 = explGlont.GetComponent<ParticleSystem>();

	GameObject particlez = (GameObject)Resources.Load("lines", typeof(GameObject));
	stars4 = particlez.GetComponent<ParticleSystem>();	
	
	cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps> ();
	ctg = GameObject.Find ("morti").GetComponent<counting> ();
	// Resets the counter's mr field each time an enemy of this type starts.
	ctg.mr = 0;
	scr = GameObject.Find ("points").GetComponent<react> ();
		// Adds this enemy to the player component's nrEnn count.
		cobos.nrEnn=cobos.nrEnn+1;
		yInit = gameObject.transform.position.y;
		
		snt=GameObject.Find("sounder").GetComponent<sunete>();
		// Scanning stops at the first missing index, so markers 1, 2 and 4 give max_reps 2.
		for(int i=1; GameObject.Find("reps_" + level + "_" + i)!=null; i++)
  {
    max_reps= i;
  }
    if(max_reps==0)
    {
    schimb=0;    
    }
     level = scr.nivel;
	}
	
	
		public void numara()
		 {
			scr.adauga_enns();
		 }
		
	 
     public void shine()
	 { 
	   ParticleSystem clone2;
	   // Places the effect at ground height y 0 under the enemy's x and z and removes it after 5
	   // seconds.
	   clone2 = Instantiate(stars4, new Vector3(transform.position.x, 0, transform.position.z), transform.rotation);
	   Destroy(clone2.gameObject, 5);

	 }
	 
	 public void takePos(int incercari = 0)
	 {
		// Counted again for the level the enemy is on now, which Update may have raised since Start.
		max_reps = 0;
		for(int i=1; GameObject.Find("reps_" + level + "_" + i)!=null; i++)
		{
		max_reps= i;
		}
		// A level without markers leaves the enemy where it is.
		if(max_reps==0)
		{
		return;
		}
               
                 // The integer Random.Range excludes its upper bound, so with 3 markers valpos is
                 // 1, 2 or 3.
                 int valpos = Random.Range(1, max_reps+1);
				 
				GameObject reNou = GameObject.Find("reps_" + level +"_" + valpos);
		     	float distMobil = Vector3.Distance(cobos.capsula.transform.position , reNou.transform.position);
			 
			 
			 // Retries by recursion with a new random marker; after 10*max_reps near draws the
			 // enemy stays where it is.
			 if(distMobil<=6 && incercari<10*max_reps)
			 {
			 takePos(incercari+1);
			 }
			 
			 // After a recursive retry, this call's near distance fails this test, so only the
			 // call that drew a far marker moves the enemy.
			 if(distMobil>6)
			 {
  		     xt = GameObject.Find("reps_" + level +"_" + valpos).transform.position.x;
			 yt = GameObject.Find("reps_" + level +"_" + valpos).transform.position.y;
			 zt = GameObject.Find("reps_" + level +"_" + valpos).transform.position.z;
     		 transform.position = new Vector3 (xt, yt, zt);	 
			 }
	
	 }
	 
	 public void impinge()
	 {
		// The impulse points from the player to the enemy in the horizontal plane and grows with
		// distance: 2 units apart on x gives 120 along x.
		float dx = (-cobos.transform.position.x + GetComponent<Rigidbody>().transform.position.x);
		float dz = (-cobos.transform.position.z + GetComponent<Rigidbody>().transform.position.z);  
		GetComponent<Rigidbody>().AddForce(60*dx, 0, 60*dz, ForceMode.Impulse);		
	 }
	

	  /// <summary>
	  /// Handles sp_1 contacts; unlike the sp_3 and sp_4 handlers, it also pushes the enemy away,
	  /// plays snt.taie and compares against hits_for_die.
	  /// </summary>
	  private void lov_sabie_fizica(Collider cl)
   {
     if(posibilMort==1)
     {
	 impinge ();
	 inViata=inViata + 1;
     ParticleSystem clone2;
	 clone2 = Instantiate(stars2, cl.transform.position, transform.rotation);
	 Destroy(clone2.gameObject, 5);
	 snt.taie();
	  if(inViata >= hits_for_die)
	  {
	     // The first kill pays killval, 1000, and sets once_on_first to 1; later kills pay 250.
	     if(once_on_first == 0)
		 {
         scr.cresc_scor(killval);
		 once_on_first=1;
		 }
		 else if(once_on_first == 1)
		 {
		 scr.cresc_scor(killval/4);
		 }
	   ParticleSystem clone;
	   clone = Instantiate(stars, transform.position, transform.rotation);
	   Destroy(clone.gameObject, 5);
	   
	   // lives_gen 0 recycles the enemy: it moves to a marker, its hit count resets and the lines
	   // effect plays. lives_gen 1 removes the enemy instead.
	   if(scr.lives_gen==0){
	 	takePos();
		inViata=0;
		shine();
	   }
	   
	   if(scr.lives_gen == 1){
	 	Destroy(gameObject);
	   }
	   
	   // The guard keeps the shared enemy count from going below 0.
	   if (scr.numar_enns > 0) {
	     scr.scade_enns();
	   }
	  }
	  // Closes the latch after every handled contact, lethal or not.
	  posibilMort=0;
	 }
   }

	
	
	
	  /// <summary>
	  /// sp_3 contacts kill on the first hit and use the glont_kill effect and the musca_07 sound.
	  /// </summary>
	  private void lov_glont(Collider cl)
   {
     if(posibilMort==1)
     {
	 inViata=inViata + 1;
     ParticleSystem clone2;
	 clone2 = Instantiate(stars2, cl.transform.position, transform.rotation);
	 Destroy(clone2.gameObject, 5);
	 snt.musca_07();
	  if(inViata >= 1)
	  {
	     if(once_on_first == 0)
		 {
         scr.cresc_scor(killval);
		 once_on_first=1;
		 }
		 else if(once_on_first == 1)
		 {
		 scr.cresc_scor(killval/4);
		 }
	   ParticleSystem clone;
	   clone = Instantiate(stars3, transform.position, transform.rotation);
	   Destroy(clone.gameObject, 5);
	   
	   if(scr.lives_gen==0){
	 	takePos();
		inViata=0;
		shine();
	   }
	   if(scr.lives_gen == 1){
	 	Destroy(gameObject);
	   }
	   
	   if (scr.numar_enns > 0) {
	     scr.scade_enns();
	   }
	  }
	  posibilMort=0;
	 }
   }
	
	  /// <summary>
	  /// sp_4 contacts also kill on the first hit, but they play no sound and use the debris_wizz
	  /// effect.
	  /// </summary>
	  private void lov_sabie_laser(Collider cl)
   {
     if(posibilMort==1)
     {
	 inViata=inViata + 1;
     ParticleSystem clone2;
	 clone2 = Instantiate(stars2, cl.transform.position, transform.rotation);
	 Destroy(clone2.gameObject, 5);
 
	  if(inViata >= 1)
	  {
	     if(once_on_first == 0)
		 {
         scr.cresc_scor(killval);
		 once_on_first=1;
		 }
		 else if(once_on_first == 1)
		 {
		 scr.cresc_scor(killval/4);
		 }
	   ParticleSystem clone;
	   clone = Instantiate(stars, transform.position, transform.rotation);
	   Destroy(clone.gameObject, 5);
	   
	   if(scr.lives_gen==0){
	 	takePos();
		inViata=0;
		shine();
	   }
	   if(scr.lives_gen == 1){
	 	Destroy(gameObject);
	   }
	   
	   if (scr.numar_enns > 0) {
	     scr.scade_enns();
	   }
	  }
	  posibilMort=0;
	 }
   }

	
	
   /// <summary>
   /// Each tag is tested in turn, and one collider has one tag, so each contact reaches at most one
   /// handler.
   /// </summary>
   void OnTriggerEnter(Collider collision) {
		if (collision.tag == "sp_1") {
			
			lov_sabie_fizica (collision);
		}
		if (collision.tag == "sp_3") {
			
			lov_glont (collision);
		}
		if (collision.tag == "sp_4") {
			
			lov_sabie_laser (collision);
		}
	}
		 
	
   void OnTriggerExit(Collider collision) {
  
  
		// Any of the three weapon tags leaving the trigger reopens the latch, whichever one
		// entered.
		if (collision.tag == "sp_1" || collision.tag == "sp_4" || collision.tag == "sp_3") {
			posibilMort = 1;
		}  
  
  }
	

	
	void Update () {
		// This runs once per rise of scr.nivel, however many levels it jumps, and calls
		// adauga_enns just as numara does.
		if (level< scr.nivel) {
			scr.adauga_enns();
			level = scr.nivel;
		}
	}
}
