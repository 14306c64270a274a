/*
 * Steers one small enemy by pushing its parent Rigidbody. Each frame Update applies the drive
 * force from avansul, then, while the react object's pause flag is 0, runs inteligenta and then
 * rotatia. inteligenta sets the animation every frame but picks a new speed and heading only when
 * the setAction countdown runs out. At that point a ray toward Capsule and the inPush flag from
 * the child coll1 choose between random wandering, a 180-degree turn and facing the target.
 */
using UnityEngine;

public class enn_pawns_mini_move : MonoBehaviour {
	
	GameObject target;
	Vector3 dirWalk;
	Vector3 dirLookEgo;

	float speedE;
	Vector3 frecare;

	float distance;
	int setAction;
	int intervalAction;
	env_contact ffg1;

	int angle;
	int angleAdd;
	Vector3 lDirection;
	
	int cecul;
	int catre;
	int spre;
	int fake;
	int nameFake;
	int intarz;
	float vit;
	RaycastHit hitInfo;
	public react scorul;
	private int pause;
	private float biteDist;
	GameObject tobs;
	private float vitA;
	private Animator animator;
	
	// Use this for initialization
	
	void Start () {
		pause = 0;
		
		ffg1 = transform.Find ("coll1").GetComponent<env_contact>();
		tobs = transform.parent.Find ("CapsuleAnim").gameObject;
		
		target = GameObject.Find("Capsule");
		// intarz is 0 to 39, so each enemy decides every 41 to 80 frames, and its first decision
		// waits one full interval.
		intarz = Random.Range(0,40);
		intervalAction = 80 - intarz;
		setAction = intervalAction;
		
		vit = 80f;
		vitA = 0.8f;
		biteDist = 1f;
		
		animator = transform.parent.Find ("CapsuleAnim").transform.Find ("micro_orc_2").GetComponent<Animator>();

		scorul = GameObject.Find("points").GetComponent<react>();
	}

	
	void idle()
	{
		
		animator.speed = vitA;
		animator.SetFloat("stai",1f);
		animator.SetFloat("mergi",0f);
		animator.SetFloat("musti",0f);
		animator.SetFloat("cazi",0f);
	}
	
	void walk()
	{
		animator.speed = vitA;
		animator.SetFloat("stai",0f);
		animator.SetFloat("mergi",1f);
		animator.SetFloat("musti",0f);
		animator.SetFloat("cazi",0f);
	}
	
	void bite()
	{
		animator.speed = vitA;
		animator.SetFloat("stai",0f);
		animator.SetFloat("mergi",0f);
		animator.SetFloat("musti",1f);
		animator.SetFloat("cazi",0f);
	}
	
	void die()
	{
		animator.speed = vitA;
		animator.SetFloat("stai",0f);
		animator.SetFloat("mergi",0f);
		animator.SetFloat("musti",0f);
		animator.SetFloat("cazi",1f);
	}
		
	void showHelpers()
	{
		Debug.DrawRay(transform.position, transform.forward * 4, Color.blue);
		if(catre==0)
		{
			Debug.DrawLine(transform.position,target.transform.position, Color.green);	
		}
		if(catre==1)
		{
			Debug.DrawLine(transform.position,hitInfo.point, Color.red);
		}		
	}
	
	void rotatia()
	{
		if(spre==0)
		{
			// Slerp by 0.1 covers a tenth of the remaining turn each frame, so the heading eases
			// round over several frames.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lDirection), 0.1f);
		}
		if(spre==1)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dirLookEgo) * Quaternion.Euler(0, fake*90, 0), 0.1f);
		}			
	}
	
	void avansul()
	{
		// Drive is forward times 2*speedE on the ground plane, minus horizontal velocity times 80;
		// with speedE 80 they balance near 2 units per second, and with speedE 0 only the braking
		// term remains.
		dirWalk = new Vector3(transform.forward.x * 2 * speedE, 0, transform.forward.z * 2 * speedE);		
		frecare.x = transform.parent.GetComponent<Rigidbody>().velocity.x * 80f;
		frecare.y = 0;
		frecare.z = transform.parent.GetComponent<Rigidbody>().velocity.z * 80f;		
		transform.parent.GetComponent<Rigidbody>().AddForce(dirWalk - frecare);			
	}
	
	void inteligenta()
	{
			
		setAction = setAction - 1;
		
		distance = Vector3.Distance(transform.position, target.transform.position);		
		// Copies the steering yaw onto the CapsuleAnim sibling so the visible model turns with
		// this object.
		tobs.transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y,0);	 		
		dirLookEgo = target.transform.position - transform.parent.position ;		
		lDirection = Quaternion.Euler(new Vector3(0,angle,0)) * Vector3.forward;
		
		// Within 1 unit it bites and stops; farther away, idle or walk follows the speed chosen at
		// the last decision.
		if(distance <= biteDist) {bite(); speedE=0f;}
		
			if(distance > biteDist) 
			{
				if(speedE == 0f) {idle();}
				if(speedE !=0f) {walk();}
			}
	
		
		if(setAction <= 0)
		{		
			
		// The ray starts at this object but is aimed along the offset from the parent; if nothing
		// is hit within 200 units, catre keeps its last value.
		if(Physics.Raycast(transform.position, dirLookEgo, out hitInfo, 200) && hitInfo.collider) 
			{
				if(hitInfo.collider.name != "Capsule")
				{
					catre=0;
					
				}
				if(hitInfo.collider.name == "Capsule")
				{				
					catre=1;
				}
			}
			
			if(catre == 0)
			{
				if(ffg1.inPush == 0f)
				{
					spre=0;
					// Integer Random.Range excludes its top value, so the turn is -120 to 119
					// degrees, added to the running angle.
					angleAdd = Random.Range(-120,120);
					angle = angle + angleAdd;	
					speedE = vit;
				}
				if(ffg1.inPush == 1f)
				{
					spre = 0;
					angle = angle + 180;
					speedE = vit;
				}
			}
			if(catre == 1)
			{				
				if(ffg1.inPush == 0f)
				{
					spre=1;
					// Draws 1 to 9; 4 and 5 make it stand facing the target (2 chances in 9), and
					// the rest chase at vit.
					nameFake = Random.Range(1,10);
					if(nameFake == 1) {fake=0; speedE=vit;}
					if(nameFake == 2) {fake=0; speedE=vit;}
					if(nameFake == 3) {fake=0; speedE=vit;}
					if(nameFake == 4) {fake=0; speedE=0f;}
					if(nameFake == 5) {fake=0; speedE=0f;}
					if(nameFake == 6) {fake=0; speedE=vit;}
					if(nameFake == 7) {fake=0; speedE=vit;}
					if(nameFake == 8) {fake=0; speedE=vit;}
					if(nameFake == 9) {fake=0; speedE=vit;}
					
				}
				if(ffg1.inPush == 1f)
				{
					spre=1;
					fake=0;
					speedE = vit;
				}
			}
			setAction = intervalAction;
		}

	}
	
	
	
	// Update is called once per frame
	void Update () {
		
		avansul();

		// avansul already ran this frame, so the zero speed turns its force into pure braking from
		// the next frame.
		if(scorul.pause ==1)
		{
			idle();
			speedE =0;
		}
		
		if(scorul.pause==0)
		{
			inteligenta();
			rotatia();
		}
		
	}
}
