// Stand-in for Unity's UI Button (UnityEngine.UI): the scenes wire its onClick as Unity's UI does.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> _calls = new List<Action>();
			public void AddListener(Action call) { _calls.Add(call); }
			public void Invoke() { foreach (Action call in _calls.ToArray()) call(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
