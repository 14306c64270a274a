/*
 * Sets inPush to 1 while any collider at all stays in this trigger, and 0 on exit.
 */
using UnityEngine;

public class Prg1 : MonoBehaviour
{
    public float inPush;


    // Use this for initialization
    void Start()
    {
        inPush = 0; //am bufnita?????????
    }

    void OnTriggerStay(Collider collision) {
         inPush = 1; 
    }

     void OnTriggerExit(Collider collision) {
         inPush = 0; 
    }
}
