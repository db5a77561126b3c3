/*
 * Lets the player pick a shark by clicking a model in the scene and then loads the next scene. A
 * left-button release casts a ray from the main camera, and the name of the hit object selects the
 * shark. "Surface_1" is always available; "Surface_2" to "Surface_5" need a PlayerPrefs purchase
 * flag of 1. The chosen number goes into StaticVariables._sharkSelected, and _goToMenu decides
 * which scene name is stored in _loadScene before "LoadingScene" is loaded. While
 * StaticVariables._nextButtonTap is set, clicks are ignored and a 1.5 second timer counts down to
 * clear it.
 */
using UnityEngine;

public class SharkSelection : MonoBehaviour {
	
	


	
	float _timerTap;




	/// <summary>
	/// Start assigns this, giving static code a handle to the latest instance.
	/// </summary>
	public static SharkSelection mee;
	public static int Sharkvideonum;
	


	// Use this for initialization
	void Start () {

		_timerTap = 1.5f;

		mee = this;

		// The label starts at 5 rather than the stored count.
		Sharkvideonum = 5;
		MenuManager._menuMgr.sharkvideotext.text = Sharkvideonum.ToString();
	}
	
	 /// <summary>
	 /// Reads the stored count, subtracts 2, saves it, and shows it. For example, 5 becomes 3. A
	 /// missing key reads as 0, which gives -2.
	 /// </summary>
	 public static void watchvideocount(){
		Sharkvideonum=PlayerPrefs.GetInt(GameEnums.Videocount);
		
	
		Sharkvideonum = Sharkvideonum-2;
		print(Sharkvideonum+"Sharkvideonum");
		
		
		PlayerPrefs.SetInt(GameEnums.Videocount,Sharkvideonum);

		MenuManager._menuMgr.sharkvideotext.text = Sharkvideonum.ToString();
		
		print(Sharkvideonum+"Sharkvideonum");
	}
	
	// Update is called once per frame
	void Update () {

        
        RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);


        


			Debug.DrawRay(Camera.main.transform.position,Vector3.forward,Color.blue,1000);
			
			// A release that arrives while _nextButtonTap is still true falls to the countdown
			// branch instead of selecting.
			if(Input.GetMouseButtonUp(0) && StaticVariables._nextButtonTap == false)
			{


				// Each accepted click rearms the timer that the countdown branch uses.
				_timerTap = 1.5f;

				if(Physics.Raycast(ray,out hit, 1000))
				{
					print(hit.transform.name);
					if(hit.transform.name == "Surface_1")
					{
						StaticVariables._sharkSelected = 1;

							// If _goToMenu matches neither name, the selection is stored but no
							// scene loads.
							if(StaticVariables._goToMenu == "LevelSelection"){

								StaticVariables._loadScene = "SharkLevelSelection";
								Application.LoadLevel("LoadingScene");

								
							} else if (StaticVariables._goToMenu == "UnderWaterScene"){

								StaticVariables._loadScene = "UnderWaterScene";
								Application.LoadLevel("LoadingScene");
							
						} 
					


					}
					else if(hit.transform.name == "Surface_2"){

						// The purchase flags are indexed one below the shark number, so shark 2
						// checks _sharkBought[0]. Any value other than 1 ignores the click.
						if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1) {
						
						
							StaticVariables._sharkSelected = 2;
	
							if (StaticVariables._goToMenu == "LevelSelection") {

								StaticVariables._loadScene = "SharkLevelSelection";
								Application.LoadLevel("LoadingScene");
							
							} else if (StaticVariables._goToMenu == "UnderWaterScene") {

								StaticVariables._loadScene = "UnderWaterScene";
								Application.LoadLevel("LoadingScene");
							} 
						} 
					} 
					else if(hit.transform.name == "Surface_3"){
					

						if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1) {
						
							
							StaticVariables._sharkSelected = 3;
	
							if (StaticVariables._goToMenu == "LevelSelection") {

								StaticVariables._loadScene = "SharkLevelSelection";
								Application.LoadLevel("LoadingScene");
							} else if (StaticVariables._goToMenu == "UnderWaterScene") {

								StaticVariables._loadScene = "UnderWaterScene";
								Application.LoadLevel("LoadingScene");
							} 
						} 
					} 
					else if(hit.transform.name == "Surface_4"){


						if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1) {
						
							
							StaticVariables._sharkSelected = 4;

							
							if (StaticVariables._goToMenu == "LevelSelection") {

								StaticVariables._loadScene = "SharkLevelSelection";
								Application.LoadLevel("LoadingScene");
							} else if (StaticVariables._goToMenu == "UnderWaterScene") {

								StaticVariables._loadScene = "UnderWaterScene";
								Application.LoadLevel("LoadingScene");
							} 
						} 
					}
					else if(hit.transform.name == "Surface_5"){


						if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1) {
						
							
							StaticVariables._sharkSelected = 5;

							
							if (StaticVariables._goToMenu == "LevelSelection") {

								StaticVariables._loadScene = "SharkLevelSelection";
								Application.LoadLevel("LoadingScene");
							} else if (StaticVariables._goToMenu == "UnderWaterScene") {

								StaticVariables._loadScene = "UnderWaterScene";
								Application.LoadLevel("LoadingScene");
							} 
						} 
					}




				}
			}
			else if(StaticVariables._nextButtonTap){
					
						   // _nextButtonTap stays set for 1.5 seconds of frames. At 60 fps that is
						   // about 90 frames.
						   _timerTap -= Time.deltaTime;
						if (_timerTap <= 0) {
						
							
							StaticVariables._nextButtonTap = false;
						}
			}
			
			
		
	}
}
