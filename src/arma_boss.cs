/*
 * Boss weapon hit trigger: when the "ego" collider enters, it plays two sounds, spawns a blood
 * effect at that collider and takes 50 from scr.mark, once per entry. Update sets cut_01 from the
 * object's height.
 */
using UnityEngine;

public class arma_boss : MonoBehaviour
{
    public float inPush;
    public int once;
    public react scr;

    public int vatamarea;
    public counting ctg;

    public ParticleSystem stars;

     public sunete snt;
    public int cut_01;
    // Use this for initialization
    void Start()
    {
        once = 0;
       inPush = 0; //am bufnita?????????
            scr = GameObject.Find("points").GetComponent<react>();
            GameObject starsPrefab = (GameObject)Resources.Load("sange_hit", typeof(GameObject));
            stars = starsPrefab.GetComponent<ParticleSystem>();
        ctg = GameObject.Find("morti").GetComponent<counting>();
        vatamarea = ctg.enn_02_raneste_cu;

        snt = GameObject.Find("sounder").GetComponent<sunete>();

        cut_01 = 1;

      

    }

    void OnTriggerEnter(Collider collision) {
        //player
        if (collision.tag == "ego" && once ==0 ) {

            snt.musca_06();
             snt.cut_viking();
           
                ParticleSystem cur = Instantiate(stars, collision.transform.position, transform.rotation);
                Destroy(cur.gameObject, 2);
            //damage
            scr.mark = scr.mark - 50;
           
            // Cleared only on exit, so staying inside the trigger causes no further damage.
            once = 1;
            
        }

        
    }

    void OnTriggerExit(Collider collision)
    {
         if (collision.tag == "ego") {
             once = 0;
        }

    }


    // Update is called once per frame
    void Update () {


        if (transform.position.y >= 1 && cut_01 == 0 )
        {
            cut_01 = 1;

        }

        // cut_01 drops to 0 below y 0.6 and returns to 1 only at y 1 or above; in between it keeps
        // its last value.
        if (transform.position.y < 0.6)
        {
            cut_01 = 0;


        }






    }
}
