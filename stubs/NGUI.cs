// Stand-in for NGUI's widgets: a label's text, a sprite that can be switched off, and a button whose
// click runs the handlers its scene wires to it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
}

public class UIButton : MonoBehaviour {
	public Color defaultColor = Color.white;
	public List<Action> onClick = new List<Action>();

	/// <summary>Runs the handlers only while the button is active and enabled.</summary>
	void OnClick() {
		if (!enabled || !gameObject.activeInHierarchy) return;
		foreach (Action handler in onClick) handler();
	}
}
