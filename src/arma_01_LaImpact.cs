/*
 * Weapon pickup: when the "ego" collider touches it, it notifies the points component, spawns a
 * smoke burst and destroys itself. It also raises the gun level on the fps component by 10 and
 * sets its current weapon to 3.
 */
using UnityEngine;

public class arma_01_LaImpact : MonoBehaviour
{
    ParticleSystem stars;
    GameObject stars2;
    public GameObject ns;
    public int valoare;
    public fps cobos;

    public react scr;
    public float rotY;

    void Start()
    {
        GameObject starsPrefab = (GameObject)Resources.Load("IcySmoke", typeof(GameObject));
        stars = starsPrefab.GetComponent<ParticleSystem>();
        cobos = GameObject.Find("Capsule").transform.Find("Capsule_GameObject").GetComponent<fps>();

        scr = GameObject.Find("points").GetComponent<react>();

    }


    void OnTriggerEnter(Collider collision)
    {
            if(collision.tag == "ego"){

            scr.indications_go_planet_5();

            ParticleSystem cur = Instantiate(stars, transform.position, transform.rotation);
            Destroy(cur.gameObject, 5);
            // Destroy with a delay of 0 happens at the end of the frame, so the lines below still
            // run.
            Destroy(this.gameObject, 0);
            cobos.levGun = cobos.levGun + 10;
            cobos.armaCurent = 3;


        }





    }

     



    void update()
    {
    }
}
