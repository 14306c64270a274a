using UnityEngine;

public class Trg : MonoBehaviour
{
    public float inContact;
    public float inViteza;


    // Use this for initialization
    void Start()
    {
           inViteza = 0;  //este in contact cu pamantul , randul 2
      // Starts as in contact while the speed flag starts at 0, until the first trigger step.
      inContact = 1; //este in contact cu pamantul , randul 1
    }

    void OnTriggerStay(Collider collision)
    {
      inContact = 1; 
        inViteza = 1; 

    }

    void OnTriggerExit(Collider collision)
    {
       // Leaving any collider clears both flags, even if others still overlap.
       inViteza = 0; 
      inContact = 0; 
    }


    void Update () { 
	}
}
