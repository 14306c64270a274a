/*
 * Moves one enemy by pushing its parent Rigidbody and drives its model's Animator through four
 * blend floats. Each frame Update applies thrust along the current facing. Unless the shared react
 * object reports pause, inteligenta then picks an animation from the distance to the object named
 * "Capsule", and rotatia turns toward the chosen heading. Every 41 to 80 frames inteligenta makes
 * a new move decision. The chosen angle, spre, catre and speedE persist between decisions.
 */
using UnityEngine;

public class enn_guards_move : MonoBehaviour
{
	private GameObject target;
	private Vector3 dirWalk;
	private Vector3 dirLookEgo;
	private float speedE;
	private Vector3 frecare;
	private float distance;
	/// <summary>
	/// Frames left until the next decision, reloaded from intervalAction, which Start sets to 80
	/// minus Random.Range(0, 40): 41 to 80 frames.
	/// </summary>
	private int setAction;
	private int intervalAction;
	private env_contact ffg1;
	private int angle;
	private int angleAdd;
	private Vector3 lDirection;
	private int cecul;
	/// <summary>
	/// 1 when the last sight ray first hit a collider named "Capsule", 0 for any other hit; a ray
	/// that hits nothing leaves it unchanged.
	/// </summary>
	private int catre;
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
	public react scorul;
	
	void Start ()
	{
		pause = 0;
		ffg1 = transform.Find ("coll1").GetComponent<env_contact> ();
		tobs = transform.parent.Find ("CapsuleAnim").gameObject;
		target = GameObject.Find ("Capsule");
		intarz = Random.Range (0, 40);
		intervalAction = 80 - intarz;
		setAction = intervalAction;
		vit = 60f;
		vitA = 0.6f;
		biteDist = 1.5f;
		animator = transform.parent.Find ("CapsuleAnim").transform.Find ("micro_knight_mobile").GetComponent<Animator> ();
		scorul = GameObject.Find ("points").GetComponent<react> ();
	}
	//animator
	void idle ()
	{
		// One-hot blend at playback speed vitA (0.6 here); walk, bite and die set their own float
		// the same way.
		animator.speed = vitA;
		animator.SetFloat ("stai", 1f);
		animator.SetFloat ("mergi", 0f);
		animator.SetFloat ("musti", 0f);
		animator.SetFloat ("cazi", 0f);
	}
	
	
	void walk ()
	{
		animator.speed = vitA;
		animator.SetFloat ("stai", 0f);
		animator.SetFloat ("mergi", 1f);
		animator.SetFloat ("musti", 0f);
		animator.SetFloat ("cazi", 0f);
	}
	
	void bite ()
	{
		animator.speed = vitA;
		animator.SetFloat ("stai", 0f);
		animator.SetFloat ("mergi", 0f);
		animator.SetFloat ("musti", 1f);
		animator.SetFloat ("cazi", 0f);
	}
	
	void die ()
	{
		animator.speed = vitA;
		animator.SetFloat ("stai", 0f);
		animator.SetFloat ("mergi", 0f);
		animator.SetFloat ("musti", 0f);
		animator.SetFloat ("cazi", 1f);
	}
	
	/// <summary>
	/// Debug lines: a blue 4-unit facing ray, plus green to the player when catre is 0 or red to
	/// the last ray hit when catre is 1.
	/// </summary>
	void showHelpers ()
	{
		Debug.DrawRay (transform.position, transform.forward * 4, Color.blue);
		if (catre == 0) {
			Debug.DrawLine (transform.position, target.transform.position, Color.green);
		}
		
		if (catre == 1) {
			Debug.DrawLine (transform.position, hitInfo.point, Color.red);
		}
	}
	
	void rotatia ()
	{
		if (spre == 0) {
			// Covers 10% of the remaining arc per frame toward the heading built from angle.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (lDirection), 0.1f);
		}
		if (spre == 1) {
			// fake is always 0 whenever spre is 1, so the 90-degree offset is identity and the
			// enemy faces the player.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (dirLookEgo) * Quaternion.Euler (0f, fake * 90f, 0f), 0.1f);
		}
	}
	
	void avansul ()
	{
		// Thrust of 4*speedE against damping of 80 times horizontal velocity balances at
		// speedE/20, so speedE 60 settles near 3 units per second; at speedE 0 only damping acts.
		dirWalk = new Vector3 (transform.forward.x * 4f * speedE, 0f, transform.forward.z * 4f * speedE);
		frecare.x = transform.parent.GetComponent<Rigidbody> ().velocity.x * 80f;
		frecare.y = 0f;
		frecare.z = transform.parent.GetComponent<Rigidbody> ().velocity.z * 80f;
		transform.parent.GetComponent<Rigidbody> ().AddForce (dirWalk - frecare);
	}
	
	void inteligenta ()
	{
		setAction = setAction - 1;
		distance = Vector3.Distance (transform.position, target.transform.position);		
		// Keeps the animated model's yaw matched to this steering transform.
		tobs.transform.localEulerAngles = new Vector3 (0f, transform.localEulerAngles.y, 0f);
		dirLookEgo = target.transform.position - transform.parent.position;
		lDirection = Quaternion.Euler (new Vector3 (0f, angle, 0f)) * Vector3.forward;
		
		// Inside 1.5 units the enemy bites and stops; speedE stays 0 until the next decision, so
		// it idles, not walks, if the player steps away before then.
		if (distance <= biteDist) {
			bite ();
			speedE = 0f;
		}
		if (distance > biteDist) {
			if (speedE == 0f) {
				idle ();
			}
			if (speedE != 0f) {
				walk ();
			}
		}
		
		
		if (setAction <= 0) {
			
			if (Physics.Raycast (transform.position, dirLookEgo, out hitInfo, 200f) && hitInfo.collider) {
				if (hitInfo.collider.name != "Capsule") {
					catre = 0;
				}
				if (hitInfo.collider.name == "Capsule") {
					catre = 1;
				}
			}
			// Without sight it wanders: angle turns by a random -120 to 119 degrees, or by 180
			// while inPush is 1.
			if (catre == 0) {
				if (ffg1.inPush == 0f) {
					spre = 0;
					angleAdd = Random.Range (-120, 120);
					angle = angle + angleAdd;
					speedE = vit;
				}
				if (ffg1.inPush == 1f) {
					spre = 0;
					angle = angle + 180;
					speedE = vit;
				}
			}
			if (catre == 1) {
				if (ffg1.inPush == 0f) {					
					spre = 1;
					// Random.Range(1, 10) yields 1 to 9; 4 and 5 hold the enemy still, so it stops
					// on 2 of 9 decisions.
					nameFake = Random.Range (1, 10);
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
						speedE = 0f;
					}
					if (nameFake == 5) {
						fake = 0;
						speedE = 0f;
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
				if (ffg1.inPush == 1f) {
					spre = 1;
					fake = 0;
					speedE = vit;
				}
			}
			setAction = intervalAction;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Thrust runs before the pause check, so the first paused frame still pushes with the
		// previous speedE.
		avansul ();
		if (scorul.pause == 1) {
			idle ();
			speedE = 0f; 
		}
		if (scorul.pause == 0) {
			inteligenta ();
			rotatia ();
			
		}
	}
}
