/*
 * Drives a dragon enemy by pushing its parent's Rigidbody, with choices made on a countdown of
 * frames. Each unpaused frame, Update checks whether the enS child is aimed at the Capsule,
 * inteligenta updates the heading, and rotatia turns toward it. When the countdown runs out, a
 * raycast toward the Capsule picks the mode: with a clear line the dragon faces the player and may
 * shoot, otherwise it wanders by a random angle, or reverses while coll1 reports inPush.
 */
using UnityEngine;
public class enn_dragon_move : MonoBehaviour
{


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

	float biteDist;

	float vitA;
	GameObject tobs;

Animator animator;
public react scorul;
public int sh;
public RaycastHit hitShoot;
public GameObject prefabBullet;
public GameObject origLansare;
public float shootForce;

public sunete snt;


void Start ()
	{

	ffg1=transform.Find("coll1").GetComponent<env_contact>();

	tobs=transform.parent.Find("CapsuleAnim").gameObject;

	target=GameObject.Find("Capsule");
	// Random.Range with int bounds excludes 40, so intervalAction is 41 to 80 frames, which
	// staggers dragons that start together.
	intarz=UnityEngine.Random.Range(0,40);
	intervalAction=80-intarz;
	setAction=intervalAction;
	vit=40;
	vitA=0.6f;
	biteDist=1;

	scorul=GameObject.Find("points").GetComponent<react>();

	prefabBullet = Resources.Load("bullet_dragon", typeof(GameObject)) as GameObject;//incarca prefabul de gloante:
	origLansare=GameObject.Find("enS");//originea vectorilor glonteake;


	snt=GameObject.Find("sounder").GetComponent<sunete>();






}
void idle()
{

}
void walk()
{

}
void bite()
{

}
void die() {

}
void showHelpers() {

Debug.DrawRay(transform.position, transform.forward * 4,Color.blue);

if (catre==0) {Debug.DrawLine (transform.position, target.transform.position, Color.green);}//la target


if (catre==1) {Debug.DrawLine (transform.position, hitInfo.point, Color.red);}//la fake



}



void rotatia() {

	if (spre ==0) {//la target
	transform.rotation= Quaternion.Slerp
	(

	transform.rotation,
	Quaternion.LookRotation(lDirection),
	0.1f

	);}

	if (spre ==1) {//la fake
	transform.rotation=Quaternion.Slerp
	(
	transform.rotation,
	Quaternion.LookRotation(dirLookEgo) *Quaternion.Euler(0, fake*90, 0) ,
	0.1f
	);}
}




void avansul() {

// The applied force is forward drive minus 40 times velocity, a drag term. Speed settles where
// 4*speedE equals 40*v, so speedE at vit=40 with a level forward gives about 4 units per second,
// and speedE 0 only brakes.
dirWalk=new Vector3(transform.forward.x*4*speedE,0,transform.forward.z*4*speedE);




frecare.x = transform.parent.GetComponent<Rigidbody>().velocity.x*40; frecare.y = 0;
frecare.z = transform.parent.GetComponent<Rigidbody>().velocity.z*40;

transform.parent.GetComponent<Rigidbody>().AddForce((dirWalk-frecare));




}


void inteligenta() {
setAction=setAction-1;

distance=Vector3.Distance(transform.position, target.transform.position);
tobs.transform.localEulerAngles=new Vector3(0,transform.localEulerAngles.y,0);

dirLookEgo=target.transform.position-transform.parent.position;

// angle accumulates, so each random turn adds to the previous ones and this wander heading drifts
// over time.
lDirection=Quaternion.Euler(new Vector3(0, angle, 0)) * Vector3.forward ;



if (distance<=biteDist)
	{

		bite();
		speedE=0;
	}

	if (distance>biteDist)
	{
		if(speedE==0) {
		idle();}
		if(speedE!=0) {
		walk();}

	}




	if (setAction<= 0)
	{



// catre becomes 1 only when the first collider hit toward the Capsule is the Capsule itself, that
// is, a clear line. A miss within 200 units keeps the previous value.
if(Physics.Raycast(transform.position, dirLookEgo, out hitInfo, 200))
			if(hitInfo.collider!=null) {

			if(hitInfo.collider.name!="Capsule") {

			catre=0;}
			if(hitInfo.collider.name=="Capsule") {
			catre=1;}

			}




		if(catre==0) //catre target

		{
				if(ffg1.inPush==0) {
					spre=0;

				angleAdd=UnityEngine.Random.Range(-120, 120);

				angle=angle+angleAdd;
				speedE=vit;//la target
				}
				if(ffg1.inPush==1) {
					spre=0;

				// While inPush is 1, the heading flips 180 degrees instead of taking a random
				// turn.
				angle=angle+180;

				speedE=vit;//la target
				}



		}




		if(catre==1) //fake
        	{
				if(ffg1.inPush==0) {
				spre=1;
				// Random.Range(1,10) gives 1 to 9. With sh at 1, the dragon shoots on seven of the
				// nine values, skipping 4 and 5, and stops moving in every case.
				nameFake =UnityEngine.Random.Range(1, 10);

				if (sh==1) {
					if(nameFake ==1) { fake=0; speedE=0;	gloanteGenerator();}
					if(nameFake ==2) { fake=0; speedE=0;	gloanteGenerator();	}
					if(nameFake ==3) { fake=0; speedE=0;	gloanteGenerator();	}
					if(nameFake ==4) { fake=0; speedE=0;				}
					if(nameFake ==5) { fake=0; speedE=0;				}
					if(nameFake ==6) { fake=0; speedE=0;	gloanteGenerator();	}
					if(nameFake ==7) { fake=0; speedE=0;	gloanteGenerator();	}
					if(nameFake ==8) { fake=0; speedE=0;	gloanteGenerator();	}
					if(nameFake ==9) { fake=0; speedE=0;	gloanteGenerator();	}
				}


				if (sh==0) {
					if(nameFake ==1) { fake=0; speedE=0;				}
					if(nameFake ==2) { fake=0; speedE=0;				}
					if(nameFake ==3) { fake=0; speedE=0;				}
					if(nameFake ==4) { fake=0; speedE=0;				}
					if(nameFake ==5) { fake=0; speedE=0;				}
					if(nameFake ==6) { fake=0; speedE=0;				}
					if(nameFake ==7) { fake=0; speedE=0;				}
					if(nameFake ==8) { fake=0; speedE=0;				}
					if(nameFake ==9) { fake=0; speedE=0;				}


				}

				}

				if(ffg1.inPush==1) {
					spre=1;					fake=0;speedE=vit;//la targe;

				}



      		  }

		setAction=intervalAction;
	}


}



/// <summary>
/// The bullet spawns at the enS child, gets a single force of 500 along its forward, and is
/// destroyed after 4.5 seconds.
/// </summary>
public void gloanteGenerator() {

					snt.trage_02();




					GameObject bulletRight;
					bulletRight = Instantiate(prefabBullet, transform.Find("enS").transform.position, transform.Find("enS").transform.rotation);

					shootForce=500;

					bulletRight.GetComponent<Rigidbody>().mass=1f;//masa gloantelor

					bulletRight.GetComponent<Rigidbody>().AddForce(transform.Find("enS").transform.forward*shootForce);




					Destroy(bulletRight, 4.5f);//criterial autodistrugerii a gloantei


}





void Update ()

	{
// This runs before the pause check, so on the first paused frame the old speedE still drives, and
// later paused frames only brake.
avansul();//se cheama si cand e pausa
	if (scorul.pause==1) {
	idle ();
	speedE=0;
	}


	if (scorul.pause==0) {

		// sh records whether the first hit of the enS forward ray within 2000 units is the
		// Capsule. inteligenta reads it to decide whether to shoot.
		if(Physics.Raycast(transform.Find("enS").transform.position,
		transform.Find("enS").transform.forward, out hitShoot, 2000))
		if(hitShoot.collider!=null) {
		if(hitShoot.collider.name!="Capsule") {
		sh=0;}
		if(hitShoot.collider.name=="Capsule") {
		sh=1;}
		}









	inteligenta();

	rotatia();

	}



	}
}
