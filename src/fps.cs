/*
 * Runs a player character each frame. It reads keyboard and mouse input, picks one-hot animator
 * states, pushes a physics capsule with forces, switches and fires weapons, and plays a looping
 * run sound. Start finds scene objects by name and sets which weapon cycle is allowed from the
 * loaded level's name. Update calls hit and keys_accessing every frame, and only while
 * scorul.pause is 0 it calls keys, mouse, ground_sound, weapons_change, shoot and orientare, in
 * that order. The input methods only set state fields that the other methods read, so a key press
 * made in keys reaches hit on the next frame. Whether the character is grounded is read from
 * dfg.inContact as 0 or 1.
 */
using UnityEngine;
using System.Collections;

public class fps : MonoBehaviour {

	public Animator animator;
	public Animator animatorLegs;
	public float rotY;
	public float eotY;
	public float rotZ;
	public float speedX;
	public float sdZ;
	/// <summary>
	/// When either is 1, orientare takes its angles from the absolute mouse position plus an offset
	/// instead of adding mouse deltas.
	/// </summary>
	public float trage;
	public float trageS;
	/// <summary>
	/// pdaX adds up the horizontal mouse deltas, times 4, with no limit; pdaY is clamped to the
	/// range -70 to 20.
	/// </summary>
	public float pdaX;
	public float pdaY;
	/// <summary>
	/// World-space push for the capsule, made by turning speedX and sdZ by rotY in orientare.
	/// </summary>
	public Vector3 dirE;
	private float sn;
	private float cs;
	private float k;
	private float m;
	public float sx;
	public float sy;
	public float sz;
	public GameObject player;
	public GameObject capsula;
	public GameObject directia;
	public GameObject c3;
	public GameObject egos;
	public GameObject spada;
	public float distCam;
	public float courrentSpeed;
	public GameObject cont2;
	public Trg dfg;
	public Prg ffg;
	/// <summary>
	/// Set to 1, 0 or -1 by keys; speedDir turns it into speedX.
	/// </summary>
	private float fata;
	/// <summary>
	/// Set to 1 for a, Left or Q, -1 for d or Right, and 0 on release.
	/// </summary>
	private float lateral;

	public float gx;
	public float gy;
	public float gz;
	public int controlul;
	public float rfg;
	/// <summary>
	/// Multiplies the horizontal damping in orientare: 1 when grounded, 2 in the air.
	/// </summary>
	public float inVant;
	/// <summary>
	/// Melee state. mouse sets it to 1 to start a swing, and hit sets it back to 0 when lovUnic
	/// runs out. mouse treats 2 like 0 when starting a swing and clears 2 to 0 on release.
	/// </summary>
	public int loveste;
	/// <summary>
	/// Frame countdown for one swing, 50 at rest. hit lowers it once per frame while loveste is 1.
	/// </summary>
	public int lovUnic;
	/// <summary>
	/// Random 2, 3 or 4, used by hit to pick the swing animation and sound.
	/// </summary>
	public int misc;
	public int lovitura;
	/// <summary>
	/// Edge latches: a held mouse button or Space triggers once until it is released.
	/// </summary>
	public bool unicM;
	public bool unicK;
	public float xB;
	public float zB;
	public float xC;
	public float zC;
	public int poz;
	public counting ctg;
	public int nivJucatAcum;
	public logo niveluri;
	public int nrEnn;
	public int tmin;
	public float posRez_a;
	public float posRez_f;
	public int onceLK;
	public int mortal;
	public react scorul;

	private GameObject stars2;
	/// <summary>
	/// Limits the trail spawn and hit sound to one per swing; it is cleared once lovUnic reaches
	/// 10.
	/// </summary>
	public int onceT;
	private GameObject st2;
	public int once_one;

	public sunete snt;
	/// <summary>
	/// Latch so the run loop restarts only once per grounded running stretch.
	/// </summary>
	public int onS;
	public int onD;
	public int ctct;
	public int cnn;
	/// <summary>
	/// 1 when hit picked a running animation, 0 when standing; read by ground_sound.
	/// </summary>
	public int pasi;
	
	public AudioClip runClip;

	public GameObject prefabBullet;

	public float shootForce;
	/// <summary>
	/// Frames left until the next bullet; a new press sets it to 0, so the first shot is immediate.
	/// </summary>
	public int far;

	/// <summary>
	/// 1 while the fire button is held with the gun (armaCurent 1) and ammo is left.
	/// </summary>
	public int gunshoot;

	/// <summary>
	/// Index 0 to 3 of the active weapon object arma0 to arma3; 1 is the gun that fires bullets.
	/// </summary>
	public int armaCurent;
	/// <summary>
	/// Chooses the right-click weapon cycle in mouse. Start sets it, and running out of nivelLaser
	/// forces it to 12.
	/// </summary>
	public int levGun;
	/// <summary>
	/// Keeps one right-click press to one step of the cycle; cleared on release.
	/// </summary>
	public int change;

	public GameObject arma0;
	public GameObject arma1;
	public GameObject arma2;
    public GameObject arma3;
	public GameObject cap1;
	public GameObject cap2;

	public int nrGloante;

	public float nivelGloante;
	/// <summary>
	/// Starts at 1000 and drops by scadePutere each frame. Only weapon 2 drains it, so it lasts
	/// about 16.7 s at the 60 fps target.
	/// </summary>
	public float nivelLaser;
	public float scadePutere;

	/// <summary>
	/// Sign (+1 or -1) of the sideways offset of colim, the object bullets spawn from.
	/// </summary>
	public int rectMuze;

	public GameObject colim;
	public float col_a;
	public float col_b;
	public float col_c;

	public int readyShoot;

	public float camini;

	public GameObject umbraHero;

	public float mute;

	public float runGame;

	public int mute1;

	/// <summary>
	/// Alternates between 0 and 1 through changePause and is copied to scorul.pause.
	/// </summary>
	public int pause;

	/// <summary>
	/// The object's starting x angle; rotZ eases toward it.
	/// </summary>
	public float camRot;

    public ParticleSystem die;
    public int onceV;
	private ParticleSystem stars3;

	public int first_pick;

	public int scn;
	public int fl;
	public int asn;

	public GameObject cortina;

	public MainMenu fade;
	
	public RectTransform slideCortina;

	/// <summary>
	/// Every GameObject.Find below needs an object with exactly that name in the scene. A missing
	/// one returns null, and the GetComponent or transform call after it throws.
	/// </summary>
	void Start () {

		controlul = 0;
		unicM = true;
		unicK = true;
		lovitura = 60;
		lovUnic = 50; 
		lateral = 0;
		loveste = 0; 
		poz = 1;
		far = 0;
		gunshoot = 0;
		nrGloante = 100;
		fl = 2;
		umbraHero = GameObject.Find ("plane_umbra");
		animator = GameObject.Find ("bulearca").GetComponent <Animator> ();
		animator.speed = 1.4f;
		player = GameObject.Find ("Camera");
		capsula = GameObject.Find ("Capsule");
		c3 = GameObject.Find ("cont3");
		dfg = GameObject.Find ("SenseB").GetComponent <Trg> ();
		ffg = GameObject.Find ("SenseF").GetComponent <Prg> ();
		spada = GameObject.Find ("spadaContact");
		ctg = GameObject.Find ("morti").GetComponent <counting> ();
		colim = GameObject.Find ("SenseF");
		// Keeps the starting local position of SenseF; hit later rewrites only its x.
		col_a = colim.transform.localPosition.x;
		col_b = colim.transform.localPosition.y;
		col_c = colim.transform.localPosition.z;
		prefabBullet = (GameObject)Resources.Load("bullet_ego", typeof(GameObject));
		distCam = player.transform.position.z;
		camini = distCam;
		nivelLaser = 1000f;
		scorul = GameObject.Find("points").GetComponent <react> ();
		niveluri = GameObject.Find ("logo").GetComponent <logo> ();
		stars2 = GameObject.Find ("urma");
		snt = GameObject.Find ("sounder").GetComponent <sunete> ();
		arma0 = GameObject.Find ("Medieval_Scimitar");
		arma1 = GameObject.Find ("magicShoot");
		arma2 = GameObject.Find ("laser_sword");
        arma3 = GameObject.Find("War_Hammer_ego");
		cap1 = GameObject.Find ("Pl2_cap_1");
		cap2 = GameObject.Find ("Pl2_cap_2");
		once_one = 0;
		// Starts the run clip looping but silent; ground_sound restarts it at volume 0.2 when
		// running begins.
		GetComponent<AudioSource>().clip = runClip;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().volume = 0.0f;
		// The level name sets levGun and scorul.niv. A level not listed keeps whatever levGun
		// already held.
		if (Application.loadedLevelName == "scena_01") {
			levGun = 1;
			scorul.niv = 2;
		}
		if (Application.loadedLevelName == "scena_02") {
			levGun = 11;
			scorul.niv = 3;
		}
		if (Application.loadedLevelName == "scena_03") {
			levGun = 12;  
			scorul.niv = 4;
		}
		if (Application.loadedLevelName == "scena_04") {
			levGun = 12;  
			scorul.niv = 5;
		}
		if (Application.loadedLevelName == "scena_05") {
			levGun = 13;  
			scorul.niv = 6;
		}
		if (Application.loadedLevelName == "scena_06") {
			levGun = 13;  
			scorul.niv = 7;
		}
		if (Application.loadedLevelName == "scena_07") {
			levGun = 13;  
			scorul.niv = 8;
		}
		if (Application.loadedLevelName == "scena_08") {
			levGun = 13;  
			scorul.niv = 9;
		}
		armaCurent = 0;
		mute = 1;
		runGame = 1;
		// Spawns the particle system from the lines prefab at dfg's position and removes it after
		// 20 s.
		GameObject starsPrefab3 = (GameObject)Resources.Load("lines", typeof(GameObject));
		stars3 = starsPrefab3.GetComponent<ParticleSystem>();
		ParticleSystem cur = Instantiate (stars3, dfg.transform.position, transform.rotation);
		Destroy(cur.gameObject, 20.0f);
		camRot = transform.eulerAngles.x;
		rotY = 180;
		rotZ = 45;
		fade = GameObject.Find ("Camera").GetComponent <MainMenu> ();
		cortina = GameObject.Find ("hallo");
		slideCortina = GameObject.Find ("hallo").GetComponent <RectTransform>();
		// Delay is 0.5 + (req.retain + 1) * 2 seconds: retain -1 gives 0.5 s and retain 0 gives
		// 2.5 s. Setting retain to -1 afterwards gives 0.5 s next time unless it is changed in
		// between.
		StartCoroutine(WaitAndPrint2(0.5f + (req.retain + 1) * 2));
		req.retain = -1;
	}

	/// <summary>
	/// After the delay it hides cortina and sets fade's alpha to 1 and its sens to -1.
	/// </summary>
	private IEnumerator WaitAndPrint2(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		cortina.SetActive (false);
		fade.myAlpha = 1f;
		fade.sens = -1;
	}

	/// <summary>
	/// Runs before Start. The swing length, fire rate and laser drain all count frames, so their
	/// real times depend on this 60 fps target.
	/// </summary>
	void Awake(){
		Application.targetFrameRate = 60;
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
	}

	/// <summary>
	/// Each animator helper sets all twelve float parameters. stai, alergi, alergiShoot, staiShoot,
	/// lovestiShoot, sari, lovesti1 to lovesti4, shootDreapta and shootStanga set exactly one of
	/// them to 1, and mergi sets all of them to 0. A new parameter must be added to every helper,
	/// or it keeps its last value.
	/// </summary>
	void stai(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 1);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);


	}

	void staiLegs(){
	}

	void mergi(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);

	}

	void alergi(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 1);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);

	}

	void alergiShoot(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 1);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);
		
	}

	void staiShoot(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 1);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);
	}

	void lovestiShoot(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 1);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);
	}

	void alergiLegs(){
	}

	void sari(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 1);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);

	}

	void lovesti1(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 1);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);
	}

	void lovesti2(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 1);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);
	}

	void lovesti3(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 1);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);
	}

	/// <summary>
	/// The air attack plays at 1.2 speed, against 1.5 for the ground swings.
	/// </summary>
	void lovesti4(){
		animator.speed = 1.2f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 1);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 0);
	}

	void shootDreapta(){
		animator.speed = 1.5f;
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 1);
		animator.SetFloat ("stShoot", 0);
	}

	/// <summary>
	/// Leaves animator.speed as the previous helper set it.
	/// </summary>
	void shootStanga(){
		animator.SetFloat ("staiHero", 0);
		animator.SetFloat ("alergiHero", 0);
		animator.SetFloat ("sariHero", 0);
		animator.SetFloat ("lovesti1Hero", 0);
		animator.SetFloat ("lovesti2Hero", 0);
		animator.SetFloat ("lovesti3Hero", 0);
		animator.SetFloat ("lovesti4Hero", 0);
		animator.SetFloat ("alergiShoot", 0);
		animator.SetFloat ("staiShoot", 0);
		animator.SetFloat ("lovestiShoot", 0);
		animator.SetFloat ("drShoot", 0);
		animator.SetFloat ("stShoot", 1);
	}

	/// <summary>
	/// fata becomes ±300 forward speed and lateral becomes ±200 sideways speed. Any other value
	/// leaves the earlier speed unchanged.
	/// </summary>
	void speedDir(){
		if (fata == 0) {
			speedX = 0;
		}
		if (fata == 1) {
			speedX = 300;
		}
		if (fata == -1) {
			speedX = -300;
		}

		if (lateral == 0) {
			sdZ = 0;
		}
		if (lateral == 1) {
			sdZ = 200f;
		}
		if (lateral == -1) {
			sdZ = -200f;
		}

	}

	/// <summary>
	/// The bullet spawns at colim's position with SenseF's rotation, gets 2000 force along SenseF's
	/// forward axis, is tagged sp_3 and is destroyed after 4.5 s. With mass 1 and the default Force
	/// mode, one 0.02 s physics step gives it about 40 units per second.
	/// </summary>
	public void gloanteGenerator(){

		snt.trage_01 ();

		GameObject bullet = Instantiate (prefabBullet, colim.transform.position, GameObject.Find ("SenseF").transform.rotation);
		shootForce = 2000; 
		bullet.GetComponent <Rigidbody>().mass = 1;
		bullet.GetComponent<Rigidbody>().AddForce (GameObject.Find ("SenseF").transform.forward * shootForce);
		bullet.tag = "sp_3";
		Destroy (bullet, 4.5f);
	}

	/// <summary>
	/// Called even while paused, so X (fullscreen) and P (pause) still work then.
	/// </summary>
	public void keys_accessing(){
		if (Input.GetKeyDown (KeyCode.V)) {
		}
		if (Input.GetKeyUp (KeyCode.V)) {
		}

		if (Input.GetKeyDown (KeyCode.M)) {
		}
		if (Input.GetKeyDown (KeyCode.R)) {
		}
		if (Input.GetKeyDown (KeyCode.X)) {
			changeFull ();
		}
		if (Input.GetKeyDown (KeyCode.P)) {
			changePause ();
		}

	}


	public void gotonivs(){
		Application.LoadLevel("nivs");
	}

	/// <summary>
	/// Reloads the current level by its index.
	/// </summary>
	public void gotoReply(){
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Saves the score through scorul, frees the cursor and sets scorul.cam.sens to 1. The main
	/// menu loads one second later.
	/// </summary>
	public void gotoMenu(){
		scorul.preia_scor ();
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
		scorul.cam.sens = 1;

		StartCoroutine(WaitAndPrint(1f));
	}

	private IEnumerator WaitAndPrint(float waitTime) {
		yield return new WaitForSeconds(waitTime);

		Application.LoadLevel ("main_menu");
	}

	public void openPage(){
		Application.ExternalEval(@"window.open('http://www.y8.com/?utm_campaign=tiny_warrior','_blank')");
	}

	/// <summary>
	/// Trace from 0: it drops to -1, calls indications_go_planet_8 and becomes 1. The next call
	/// drops it to 0 and calls indications_go_planet_9. So the value alternates between 1 and 0.
	/// </summary>
	public void changePause(){
		pause -= 1;
		if(pause == 0){
			scorul.indications_go_planet_9();
		}
		if(pause == -1){
			scorul.indications_go_planet_8();
			pause = 1;
		}
		scorul.pause = pause;
	}

	/// <summary>
	/// Switches to fullscreen at the current desktop resolution.
	/// </summary>
	public void changeFull(){
		Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
	}

	/// <summary>
	/// Key-down sets a direction and key-up clears it, so the last key pressed wins. Releasing
	/// either key zeroes the axis: hold w, press s (fata -1), release s, and fata is 0 while w is
	/// still held.
	/// </summary>
	public void keys(){
		if (
		    Input.GetKeyDown ("w") 
		    || Input.GetKeyDown (KeyCode.UpArrow) 
		    || Input.GetKeyDown (KeyCode.Z)  
		    ) {
			fata = 1;

		}
		if (
		    Input.GetKeyUp ("w") 
		    || Input.GetKeyUp (KeyCode.UpArrow) 
		    || Input.GetKeyUp (KeyCode.Z)  
		    ) {
			fata = 0; 
		}
		
		if (
				Input.GetKeyDown ("s") 
				|| Input.GetKeyDown (KeyCode.DownArrow) 
				) {
			fata = -1; 
		}
		if (
				Input.GetKeyUp ("s") 
				|| Input.GetKeyUp (KeyCode.DownArrow) 
				) {
			fata = 0; 
		}
		
		if (
				Input.GetKeyDown ("a") 
				|| Input.GetKeyDown (KeyCode.LeftArrow) 
				|| Input.GetKeyDown (KeyCode.Q) 
				) {
			lateral = 1;
		}
		if (
				Input.GetKeyUp ("a") 
				|| Input.GetKeyUp (KeyCode.LeftArrow) 
				|| Input.GetKeyUp (KeyCode.Q) 
				) {
			lateral = 0;
		}
		if (
				Input.GetKeyDown ("d") 
				|| Input.GetKeyDown (KeyCode.RightArrow) 
				) {
			lateral = -1;
		}
		if (
				Input.GetKeyUp ("d") 
				|| Input.GetKeyUp (KeyCode.RightArrow) 
				) {
			lateral = 0;
		}

		// The jump impulse is applied only when grounded, but the jump animation plays once per
		// press either way.
		if (Input.GetKeyDown (KeyCode.Space)) {
			if(dfg.inContact == 1){
				capsula.GetComponent<Rigidbody>().AddForce(0, 40, 0, ForceMode.Impulse);
			}
			if(unicK){
				sari();
				unicK = false;
			}
		}
		if (Input.GetKeyUp (KeyCode.Space)) {
			unicK = true;
		}

	}

	public void mouse(){
		if (Input.GetMouseButtonDown (0)) {
			if (armaCurent == 0 || armaCurent == 2 || armaCurent == 3) {
				if (unicM) {
					// The int Random.Range excludes its upper bound, giving 2, 3 or 4. misc is
					// rolled again on every new press, even mid-swing. The swing animation is
					// picked only at lovUnic 50, but the hit sound in hit reads misc later.
					misc = Random.Range (2, 5);
					// A swing already running (loveste 1) is not restarted.
					if(loveste == 0 || loveste == 2){
						loveste = 1;
					}
					unicM = false;
				}
			}
			if (armaCurent == 1 && nrGloante > 0) {
				if (unicM) {
					gunshoot = 1;
					unicM = false;
				}
				far = 0;
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			unicM = true;
			gunshoot = 0;
			if(loveste == 2){
				loveste = 0;
			}
		}

		// The if blocks run in sequence, and change stops later blocks after the first step.
		// Cycles: levGun 13 goes 0→1→2→3→0, 12 goes 0→1→3→0, 11 goes 0→3→0, 3 goes 0→1→2→0, 2 goes
		// 0↔1, and 1 stays at 0.
		if (Input.GetMouseButtonDown (1)) {
			if (levGun == 13) {
				if (armaCurent == 0 && change == 0) {
					armaCurent = 1;
					change = 1;
				}
				if (armaCurent == 1 && change == 0) {
					armaCurent = 2; 
					change = 1;
				}
				if (armaCurent == 2 && change == 0) {
					armaCurent = 3; 
					change = 1;
				}
				if(armaCurent == 3 && change == 0){
					armaCurent = 0; 
					change = 1;
				}
			}
			if (levGun == 3) {
				if (armaCurent == 0 && change == 0) {
					armaCurent = 1;
					change = 1;
				}
				if (armaCurent == 1 && change == 0) {
					armaCurent = 2; 
					change = 1;
				}
				if (armaCurent == 2 && change == 0) {
					armaCurent = 0; 
					change = 1;
				}
			}
			if (levGun == 2) {
				if (armaCurent == 0 && change == 0) {
					armaCurent = 1;
					change = 1;
				}
				if (armaCurent == 1 && change == 0) {
					armaCurent = 0; 
					change = 1;
				}
			}
			if (levGun == 12) {
				if (armaCurent == 0 && change == 0) {
					armaCurent = 1;
					change = 1;
				}
				if (armaCurent == 1 && change == 0) {
					armaCurent = 3; 
					change = 1;
				}
				if(armaCurent == 3 && change == 0){
					armaCurent = 0; 
					change = 1;
				}
			}
			if (levGun == 1) {
				if (armaCurent == 0 && change == 0) {
					armaCurent = 0; 
					change = 1;
				}
			}
			if (levGun == 11) {
				if (armaCurent == 0 && change == 0) {
					armaCurent = 3; 
					change = 1;
				}
				if(armaCurent == 3 && change == 0){
					armaCurent = 0; 
					change = 1;
				}
			}
		}
		if (Input.GetMouseButtonUp (1)) {
			change = 0;
		}
	}

	public void hit(){

		// Doubling the damping while airborne halves the top speed there.
		if (dfg.inContact == 0) {
			inVant = 2;
		}
		if (dfg.inContact == 1) {
			inVant = 1;
		}

		speedDir ();

		// Locomotion animation is picked only outside a swing; in the air the jump pose is always
		// used.
		if (loveste == 0) {
			if(dfg.inContact == 0){
				sari ();
			}
			if (dfg.inContact == 1) {
				if (armaCurent == 0 || armaCurent == 2 || armaCurent == 3) {
					if (fata == 0) {
						if (lateral == 0) {
							stai ();
							staiLegs ();
							pasi = 0;
						}
						if (lateral == 1) {
							alergi ();
							alergiLegs ();
							pasi = 1;
						}
						if (lateral == -1) {
							alergi ();
							alergiLegs ();
							pasi = 1;
						}
					}
					if (fata == 1) {
						alergi ();
						alergiLegs ();
						pasi = 1;
					}
					if (fata == -1) {
						alergi ();
						alergiLegs ();
						pasi = 1;
					}
				}
				// With the gun, moving with lateral 1 uses the left-strafe pose with the muzzle at
				// +0.16. Every other case puts it at -0.16.
				if (armaCurent == 1) {
					if (fata == 0) {
						if (lateral == 0) {
							staiShoot ();
							staiLegs ();
							pasi = 0;
							rectMuze = -1;
						}
						if (lateral == 1) {
							shootStanga ();
							alergiLegs ();
							pasi = 1;
							rectMuze = 1;
						}
						if (lateral == -1) {
							shootDreapta ();
							alergiLegs ();
							pasi = 1;
							rectMuze = -1;
						}
					}
					if (fata == 1) {
						if (lateral == 0) {
							alergiShoot ();
							alergiLegs ();
							pasi = 1;
							rectMuze = -1;
						}
						if (lateral == 1) {
							shootStanga ();
							alergiLegs ();
							pasi = 1;
							rectMuze = 1;
						}
						if (lateral == -1) {
							shootDreapta ();
							alergiLegs ();
							pasi = 1;
							rectMuze = -1;
						}
					}
					if (fata == -1) {
						if (lateral == 0) {
							alergiShoot ();
							alergiLegs ();
							pasi = 1;
							rectMuze = -1;
						}
						if (lateral == 1) {
							shootStanga ();
							alergiLegs ();
							pasi = 1;
							rectMuze = 1;
						}
						if (lateral == -1) {
							shootDreapta ();
							alergiLegs ();
							pasi = 1;
							rectMuze = -1;
						}
					}
				}
				// Moves SenseF, the bullet spawn point, sideways to match the pose. This happens
				// only when grounded and not swinging.
				col_a = rectMuze * 0.16f;
				colim.transform.localPosition = new Vector3 (col_a, col_b, col_c);
			}
		}
		// Swing timeline over 50 frames, about 0.83 s at 60 fps. At lovUnic 50 the animation and
		// whoosh start. After the decrement, values 34 to 11 (24 frames) are the live window. At
		// 10 the trail is removed, and at 0 the state resets.
		if (loveste == 1) {
			if (dfg.inContact == 1 && lovUnic == 50) {
				if (misc == 2) {
					lovesti2 ();
					alergiLegs ();
					if(armaCurent == 0){
						snt.woosh_03();
					}
					if(armaCurent == 2){
						snt.starSber();
					}
					if(armaCurent == 3){
						snt.woosh_03();
					}
				}
				if (misc == 3) {
					lovesti3 ();
					alergiLegs ();
					if(armaCurent == 0){
						snt.woosh_01();
					}
					if(armaCurent == 2){
						snt.starSber();
					}
					if(armaCurent == 3){
						snt.woosh_03();
					}
				}
				if (misc == 4) {
					lovesti1 ();
					alergiLegs ();
					if(armaCurent == 0){
						snt.woosh_02();
					}
					if(armaCurent == 2){
						snt.starSber();
					}
					if(armaCurent == 3){
						snt.woosh_03();
					}
				}
			}
			// The air attack adds an upward impulse of 35. The hammer (armaCurent 3) gets its sp_5
			// tag straight away.
			if (dfg.inContact == 0 && lovUnic == 50) {
				lovesti4 ();
				capsula.GetComponent<Rigidbody>().AddForce(0, 35, 0, ForceMode.Impulse);
				if(armaCurent == 0){
					snt.woosh_03();
				}
				if(armaCurent == 2){
					snt.starSber();
				}
				if(armaCurent == 3){
					spada.tag = "sp_5";
				}
			}
			lovUnic -= 1;
			
			// During the live window the blade carries a tag chosen by weapon, mortal is 1, and
			// the trail and hit sound are spawned once.
			if (lovUnic < 35 && lovUnic > 10) {
				if(armaCurent == 0){
					spada.tag = "sp_1";
				}
				if(armaCurent == 2){
					spada.tag = "sp_4";
				}
				if(armaCurent == 3){
					spada.tag = "sp_5";
				}
				
				mortal = 1;
				if(onceT == 0){
					st2 = Instantiate (stars2, spada.transform.position, spada.transform.rotation);
					st2.transform.parent = spada.transform;
					if(dfg.inContact == 1){
						if(misc == 2){
							snt.loveste_01();
						}
						if(misc == 3){
						}
						if(misc == 4){
							snt.loveste_02();
						}
					}
					if(dfg.inContact == 0){
						snt.loveste_02();
					}
					onceT = 1;
				}
			}
			// The tag returns to sp_0 together with destroying the trail.
			if (lovUnic <= 10) {
				if(st2){
					Destroy(st2.gameObject, 0.0f);
					spada.tag = "sp_0";
				}
				onceT = 0;
			}
			if (lovUnic <= 0) {
				lovUnic = 50;
				loveste = 0;
			}
			
		}
	}

	/// <summary>
	/// Setting loop to false lets the current play of the run clip finish rather than cutting it
	/// off. The next grounded running frame restarts it because onS was cleared.
	/// </summary>
	public void ground_sound(){

		if (dfg.inContact == 1 && ctct == 0) {
			ctct = 1;
		}
		if (dfg.inContact == 0) {
			ctct = 0;
		}

		if(pasi == 1){
			if(dfg.inContact == 1 && onS == 0){
				GetComponent<AudioSource>().clip = runClip;
				GetComponent<AudioSource>().Play();
				GetComponent<AudioSource>().loop = true;
				GetComponent<AudioSource>().volume = 0.2f;

				onS = 1;
			}
			if(dfg.inContact == 0){
				onS = 0;
				GetComponent<AudioSource>().loop = false;
			}
		}
		if(pasi == 0){
			onS = 0;
			GetComponent<AudioSource>().loop = false;
		}
	}

	/// <summary>
	/// armaCurent 0 to 3 turns on exactly one weapon object. Only weapon 2 sets scadePutere to 1,
	/// so nivelLaser drains only while it is held. Other values change nothing.
	/// </summary>
	public void weapons_change(){

		if(armaCurent == 0){
			arma0.SetActive(true);
			arma1.SetActive(false);
			arma2.SetActive(false);
            arma3.SetActive(false);
			scadePutere = 0;
		}
		if(armaCurent == 1){
			arma0.SetActive(false);
			arma1.SetActive(true);
			arma2.SetActive(false);
            arma3.SetActive(false);
			scadePutere = 0;
		}
		if(armaCurent == 2){
			arma0.SetActive(false);
			arma1.SetActive(false);
			arma2.SetActive(true);
            arma3.SetActive(false);
			scadePutere = 1;
		}
        if (armaCurent == 3)
        {
            arma0.SetActive(false);
            arma1.SetActive(false);
            arma2.SetActive(false);
            arma3.SetActive(true);
            scadePutere = 0;
        }
	}

	/// <summary>
	/// far counts down from 8 after each shot, so holding fire gives one bullet every 8 frames, 7.5
	/// per second at 60 fps. At zero ammo the cap objects are hidden and firing stops.
	/// </summary>
	public void shoot(){
		if (gunshoot == 1 && armaCurent == 1) {
			far--;
			if (far <= 0) {
				gloanteGenerator ();
				nrGloante--;
				if (nrGloante <= 0) {
					cap1.SetActive(false);
					cap2.SetActive(false);
					nrGloante = 0;
					gunshoot = 0;
				}
				far = 8;
			}
		}
	}

	public void orientare(){

		pdaX = pdaX + Input.GetAxis("Mouse X") * 4;
		pdaY = pdaY + Input.GetAxis("Mouse Y") * 1;
		if (pdaY >= 20) {
			pdaY = 20;
			m = pdaY - Input.mousePosition.y;
		}
		if (pdaY <= -70) {
			pdaY = -70;
			m = pdaY - Input.mousePosition.y;
		}
		if (trage == 1 || trageS == 1) {
			pdaX = Input.mousePosition.x + k;
			pdaY = Input.mousePosition.y + m;
			if (pdaY >= 20) {
				pdaY = 20;
				m = pdaY - Input.mousePosition.y;
			}
			if (pdaY <= -70) {
				pdaY = -70;
				m = pdaY - Input.mousePosition.y;
			}
		}
		// Eases rotY a fifth of the way to pdaX + 180 each frame. Example: rotY 180 and pdaX 20
		// give 180 - (180 - 20 - 180) / 5 = 184.
		rotY -= (rotY - pdaX - 180) / 5;
		// Starts at 45 and eases a tenth of the way to camRot each frame.
		rotZ -= (rotZ - camRot) / 10;

		if (armaCurent == 0 || armaCurent == 2 || armaCurent == 3) {
			if (fata == 0) {
				// Body yaw turns away from the aim by lateral * 90 when strafing in place and by
				// 45 when moving forward. Going backward leaves out the 180, so the body faces the
				// other way.
				eotY -= (eotY - pdaX - 180 + lateral * 90) / 5;
			}
			if (fata == 1) {
				eotY -= (eotY - pdaX - 180 + lateral * 45) / 5;
			}
			if (fata == -1) {
				eotY -= (eotY - pdaX - lateral * 45) / 5;
			}
		}
		// With the gun, the body always faces the aim direction, whatever the movement.
		if (armaCurent == 1) {
			eotY -= (eotY - pdaX - 180) / 5;
		}

		

		// rotZ fills the x (pitch) slot.
		transform.eulerAngles = new Vector3 (rotZ, rotY, 0); 
		c3.transform.eulerAngles = new Vector3 (0, eotY + 180, 0);
		// Degrees to radians for Mathf.Sin and Mathf.Cos.
		sn = Mathf.Sin (rotY * Mathf.PI / 180);
		cs = Mathf.Cos (rotY * Mathf.PI / 180);
		// Turns the local (forward, side) speeds into world x and z. At rotY 0, forward 300 pushes
		// +z, and lateral 1 (sdZ 200) pushes -x.
		dirE.x = speedX * sn - sdZ * cs;
		dirE.y = 0;
		dirE.z = speedX * cs + sdZ * sn;
		capsula.GetComponent<Rigidbody>().AddForce (dirE.x, 0, dirE.z);
		// Drag is opposite to horizontal velocity, 50 * inVant per unit of speed. Driving force
		// meets drag at 300 / 50 = 6 units per second forward on the ground and 3 in the air.
		capsula.GetComponent<Rigidbody>().AddForce (-capsula.GetComponent<Rigidbody>().velocity.x * 50 * inVant, 0, -capsula.GetComponent<Rigidbody>().velocity.z * 50 * inVant);
		

	}


	// Update is called once per frame
	void Update (){

		// hit runs even while paused, so a swing in progress keeps counting down.
		hit ();
		keys_accessing ();

		// Each paused frame clears movement input, stops the run loop from repeating and holds the
		// idle pose.
		if (scorul.pause == 1) {
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
			pasi = 0;
			GetComponent<AudioSource>().loop = false;
			speedX = 0;
			sdZ = 0;
			stai();
			fata = 0;
			lateral = 0;
		}
		if (scorul.pause == 0) {
			Cursor.visible = false;
			Cursor.lockState = CursorLockMode.Locked;
			keys ();
			mouse ();
			ground_sound ();
			weapons_change ();
			shoot ();
			orientare ();
			// When the laser runs dry the weapon goes back to 0 and levGun becomes 12, whose cycle
			// skips weapon 2. The clamp keeps nivelLaser at 0.
			nivelLaser -= scadePutere;
			if (nivelLaser < 0) {
				armaCurent = 0;
				levGun = 12;  
				change = 0;
				nivelLaser = 0;
			}
			// The shadow plane is shown only while grounded.
			if (dfg.inContact == 1) {
				umbraHero.SetActive (true);
			}
			if (dfg.inContact == 0) {
				umbraHero.SetActive (false);
			}
		}
	}
}
