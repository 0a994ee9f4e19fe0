/*
 * Drives the main menu scene by swapping which panel is active, keeping the sound toggle and
 * Continue button in step with PlayerPrefs, and seeding a fresh save before loading GameScene.
 * SavingState tells whether a saved game exists. Zero means none, which greys out Continue and
 * lets New Game skip its warning. isInMenu records whether the main menu panel is showing, so
 * Escape either opens the quit warning or returns to the menu.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour {
	public UILabel BestScore;
	public GameObject Menu;
	public GameObject QuitWarning;
	public GameObject NewGameWarning;
	public GameObject HighScore;
	public GameObject HowToPlay;
	public GameObject Info;

	public UIButton btnContinue;
	
    public UILabel HC_rank;
	public UILabel HC_Score;
	public UILabel HC_level;

	public UISprite BanSound;


	int adid;		


	/// <summary>
	/// True only while the main menu panel is shown; the panel methods and CancelQuit set it.
	/// </summary>
	bool isInMenu;
	// Use this for initialization
	void Start () {
		AdmobController.instance.StartBannerAds ();
		isInMenu = true;
		// When isFirstTime reads false, the flag is set and sound is switched on, so sound starts
		// out enabled.
		if (!PlayerPrefsX.GetBool ("isFirstTime"))
		{
			PlayerPrefsX.SetBool("isFirstTime",true);
			PlayerPrefsX.SetBool("Sound",true);
		}	

		BestScore.text = PlayerPrefs.GetInt ("Best Score").ToString ();
		if (PlayerPrefsX.GetBool ("Sound")) {		
			// BanSound is shown only while sound is off.
			BanSound.enabled=false;

		} else {
			BanSound.enabled=true;


		}
		if (PlayerPrefs.GetInt ("SavingState") == 0) {
			btnContinue.defaultColor = Color.grey;	
			btnContinue.enabled=false;

		} 


		SoundManager.Instance.MakeSound(SoundManager.Instance.DialogPop);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			if(isInMenu ==true){
				ShowWarningQuit();
			} else{
				ShowMenu ();
			}
		}
	}

	public void ShowWarningQuit()
	{
		isInMenu = false;
		Menu.SetActive (false);
		NewGameWarning.SetActive (false);
		QuitWarning.SetActive (true);
		HowToPlay.SetActive (false);
		SoundManager.Instance.MakeSound (SoundManager.Instance.DialogPop);

	}

	public void CheckNewGame()
	{
		// With no saved game there is nothing to overwrite, so the warning is skipped.
		if (PlayerPrefs.GetInt ("SavingState") == 0) {
			StartNewGame ();	
			
		}
		else
			ShowWarningNewGame();
	}

	public void ShowWarningNewGame()
	{
		isInMenu = false;
		Menu.SetActive (false);
		NewGameWarning.SetActive (true);
		QuitWarning.SetActive (false);	
		SoundManager.Instance.MakeSound (SoundManager.Instance.DialogPop);
		HowToPlay.SetActive (false);
	}
	
	public void StartNewGame()
	{
		PlayerPrefs.SetInt ("SavingState", 0);
		int step = 400;
		PlayerPrefs.SetInt ("ScoreStage0", 0);
		// Builds cumulative stage score thresholds. The step starts at 400 and grows by 100 until
		// it reaches 1600, so ScoreStage1 = 400, ScoreStage2 = 900 and ScoreStage3 = 1500. From
		// stage 13 on, each stage adds a flat 1600.
		for (int i=1; i<=100; i++) {
			PlayerPrefs.SetInt ("ScoreStage" + i.ToString (), PlayerPrefs.GetInt ("ScoreStage" + (i - 1).ToString ()) + step);
			if (step < 1600) {
				step += 100;
			}
		}
	

		print ("Start new Game");

		PlayerPrefs.SetInt ("Player Score", 0);
        PlayerPrefs.SetInt("Stage", 1);

		// Starting skill charges for a new game.
		PlayerPrefs.SetInt ("nSkill1", 8);
		PlayerPrefs.SetInt ("nSkill2", 3);
		PlayerPrefs.SetInt ("nSkill3", 2);
		Application.LoadLevel ("GameScene");
		
	}
	
	public void Resume()
	{
		
		// Nothing happens when no save exists, which matches Continue being disabled in Start.
		if (PlayerPrefs.GetInt ("SavingState") > 0) {
			print ("Resume");
			
			Application.LoadLevel ("GameScene");

		}
	}
	
	
	
	public void AcceptQuit()
	{
		Application.Quit ();
		print ("AcceptQuit");
	}
	
	public void CancelQuit()
	{		
		isInMenu = true;
		Menu.SetActive (true);
		QuitWarning.SetActive (false);		
		HighScore.SetActive(false);
		
		print ("CancelQuit");
	}

	public void SwitchSound()
	{
		if (PlayerPrefsX.GetBool ("Sound")) {		
			PlayerPrefsX.SetBool("Sound",false);
			BanSound.enabled=true;
		} else {
			PlayerPrefsX.SetBool("Sound",true);
			BanSound.enabled=false;
		}
	}
	
	
	public void ShowHighScore()
	{
		isInMenu = false;			
		
		SoundManager.Instance.MakeSound (SoundManager.Instance.DialogPop);
		Menu.SetActive (false);
		QuitWarning.SetActive (false);
		HighScore.SetActive (true);
		HC_rank.text="";
		HC_Score.text="";
		HC_level.text="";
		// Exchange sort of the ten HighScore slots into descending order, moving each HighLevel
		// along with its score. The sorted order is written back to PlayerPrefs, not kept in
		// memory.
		for(int i  =1;i<=10;i++)	
			for(int j = i+1;j<=10;j++)
		{
			if(PlayerPrefs.GetInt("HighScore"+i.ToString())<PlayerPrefs.GetInt("HighScore"+j.ToString()))
			{
				int temp;
				temp = PlayerPrefs.GetInt("HighScore"+i.ToString());
				PlayerPrefs.SetInt("HighScore"+i.ToString(), PlayerPrefs.GetInt("HighScore"+j.ToString()));
				PlayerPrefs.SetInt("HighScore"+j.ToString(),temp);
				temp = PlayerPrefs.GetInt("HighLevel"+i.ToString());
				PlayerPrefs.SetInt("HighLevel"+i.ToString(), PlayerPrefs.GetInt("HighLevel"+j.ToString()));
				PlayerPrefs.SetInt("HighLevel"+j.ToString(),temp);
			}
		}
		// Ranks 1 to 9 end with a blank line so the three labels stay in aligned rows; rank 10 is
		// appended without one.
		for(int i = 1;i <=9; i++)
		{
			HC_rank.text += i.ToString() +"\n\n";
			HC_Score.text += PlayerPrefs.GetInt("HighScore"+i.ToString()).ToString()+"\n\n";
			HC_level.text += PlayerPrefs.GetInt("HighLevel"+i.ToString()).ToString()+ "\n\n";
		}
		HC_rank.text += "10";
		HC_Score.text += PlayerPrefs.GetInt("HighScore10").ToString();
		HC_level.text += PlayerPrefs.GetInt("HighLevel10").ToString();
	}
	
	
	public void ShowMenu()
	{
		isInMenu = true;			
		SoundManager.Instance.MakeSound (SoundManager.Instance.DialogPop);
		NewGameWarning.SetActive (false);
		HighScore.SetActive(false);
		QuitWarning.SetActive (false);
		Menu.SetActive (true);

        HowToPlay.SetActive(false);
	}

	public void ShowHowToPlay()
	{
		isInMenu = false;	
		SoundManager.Instance.MakeSound (SoundManager.Instance.DialogPop);
		NewGameWarning.SetActive (false);
		HighScore.SetActive(false);
		QuitWarning.SetActive (false);
		Menu.SetActive (false);
		HowToPlay.SetActive (true);
	}

	public void QuitGame()
	{
		Application.Quit ();
	}

	public void LoadTest()
	{
	}
}
