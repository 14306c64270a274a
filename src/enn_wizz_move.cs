/*
 * Steers a ranged enemy with the same Rigidbody drive and countdown-driven decisions as the small
 * melee enemy. It uses speed 40, force factor 4, a fixed 60-frame interval and the micro_druid
 * animator. Each unpaused frame, Update first casts a ray from the child enS along its forward and
 * sets sh when that ray hits Capsule. Then, at a decision where the target is in sight and nothing
 * is touching, the enemy always halts and fires through gloanteGenerator in 7 of 9 draws if sh is
 * 1.
 */
using UnityEngine;

public class enn_wizz_move : MonoBehaviour {
	
	GameObject target;
	Vector3 dirWalk;
	Vector3 dirLookEgo;

	float speedE;
	Vector3 frecare;

	float distance;
	int setAction;
	env_contact ffg1;

	int angle;
	int angleAdd;
	Vector3 lDirection;
	
	int catre;
	int spre;
	int fake;
	int nameFake;
	RaycastHit hitInfo;
	public react scorul;
	private int pause;
	GameObject tobs;
	
	int onceAvoid;
	private float vit;
	private float vitA;
	private float biteDist;
	private Animator animator;

	/// <summary>
	/// 1 if the enS ray last hit Capsule, 0 if it hit anything else; unchanged when it hits
	/// nothing.
	/// </summary>
	private int sh;
	private RaycastHit hitShoot;
	private GameObject prefabBullet;
	private GameObject origLansare;
	private float shootForce;
	
	public sunete snt;
	
	
	// Use this for initialization
	
	void Start () {

		
		ffg1 = transform.Find ("coll1").GetComponent<env_contact>();
		tobs = transform.parent.Find ("CapsuleAnim").gameObject;
		
		target = GameObject.Find("Capsule");
		
		scorul = GameObject.Find("points").GetComponent<react>();
		
		vit = 40f;
		vitA = 0.6f;
		biteDist = 1f;
		animator = transform.parent.Find ("CapsuleAnim").transform.Find ("micro_druid").GetComponent<Animator>();
		
		prefabBullet = (GameObject)Resources.Load ("bullet_wizz", typeof(GameObject));
		// GameObject.Find searches the whole scene; gloanteGenerator uses this object's own enS
		// child instead.
		origLansare = GameObject.Find ("enS");
		
		snt = GameObject.Find ("sounder").GetComponent<sunete> ();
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
	
	void checkContact()
	{
		if(Physics.Raycast(transform.position, dirLookEgo, out hitInfo, 200) && hitInfo.collider) 
		{			
			// Like the decision raycast, but a hit on spadaContact also counts as seeing the
			// target.
			if(hitInfo.collider.name != "Capsule" && hitInfo.collider.name != "spadaContact")
			{
				catre=0;				
			}
			if(hitInfo.collider.name == "Capsule" || hitInfo.collider.name == "spadaContact")
			{				
				catre=1;
			}
		}		
	}
	
	void rotatia()
	{
		if(spre==0)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lDirection), 0.1f);
		}
		if(spre==1)
		{
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dirLookEgo) * Quaternion.Euler(0, fake*90, 0), 0.1f);
		}			
	}
	
	void avansul()
	{
		// Factor 4 with speed 40 gives the same drive of 160 per unit of forward as the melee
		// enemy, so with drag 80 it also settles near 2 units per second.
		dirWalk = new Vector3(transform.forward.x * 4 * speedE, 0, transform.forward.z * 4 * speedE);		
		frecare.x = transform.parent.GetComponent<Rigidbody>().velocity.x * 80f;
		frecare.y = 0;
		frecare.z = transform.parent.GetComponent<Rigidbody>().velocity.z * 80f;		
		transform.parent.GetComponent<Rigidbody>().AddForce(dirWalk - frecare);			
	}
	
	void inteligenta()
	{
			
		setAction = setAction - 1;
		
		distance = Vector3.Distance(transform.position, target.transform.position);		
		tobs.transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y,0); 										
		dirLookEgo = target.transform.position - transform.parent.position ;		
		lDirection = Quaternion.Euler(new Vector3(0,angle,0)) * Vector3.forward;
		
		// Within 1 unit it plays idle and stops; farther away, zero speed plays the musti state
		// and any other speed plays walk.
		if(distance <= biteDist) {idle(); speedE=0f;}
		
			if(distance > biteDist) 
			{
				if(speedE == 0f) {bite();}
				if(speedE !=0f) {walk();}
			}
	
		
		if(setAction <= 0)
		{		
			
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
					// The turn is -120 to 119 degrees, since the integer top bound is excluded.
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
					// Every draw sets speed 0, so a visible target always stops it; with sh 1, all
					// draws except 4 and 5 fire one bullet.
					nameFake = Random.Range(1,10);
					if(sh == 1)
					{
					if(nameFake == 1) {fake=0; speedE = 0; gloanteGenerator();}
					if(nameFake == 2) {fake=0; speedE = 0; gloanteGenerator();}
					if(nameFake == 3) {fake=0; speedE = 0; gloanteGenerator();}
					if(nameFake == 4) {fake=0; speedE = 0;}
					if(nameFake == 5) {fake=0; speedE = 0;}
					if(nameFake == 6) {fake=0; speedE = 0; gloanteGenerator();}
					if(nameFake == 7) {fake=0; speedE = 0; gloanteGenerator();}
					if(nameFake == 8) {fake=0; speedE = 0; gloanteGenerator();}
					if(nameFake == 9) {fake=0; speedE = 0; gloanteGenerator();}}
					if(sh == 0)
					{
					if(nameFake == 1) {fake=0; speedE = 0;}
					if(nameFake == 2) {fake=0; speedE = 0;}
					if(nameFake == 3) {fake=0; speedE = 0;}
					if(nameFake == 4) {fake=0; speedE = 0;}
					if(nameFake == 5) {fake=0; speedE = 0;}
					if(nameFake == 6) {fake=0; speedE = 0;}
					if(nameFake == 7) {fake=0; speedE = 0;}
					if(nameFake == 8) {fake=0; speedE = 0;}
					if(nameFake == 9) {fake=0; speedE = 0;}}
					
				}
				// Contact overrides the stop: it faces the target and moves at full speed.
				if(ffg1.inPush == 1f)
				{
					spre=1;
					fake=0;
					speedE = vit;
				}
			}
			// setAction starts at 0, so the first Update decides at once; after that it decides
			// every 60 frames.
			setAction = 60;
		}

	}

	
	public void gloanteGenerator() 
	{
		snt.trage_02();
		// Spawns at enS with its rotation, sets mass 1, applies a force of 1000 along enS forward,
		// and removes the bullet after 4.5 seconds.
		GameObject projectileB = Instantiate(prefabBullet,transform.Find("enS").transform.position, transform.Find("enS").transform.rotation);
		shootForce=1000;
		projectileB.GetComponent<Rigidbody>().mass = 1f;
		projectileB.GetComponent<Rigidbody> ().AddForce (transform.Find ("enS").transform.forward * shootForce);
		Destroy(projectileB, 4.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
		avansul();

		if(scorul.pause ==1)
		{
			idle();
			speedE =0;
		}
		
		if(scorul.pause==0)
		{
			// Checked before inteligenta so that sh is current when a decision fires; the ray
			// reaches 2000 units.
			if(Physics.Raycast(transform.Find ("enS").transform.position, transform.Find ("enS").transform.forward, out hitShoot, 2000) && hitShoot.collider) 
			{
			if(hitShoot.collider.name != "Capsule")
			{
			sh =0;				
			}
			if(hitShoot.collider.name == "Capsule"){sh =1;}
			}
			inteligenta();
			rotatia();
		}
		
	}
}
