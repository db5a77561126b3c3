// Stand-in for the plus buttons plug-in (PlusButtonsAPIExample): its buttons hide with their object.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake() { mee = this; }

	public void HideButtons() { gameObject.SetActive(false); }
}
