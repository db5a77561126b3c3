/*
 * Handles a walker being caught by the object tagged "Player". On trigger contact, it plays a
 * scream chosen by this object's tag plus a blood splash at the main camera, and shows "+100". It
 * plays the blood particle that matches StaticVariables._selectedCamAngle, then destroys itself
 * 0.1 seconds later. DestroyMe adds 100 to the stored "LevelScore" and increments
 * GameManager.TargetsFinished.
 */
using UnityEngine;

public class WalkingGirl : MonoBehaviour {

	
	public ParticleSystem EnemyBlood1;
	public ParticleSystem EnemyBlood2;

	GUIText ScorePop;
		
	
	// Use this for initialization
	void Start () {

		// Both effects are found by object name at start, replacing any inspector assignment.
		EnemyBlood1 = GameObject.Find ("BloodParticle").GetComponent<ParticleSystem>();
		EnemyBlood2 = GameObject.Find ("2ndCamBlood").GetComponent<ParticleSystem>();

		ScorePop = GameObject.Find("ScorePop").GetComponent<GUIText>();

	}

	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter (Collider ColObj) {

		if (ColObj.gameObject.tag == "Player") {

			// Tags other than the two enemy tags get no sound or popup, but still bleed and are
			// destroyed below.
			if (this.gameObject.tag == "EnemyMale") {
						AudioSource.PlayClipAtPoint (Resources.Load ("GuyScream") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint (Resources.Load ("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
				ScorePop.text = "+100";
			} else if (this.gameObject.tag == "EnemyFeMale") {

						AudioSource.PlayClipAtPoint (Resources.Load ("GirlScream") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
				AudioSource.PlayClipAtPoint (Resources.Load ("BLOOD SPLASH") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
				ScorePop.text = "+100";
			}

						Invoke ("DestroyMe", 0.1f);
						// Camera angle 1 uses the first blood effect; any other value uses the
						// second.
						if (StaticVariables._selectedCamAngle == 1) {
								EnemyBlood1.Play ();
						} else {
								EnemyBlood2.Play ();
						}
			
			}
	}

	void DestroyMe () {

		Destroy (this.gameObject);
		
		// The score is stored in PlayerPrefs, so it accumulates across scene loads until reset
		// elsewhere.
		PlayerPrefs.SetInt ("LevelScore",PlayerPrefs.GetInt ("LevelScore")+100);
		GameManager.TargetsFinished++;

	}




}
