/*
 * Steers one enemy from a child object: the parent holds the Rigidbody and the "CapsuleAnim"
 * model, and the child "coll1" supplies a Prg1 whose inPush field shapes each decision. While mort
 * is 0, each frame runs a periodic line-of-sight check toward "Capsule", then turning,
 * distance-based animation and a re-plan every intervalAction frames. The force step runs every
 * frame, even when mort is nonzero, using the last speedE.
 */
using UnityEngine;

public class enn_02 : MonoBehaviour {
	
	public GameObject target;
	public Vector3 dirWalk;
	public Vector3 dirLookEgo;
	public float speedE;
	public Vector3 frecare;
	public float distance;
	private int setAction;
	/// <summary>
	/// Random.Range(0,20) returns 0 to 19, so this interval falls between 61 and 80 frames and
	/// staggers the enemies' decisions.
	/// </summary>
	private int intervalAction;
	public int nrsX;
	public int nrsZ;
	public int inContact;
	public int inViteza;
	public int actualX;
	public int actualZ;
	private Prg1 ffg1;
	public int once;
	public int angle;
	public int angleAdd;
	public Quaternion rots;
	public int actual;
	public Vector3 lDirection;
	/// <summary>
	/// Frames left until the next raycast in checkContact. The ray runs when this reaches 0, then
	/// every 30 frames.
	/// </summary>
	public int cecul;
	/// <summary>
	/// 1 when the last raycast first struck "Capsule" or "spadaContact", 0 for anything else. It
	/// keeps its value when the ray hits nothing.
	/// </summary>
	public int catre;
	/// <summary>
	/// 0 turns toward the wander heading angle; 1 turns toward the target, offset by fake quarter
	/// turns.
	/// </summary>
	public int spre;
	public int fake;
	public int nameFake;
	public int intarz;
	public float vit;
	public RaycastHit hitInfo;
	public int mort;
	public float marimea;
	public float scalarea;
	public float biteDist;
	public float atackDist;
	public GameObject tobs;
	public GameObject cobos;

	public sunete snt;
	public Animator animator;
	public string actiunea;
	private float vitA;

	// Use this for initialization
	void Start () {
		ffg1 = transform.Find ("coll1").GetComponent<Prg1> ();
		marimea = transform.parent.localScale.y;
		tobs = transform.parent.Find ("CapsuleAnim").gameObject;
		cobos = GameObject.Find ("Capsule_GameObject");
		snt = GameObject.Find ("sounder").GetComponent<sunete>();
		target = GameObject.Find ("Capsule");
		intarz = Random.Range (0, 20);
		intervalAction = 80 - intarz;
		setAction = intervalAction;
		scalarea = marimea / 0.5f;
		vitA = 1;
		vit = 40;
		biteDist = 1.2f;
		atackDist = 3;
		animator = transform.parent.Find("CapsuleAnim").Find("micro_knight_mobile").GetComponent<Animator>();
	}
	
	/// <summary>
	/// The four animator floats act as one-hot state selectors. Each helper sets exactly one of
	/// them to 1.
	/// </summary>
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
		animator.speed=vitA;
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
	
	/// <summary>
	/// Each frame eases by 5*deltaTime of the remaining turn, about 0.083 at 60 fps.
	/// </summary>
	void rotatia(){
		if (spre==0){
			transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      Quaternion.LookRotation(lDirection),  5*Time.deltaTime );	
		}
		if (spre==1){
			transform.rotation = Quaternion.Slerp(transform.rotation,
			                                      Quaternion.LookRotation(dirLookEgo)*Quaternion.Euler(0,fake*90,0),  5*Time.deltaTime );	
		}
		
	}
	
	void avansul(){
		
		
		// The drive along flat forward is 4*speedE, and the drag is 80 times the parent's
		// horizontal velocity. With speedE 40 the drive is 160, balanced at a speed of 2.
		dirWalk=new Vector3(transform.forward.x*4*speedE,0,transform.forward.z*4*speedE );
		
		frecare.x=transform.parent.GetComponent<Rigidbody>().velocity.x*80;
		frecare.y=0;
		frecare.z=transform.parent.GetComponent<Rigidbody>().velocity.z*80;
		transform.parent.GetComponent<Rigidbody>().AddForce(dirWalk-frecare);	


	}
	
	void checkContact(){
		
		cecul=cecul-1;
		if (cecul<=0){
			
			// This uses dirLookEgo as the previous frame's inteligenta left it, since checkContact
			// runs first in Update.
			if (Physics.Raycast (transform.position, dirLookEgo, out hitInfo, 200)) {
			
				if (hitInfo.collider){
					if (hitInfo.collider.name !="Capsule" && hitInfo.collider.name !="spadaContact"){
						catre=0;
					}
					if (hitInfo.collider.name =="Capsule" || hitInfo.collider.name =="spadaContact"){
						catre=1;
					}
				}
				
			}
			cecul=30;
		}
	}


	void inteligenta(){

		setAction=setAction-1;

		// Copies this object's local yaw onto the CapsuleAnim model so the visible body faces the
		// steering direction.
		tobs.transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y, 0);

		dirLookEgo=target.transform.position-transform.parent.position;
		lDirection = Quaternion.Euler (new Vector3 (0, angle, 0)) * Vector3.forward;
		distance=Vector3.Distance(transform.position, target.transform.position);
		
		// Within 1.2 the enemy stops and plays the attack animation. Beyond that, a speedE of 0
		// gives idle and anything else gives walk.
		if (distance <= biteDist) {
			bite();
			speedE=0;
			if(once == 0){
				once = 1;
			}
		}
		
		if (distance > biteDist) {
			if(speedE == 0){
				once = 0;
				idle ();
			}
			if(speedE != 0){
				once = 0;
				walk ();
			}
		}
		
		
		if (setAction<=0) {
			
			
			// When the target is hidden, the enemy wanders. With inPush 0 the heading turns by
			// -120 to 119 degrees; with inPush 1 it reverses by 180.
			if (catre==0){
				if(ffg1.inPush == 0){
					spre=0;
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
					if(distance >= atackDist){
						
						spre=1;
						// nameFake is 1 to 9. Values 4 and 5 stand still for this interval and the
						// other seven walk, so about 2 in 9 plans pause at range. Every branch
						// sets fake to 0.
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
					if(distance < atackDist){
						
						spre=1;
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

		if (mort == 0) {
			checkContact ();
			rotatia ();
			inteligenta ();
			showHelpers ();
		} 
		avansul ();
	}
}
