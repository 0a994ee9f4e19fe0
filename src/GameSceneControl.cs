/*
 * Runs the game scene's interface for one stage. It shows a welcome message, then reveals the play
 * area, fills the labels from PlayerPrefs and asks Board to start. Board and gem code reach it
 * through the static Instance to update the score, mark the chosen skill and open the win or loss
 * panel. Progress lives in PlayerPrefs keys rather than fields: "Stage", "Player Score", "Best
 * Score", "ScoreStage" plus the stage number, "nSkill1" to "nSkill3", and the
 * "HighScore"/"HighLevel" slots. Pausing moves the camera away and hides the grid, and Resume puts
 * both back.
 */
using System.Collections;
using DynamicText;
using UnityEngine;

public class GameSceneControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can use it from their Start onward. If more than one
    /// instance exists, the last one to wake replaces it.
    /// </summary>
    public static GameSceneControl Instance;

	public UILabel Stage;
	public UILabel Target;
	public UILabel Score;
	public UILabel Best;
	
	public UILabel nSkill1;
    public UILabel nSkill2;
    public UILabel nSkill3;

    public GameObject MainCamera;

    public GameObject board;
    public GameObject play;
    public GameObject result;
    public GameObject pause;
    public GameObject grid;

    public GameObject calculatingBonus;

    public GameObject HighScore;

    public UILabel Level;
    public UILabel TargetScoreValue;
    public UILabel YourScoreValue;
    public UILabel RemainingJewel;

    public UILabel HighestScoreValues;
    public UILabel HighestLevel;

    public EffectManager Welcome;
    public GameObject RibbonStageCleared;
    public GameObject RibbonGameOver;

    public GameObject ButtonNext;
    public GameObject ButtonHighScore;

    public GameObject Reward;
    public UISprite SelectedBorderSkill1;
    public UISprite SelectedBorderSkill2;
    public UISprite SelectedBorderSkill3;

    public UISprite RewardSkill1;
    public UISprite RewardSkill2;
    public UISprite RewardSkill3;

    public int State;

    /// <summary>
    /// Set true by ShowPause and false by Resume.
    /// </summary>
    public bool isPause; 

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        AdmobController.instance.StartBannerAds();        
        AdmobController.instance.RequestInterstitial();        
		State = 0;
        isPause = false;		

		StartCoroutine (StartGame());
    }

	void Update()
	{
		// Pressing A runs the stage reward logic directly, so a skill is granted whenever the
		// current stage qualifies.
		if (Input.GetKeyDown (KeyCode.A)) 
		{
			print("cl");
			ProcessReward ();
		}

		// On Android, the back button arrives as KeyCode.Escape and opens the pause panel.
		if (Application.platform == RuntimePlatform.Android)
			if (Input.GetKeyDown(KeyCode.Escape))
				ShowPause();
	}

	IEnumerator StartGame()
	{
	    // Each stage's target score is stored under "ScoreStage" plus the stage number. For
	    // example, stage 4 reads "ScoreStage4", and a missing key reads as 0.
	    Welcome.Text = "Stage " + PlayerPrefs.GetInt("Stage").ToString() +
	                   "\n Target Score: " + PlayerPrefs.GetInt("ScoreStage" + PlayerPrefs.GetInt("Stage")).ToString();

        // The welcome text stays up for three seconds before the play area and grid are activated.
        yield return new WaitForSeconds(3f);

		play.SetActive (true);
		grid.SetActive (true);		
		Stage.text = "Stage " + PlayerPrefs.GetInt("Stage").ToString();
		Score.text = PlayerPrefs.GetInt("Player Score").ToString();
		Target.text = PlayerPrefs.GetInt("ScoreStage" + PlayerPrefs.GetInt("Stage")).ToString();
        Best.text = PlayerPrefs.GetInt("Best Score").ToString();

        ShowNumberOfSkill();

		// The board starts only after every label has been filled from PlayerPrefs.
		Board.Instance.StartGame ();						

        yield return new WaitForSeconds(0.5f);
	}

    public void ShowPause()
    {
        SoundManager.Instance.MakeSound(SoundManager.Instance.DialogPop);
        isPause = true;
        // Raising the camera to y = 50 takes the board out of view, and calculatingBonus is pushed
        // 1000 units down. Resume restores the camera to (4.5, 6, -5) and the bonus to the origin,
        // so changes to either position must be made in both methods.
        MainCamera.transform.position = new Vector3(0, 50f, 0);
        grid.SetActive(false);
        calculatingBonus.transform.localPosition = new Vector3(0, -1000, 0);
        pause.SetActive(true);        
    }

    public void Resume()
    {
        SoundManager.Instance.MakeSound(SoundManager.Instance.DialogPop);
        isPause = false;
        MainCamera.transform.position = new Vector3(4.5f, 6, -5f);
        calculatingBonus.transform.localPosition = new Vector3(0, 0, 0);
        grid.SetActive(true);
        pause.SetActive(false);
    }

    /// <summary>
    /// Only loads the menu scene; stage and score progress are already held in PlayerPrefs.
    /// </summary>
    public void Save()
    {
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// A value of 0 hides all three borders and 1 to 3 shows only that skill's border. Any other
    /// value leaves the borders as they were.
    /// </summary>
    public void ShowSkillSelected(int n)
    {
        if (n == 1)
        {
            SelectedBorderSkill1.enabled = true;
            SelectedBorderSkill2.enabled = false;
            SelectedBorderSkill3.enabled = false;
        }

        if (n == 2)
        {
            SelectedBorderSkill1.enabled = false;
            SelectedBorderSkill2.enabled = true;
            SelectedBorderSkill3.enabled = false;
        }

        if (n == 3)
        {
            SelectedBorderSkill1.enabled = false;
            SelectedBorderSkill2.enabled = false;
            SelectedBorderSkill3.enabled = true;
        }

        if (n == 0)
        {
            SelectedBorderSkill1.enabled = false;
            SelectedBorderSkill2.enabled = false;
            SelectedBorderSkill3.enabled = false;
        }
    }

    public void ShowNumberOfSkill()
    {
        nSkill1.text = "x " + PlayerPrefs.GetInt("nSkill1");
        nSkill2.text = "x " + PlayerPrefs.GetInt("nSkill2");
        nSkill3.text = "x " + PlayerPrefs.GetInt("nSkill3");
    }

	/// <summary>
	/// Grants one skill when the stage qualifies. The three skill sprites are switched so that only
	/// the granted skill is visible.
	/// </summary>
	void ProcessReward()
	{
		int nLevel = PlayerPrefs.GetInt ("Stage");
		// Dividing by 3f keeps the fraction. Stage 5 gives 4/3 = 1.33, so only stages 1, 4, 7 and
		// so on yield whole numbers.
		float nCheck = (nLevel - 1) / 3f;

	    // Values above 15 are wrapped, so the pattern repeats every 45 stages. For example, stage
	    // 49 gives 48/3 = 16, which wraps to 1.
	    while (nCheck > 15f)
	        nCheck -= 15f;

        if (nCheck % 1 == 0) 
		{
            // Values 5, 10 and 15 (stages 16, 31 and 46) grant skill 3.
            if (nCheck == 5 || nCheck == 10 || nCheck == 15)
            {
                Reward.SetActive(true);
                RewardSkill1.enabled = false;
                RewardSkill2.enabled = false;
                RewardSkill3.enabled = true;


                PlayerPrefs.SetInt("nSkill3", PlayerPrefs.GetInt("nSkill3") + 1);
            }
            else if (nCheck == 3 || nCheck == 7 || nCheck == 11 || nCheck == 14)
            {
                // Values 3, 7, 11 and 14 (stages 10, 22, 34 and 43) grant skill 2.
                Reward.SetActive(true);
                RewardSkill1.enabled = false;
                RewardSkill2.enabled = true;
                RewardSkill3.enabled = false; 
                PlayerPrefs.SetInt("nSkill2", PlayerPrefs.GetInt("nSkill2") + 1);
            }
            else
            {
                // Any other whole value grants skill 1. For example, stage 1 gives 0 and stage 4
                // gives 1.
                Reward.SetActive(true);
                RewardSkill1.enabled = true;
                RewardSkill2.enabled = false;
                RewardSkill3.enabled = false;            
                PlayerPrefs.SetInt("nSkill1", PlayerPrefs.GetInt("nSkill1") + 1);
            }		                		
		}		
	}

    /// <summary>
    /// Stores SavingState as 2 here, where ShowGameOver stores 0. It then fills the result panel
    /// and hides the high-score button.
    /// </summary>
    public void ShowStageCleared()
    {
        SoundManager.Instance.MakeSound(SoundManager.Instance.SuccessAlert);
        PlayerPrefs.SetInt("SavingState", 2);
        play.SetActive(false);
        grid.SetActive(false);

        result.SetActive(true);
        Level.text = "Stage " + PlayerPrefs.GetInt("Stage").ToString();
        TargetScoreValue.text = PlayerPrefs.GetInt("ScoreStage" + PlayerPrefs.GetInt("Stage")).ToString();
        YourScoreValue.text = PlayerPrefs.GetInt("Player Score").ToString();
        RemainingJewel.text = Board.Instance.RemainJewel.ToString();

        RibbonGameOver.SetActive(false);

        ButtonHighScore.SetActive(false);

		// Runs before Stage is incremented, so the reward is based on the stage just cleared. The
		// labels above also read the cleared stage number.
		ProcessReward ();	

        // Next reloads the game scene, which then starts at this incremented stage.
        PlayerPrefs.SetInt("Stage", PlayerPrefs.GetInt("Stage") + 1);

        if (PlayerPrefs.GetInt("Player Score") > PlayerPrefs.GetInt("Best Score"))
            PlayerPrefs.SetInt("Best Score", PlayerPrefs.GetInt("Player Score"));
    }

    public void ShowGameOver()
    {
        SoundManager.Instance.MakeSound(SoundManager.Instance.LevelFailed);
        PlayerPrefs.SetInt("SavingState", 0);
        play.SetActive(false);
        grid.SetActive(false);

        result.SetActive(true);
        Level.text = "Stage " + PlayerPrefs.GetInt("Stage").ToString();
        TargetScoreValue.text = PlayerPrefs.GetInt("ScoreStage" + PlayerPrefs.GetInt("Stage")).ToString();
        YourScoreValue.text = PlayerPrefs.GetInt("Player Score").ToString();
        RemainingJewel.text = Board.Instance.RemainJewel.ToString();

        RibbonGameOver.SetActive(true);

        RibbonStageCleared.SetActive(false);

        ButtonNext.SetActive(false);

        if (PlayerPrefs.GetInt("Player Score") > PlayerPrefs.GetInt("Best Score"))
            PlayerPrefs.SetInt("Best Score", PlayerPrefs.GetInt("Player Score"));
    }

    /// <summary>
    /// Sorts the ten "HighScore" slots in descending order inside PlayerPrefs and moves each
    /// "HighLevel" with its score, so the sorted order persists. It then lists both columns.
    /// </summary>
    public void ShowHighScore()
    {
        result.SetActive(false);
        HighScore.SetActive(true);
        HighestScoreValues.text = "";
        HighestLevel.text = "";
        // Compares each slot with every later slot and swaps whenever the later score is higher.
        // After pass i, slot i holds the largest score remaining.
        for (int i = 1; i <= 10; i++)
            for (int j = i + 1; j <= 10; j++)
            {
                if (PlayerPrefs.GetInt("HighScore" + i.ToString()) < PlayerPrefs.GetInt("HighScore" + j.ToString()))
                {
                    int temp = PlayerPrefs.GetInt("HighScore" + i.ToString());
                    PlayerPrefs.SetInt("HighScore" + i.ToString(), PlayerPrefs.GetInt("HighScore" + j.ToString()));
                    PlayerPrefs.SetInt("HighScore" + j.ToString(), temp);

                    temp = PlayerPrefs.GetInt("HighLevel" + i.ToString());
                    PlayerPrefs.SetInt("HighLevel" + i.ToString(), PlayerPrefs.GetInt("HighLevel" + j.ToString()));
                    PlayerPrefs.SetInt("HighLevel" + j.ToString(), temp);
                }
            }

        for (int i = 1; i <= 10; i++)
        {
            // Each entry is followed by a blank line, keeping the score and level labels aligned
            // row by row.
            HighestScoreValues.text += PlayerPrefs.GetInt("HighScore" + i.ToString()).ToString() + "\n\n";
            HighestLevel.text += PlayerPrefs.GetInt("HighLevel" + i.ToString()).ToString() + "\n\n";
        }
    }

	/// <summary>
	/// Reads the current score back from the label text and adds to it. For example, "120" plus 15
	/// gives "135". int.Parse needs the label to hold an integer string, as StartGame writes.
	/// </summary>
	public void SetScore(float Add)
	{
		Score.text = (int.Parse (Score.text) + Add).ToString();
	}

	public void Next()
	{
        // Shows the interstitial ad, then reloads the game scene so StartGame runs again for the
        // next stage.
        AdmobController.instance.ShowInterstitial();

		result.SetActive (false);
        Application.LoadLevel("GameScene");
	}

	public void Menu()
	{
		result.SetActive (false);
        Application.LoadLevel("Menu");
	}
}
