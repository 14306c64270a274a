/*
 * Moves one enemy by pushing its parent Rigidbody and drives its model's Animator through four
 * blend floats. Each frame Update applies thrust along the current facing. Unless the shared react
 * object reports pause, inteligenta then picks an animation from the distance to the object named
 * "Capsule", and rotatia turns toward the chosen heading. Every 41 to 80 frames inteligenta makes
 * a new move decision. The chosen angle, spre, catre and speedE persist between decisions, so
 * steering and thrust keep following the last choice.
 */
using UnityEngine;

public class enn_ghost_move : MonoBehaviour
{
	private GameObject target;
	private Vector3 dirWalk;
	private Vector3 dirLookEgo;
	private float speedE;
	private Vector3 frecare;
	private float distance;
	/// <summary>
	/// Frames left until the next decision, reloaded from intervalAction, which Start draws as 80
	/// minus Random.Range(0, 40): a value from 41 to 80, so enemies decide out of step.
	/// </summary>
	private int setAction;
	private int intervalAction;
	private env_contact ffg1;
	private int angle;
	private int angleAdd;
	private Vector3 lDirection;
	private int cecul;
	/// <summary>
	/// 1 when the last line-of-sight ray first hit a collider named "Capsule", 0 when it hit
	/// anything else; a ray that hits nothing leaves it unchanged.
	/// </summary>
	private int catre;
	/// <summary>
	/// 0 steers by the wandering heading in angle, 1 turns to face the player.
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
		vit = 70f;
		vitA = 1f;
		biteDist = 1f;
		animator = transform.parent.Find ("CapsuleAnim").transform.Find ("micro_skeleton_tom_mobile").GetComponent<Animator> ();
		scorul = GameObject.Find ("points").GetComponent<react> ();
	}
	//animator
	void idle ()
	{
		// One-hot blend: sets its own float to 1 and the other three to 0, with playback speed
		// vitA; walk, bite and die follow the same pattern.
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
	/// Scene-view debug lines: a 4-unit blue ray along the facing, plus a green line to the player
	/// when catre is 0 or a red line to the last ray hit when catre is 1.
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
			// Each frame covers 10% of the remaining arc toward the target rotation, so turns ease
			// in rather than snap.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (lDirection), 0.1f);
		}
		if (spre == 1) {
			// fake scales a 90-degree yaw offset, but every branch that sets spre to 1 also sets
			// fake to 0, so the enemy faces the player directly.
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (dirLookEgo) * Quaternion.Euler (0f, fake * 90f, 0f), 0.1f);
		}
	}
	
	void avansul ()
	{
		// Horizontal thrust minus damping proportional to horizontal velocity; they cancel when
		// 2*speedE equals 40*speed, so with speedE 70 the body settles near 3.5 units per second
		// whatever its mass, and with speedE 0 only damping acts, bringing it to rest.
		dirWalk = new Vector3 (transform.forward.x * 2f * speedE, 0f, transform.forward.z * 2f * speedE);
		frecare.x = transform.parent.GetComponent<Rigidbody> ().velocity.x * 40f;
		frecare.y = 0f;
		frecare.z = transform.parent.GetComponent<Rigidbody> ().velocity.z * 40f;
		transform.parent.GetComponent<Rigidbody> ().AddForce (dirWalk - frecare);
	}
	
	void inteligenta ()
	{
		setAction = setAction - 1;
		distance = Vector3.Distance (transform.position, target.transform.position);		
		// Copies this object's local yaw onto the animated model so the visible body turns with
		// the steering transform.
		tobs.transform.localEulerAngles = new Vector3 (0f, transform.localEulerAngles.y, 0f);
		dirLookEgo = target.transform.position - transform.parent.position;
		lDirection = Quaternion.Euler (new Vector3 (0f, angle, 0f)) * Vector3.forward;

		// Bite range zeroes speedE, which stays zero until the next decision, so after the player
		// steps away the enemy shows idle, not walk, until then.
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

			// Line-of-sight test along the direction to the player, up to 200 units.
			if (Physics.Raycast (transform.position, dirLookEgo, out hitInfo, 200f) && hitInfo.collider) {
				if (hitInfo.collider.name != "Capsule") {
					catre = 0;
				}
				if (hitInfo.collider.name == "Capsule") {
					catre = 1;
				}
			}
			// Without sight it wanders: angle turns by a random -120 to 119 degrees, or by 180
			// while the env_contact child reports inPush 1; inPush values other than 0 and 1
			// change nothing.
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
					// Random.Range(1, 10) yields 1 to 9; only 4 and 5 stop the enemy, so with
					// sight it holds still on 2 of 9 decisions and advances on the other 7.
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
		// Thrust runs before the pause check, so on the first paused frame the previous speedE
		// still pushes once; after that speedE is 0 and only damping acts.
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
