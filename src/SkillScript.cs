/*
 * Toggles a skill button on click, tinting it blue while selected and telling the Board which
 * skill is active through nSelection.
 */
using UnityEngine;

public class SkillScript : MonoBehaviour {
	
	public bool isSelected;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown()
	{
		Board.Instance.DeselectAllGems ();
		if (!isSelected)
			Board.Instance.DeselectAllSkills ();

		Select ();
	}

	void Select()
	{
		if (!isSelected) {
			isSelected = true;
			this.gameObject.renderer.material.color = Color.blue;	
			// The skill number is the first character of the object's name, so the name must begin
			// with a digit or int.Parse throws.
			Board.Instance.nSelection = int.Parse(name[0].ToString());		
		}
		else{
			Deselect();
			Board.Instance.nSelection = 0;
		}
	}


	public void Deselect(){
		isSelected = false;
		this.gameObject.renderer.material.color = Color.white;
	}
}
