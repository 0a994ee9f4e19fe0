/*
 * Controls a single gem: it glides to a target when given an offset, shows a border while
 * selected, and reacts to clicks according to Board.Instance.nSelection. Mode 0 spreads the
 * selection through Board.Neighbor links. Modes 1 and 2 select one gem or a whole column, and mode
 * 3 picks two gems and swaps their positions. Clicking an already selected gem triggers
 * Board.DestroySelectedGems for that mode. Clicks do nothing until Board reports every gem
 * grounded. Destroy leaves a timed sparkle effect and plays the current mode's sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class GemScript : MonoBehaviour
{
    public ParticleSystem SparkleEffect; // Effect displayed when the gem is destroyed.
    
	public bool isSelected; // Gem state.
	public bool isMoving; // Gem state.
    /// <summary>
    /// Start sets it to 0, and SetnDownTopObjects decrements it on each gem that Board.TopNeighbor
    /// returns.
    /// </summary>
    public int nDown;

    public SpriteRenderer selectedBorder;

    public bool isBonus;
    public GameObject xBonus;
    

    public List<GemScript> neighbors = new List<GemScript>(); // List of the direct neighbors.
    public List<GemScript> TopObjects = new List<GemScript>();
    

    //Move variables
    //These are used for move gems;
    private float speed = 10f; // The speed at which the gem move
    /// <summary>
    /// Movement state captured by SetMoving and read each frame by Moving.
    /// </summary>
    private Vector3 startMarker;
    private Vector3 endMarker;
    private float startTime;
    private float journeyLength;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {

        
    }

    // Use this for initialization
	void Start () 
    {               
        nDown = 0;
		isMoving = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // While moving, Update does nothing except advance the movement.
        if (isMoving)
        {
           
            Moving();
            return;
        }
	}

    public void SetBonus()
    {
        isBonus = true;
        // The bonus marker is parented to the gem so it travels with it.
        GameObject g = Instantiate(xBonus, gameObject.transform.position, Quaternion.identity) as GameObject;
        g.transform.parent= gameObject.transform;
    }

    /// <summary>
    /// Sets the moving Vector.
    /// </summary>
    /// <param name="offset">The offset to move by.</param>
    public void SetMoving(Vector2 offset)
    {
        startTime = Time.time;
        startMarker = transform.position;
        // Only x and y are offset and z is kept. For example, an offset of (0, -1) targets one
        // unit straight down.
        endMarker = new Vector3(transform.position.x + offset.x, transform.position.y + offset.y, transform.position.z);
        // The total distance turns elapsed travel into a fraction of the journey.
        journeyLength = Vector3.Distance(startMarker, endMarker);
        isMoving = true;
    }

   

    /// <summary>
    /// User to make the gem move to destination based on the speed variable.
    /// </summary>
    void Moving()
    {
        // Unity's Vector3 equality is approximate. Because Lerp clamps its fraction to 1, the gem
        // reaches endMarker after journeyLength / speed seconds and stops on the following frame.
        // For example, one unit at speed 10 takes 0.1 s.
        if (gameObject.transform.position == endMarker)
        {

            isMoving = false;
        }

        float distCovered = (Time.time - startTime) * speed;
        float fracJourney = distCovered / journeyLength;
        gameObject.transform.position = Vector3.Lerp(startMarker, endMarker, fracJourney);


    }

    /// <summary>
    /// Handles a click on the gem.
    /// </summary>
    internal void isClicked()
    {        
          
        // Clicks are ignored while any gem is still falling.
        if (Board.Instance.CheckAllGemsGrounded())
        {
            switch (Board.Instance.nSelection)
            {
                // Mode 0 needs at least one neighbor. The first click selects the group and a
                // second click on it destroys the group, while clicking an isolated gem only
                // clears the selection.
                case 0:
                    if (Board.Instance.Neighbor(gameObject).Count > 0)
                    {
                        if (!isSelected)
                        {
                            Board.Instance.DeselectAllGems();
                            SelectNeighbors();
                            SoundManager.Instance.MakeSound(SoundManager.Instance.ClipSelectGemEffect);
                        }
                        else
                            Board.Instance.StartCoroutine(Board.Instance.DestroySelectedGems(0));
                    }
                    else
                        Board.Instance.DeselectAllGems();
                    break;

                // Mode 1 selects a single gem. Confirming it destroys the gem and clears the skill
                // choice.
                case 1:
                    if (!isSelected)
                    {
                        Board.Instance.DeselectAllGems();
                        Select();
                        SoundManager.Instance.MakeSound(SoundManager.Instance.ClipSelectGemEffect);
                    }
                    else
                    {
                        Board.Instance.StartCoroutine(Board.Instance.DestroySelectedGems(1));
                        Board.Instance.DeselectAllSkills();
                    }
                    break;

                // Mode 2 selects the clicked gem's column, and confirming destroys the column.
                case 2:
                    if (!isSelected)
                    {
                        Board.Instance.DeselectAllGems();
                        SelectColumnOfGameObject(gameObject);                        
                        SoundManager.Instance.MakeSound(SoundManager.Instance.ClipSelectGemEffect);
                    }
                    else
                    {
                        Board.Instance.StartCoroutine(Board.Instance.DestroySelectedGems(2));
                        Board.Instance.DeselectAllSkills();
                    }
                    break;

                // In mode 3, the first two clicks on unselected gems are stored as SwapGem1 and
                // SwapGem2, and a third clears the selection. Clicking a selected gem cancels if
                // only one is chosen. With two chosen, it swaps their positions, spends one skill
                // 3 charge and returns to mode 0.
                case 3:
                    if (!isSelected)
                    {
                        if (Board.Instance.nCountSelected() == 0)
                        {
                            Select();
                            Board.Instance.SwapGem1 = gameObject;
                        }
                        else if (Board.Instance.nCountSelected() == 1)
                        {
                            Select();
                            Board.Instance.SwapGem2 = gameObject;
                        }
                        else if (Board.Instance.nCountSelected() == 2)
                            Board.Instance.DeselectAllGems();
                    }
                    else
                    {
                        Vector3 v;
                        if (Board.Instance.nCountSelected() == 1)
                            Board.Instance.DeselectAllGems();
                        else if (Board.Instance.nCountSelected() == 2)
                        {
                            v = Board.Instance.SwapGem1.transform.position;
                            Board.Instance.SwapGem1.transform.position = Board.Instance.SwapGem2.transform.position;
                            Board.Instance.SwapGem2.transform.position = v;
                            PlayerPrefs.SetInt("nSkill3", PlayerPrefs.GetInt("nSkill3") - 1);
                            Board.Instance.DeselectAllGems();
                            Board.Instance.DeselectAllSkills();
                            Board.Instance.SelectSkill(0);
                        }
                    }
                    break;
            }            
        }
    }

    void SelectColumnOfGameObject(GameObject go)
    {
        for (int i = 0; i < Board.Instance.GemScripts.Count; i++)
            if (Mathf.Abs(go.transform.position.x - Board.Instance.GemScripts[i].gameObject.transform.position.x) < 0.2)
                Board.Instance.GemScripts[i].Select();
        // The score is recalculated once the column selection is complete.
        Board.Instance.CaculateScore();
    }

    /// <summary>
    /// Select marks the gem before the recursion, so each gem is visited once and neighbors that
    /// list each other do not loop forever.
    /// </summary>
    void SelectNeighbors()
    {
        if (!isSelected)
        {
            Select();
            for (int i = 0; i < Board.Instance.Neighbor(gameObject).Count; i++)
                if (!Board.Instance.Neighbor(gameObject)[i].isSelected)
                    Board.Instance.Neighbor(gameObject)[i].SelectNeighbors();
        }
        // Runs at every level of the recursion, so the score is recalculated once per visited gem.
        Board.Instance.CaculateScore();
    }



	void Select()
	{
		if (!isSelected) 
		{
			isSelected = true;
		    selectedBorder.enabled = true;

        }        
	}

    public void Deselect()
    {
        isSelected = false;
        selectedBorder.enabled = false;
        // Also resets the material tint to white.
        gameObject.renderer.material.color = Color.white;
    }

    public void SetnDownTopObjects()
    {
        for (int i = 0; i < Board.Instance.TopNeighbor(gameObject).Count; i++)
            Board.Instance.TopNeighbor(gameObject)[i].nDown--;
    }

    public bool CheckFrontIsBlocked(Vector2 PlusVector)
    {
        Vector3 front = new Vector3(transform.position.x + PlusVector.x, transform.position.y + PlusVector.y, transform.position.z);
        // A linecast from a point to itself tests whether a collider on the "Gems" layer occupies
        // that point. The hit result converts to true when something is found. For example,
        // PlusVector (0, -1) checks the cell below.
        bool isBlocked = Physics2D.Linecast(front, front, 1 << LayerMask.NameToLayer("Gems"));
        return isBlocked;
    }
    /// <summary>
    /// Shares the name of the inherited Object.Destroy. The call with a GameObject argument below
    /// still resolves to Unity's static method.
    /// </summary>
    public void Destroy()
    {        
        instantiate(SparkleEffect, gameObject.transform.position);
        // Unity defers the destruction to the end of the frame, so the sound lines after it still
        // run.
        Destroy(gameObject);

        if (Board.Instance.nSelection == 0)
            SoundManager.Instance.MakeSound(SoundManager.Instance.ClipDestroyGemsEffect);
        else if (Board.Instance.nSelection == 1)
            SoundManager.Instance.MakeSound(SoundManager.Instance.Skill2_BombEffect);
        else if (Board.Instance.nSelection == 2)
            SoundManager.Instance.MakeSound(SoundManager.Instance.Skill1_LightningEffect);
        else if (Board.Instance.nSelection == 3)
            SoundManager.Instance.MakeSound(SoundManager.Instance.Skill3_TurnEffect);
    }

    private ParticleSystem instantiate(ParticleSystem prefab, Vector3 position)
    {
        ParticleSystem newParticleSystem =
            Instantiate(prefab, position, Quaternion.identity) as ParticleSystem;
        // Each effect removes itself once its duration has passed.
        Destroy(newParticleSystem.gameObject, newParticleSystem.duration);
        return newParticleSystem;
    }
}
