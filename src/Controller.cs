using UnityEngine;
public class Controller : MonoBehaviour {
	
	public float MoveSpeed;
	public float RotateSpeed;
	private CharacterController Player;
	private Vector3 MoveDir;
	private Vector3 JumpDir;
	public static string _helpShown="NotShown";
	
	public GUIText DebugText;
	public GUIText ScorePop;
	public GUIText TaskText;
	public static float Health;
	public bool onGround;	
	public bool inWater;
	public bool Jumping;
	public bool isrunning;
	public bool MovingForward;
	public bool MovingBackward;
	/*********** GUI Elements ************/
	public GUITexture HealthBar;
	public GUITexture HealthBarFrame;
	public GUITexture HealthCroc;
	public GUITexture CounterIcon;
	public GUITexture TimerIcon;
	public GUITexture ScoreIcon;
	public GUITexture HelpPop;
	public GUITexture HelpOk;
	public GUITexture TaskPatch;
	public GUITexture AttackButtn;
	
	/*********** iOS Controll Parameters ************/	
	public static bool Attacking;
	public static bool StillInWater;
	public static bool nearToShore;
		
	public GameObject SharkBody;
	public GameObject HelpObj;
	public GameObject _levelFail;
	/*********** Floting GUI  Parameters ************/	
	public static Color ScorePopColor;
	
	/*********** Sound Parameters ************/	
	public AudioSource _swimSound;	
	public static bool sb_taskSeen;
	
	/*********** Default resoultion for GUI scaling only ************/
	private float buildTexPageWidth = 1280.0f;
	private float buildTexPageHeight = 800.0f;
	private float GUIPageWidth = 1280.0f;
	private float GUIPageHeight = 800.0f;
	void Awake(){
		_levelFail=GameObject.FindGameObjectWithTag("LevelFailPage");
	}
	// Use this for initialization
	void Start () {
		sb_taskSeen=false;
		_swimSound=GameObject.FindGameObjectWithTag("SwimShark").GetComponent<AudioSource>();	
		Input.multiTouchEnabled=true;
		GameObject.Find("water_plane_top").tag="WaterTop";
		RotateSpeed=40;
		ScorePop=GameObject.Find("ScorePop").GetComponent<GUIText>();
		ScorePopColor=Color.yellow;
		TaskPatch=GameObject.Find("TaskPatch").GetComponent<GUITexture>();
		TaskText=GameObject.Find("TaskText").GetComponent<GUIText>();
		/**************** Init GUI Elements ***************/
		/*** Body Elements ***/
		SharkBody=GameObject.Find("Armature");
		
		/*** Current Health and Health Frame with Shark image ***/
		HealthBar=GameObject.Find("HealthBarFill").GetComponent<GUITexture>();
		GuiTextureSizer(HealthBar);
		HealthBarFrame=GameObject.Find("HealthBarFrame").GetComponent<GUITexture>();
		GuiTextureSizer(HealthBarFrame);		
		HealthCroc=GameObject.Find("HealthCroc").GetComponent<GUITexture>();
		CounterIcon=GameObject.Find("CounterIcon").GetComponent<GUITexture>();
		TimerIcon=GameObject.Find("TimerIcon").GetComponent<GUITexture>();
		ScoreIcon=GameObject.Find("ScoreIcon").GetComponent<GUITexture>();
		GuiTextureSizer(HealthCroc,113,38);
		GuiTextureSizer(CounterIcon);
		GuiTextureSizer(TimerIcon);
		GuiTextureSizer(ScoreIcon);
		
		/************ Task Panel *****	*********/
		GuiTextureSizer(TaskPatch,700,95);
		TaskPatch.enabled=false;
		TaskText.text=string.Empty;
		TaskText.transform.position=new Vector3(TaskPatch.transform.position.x+0.1f,TaskPatch.transform.position.y+0.03f,TaskPatch.transform.position.z+10f);
		TaskText.fontSize=Screen.width/30;
		ScorePop.fontSize=Mathf.RoundToInt(Screen.width*0.035f);
		
		/***** Help Elements */		
				HelpPop=GameObject.Find("HelpPop").GetComponent<GUITexture>();
				HelpOk=GameObject.Find("HelpOk").GetComponent<GUITexture>();
				HelpObj=GameObject.Find("HelpObjects");
				HelpObj.SetActive(false);
		if(StaticVariables._currentLevel==1||Application.loadedLevelName=="IntroScene"){
			if(_helpShown=="NotShown"){
				_helpShown="Shown";
				GuiTextureSizer(HelpPop);
				GuiTextureSizer(HelpOk);
				HelpObj.SetActive(false);
				Invoke("WaitForHelp",1f);
				Invoke("PauseforTask",2f);
			}
			else{
					Invoke("PauseforTask",2f);
					Debug.Log("Executing Pause For Task");
			}
		}
		else
		{
					Invoke("PauseforTask",2f);
					Debug.Log("Executing Pause For Task");
		}
		/****Init Health and Score Parameters ****/
		Health=100;
		PlayerPrefs.SetInt("LevelScore",0);
		
		/**** Init Other Things***/		
		Jumping=false;
		isrunning=false;
		MovingForward=false;
		MovingBackward=false;
		Attacking=false;
		AttackButtn=GameObject.Find("AttackButn").GetComponent<GUITexture>();
		GuiTextureSizer(AttackButtn,122,122);
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		MoveSpeed=8;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.eulerAngles.z>3){
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,transform.eulerAngles.y,0),Time.time*0.2f);
		}
		if(transform.eulerAngles.x>1||transform.eulerAngles.x<-1){
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,transform.eulerAngles.y,0),Time.time*0.2f);
		}
		if(transform.rotation.z >= 2){
			transform.localRotation=Quaternion.Euler(0,0,0);
		}
		if(GetComponent<Animation>().IsPlaying("Jump")==false){
			if(SharkBody.transform.rotation.eulerAngles.x>=4){
				SharkBody.transform.rotation=Quaternion.Slerp(SharkBody.transform.rotation,Quaternion.Euler(0,transform.eulerAngles.y,0),Time.time*0.02f);
			}
		}
		/**** Motion Algorithm *******/
		MoveDir=CrossPlatformInput.GetAxis("Vertical")*transform.TransformDirection(Vector3.forward)*MoveSpeed;		
		JumpDir=transform.TransformDirection(Vector3.forward)*2;
		if(MoveDir.magnitude==0)
		{
			if(_swimSound.isPlaying){
			   	 _swimSound.Stop();
			}
		}
		if(Input.GetKey(KeyCode.UpArrow)|| CrossPlatformInput.GetAxis("Vertical") > 0.1f){
			MoveForward();			
		}
		else MovingForward=false;
		
		if(Input.GetKey(KeyCode.DownArrow)|| CrossPlatformInput.GetAxis("Vertical") < -0.1f){
			MoveBackward();
		}
		else MovingBackward=false;
		
		if(Input.GetKey(KeyCode.LeftArrow)|| CrossPlatformInput.GetAxis("Horizontal") < -0.2f){
			MoveLeft();
		}
		if(Input.GetKey(KeyCode.RightArrow)|| CrossPlatformInput.GetAxis("Horizontal") > 0.2f){
			MoveRight();
		}
		/* Jump Control */
		if(Input.GetKeyDown(KeyCode.Space)&&Jumping==false){
			Jumping=true;
			Jump();
			Attacking=true;			
		}
		if(Input.anyKey==false){
			if(GetComponent<Animation>().IsPlaying("Jump")==false&&Jumping==false){
				GetComponent<Animation>().CrossFade("Slow Swim",0.2f);
			}
		}
	
		/**************CASE OF MOBILE AND PC VERSION************/
		#if UNITY_IPHONE || UNITY_ANDROID
			if(Input.GetMouseButtonDown(0)){
				InputControll(Input.mousePosition);
			}
			for(int i=0;i<Input.touchCount;i++){
				Touch touch=Input.GetTouch(i);
				if(touch.phase==TouchPhase.Began){
					if(AttackButtn.GetScreenRect().Contains(touch.position)){
						if(Jumping==false && Time.timeScale>0){
							Jumping=true;
							Jump();
							Attacking=true;
						}
					}
				}
			}
		#endif		
		/*********OutOfHealth*************/	
		if(Health<=0 &&GameManager.LevelCompleted==false){				
			TimeManager.LevelFailed=true;
			GameManager._gameManagerScript.LevelHasFailed();
			_levelFail.SetActive(true);
		}

		if(GetComponent<Animation>().IsPlaying("deathcrok")){
				Debug.Log(GetComponent<Animation>()["deathcrok"].normalizedTime);
				if(GetComponent<Animation>()["deathcrok"].normalizedTime>0.9){
				Application.LoadLevel("LevelFail");
				}
				
		}
		
		/***** CASE OF SCORE POP **********/
		if(ScorePop.text!=string.Empty){
				iTween.MoveTo(ScorePop.gameObject,iTween.Hash("x",0.4,"y",0.9,"time",1.5f,
				              "delay",0.1,"easetype","spring"));	
				ScorePopColor.a-=Time.deltaTime*0.6f;
				ScorePop.color=ScorePopColor;	
		}
		if(ScorePopColor.a<=0){
			ScorePop.text=string.Empty;	
			ScorePopColor.a=1;
			ScorePop.transform.position=new Vector2(0.5f,0.4f);
			iTween.Stop(ScorePop.gameObject);
		}	
		
		/********* Slowly Decrease Health ***********/
		if(onGround==true &&Health>0){
			Health-=0.025f;
			GuiTextureSizer(HealthBar,46f,2.12f*Health);
		}
		
	}
	/************ Movement Funtions ***********/
	void MoveForward(){
		if(_swimSound.isPlaying==false){
		   	 _swimSound.Play();
		}
		transform.Translate(MoveSpeed/5*MoveDir*Time.deltaTime,Space.World);		
		if(Jumping==false){
		if(inWater==true && GetComponent<Animation>().IsPlaying("Jump")==false){
				GetComponent<Animation>().CrossFade("Quick Swim",0.5f);
				MoveSpeed=8;
				RotateSpeed=40;
				}
		else if(GetComponent<Animation>().IsPlaying("Jump")==false && StillInWater==true){
				GetComponent<Animation>().CrossFade("Quick Swim",0.2f);
				GetComponent<Animation>()["Quick Swim"].speed=1;
				MoveSpeed=7;
				RotateSpeed=35;
				}
		else if( GetComponent<Animation>().IsPlaying("Jump")==false && StillInWater==false){
				GetComponent<Animation>().CrossFade("Quick Swim",0.2f);
				GetComponent<Animation>()["Quick Swim"].speed=1.5f;
				MoveSpeed=6;
				RotateSpeed=30;
				}
		}		
		MovingForward=true;
	}
	void MoveBackward(){
		if(_swimSound.isPlaying==false){
		   	 _swimSound.Play();
		}		
		RotateSpeed=30;
		transform.Translate(MoveSpeed/5*MoveDir*Time.deltaTime,Space.World);
		if(Jumping==false){
				if(inWater==true && GetComponent<Animation>().IsPlaying("Jump")==false){
					GetComponent<Animation>().CrossFade("Quick Swim",0.5f);
					MoveSpeed=8;
					}
				else if(GetComponent<Animation>().IsPlaying("Jump")==false && StillInWater==true){
					GetComponent<Animation>().CrossFade("Quick Swim",0.2f);
					GetComponent<Animation>()["Quick Swim"].speed=1;
					MoveSpeed=7;
					}
				else if(GetComponent<Animation>().IsPlaying("Jump")==false && StillInWater==false){
					GetComponent<Animation>().CrossFade("Quick Swim",0.2f);
					GetComponent<Animation>()["Quick Swim"].speed=1.5f;
					MoveSpeed=6;
					}
		}
		MovingBackward=true;
	}
	void Jump(){
		AudioSource.PlayClipAtPoint(Resources.Load("SHARK JUMP")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
		GetComponent<Animation>().CrossFade("Jump",0.5f);
		GetComponent<Animation>()["Jump"].speed=0.8f;
		gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up*4500);
		Invoke("ResetJump",2);
	}
	void MoveLeft(){
			if(_swimSound.isPlaying==false){
		   	 _swimSound.Play();
			}
			print("MOVELEFT");
			transform.Rotate(new Vector3(0,-RotateSpeed*Time.deltaTime,0));	
	}
	void MoveRight(){
			if(_swimSound.isPlaying==false){
		   	 _swimSound.Play();
			}
			transform.Rotate(new Vector3(0,RotateSpeed*Time.deltaTime,0));		
	}
	/*IOS SPECIFIC FUNCTIONS*/
	void InputControll(Vector2 Pos){
		if(PlayerPrefs.GetInt("Level")==1 || Application.loadedLevelName=="IntroScene"){
			if(HelpOk.GetScreenRect().Contains(Pos)&&HelpPop.gameObject.activeInHierarchy==true){
				HelpObj.SetActive(false);
				Time.timeScale=1;
				TaskText.text=string.Empty;
			}
		}
		if(TaskPatch.GetScreenRect().Contains(Pos) && TaskPatch.gameObject.activeInHierarchy==true  &&Time.timeScale==0){	
			if(PlayerPrefs.GetInt("Level")==1){
				HelpObj.SetActive(false);
				Time.timeScale=1;
				TaskPatch.gameObject.SetActive(false);
				TaskText.text=string.Empty;
			}
			else{
				TaskPatch.gameObject.SetActive(false);
				Time.timeScale=1;
				TaskText.text=string.Empty;
				Debug.Log("Level Doest equal to 1");
			}
		}
	}
	
	/******USER FUNCTIONS*****/	
	void ResetJump(){
		Jumping=false;
		Attacking=false;
		JumpDir=new Vector3(0,0,0);
		
	}
	/*** COLLISION FUNCTIONS *****/
	void OnCollisionEnter(Collision ObjBody){
			if(ObjBody.gameObject.tag=="Objects"){
				iTween.Stop(ScorePop.gameObject);
				ScorePopColor.a=1;
				ScorePop.text=string.Empty;
				ScorePop.transform.position=new Vector2(0.5f,0.4f);
				int I_score=10*Random.Range(1,4);
				ScorePop.text="+"+I_score.ToString();
				ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y+10,MoveDir.z)*50);
				PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+I_score);
				Invoke("ResetSCorePop",2.1f);
				ObjBody.gameObject.tag="ObjNoScore";
				AudioSource.PlayClipAtPoint(Resources.Load("HitBox")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);

			}
			if(ObjBody.gameObject.tag=="Ball"){
				AudioSource.PlayClipAtPoint(Resources.Load("HitBox")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
				iTween.Stop(ScorePop.gameObject);
				ScorePopColor.a=1;
				ScorePop.text=string.Empty;					
				ScorePop.transform.position=new Vector2(0.5f,0.4f);
				int I_score=10*Random.Range(1,4);
				ScorePop.text="+"+I_score.ToString();
				ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y+6,MoveDir.z)*Random.Range(50,70));
				PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+I_score);
				Invoke("ResetSCorePop",2.1f);
				ObjBody.gameObject.tag="ObjNoScore";
			}
			if(ObjBody.gameObject.tag=="Bullet"){
				Destroy(ObjBody.gameObject);
				Health-=20;
				Debug.Log("Bullet Got hit"+Health);
				GuiTextureSizer(HealthBar,46,2.12f*Health);
				
				
			}
			if(ObjBody.gameObject.tag=="ObjNoScore"){
				ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y+6,MoveDir.z)*Random.Range(50,70));	
				AudioSource.PlayClipAtPoint(Resources.Load("HitBox")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			}
			
	}
	void OnCollisionStay(Collision hit){
			if(inWater==false &&hit.gameObject.tag=="Water"){
				inWater=true;
				onGround=false;
		}		
			if(onGround==false && hit.gameObject.tag=="Ground"){
				inWater=false;
				onGround=true;
		}
			if(hit.gameObject.tag=="Objects"){
				hit.rigidbody.AddForce(new Vector3(MoveDir.x,MoveDir.y+Random.Range(10,15),MoveDir.z));
				Debug.Log("Force added");
			}
	}
	void OnTriggerStay(Collider other){
		if(other.gameObject.tag=="WaterTop"){
			if(StillInWater==false){
				StillInWater=true;
				Debug.Log("Still in Water");
			}
		}
	}
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag=="WaterTop"){
			if(StillInWater==true){
				StillInWater=false;
				Debug.Log("Oncomplete Ground");
			}
		}
	}
	void OnTriggerEnter(Collider other){
		/**********PLAY 3D SOUND************/
		if(other.gameObject.tag=="WaterTop"){
			if(GetComponent<Rigidbody>().velocity.y<-0.9f){
				AudioSource.PlayClipAtPoint(Resources.Load("SHARK BACK INTO WATER")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
			}
		}
		
	}
	void OnCollisionExit(Collision _grnd){
			if(_grnd.gameObject.tag=="Ground"){
				onGround=false;
			}
	}
	void WaitForHelp(){
		HelpObj.SetActive(true);
		Time.timeScale=0;
	}
	void PauseforTask(){
		TaskPatch.enabled=true;
		TaskText.text="TASK : Kill "+GameManager.TargetRef+" people";
		Debug.Log("Pause for Task");
					iTween.MoveTo(TaskPatch.gameObject,iTween.Hash("x",TaskPatch.transform.position.x,"time",2,"delay",0,
					          "easetype",iTween.EaseType.linear,"OnComplete","RemoveTask","OnCompleteTarget",this.gameObject,"ignoretimescale", true));
					Time.timeScale=0;
	}
	void ResetSCorePop(){
		ScorePop.text=string.Empty;
		ScorePop.transform.position=new Vector2(0.5f,0.4f);
	}
	/****FUNCTIONS TO SCALE GUI ************/
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight){
				guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
	void GuiTextureSizer(GUITexture GUITextureName){
	if(GUITextureName.texture!=null){
		GUITextureName.pixelInset=new Rect(0,0,Screen.width*(GUITextureName.texture.width/GUIPageWidth),Screen.height*(GUITextureName.texture.height/GUIPageHeight));
		}
	}
	
	void RemoveTask(){
		Debug.Log("RemoveTask");
		TaskPatch.gameObject.SetActive(false);
		sb_taskSeen=true;
		Time.timeScale=1;
		TaskText.text=string.Empty;
	}
}
