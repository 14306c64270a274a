/*
 * Gives a pawn its hit count, score payout and respawn. Start loads four particle prefabs, finds
 * the scene objects by name and counts spawn points; OnTriggerEnter sends sp_1, sp_3 and sp_4
 * contacts to three handlers. Each handler counts one hit per contact through posibilMort. On a
 * kill it pays killval or a quarter of it through scr, then either relocates the pawn via takePos
 * or destroys it, depending on scr.lives_gen. killval is 300, sp_1 needs 2 hits and pushes with a
 * factor of 100, and sp_3 and sp_4 kill on the first hit.
 */
using UnityEngine;

public class enn_pawns_max_react : MonoBehaviour {

    private ParticleSystem stars;
    private ParticleSystem stars2;
    private ParticleSystem stars3;
    private ParticleSystem stars4;
    public int posibilMort;
    public fps cobos;
    public int inViata;

    /// <summary>
    /// Start sets this to 2; only the sp_1 handler compares against it.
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
    private int max_reps;
    public int killval;
    /// <summary>
    /// 0 until this pawn's first kill pays the full killval, then 1 for quarter payouts.
    /// </summary>
    public int once_on_first;
    public int level;
    public int niv;
    public int num;
    // Use this for initialization
    void Start() {
	num = 1;
	hits_for_die = 2;
        inViata=0;
        posibilMort = 1;
        killval = 300;
        // Every prefab name must load, since GetComponent on a null result throws.
        GameObject starsPrefab = (GameObject)Resources.Load("debris_max_pawns", typeof(GameObject));
        stars = starsPrefab.GetComponent<ParticleSystem>();

	GameObject starsPrefab2 = (GameObject)Resources.Load("sange_hit", typeof(GameObject));
        stars2 = starsPrefab2.GetComponent<ParticleSystem>();
	
        GameObject starsPrefab3 = (GameObject)Resources.Load("glont_kill", typeof(GameObject));
        stars3 = starsPrefab3.GetComponent<ParticleSystem>();
	
        GameObject starsPrefab4 = (GameObject)Resources.Load("lines", typeof(GameObject));
        stars4 = starsPrefab4.GetComponent<ParticleSystem>();

        cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();
        ctg = GameObject.Find("morti").GetComponent<counting>();
        // Each pawn's Start resets ctg.mr to 0 and adds one to cobos.nrEnn.
        ctg.mr = 0;
        scr = GameObject.Find("points").GetComponent<react>();

        cobos.nrEnn = cobos.nrEnn + 1;
        yInit = gameObject.transform.position.y;
        snt = GameObject.Find("sounder").GetComponent<sunete>();

        // Counts with level's Inspector value, before level takes scr.nivel; takePos recounts for
        // the level it searches.
        for (int zones = 1; GameObject.Find("reps_" + level + "_" + zones) != null; zones++)
        {
            max_reps = zones;
        }

        if (max_reps == 0)
        {
            // schimb is cleared only when no spawn point exists.
            schimb = 0;
        }

        level = scr.nivel;

    }

    public void numara() {
        scr.adauga_enns();
    }

    public void shine() {
        // Ground-height (y = 0) effect at the pawn's current position, which may have just changed
        // in takePos.
        ParticleSystem particle = Instantiate(stars4, new Vector3(transform.position.x, 0, transform.position.z), transform.rotation);
        Destroy(particle.gameObject, 5f);
    }


    /// <summary>
    /// Recursive retry until a random spawn point of the current level is over 8 units from the
    /// player; after 10*max_reps near draws, or with no spawn point, the pawn stays where it is.
    /// </summary>
    public void takePos(int incercari = 0) {
        // Reset first so that a stale count from an earlier level is not kept.
        max_reps = 0;
        for (int zones = 1; GameObject.Find("reps_" + level + "_" + zones) != null; zones++)
        {
            max_reps = zones;
        }
        if (max_reps == 0)
        {
            return;
        }

        // Draws 1..max_reps, because the integer upper bound is exclusive.
        int valpos = Random.Range(1, max_reps + 1);
        float distpoz = Vector3.Distance(cobos.capsula.transform.position, GameObject.Find("reps_" + level + "_" + valpos).transform.position);

        // A near draw recurses. The caller does not move because its own draw was near, so only
        // the call that drew a far point moves the pawn. With 4 spawn points, up to 40 retries are
        // made.
        if (distpoz <= 8 && incercari < 10 * max_reps)
        {

            takePos(incercari + 1);
        }

        if (distpoz > 8)
        {
            xt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.x;
            yt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.y;
            zt = GameObject.Find("reps_" + level + "_" + valpos).transform.position.z;

            transform.position = new Vector3(xt, yt, zt);
        }


    }

    public void impinge() {
        // Horizontal push away from the player object, not normalized: 1.5 units apart on z gives
        // an impulse of 150 along z.
        float dx = -cobos.transform.position.x + this.GetComponent<Rigidbody>().transform.position.x;
        float dz = -cobos.transform.position.z + this.GetComponent<Rigidbody>().transform.position.z;
        this.GetComponent<Rigidbody>().AddForce(100 * dx, 0, 100 * dz, ForceMode.Impulse);
    }

    void lov_sabie_fizica(Collider cl) {

        // Counts once per contact; OnTriggerExit sets posibilMort back to 1.
        if (posibilMort == 1) {
            impinge();
            inViata = inViata + 1;
            ParticleSystem particle = Instantiate(stars2, cl.transform.position, transform.rotation);
            Destroy(particle.gameObject, 5f);
            snt.taie(); //pregateste sunetul taierii de sabie

            if (inViata >= hits_for_die) {
                // The first kill adds 300; later kills add 75.
                if (once_on_first == 0){
                    scr.cresc_scor(killval);
                    once_on_first = 1;
                }

                else if (once_on_first == 1){
                    scr.cresc_scor(killval/4);
                }

                // Debris spawns at the old position, before any relocation.
                ParticleSystem particle2 = Instantiate(stars, transform.position, transform.rotation);
                Destroy(particle2.gameObject, 5f);
		// lives_gen 0 relocates the pawn with a fresh hit count; lives_gen 1 destroys it at the
		// end of the frame, so the lines after it still run.
		if (scr.lives_gen == 0) {
                takePos();
                inViata = 0;
                shine();
		}

		if (scr.lives_gen == 1) {
                Destroy(gameObject);
		}

                // The enemy count drops on each kill, but only while it is above zero.
                if (scr.numar_enns > 0) {
                    scr.scade_enns();
                }
            }
            posibilMort = 0;
        }
    }


    void lov_glont(Collider cl) {

        if (posibilMort == 1) {
            inViata = inViata + 1;
            // sp_3 hits use the sange_hit effect and play musca_07 on every counted hit, not just
            // the kill.
            ParticleSystem particle = Instantiate(stars2, cl.transform.position, transform.rotation);
            Destroy(particle.gameObject, 5f);

            snt.musca_07();

            // Always true after the increment, so one sp_3 hit kills.
            if (inViata >= 1)
            {
               if (once_on_first == 0){
                    scr.cresc_scor(killval);
                    once_on_first = 1;
                }

                else if (once_on_first == 1){
                    scr.cresc_scor(killval/4);
                }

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

            // One sp_4 hit kills, with no knockback and no sound.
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
        // posibilMort is set back to 1 only when one of the three weapon tags leaves.
        if (collision.tag == "sp_1" || collision.tag == "sp_4" || collision.tag=="sp_3") {
            posibilMort = 1;
        }
    }

    void Update() {
        // When the score object's level rises, the pawn registers once with adauga_enns and takes
        // the new level for takePos; a jump of several levels still registers only once.
        if (level < scr.nivel) {
            scr.adauga_enns();
            level = scr.nivel;
        }
    }
}
