/*
 * Gives an enemy guard its hit count, score payout and respawn. Start loads five particle prefabs,
 * finds the player, counter, score and sound objects by name, and counts the current level's spawn
 * points. OnTriggerEnter sends each sp_1, sp_3 or sp_4 contact to one of three handlers. Each
 * handler counts a hit and spawns effects; once enough hits add up, it pays score through scr and
 * then either moves the guard to a far spawn point via takePos or destroys it, depending on
 * scr.lives_gen. The posibilMort flag is cleared after each hit and set again in OnTriggerExit, so
 * each weapon contact counts as one hit.
 */
using UnityEngine;

public class enn_guards_react : MonoBehaviour {

    private ParticleSystem stars;
    private ParticleSystem stars1;
    private ParticleSystem stars2;
    private ParticleSystem stars3;
    private ParticleSystem stars4;
    public int posibilMort;
    public fps cobos;
    /// <summary>
    /// Hits taken since spawn or the last respawn, compared against a different threshold in each
    /// handler.
    /// </summary>
    public int inViata;

    /// <summary>
    /// Start sets this to 3, overriding any Inspector value; only the sp_1 handler compares against
    /// it.
    /// </summary>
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
    /// Number of consecutive reps_&lt;level&gt;_N objects found; takePos recounts it on every call.
    /// </summary>
    private int max_reps;
    public int killval;
    public int once_on_first;
    public int level;
    public int niv;
    public int num;
    // Use this for initialization
    void Start() {
	num = 1;
	hits_for_die = 3;
        inViata=0;
        posibilMort = 1;
        killval = 1000;
        // Every prefab name must load from Resources, since GetComponent on a null result throws.
        GameObject starsPrefab = (GameObject)Resources.Load("debris_guard", typeof(GameObject));
        stars = starsPrefab.GetComponent<ParticleSystem>();

	GameObject starsPrefab1 = (GameObject)Resources.Load("sniper_flare", typeof(GameObject));
        stars1 = starsPrefab1.GetComponent<ParticleSystem>();

	GameObject starsPrefab2 = (GameObject)Resources.Load("sange_hit", typeof(GameObject));
        stars2 = starsPrefab2.GetComponent<ParticleSystem>();
	
        GameObject starsPrefab3 = (GameObject)Resources.Load("glont_kill", typeof(GameObject));
        stars3 = starsPrefab3.GetComponent<ParticleSystem>();
	
        GameObject starsPrefab4 = (GameObject)Resources.Load("lines", typeof(GameObject));
        stars4 = starsPrefab4.GetComponent<ParticleSystem>();

        // GameObject.Find only returns active objects, so Capsule/Capsule_GameObject, morti,
        // points and sounder must be active when Start runs.
        cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();
        ctg = GameObject.Find("morti").GetComponent<counting>();
        // Each guard's Start resets ctg.mr to 0 and adds one to cobos.nrEnn.
        ctg.mr = 0;
        scr = GameObject.Find("points").GetComponent<react>();

        cobos.nrEnn = cobos.nrEnn + 1;
        yInit = gameObject.transform.position.y;
        snt = GameObject.Find("sounder").GetComponent<sunete>();

        // Counts consecutive spawn points "reps_<level>_1", "reps_<level>_2", ... until a name is
        // missing. This runs while level still holds its Inspector value, before it is copied from
        // scr.nivel below; takePos counts again for the level it searches. Example: with
        // reps_0_1..reps_0_3 present and level 0, max_reps becomes 3.
        for (int zones = 1; GameObject.Find("reps_" + level + "_" + zones) != null; zones++)
        {
            max_reps = zones;
        }

        // schimb is cleared only when no spawn point exists; otherwise it keeps its Inspector
        // value.
        if (max_reps == 0)
        {
            schimb = 0;
        }

        // Copied after the spawn count; takePos uses scr.nivel for names and counts for it.
        level = scr.nivel;

    }

    /// <summary>
    /// Registers with the score object's enemy count, the same call Update makes on a level change.
    /// </summary>
    public void numara() {
        scr.adauga_enns();
    }

    public void shine() {
	// Places the effect at ground height (y = 0) under the guard, at its position after any
	// takePos move, and removes it after 5 seconds.
	ParticleSystem particle = Instantiate(stars4, new Vector3(transform.position.x, 0, transform.position.z), transform.rotation);
        Destroy(particle.gameObject, 5f);
    }


    /// <summary>
    /// Picks a random spawn point among 1..max_reps of the current level and moves there if it is
    /// more than 6 units from the player; otherwise it retries by recursion. After 10*max_reps near
    /// draws, or when the level has no spawn point, the guard stays where it is.
    /// </summary>
    public void takePos(int incercari = 0) {
        // Reset before counting so that a level with fewer spawn points does not keep the previous
        // maximum.
        max_reps = 0;
        for (int zones = 1; GameObject.Find("reps_" + level + "_" + zones) != null; zones++)
        {
            max_reps = zones;
        }
        if (max_reps == 0)
        {
            return;
        }

        // Integer Random.Range excludes the upper bound, so with 3 spawn points this draws 1, 2 or
        // 3.
        int valpos = Random.Range(1, max_reps + 1);
        float distpoz = Vector3.Distance(cobos.capsula.transform.position, GameObject.Find("reps_" + level + "_" + valpos).transform.position);

        // A near draw recurses. This call then skips the move below because its own distpoz is
        // still 6 or less, so only the call that drew a far point moves the guard.
        if (distpoz <= 6 && incercari < 10 * max_reps)
        {

            takePos(incercari + 1);
        }

        if (distpoz > 6)
        {
            xt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.x;
            yt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.y;
            zt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.z;

            transform.position = new Vector3(xt, yt, zt);
        }


    }

    public void impinge() {
        // The push runs horizontally from the player object to the guard and is not normalized, so
        // it grows with distance: 2 units apart on x gives an impulse of 120 along x.
        float dx = -cobos.transform.position.x + this.GetComponent<Rigidbody>().transform.position.x;
        float dz = -cobos.transform.position.z + this.GetComponent<Rigidbody>().transform.position.z;
        this.GetComponent<Rigidbody>().AddForce(60 * dx, 0, 60 * dz, ForceMode.Impulse);
    }

    void lov_sabie_fizica(Collider cl) {

        // A collider that stays inside the trigger counts once until OnTriggerExit sets
        // posibilMort back to 1.
        if (posibilMort == 1) {
            impinge();
            inViata = inViata + 1;
            ParticleSystem particle = Instantiate(stars2, cl.transform.position, transform.rotation);
            Destroy(particle.gameObject, 5f);
            snt.taie(); //pregateste sunetul taierii de sabie

            if (inViata >= hits_for_die) {
                // The first kill gives killval (1000) and sets once_on_first to 1. Later kills give
                // 250.
                if (once_on_first == 0){
                    scr.cresc_scor(killval);
                    once_on_first = 1;
                }

                else if (once_on_first == 1){
                    scr.cresc_scor(killval/4);
                }

                // The debris effect spawns at the old position, before takePos can move the guard.
                ParticleSystem particle2 = Instantiate(stars, transform.position, transform.rotation);
                Destroy(particle2.gameObject, 5f);

		// lives_gen 0 reuses the same guard with a fresh hit count; lives_gen 1 removes it.
		// Destroy takes effect at the end of the frame, so the lines after it still run.
		if (scr.lives_gen == 0) {
                takePos();
                inViata = 0;
                shine();
		}

		if (scr.lives_gen == 1) {
                Destroy(gameObject);
		}

                // Each kill takes one from the enemy count, but only while numar_enns is above
                // zero.
                if (scr.numar_enns > 0) {
                    scr.scade_enns();
                }
            }
            // Cleared after every counted hit, fatal or not.
            posibilMort = 0;
        }
    }


    void lov_glont(Collider cl) {

        if (posibilMort == 1) {
            inViata = inViata + 1;
            ParticleSystem particle = Instantiate(stars1, cl.transform.position, transform.rotation);
            Destroy(particle.gameObject, 5f);

            // sp_3 needs 12 hits, against 3 for sp_1 and 1 for sp_4.
            if (inViata >= 12)
            {
               if (once_on_first == 0){
                    scr.cresc_scor(killval);
                    once_on_first = 1;
                }

                else if (once_on_first == 1){
                    scr.cresc_scor(killval/4);
                }

                // This handler plays musca_07, and only on the killing hit.
                snt.musca_07();

                ParticleSystem particle2 = Instantiate(stars3, transform.position, transform.rotation);
                Destroy(particle2.gameObject, 5f);

		if (scr.lives_gen == 0) {
                takePos();
                inViata = 0;
                shine();
		}

		if (scr.lives_gen == 1) {
                Destroy(gameObject);
		}

                if (scr.numar_enns > 0) {
                    scr.scade_enns();
                }
            }
            posibilMort = 0;
        }
    }


    void lov_sabie_laser(Collider cl) {
        if (posibilMort == 1) {
            inViata = inViata + 1;
            ParticleSystem particle = Instantiate(stars2, cl.transform.position, transform.rotation);
            Destroy(particle.gameObject, 5f);

            // inViata has just been incremented from 0 or more, so this holds on every counted
            // hit: one sp_4 contact kills, with no knockback and no sound.
            if (inViata >= 1) {
               if (once_on_first == 0){
                    scr.cresc_scor(killval);
                    once_on_first = 1;
                }

                else if (once_on_first == 1){
                    scr.cresc_scor(killval/4);
                }

                ParticleSystem particle2 = Instantiate(stars, transform.position, transform.rotation);
                Destroy(particle2.gameObject, 5f);

		if (scr.lives_gen == 0) {
                takePos();
                inViata = 0;
                shine();
		}

		if (scr.lives_gen == 1) {
                Destroy(gameObject);
		}

                if (scr.numar_enns > 0) {
                    scr.scade_enns();
                }
            }
            posibilMort = 0;
        }
    }

    void OnTriggerEnter(Collider collision) {
        // Tags other than sp_1, sp_3 and sp_4 are ignored.
        if (collision.tag == "sp_1") {
            lov_sabie_fizica(collision);
        }

        if (collision.tag == "sp_3") {
            lov_glont(collision);
        }

        if (collision.tag == "sp_4") {
            lov_sabie_laser(collision);
        }
    }

    void OnTriggerExit(Collider collision) {
        if (collision.tag == "sp_1" || collision.tag == "sp_4" || collision.tag=="sp_3") {
            posibilMort = 1;
        }
    }

    void Update() {
        // When the score object's level rises, the guard registers once with adauga_enns and takes
        // the new level, so takePos then searches reps_<new level>_N. A jump of two levels still
        // registers only once.
        if (level < scr.nivel) {
            scr.adauga_enns();
            level = scr.nivel;
        }
    }


}
