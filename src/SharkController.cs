/*
 * Steers the player shark. Input never moves the shark directly. It moves the _sharkFollow proxy,
 * which carries a CharacterController, and the shark then lerps toward the proxy each frame. Each
 * frame also does the following: raycasts set wall flags, the _seaFloor marker is slid under the
 * shark to measure depth, and the shark turns toward a target placed from the static xposi. The
 * depth band then decides whether the shark swims freely, leaps at the surface, or falls back
 * under gravity. The CalcVelocity coroutine keeps jumpSpeed equal to the shark's measured speed,
 * which sets the strength of the leap. Death is read from StaticVariables._sharkDead.
 */
using UnityEngine;
using System.Collections;



public class SharkController : MonoBehaviour {

	public float _swimSpeed = 10;
	public float gravity;
	public float jumpSpeed;
	
	float v;
	float h;
	
	float _seaDepth;
	float _sharkDepth;
	float _leftBorder;
	float _rightBorder;
	
	bool _surfaceJump;
	
	/// <summary>
	/// Only the y component is ever changed. It holds the vertical velocity of the leap and fall.
	/// </summary>
	Vector3 moveDirection = Vector3.zero;
	Vector3 _swimDirection;
	Vector3 _prevPosi;
	Vector3 _curPosi;
	
	public bool _mobile;
	public bool _gameStarted;
	/// <summary>
	/// While true, MoveUporDown and MoveLeftorRight negate their input, so the proxy moves opposite
	/// to the stick.
	/// </summary>
	public bool explosionPush;										// The normal moveUpDown and moveLeftRight are changed here in case of an explosion close by 
																	// to the shark so that it moves the opposite direciton of the motion (to simulate the push effect)
	bool _frontWall;
	bool _bottomWall;
	bool _upWall;
	bool _backWall;
	bool _groundBody;												// Collision check for ground and shark
		
	public Transform _seaFloor;
	public Transform _blockade1;
	public Transform _blockade2;
	public static Vector3 xposi;
	public static Vector3 yposi;
	public Transform _targetDirection;
	
	public GameObject _sharkFollow;									// Can be used in case a different offset is needed for the camera regardless of the shark's position
	public GameObject _sharkAnim;
	
	CharacterController _gravityController;
	Vector3 _sharkTemp;
	Vector3 _sharkHeight;
	Vector3 _sharkWidth;
	
	Animator _sharkAnimate;
	
	public ParticleEmitter _bleedEffect;
	public AudioSource _surfaceSound;
	public AudioSource _underWaterSound;
	
	/// <summary>
	/// The bleed emitter is turned off in Awake, before the first frame can show it.
	/// </summary>
	void Awake(){
		_bleedEffect.emit = false;
	}
	
	void Start () {
		
		// These tag lookups replace any AudioSources assigned in the inspector.
		_underWaterSound = GameObject.FindGameObjectWithTag("UnderWaterSound").GetComponent<AudioSource>();
		_surfaceSound = GameObject.FindGameObjectWithTag("SurfaceSound").GetComponent<AudioSource>();

		_surfaceJump = false;
		
		_gravityController = _sharkFollow.GetComponent<CharacterController>();		
		StartCoroutine(CalcVelocity());
		
		if(_mobile){
			Input.multiTouchEnabled = true;
		}
		
		StartCoroutine(GameStart());
		
		_sharkAnimate  = _sharkAnim.GetComponent<Animator>();
	}

	void Update () {
		
		Debug.DrawRay(transform.position, transform.forward, Color.red,2.0f);
		Debug.DrawRay(transform.position, -transform.up, Color.red,2.0f);
		
		RaycastHit hit;
		
		// The ray is only 2 units long. _frontWall is set only when a "Ground"-tagged object is
		// that close ahead.
		if(Physics.Raycast (transform.position, transform.forward, out hit, 2.0f)){				// For forward raycasting
			if (hit.transform.tag == "Ground") {																// This is to keep the shark away from any side walls
				_frontWall = true;
			} else {
				_frontWall = false;
			}
		} else {
			_frontWall = false;
		}
		
		if(Physics.Raycast (transform.position, -transform.up, out hit, 2.0f)){				// For downward raycasting
			if (hit.transform.tag == "Ground") {							// This is to keep the shark away from the sea floor, so it doesn't collide with the ground
				_bottomWall = true;
			} if (hit.transform.tag != "Ground") {
				_bottomWall = false;
			}
		} else {
			_bottomWall = false;
		}
		
		// The marker keeps its own y but takes the shark's x and z. As a result, the depth below
		// is purely the vertical gap between shark and floor level.
		_seaFloor.position = new Vector3 (transform.position.x, _seaFloor.position.y, transform.position.z);
		
		_sharkDepth = (this.transform.position - _seaFloor.position).magnitude;
		
		// The target is 100 units along the xposi direction from the shark, with z pinned at -25.
		// xposi is static and is not written in this class.
		_targetDirection.position = new Vector3 (transform.position.x + (xposi.x * 100), transform.position.y + (xposi.y * 100), -25);
		
		// Turning is skipped when the target is within 1 unit, which avoids LookRotation on a
		// near-zero vector.
		if(Vector3.Distance(_targetDirection.position,transform.position) > 1f){
			
			Quaternion rotation = Quaternion.LookRotation(_targetDirection.position - transform.position);
			
			// The slerp fraction is _swimSpeed * deltaTime * 0.25. At speed 10 and 60 fps that is
			// about 0.042 of the remaining angle per frame.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, _swimSpeed * Time.deltaTime * 0.25f);
		}
		
		if(StaticVariables._sharkDead == false){
			
			// The bands are: 10 to 115 swims freely; 115 or more leaps once; 10 or less restricts
			// vertical input; and 115 or more after the leap falls under gravity.
			if ((_sharkDepth < 115f) && (_sharkDepth > 10f)) {
			
				_surfaceJump = false;
				
				if(_surfaceSound.isPlaying)
				{
					_surfaceSound.Stop();
				}
				
				if(!_underWaterSound.isPlaying)
				{
					_underWaterSound.Play();
				}
				
				if(!_mobile){
				
				v = Input.GetAxis ("Vertical");
				h = Input.GetAxis ("Horizontal");
				
				if (h != 0) {
					MoveLeftorRight();
				}
				if (v != 0) {
					MoveUporDown();
				}
					
				// With no desktop input, the proxy snaps back onto the shark so the follow lerp
				// stops pulling.
				if ((v == 0) && (h == 0)) {
					print ("v: " + v + " h:" + h);
					_sharkFollow.transform.position = transform.position;
				}
				} else
				{


					// On mobile, the proxy resets whenever no finger is down, not when the axes
					// read zero.
					v = CrossPlatformInput.GetAxis ("Vertical");
					h = CrossPlatformInput.GetAxis ("Horizontal");

					
					if (Input.touchCount == 0) {
						_sharkFollow.transform.position = transform.position;
					}
					
					if (h != 0) {
						MoveLeftorRight();
					}
					if (v != 0) {
						MoveUporDown();
					}	
				}
			} else if ((_sharkDepth >= 115f) && (_surfaceJump == false)) {				// To make the shark surface and then make it go into the surface
				
				if(!_surfaceSound.isPlaying)
				{
					_surfaceSound.Play();
				}
				
				if(_underWaterSound.isPlaying)
				{
					_underWaterSound.Stop();
				}
				
				print ("Stay In Air");
				
				if (h != 0) {
					MoveLeftorRight();
				}
				
				// This branch runs for a single frame, because _surfaceJump is set at the end. For
				// example, at a measured speed of 25, the upward velocity starts at 15.
				moveDirection.y = jumpSpeed - 10;
					
				_gravityController.Move(moveDirection * Time.deltaTime);
				_surfaceJump = true;
						
			} else if(_sharkDepth <= 10f){
				
				// These axes come from CrossPlatformInput whatever _mobile is. Because v >= 0 is
				// required, downward input is ignored near the floor.
				v = CrossPlatformInput.GetAxis ("Vertical");
				
				h = CrossPlatformInput.GetAxis ("Horizontal");
				
				if (h != 0) {
					MoveLeftorRight();
				}
				if (v >= 0) {
					MoveUporDown();
				}
				
			} else {

				
				h = CrossPlatformInput.GetAxis ("Horizontal");
				
				if (h != 0 && !_frontWall) {
					print ("move Horizontal");
					MoveLeftorRight();
				}
				
				// Gravity keeps subtracting from the leap velocity. With gravity 30, an upward 15
				// reaches 0 after 0.5 seconds, and from then on the shark falls until depth drops
				// below 115.
				moveDirection.y -= gravity * Time.deltaTime;
		
				_gravityController.Move(moveDirection * Time.deltaTime);
				
			}
			
			// Contact with the ground stops the follow. When neither wall flag is set, both lerps
			// run, so the shark closes about twice 2 * deltaTime of the gap per frame.
			if (!_groundBody) {
				
				if(_gameStarted && !_bottomWall)
				{
					transform.position = Vector3.Lerp(this.transform.position,_sharkFollow.transform.position, Time.deltaTime * 2.0f);
				}
				if(_gameStarted && !_frontWall)
				{
					transform.position = Vector3.Lerp(this.transform.position,_sharkFollow.transform.position, Time.deltaTime * 2.0f);
				}
			}
		}
		
		if(StaticVariables._sharkDead == true){

			transform.rotation = Quaternion.Slerp(transform.rotation,
			                                                 Quaternion.Euler(0f, 90f, 145f), 
			                                                 Time.deltaTime * 1.5f);

			
			// A fixed v of -0.5 drives the proxy downward through MoveUporDown every frame once
			// the shark is dead.
			v = -0.5f;
			MoveUporDown();

			_sharkAnimate.SetBool("Dead", true);	

		}
		
	}
	
	void MoveUporDown () {

		if (!explosionPush) {						
			
			// The proxy moves along its own up axis by deltaTime * _swimSpeed * v. For example,
			// 0.02 * 10 * 1 gives 0.2 units.
			_sharkFollow.transform.Translate (Vector3.up * Time.deltaTime * _swimSpeed * v, Space.Self);			
			
		} else {
			
			_sharkFollow.transform.Translate (Vector3.up * Time.deltaTime * _swimSpeed * v * -1, Space.Self);
		}
	}
	
	void MoveLeftorRight () {

		if (!explosionPush) {			
			
			_sharkFollow.transform.Translate (Vector3.right * Time.deltaTime * _swimSpeed * h, Space.Self);
		
		} else {
			
			_sharkFollow.transform.Translate (Vector3.right * Time.deltaTime * _swimSpeed * h * -1, Space.Self);
			
		}
			
	}
	
	/// <summary>
	/// The position is sampled before Update moves the shark and compared at the end of the frame.
	/// The result is speed in units per second, and it is refreshed every frame while the
	/// application plays.
	/// </summary>
	IEnumerator CalcVelocity(){
		
		while (Application.isPlaying) {
			
			_prevPosi = transform.position;
			
			yield return new WaitForEndOfFrame();
			
			jumpSpeed = ((_prevPosi - transform.position).magnitude / Time.deltaTime);
		}
	}
	
	
	IEnumerator GameStart(){
		
		// _gameStarted is set only when the coroutine resumes, not in the same frame as Start.
		yield return new WaitForSeconds(0);
		_gameStarted = true;
		
	}
	

	public void KillFishEffect (GameObject eatFish){
		
		print("Fish Triggered INSIDE");

		_sharkAnimate.SetTrigger ("Eating");
		_bleedEffect.emit = true;
		// The blood turns itself off after 0.5 seconds. Each eaten fish adds 10 through
		// GameManagerUW.
		Invoke("StopBlood",0.5f);
		
		GameManagerUW._gameMgrUW.ScoreCount(10, eatFish);
		
	}
	
	public void StopKillFish(){
		
		print("Fish Exitted");
		_bleedEffect.emit = false;
	}
	
	public void PushEffect(){
		
		explosionPush = true;
		
		// Each push schedules its own NormalSwim, so the earliest pending one ends the reversal.
		Invoke ("NormalSwim", 1.0f);
		
	}
	
	void NormalSwim(){
		
		explosionPush = false;
		
	}
	
	public void GroundCollision(){
		
		_groundBody = true;
		// Touching ground sets speed 15 and leaving it sets 12. Neither restores the inspector
		// value.
		_swimSpeed = 15;
		
	}
	
	public void GroundCollisonExit(){
		
		_groundBody = false;
		_swimSpeed = 12;
		
	}
	
	public void StopBlood(){
		_bleedEffect.emit = false;
	}
	
	
	
}
