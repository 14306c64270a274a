/*
 * Drives a pawn that chases or wanders around the object named Capsule. Every frame, Update
 * applies a drive-minus-friction force to the parent Rigidbody. Unless the score object reports a
 * pause, it then turns the body, picks an animation and runs a frame-counted decision timer in
 * inteligenta. Each decision casts a ray toward Capsule. With a clear line the pawn faces Capsule
 * and either moves or stands; otherwise it turns to a randomly shifted wander heading. A contact
 * flag from the coll1 child's env_contact reverses the heading once and holds the timer while the
 * flag stays set.
 */
using UnityEngine;

public class enn_pawns_max_move : MonoBehaviour {
    private GameObject target;
    private Vector3 dirWalk;
    private Vector3 dirLookEgo;
    private float speedE;
    private Vector3 frecare;
    private float distance;
    public react scorul;
    /// <summary>
    /// Set to 1 once the contact reaction has run; only a wander decision resets it, so a pawn that
    /// keeps seeing Capsule does not reverse again.
    /// </summary>
    public int onceAvoid;

    /// <summary>
    /// Frames left until the next decision.
    /// </summary>
    private int setAction;
    private int intervalAction;
    private env_contact ffg1;
    /// <summary>
    /// Accumulated wander yaw in degrees, turned into lDirection every frame.
    /// </summary>
    private int angle;
    private int angleAdd;
    private Vector3 lDirection;
    private int cecul;
    /// <summary>
    /// 1 when the last decision's ray hit Capsule first, otherwise 0.
    /// </summary>
    private int catre;
    /// <summary>
    /// Picks the rotation target in rotatia: 0 for the wander heading, 1 for Capsule.
    /// </summary>
    private int spre;
    private int fake;
    private int nameFake;
    private int intarz;
    private float vit;
    private RaycastHit hitInfo;
    private int pause;
    private float biteDist;
    private float vitA;
    private GameObject tobs;

    private Animator animator;


    // Use this for initialization
    void Start() {
        pause = 0;
        ffg1 = transform.Find("coll1").GetComponent<env_contact>();
        tobs = transform.parent.Find("CapsuleAnim").gameObject;

        target = GameObject.Find("Capsule");
        // intarz in 0..39 puts the first decision after 41 to 80 frames, so pawns spawned together
        // do not decide in step.
        intarz = Random.Range(0, 40);
        intervalAction = 80 - intarz;
        setAction = intervalAction;
        vit = 70f;
        vitA = 0.6f;
        biteDist = 1.5f;

        animator = transform.parent.Find("CapsuleAnim").transform.Find(@"micro_orc_2").GetComponent<Animator>();
          
        scorul = GameObject.Find("points").GetComponent<react>();
    }

    /// <summary>
    /// Each animation helper sets exactly one of stai, mergi, musti and cazi to 1, sets the others
    /// to 0, and sets animator.speed to vitA.
    /// </summary>
    void idle() {
        animator.speed = vitA;
        animator.SetFloat("stai", 1);
        animator.SetFloat("mergi", 0);
        animator.SetFloat("musti", 0);
        animator.SetFloat("cazi", 0);
    }

    void walk() {
        animator.speed = vitA;
        animator.SetFloat("stai", 0);
        animator.SetFloat("mergi", 1);
        animator.SetFloat("musti", 0);
        animator.SetFloat("cazi", 0);
    }

    void bite() {
        animator.speed = vitA;
        animator.SetFloat("stai", 0);
        animator.SetFloat("mergi", 0);
        animator.SetFloat("musti", 1);
        animator.SetFloat("cazi", 0);
    }

    void die() {
        animator.speed = vitA;
        animator.SetFloat("stai", 0);
        animator.SetFloat("mergi", 0);
        animator.SetFloat("musti", 0);
        animator.SetFloat("cazi", 1);
    }

    void showHelpers() {
        Debug.DrawRay(transform.position, transform.forward * 4, Color.blue);
        if (catre == 0) {
            Debug.DrawLine(transform.position, target.transform.position, Color.green);
        }

        if (catre == 1) {
            Debug.DrawLine(transform.position, hitInfo.point, Color.red);
        }
    }

    void checkContact() {

        //cast Ray
        if (Physics.Raycast(transform.position, dirLookEgo, out hitInfo, 200)) {
            if (hitInfo.collider) {
                if (hitInfo.collider.name != "Capsule") {
                    catre = 0;
                }

                if (hitInfo.collider.name == "Capsule") {
                    catre = 1;


                }
            }
        }
    }

    void rotatia() {
        if (spre == 0) {
            // Slerp by 0.2 covers a fifth of the remaining turn each frame, so the turn rate
            // depends on frame rate.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lDirection), 0.2f);
        }

        if (spre == 1) {
            // inteligenta sets fake to 0, so the pawn turns straight toward Capsule.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dirLookEgo) * Quaternion.Euler(0, fake * 90, 0), 0.2f);
        }
    }


    void avansul() {
        // The drive is forward times 4*speedE and friction is horizontal velocity times 80. With
        // no other force, the pawn settles where 80v equals 4*speedE: speedE 70 gives 3.5 units
        // per second, and speedE 0 leaves only friction braking it.
        dirWalk = new Vector3(transform.forward.x * 4 * speedE, 0, transform.forward.z * 4 * speedE);
        this.frecare.x = this.transform.parent.GetComponent<Rigidbody>().velocity.x * 80;
        this.frecare.y = 0;
        this.frecare.z = this.transform.parent.GetComponent<Rigidbody>().velocity.z * 80;
        this.transform.parent.GetComponent<Rigidbody>().AddForce(dirWalk - frecare);
    }

    void inteligenta() {
        // Within biteDist (1.5) the pawn bites and stops. Beyond it the animation follows speedE,
        // so a decision with speedE 0 shows idle.
        if (distance <= biteDist) {
            bite();
            speedE = 0;
        }

        if (distance > biteDist) {
            if (speedE == 0) {
                idle();
            }

            if (speedE != 0) {
                walk();
            }
        }
            // The decision timer counts down only while inPush is 0.
            if (ffg1.inPush == 0) {
            setAction = setAction - 1;
            if (setAction <= 0) {
                checkContact();

                if (catre == 0) {
                    spre = 0;
                    // Integer Random.Range excludes the upper bound, so the heading shifts by -60
                    // to 59 degrees.
                    angleAdd = Random.Range(-60, 60);
                    angle = angle + angleAdd;
                    speedE = vit;
                    onceAvoid = 0;
                }

                if (catre == 1) {
                    spre = 1;
                    // nameFake is 1..9 and only 4 and 5 stop the pawn, so it chases on 7 of 9
                    // decisions and stands on 2.
                    nameFake = Random.Range(1, 10);
                    if (nameFake == 1) {
                        fake = 0;
                        speedE = vit;
                    }

                    if (nameFake == 2) {
                        fake = 0;
                        speedE = vit;
                    }

                    if (nameFake == 3) {
                        fake = 0;
                        speedE = vit;
                    }

                    if (nameFake == 4) {
                        fake = 0;
                        speedE = 0;
                    }

                    if (nameFake == 5) {
                        fake = 0;
                        speedE = 0;
                    }

                    if (nameFake == 6) {
                        fake = 0;
                        speedE = vit;
                    }

                    if (nameFake == 7) {
                        fake = 0;
                        speedE = vit;
                    }

                    if (nameFake == 8) {
                        fake = 0;
                        speedE = vit;
                    }

                    if (nameFake == 9) {
                        fake = 0;
                        speedE = vit;
                    }

                }

                // After the first decision, decisions come every 60 frames.
                setAction = 60;
            }

        }

        // On contact the pawn stops and turns its wander heading by 180 degrees. It then waits 20
        // frames once contact clears, and onceAvoid stops this from repeating every frame.
        if (ffg1.inPush == 1f && onceAvoid == 0) {
            setAction = 20;
            spre = 0;
            angle = angle + 180;
            speedE = 0;

            onceAvoid = 1;
        }
    }

    // Update is called once per frame
    void Update() {
        // Runs during pause as well, so a paused pawn with speedE 0 is slowed by friction alone.
        avansul();
        if (scorul.pause == 1) {
            idle();
            speedE = 0;
        }
        if (scorul.pause == 0) {
            // Keeps the sibling CapsuleAnim's yaw matched to this object's local yaw.
            tobs.transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
            dirLookEgo = target.transform.position - transform.parent.position;
            lDirection = Quaternion.Euler(new Vector3(0, angle, 0)) * Vector3.forward;
            distance = Vector3.Distance(transform.position, target.transform.position);
            rotatia();
            inteligenta();
        }
    }
}
