// Stand-in for the DynamicText text asset: plain text holders that the console player's screen shows.
using UnityEngine;

namespace DynamicText {
	public class DynamicText : MonoBehaviour {
		public string text = "";
	}

	public class EffectManager : MonoBehaviour {
		public string Text = "";
	}
}
