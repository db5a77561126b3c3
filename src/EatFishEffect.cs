/*
 * Trigger on the shark: touching a visible SmallFish awards FishEaten(30) and starts the shark's
 * kill effect, and leaving a fish stops that effect 2 seconds later.
 */
using UnityEngine;

public class EatFishEffect : MonoBehaviour {

	private GameObject _fishEat;

	public SharkController _sharkCall;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider _eatFish)
	{
		// Fish whose SkinnedMeshRenderer is disabled are ignored and award nothing.
		if ((_eatFish.gameObject.tag == "SmallFish") && _eatFish.gameObject.GetComponent<SkinnedMeshRenderer>().enabled) {
						GameManagerUW._gameMgrUW.FishEaten (30f);
						_sharkCall.KillFishEffect (_eatFish.gameObject);
				}

	}

	void OnTriggerExit(Collider _eatFish)
	{
		if (_eatFish.gameObject.tag == "SmallFish")
		{
				_fishEat = _eatFish.gameObject;
				Invoke("Bleeding",2);
		}
	}

	void Bleeding()
	{
		_sharkCall.StopKillFish ();
	}


	void EatingFish()
	{
	}
	
}
