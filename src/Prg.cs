/*
 * Sets inPush to 1 while any collider tagged "zid" stays in this trigger, and back to 0 when one
 * leaves.
 */
using UnityEngine;

public class Prg : MonoBehaviour
{
    public float inPush;


    // Use this for initialization
    void Start()
    {
        inPush = 0; //am bufnita?????????
    }

    void OnTriggerStay(Collider collision) {
        if(collision.tag == "zid" ) {
            inPush = 1; 
        }
    }

     void OnTriggerExit(Collider collision) {
        if (collision.tag == "zid") {
            inPush = 0; 
        }
    }
}
