/*
 * Handles an enemy's death when the player enters its trigger. It plays a scream chosen by its own
 * tag plus a splash, shows "+100" in the shared ScorePop text, and starts a blood effect picked by
 * the camera angle setting. A tenth of a second later it destroys itself, adds 100 to the stored
 * LevelScore and counts one more finished target.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public ParticleSystem EnemyBlood1;
	public ParticleSystem EnemyBlood2;
	GUIText ScorePop;
	// Use this for initialization
	void Start () {
		ScorePop=GameObject.Find("ScorePop").GetComponent<GUIText>();
		EnemyBlood1=GameObject.Find("BloodParticle").GetComponent<ParticleSystem>();	
		EnemyBlood2=GameObject.Find("BloodParticle").GetComponent<ParticleSystem>();			
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.rotation.z >= 20 ){
			transform.localRotation=Quaternion.Euler(0,0,0);
		}
	}
	
	void OnTriggerEnter(Collider ColObj){
		if(ColObj.gameObject.tag=="Player"){
			/***Last Level select musics according to character*/
			if(gameObject.tag=="EnemyMale"){
					AudioSource.PlayClipAtPoint(Resources.Load("GuyScream")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
					AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
					ScorePop.text="+100";
			}
			else if(gameObject.tag=="EnemyFeMale"){
					AudioSource.PlayClipAtPoint(Resources.Load("GirlScream")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
					AudioSource.PlayClipAtPoint(Resources.Load("BLOOD SPLASH")as AudioClip,GameObject.FindWithTag("MainCamera").transform.position);
					
					ScorePop.text="+100";
			}
			// Score and target count change only inside DestroyMe, so they are credited 0.1
			// seconds after contact.
			Invoke("DestroyMe",0.1f);
				if(StaticVariables._selectedCamAngle==1 ||StaticVariables._selectedCamAngle==3){
					EnemyBlood1.Play();	
				}
				else{
					EnemyBlood2.Play();	
				}
			
		}
	}
	
	void DestroyMe(){
		Destroy(this.gameObject);
		// Destroy takes effect at the end of the frame, so these lines still run after it.
		PlayerPrefs.SetInt("LevelScore",PlayerPrefs.GetInt("LevelScore")+100);
		GameManager.TargetsFinished++;
	}
}
