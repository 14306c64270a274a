/*
 * Steers a boss enemy from a child object that has an env_contact at "coll1", with the Rigidbody
 * and "CapsuleAnim" model on its parent. Each frame Update applies force from the current speedE.
 * It then either freezes the boss while the "points" react component's pause is 1, or runs
 * decision making and turning while pause is 0. Line of sight to "Capsule" is checked only when a
 * new plan is made.
 */
using UnityEngine;

public class enn_boss_move : MonoBehaviour {
	
	private GameObject target;
	private Vector3 dirWalk;
	private Vector3 dirLookEgo;
	private float speedE;
	private Vector3 frecare;
	private float distance;
	private int setAction;
	private int intervalAction;
	private env_contact ffg1;
	private int angle;
	private int angleAdd;
	private Vector3 lDirection;
	private int cecul;
	private int catre;
	private int spre;
	private int fake;
	private int nameFake;
	private int intarz;
	private float vit;
	private RaycastHit hitInfo;
	private float biteDist;
	private float vitA;
	private GameObject tobs;

	public react scorul;

	private Animator animator;
	
	// Use this for initialization
	void Start () {
		ffg1 = transform.Find ("coll1").GetComponent<env_contact> ();
		tobs = transform.parent.Find ("CapsuleAnim").gameObject;
		target = GameObject.Find ("Capsule");
		intarz = Random.Range (0, 40);
		// Random.Range(0,40) gives 0 to 39, so plans come every 41 to 80 frames.
		intervalAction = 80 - intarz;
		setAction = intervalAction;
		vit = 40;
		vitA = 0.5f;
		biteDist = 3;

		animator = transform.parent.Find("CapsuleAnim").Find("micro_orc_6").GetComponent<Animator>();
		scorul = GameObject.Find ("points").GetComponent<react> ();
	}
	
	void idle(){
		animator.speed=vitA;
		animator.SetFloat ("stai", 1);
		animator.SetFloat ("mergi", 0);
		animator.SetFloat ("musti", 0);
		animator.SetFloat ("cazi", 0);
	}
	void walk(){
		animator.speed=vitA;
		animator.SetFloat ("stai", 0);
		animator.SetFloat ("mergi", 1);
		animator.SetFloat ("musti", 0);
		animator.SetFloat ("cazi", 0);
	}
	
	void bite(){
		// The attack animation plays at 1.5 times the base speed of 0.5.
		animator.speed=vitA*1.5f;
		animator.SetFloat ("stai", 0);
		animator.SetFloat ("mergi", 0);
		animator.SetFloat ("musti", 1);
		animator.SetFloat ("cazi", 0);
	}
	
	void die(){
		animator.speed=vitA;
		animator.SetFloat ("stai", 0);
		animator.SetFloat ("mergi", 0);
		animator.SetFloat ("musti", 0);
		animator.SetFloat ("cazi", 1);
	}

	void showHelpers(){
		Debug.DrawRay(transform.position, transform.forward * 4.0f, Color.blue);
		
		if (catre==0){
			Debug.DrawLine(transform.position,target.transform.position,Color.green);
		}
		if (catre==1){
			Debug.DrawLine(transform.position,hitInfo.point,Color.red);
		}
	}
	
	void rotatia(){
		if (spre==0){
			// Fixed fraction per frame: each frame covers 10% of the remaining turn, so the
			// turning rate follows the frame rate.
			transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      Quaternion.LookRotation(lDirection),  0.10f );	
		}
		if (spre==1){
			transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      Quaternion.LookRotation(dirLookEgo)*Quaternion.Euler(0,fake*90,0),  0.10f );	
		}
	}
	
	void avansul(){
		// The drive along flat forward is 4*speedE against a drag of 80 times the horizontal
		// velocity. With speedE 40 they balance at a speed of 2.
		dirWalk=new Vector3(transform.forward.x*4*speedE,0,transform.forward.z*4*speedE );
		frecare.x=transform.parent.GetComponent<Rigidbody>().velocity.x*80;
		frecare.y=0;
		frecare.z=transform.parent.GetComponent<Rigidbody>().velocity.z*80;
		transform.parent.GetComponent<Rigidbody>().AddForce(dirWalk-frecare);	
	}
	
	
	void inteligenta(){
		setAction=setAction-1;
		distance=Vector3.Distance(transform.position, target.transform.position);
		tobs.transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, 0);

		dirLookEgo=target.transform.position-transform.parent.position;
		lDirection = Quaternion.Euler (new Vector3 (0, angle, 0)) * Vector3.forward;

		// Within 3 units the boss stops and attacks; otherwise a speedE of 0 gives idle and
		// anything else gives walk.
		if (distance <= biteDist) {
			bite();
			speedE=0;
			}

		if (distance > biteDist) {
			if(speedE == 0){
				idle ();
			}
			if(speedE != 0){
				walk ();
			}
		}

		if (setAction<=0) {

			// catre keeps its old value when the ray hits nothing within 200 units.
			if (Physics.Raycast (transform.position, dirLookEgo, out hitInfo, 200)) {
				if (hitInfo.collider){
					if (hitInfo.collider.name !="Capsule"){
						catre=0;
					}
					if (hitInfo.collider.name =="Capsule"){
						catre=1;
					}
				}
			}


			if (catre==0){
				if(ffg1.inPush == 0){
					spre=0;
					// When the target is hidden, the boss wanders. With inPush 0 it turns by -120
					// to 119 degrees; with inPush 1 it reverses by 180.
					angleAdd=Random.Range (-120,120);
					angle=angle+angleAdd;
					speedE=vit;
				}
				if(ffg1.inPush == 1){
					spre=0;
					angle=angle+180;
					speedE=vit;
				}
			}
			if (catre==1){
				if(ffg1.inPush == 0){

						spre=1;
						// There is no distance check here. nameFake 4 or 5 pauses this interval,
						// and the other seven of the nine values walk toward the target.
						nameFake=Random.Range (1,10);
						if (nameFake==1){
							fake=0;
							speedE=vit;
						}
						
						if (nameFake==2){
							fake=0;
							speedE=vit;
						}
						
						if (nameFake==3){
							fake=0;
							speedE=vit;
						}
						
						if (nameFake==4){
							fake=0;
							speedE=0;
						}
						
						if (nameFake==5){
							fake=0;
							speedE=0;
						}
						
						if (nameFake==6){
							fake=0;
							speedE=vit;
						}
						
						if (nameFake==7){
							fake=0;
							speedE=vit;
						}
						
						if (nameFake==8){
							fake=0;
							speedE=vit;
						}
						
						if (nameFake==9){
							fake=0;
							speedE=vit;
						}

				}
				if(ffg1.inPush == 1){
					spre=1;
					fake=0;
					speedE=vit;
				}
			}
			
			setAction=intervalAction;
			
		}
		
	}
	
	void Update () {
		// The force runs before this frame's decisions, so it uses the previous frame's speedE.
		avansul ();
		// While paused, speedE 0 turns the next frame's force into pure drag, which brings the
		// body to rest.
		if (scorul.pause == 1) {
			idle ();
			speedE = 0;
		}
		
		if (scorul.pause == 0) {
			inteligenta ();
			rotatia ();
		}
	}	
}
