/*
 * Runs a tile-clearing board: it builds a grid of randomly chosen gem prefabs or restores one from
 * PlayerPrefs, drops it into place, and lets selected groups of same-named adjacent gems be
 * removed for points. StartGame starts two polling loops over shared state. ArrangeColumn closes
 * empty columns by sliding later columns left. WaitToFinish waits until no gem has a matching
 * neighbour, then CaculatingBonus pays an end bonus and decides win or lose. isDestroying holds
 * both loops back while DestroySelectedGems runs, and most changes end with SaveGame, which waits
 * for every gem to land before writing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  // For Lists
using System;
using System.Text.RegularExpressions;

public class Board : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts can reach the board through it from then on.
    /// </summary>
    public static Board Instance;

    public UILabel Guide;
    public int gridWidth, gridHeight;
    public GameObject[] gemPrefabs;
    public GameObject SwapGem1;
    public GameObject SwapGem2;
    public UILabel Target;
    public UILabel Score;
    public UILabel Best;

    public UILabel nSkill1;
    public UILabel nSkill2;
    public UILabel nSkill3;

	public GameObject CaculatingBonus1;

    public UILabel BonusValue;
    public UILabel JewelValue;
    public int RemainJewel; //số lượng kẹo còn lại
    public GameObject AddScorePrefabs;
    public GameObject ExplosionPrefab1;
    public GameObject ExplosionPrefab2;
    public GameObject FxCool;
    public GameObject FxAwesome;
    public GameObject FxExcellent;

    /// <summary>
    /// Holds every live gem on the board. Removal code deletes both the object and its entry, then
    /// steps the index back by one so the entry that shifts into that slot is not skipped.
    /// </summary>
    public List<GemScript> GemScripts = new List<GemScript>();
    private bool isDestroying; //neu dan no roi false nguoc lai true
	private bool isArrange;
    public int nSelection; //0 la ko chon gi, 1 la avatar, 2 la mua, 3 la snowman 

    void Awake() {
        Instance = this;
    }

    void Start() {
		isArrange = true;
    }
	
    void Update() {
        if (Input.GetKeyDown(KeyCode.A)) {
        }
		
		if (Input.GetKeyDown(KeyCode.S)) {
			StartCoroutine(SaveGame(0.5f));
        }
		
		if (Input.GetKeyDown(KeyCode.D)) {
			
			print (isSelectedBonus());
			GemScripts[0].SetBonus();
        }
    }
    /// <summary>
    /// Keeps only the digits of the name and parses them, so "Gem3(Clone)" gives 3 and a name with
    /// no digits gives 0. LoadGame subtracts one from this number to pick a prefab, so saved
    /// numbers are treated as 1-based.
    /// </summary>
    int GetNumber(string gemName) {
        if (Regex.Replace(gemName, @"\D", string.Empty) == string.Empty) {
            return 0;
        }
        return Int32.Parse(Regex.Replace(gemName, @"\D", string.Empty));
    }
    /// <summary>
    /// A stored SavingState of 1 restores the last saved board; otherwise a fresh one is built.
    /// Both loops started here wait on CheckAllGemsGrounded before acting.
    /// </summary>
    public void StartGame() {
        if (PlayerPrefs.GetInt("SavingState") == 1) {
            LoadGame();
        } else {
            NewGame();
        }
        isDestroying = false;
         StartCoroutine(ArrangeColumn());
        StartCoroutine(WaitToFinish());
    }
    IEnumerator DownGemsStart() {
        yield return new WaitForSeconds(0.5f);
        for (int n = 0; n < GemScripts.Count; n++) {
            yield return new WaitForSeconds(0.01f);
            Hashtable tweenHash = new Hashtable();
            // NewGame creates each gem 16 units above its cell, so lowering it by 16 lands it on
            // row y.
            tweenHash.Add("y", GemScripts[n].gameObject.transform.position.y - 16f);
            tweenHash.Add("easeType", "linear");
            tweenHash.Add("islocal", true);
            // Only even-indexed gems among the first 30 trigger the settle sound, so at most 15
            // sounds play during the drop.
            if (n < 30 && n % 2 == 0) {
                tweenHash.Add("oncompletetarget", gameObject);
                tweenHash.Add("oncomplete", "PlaySound_SettleDown");
            }
            tweenHash.Add("time", UnityEngine.Random.Range(3, 5) * 0.1f);
            iTween.MoveTo(GemScripts[n].gameObject, tweenHash);
        }
        // The save is queued right after the last tween starts; SaveGame itself waits until all
        // gems report grounded.
        StartCoroutine(SaveGame(0.5f));
    }
    void PlaySound_SettleDown() {
        SoundManager.Instance.MakeSound(SoundManager.Instance.SettleDown);
    }
    void NewGame() {
        nSelection = 0;
        //Tạo bảng mới
        for (int y = 0; y < gridHeight; y++) {
            for (int x = 0; x < gridWidth; x++) {
                // Integer Random.Range excludes its upper bound, so every index into gemPrefabs
                // can be picked.
                GameObject gem = Instantiate(gemPrefabs[UnityEngine.Random.Range(0, gemPrefabs.Length)], new Vector3(x, y + 16, 0), Quaternion.identity) as GameObject;
                gem.transform.parent = gameObject.transform;
                GemScripts.Add(gem.GetComponent<GemScript>());
            }
        }
		//khoi tao 1 vien kim cuong ngau nhien
		if (PlayerPrefs.GetInt("Stage")%3 == 0)	
			GemScripts[UnityEngine.Random.Range(0, GemScripts.Count)].SetBonus();

        StartCoroutine(DownGemsStart());
    }

    //Save Game - Chức năng lưu game
    IEnumerator SaveGame(float Delay)  {
        // StartGame checks SavingState to choose LoadGame over NewGame.
        PlayerPrefs.SetInt("SavingState", 1);
        yield return new WaitForSeconds(Delay);//delay 0.5s de nhung vien ngoc roi xong. ko lam sai save
        while (!CheckAllGemsGrounded()) {
            yield return new WaitForSeconds(0.1f);
        }
        PlayerPrefs.SetInt("nGemSave", GemScripts.Count);
        // The score is parsed from the label text, so that label must hold a plain integer.
        PlayerPrefs.SetInt("Player Score", Int32.Parse(GameSceneControl.Instance.Score.text));

		//tao 2 bien tam de luu vi tri va ten vien kim cuong
		Vector3[] GemsPos = new Vector3[GemScripts.Count];
		// Positions and prefab numbers are stored as parallel arrays in list order, and LoadGame
		// reads them back in the same order.
		int[] GemsIndex = new int[GemScripts.Count];
		bool hasBonus = false;
		for (int i = 0; i < GemScripts.Count; i ++){
			GemsPos[i] = (GemScripts[i].gameObject).transform.position;
			GemsIndex[i] = GetNumber((GemScripts[i].gameObject).name);
			if (GemScripts[i].isBonus){ //tìm thấy kim cương bonus thì lưu lại
				hasBonus = true;
				// If more than one bonus gem exists, only the index of the last one found is kept.
				PlayerPrefs.SetInt("BonusGemsIndex", i); //luu lai vi tri cua vien ngoc bonus
			}
		}
		
		//luu 2 mang vua khoi tao
		PlayerPrefsX.SetVector3Array("GemsPos", GemsPos);
		PlayerPrefsX.SetIntArray("GemsIndex", GemsIndex);
		if (hasBonus){
			PlayerPrefsX.SetBool("isSaveBonus", true);
		}
		else PlayerPrefsX.SetBool("isSaveBonus", false);
		print("Save");
    }
	
    /// <summary>
    /// Rebuilds each gem at its saved world position with prefab index equal to the stored number
    /// minus one, so a stored 1 picks gemPrefabs[0]. Because list order is kept, BonusGemsIndex
    /// points at the same gem again.
    /// </summary>
    void LoadGame() {
        for (int x = 0; x < PlayerPrefs.GetInt("nGemSave"); x++) {
			GameObject gem = Instantiate(gemPrefabs[PlayerPrefsX.GetIntArray("GemsIndex")[x] - 1], PlayerPrefsX.GetVector3Array("GemsPos")[x], Quaternion.identity) as GameObject;
			gem.transform.parent = gameObject.transform;
			GemScripts.Add(gem.GetComponent<GemScript>());
		}
		
		//tìm lại vien bonus mà đã lưu trước đó
		if (PlayerPrefsX.GetBool("isSaveBonus")){
			GemScripts[PlayerPrefs.GetInt("BonusGemsIndex")].SetBonus();
		}
    }
	
    /// <summary>
    /// The board is finished only when everything has landed, no removal is running, and no gem has
    /// a same-named gem directly beside, above or below it. A board with zero gems counts as
    /// finished.
    /// </summary>
    bool isFinish() {
        bool finish = true;
        if (CheckAllGemsGrounded() && isDestroying == false) {
            for (int i = 0; i < GemScripts.Count; i++) {
                if (Neighbor(GemScripts[i].gameObject).Count > 0) {
                    finish = false;
                }
            }
        } else finish = false;
        return finish;
    }
    IEnumerator WaitToFinish() {
        while (isFinish() == false) {
            yield return new WaitForSeconds(0.5f);
        }
        if (isFinish()) {
			StartCoroutine(CaculatingBonus());
        }
    }
    IEnumerator CaculatingBonus() { //tinh bonus !!
        // Ending isArrange stops the ArrangeColumn loop, so columns no longer collapse while
        // leftover gems are cleared.
        isArrange = false;

        RemainJewel = GemScripts.Count;
        CaculatingBonus1.SetActive(true);

        int bonus = 1000; //phai la so chan
        BonusValue.text = "Bonus : " + bonus.ToString();
        JewelValue.text = "Remaining Jewel : " + GemScripts.Count.ToString();

        int count = 0;
        // Gems are taken from the front of the list one at a time. count starts at 1, so the very
        // first removal already lowers the bonus; an empty board skips the loop and keeps the
        // starting 1000.
        for (int n = 0; n < GemScripts.Count; n++) {
            count ++;
            while (GameSceneControl.Instance.isPause) yield return new WaitForSeconds(0.1f);
            // The bonus falls with the square of the gems removed: 800 - 10*count*count gives 790
            // at 1, 440 at 6, 160 at 8 and below zero at 9.
            bonus =  800 - count*count*10;
            // With 9 or more leftovers the bonus reaches zero on the ninth step and the loop
            // stops. That ninth gem and any after it are left for the plain clearing loop below.
            if (bonus < 0) {
                bonus = 0;
                BonusValue.text = "Bonus : " + bonus.ToString();
                break;
            }
            if (bonus > 0) {
                iTween.ScaleTo(BonusValue.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.15f));
                yield return new WaitForSeconds(0.15f);
                iTween.ScaleTo(BonusValue.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.15f));
                yield return new WaitForSeconds(0.15f);

                BonusValue.text = "Bonus : " + bonus.ToString();
                GemScripts[n].Destroy(); //Xoa doi tuong vua chon
                GemScripts.RemoveAt(n); //Xoa trong mang
                n -= 1;
                yield return new WaitForSeconds(0.1f);
               
            }
        }                 
     
        yield return new WaitForSeconds(1f);

        // Removes whatever the first loop left, without changing the bonus.
        for (int n = 0; n < GemScripts.Count; n++) {
            while (GameSceneControl.Instance.isPause) yield return new WaitForSeconds(0.1f);
            yield return new WaitForSeconds(0.05f);
            GemScripts[n].Destroy(); //Xoa doi tuong vua chon
            GemScripts.RemoveAt(n); //Xoa trong mang
			n -= 1;
        } 
				
        count = 0;
        // Pays the bonus in steps of 5 every 0.02 s, with a tick on every second step. A remainder
        // of 5 or less is paid in one final step, so 160 takes 31 steps of 5 and one of 5.
        while (bonus > 0) {
            count++;
            while (GameSceneControl.Instance.isPause) yield return new WaitForSeconds(0.1f);
            if (bonus > 5) {
                if (count%2 == 0)
                    SoundManager.Instance.MakeSound(SoundManager.Instance.Tick);

                GameSceneControl.Instance.SetScore(5);
                bonus -= 5;
                BonusValue.text = "Bonus : " + bonus.ToString();
            } 
            else {  
                GameSceneControl.Instance.SetScore(bonus);
                bonus = 0;
                BonusValue.text = "Bonus : " + bonus.ToString();
            }
            yield return new WaitForSeconds(0.02f);
        }
        // The paid bonus is stored, so the win check, the result screen and the next stage count it.
        PlayerPrefs.SetInt("Player Score", Int32.Parse(GameSceneControl.Instance.Score.text));

        yield return new WaitForSeconds(1f);
        CaculatingBonus1.SetActive(false);

        // The player wins when the stored score reaches this stage's ScoreStage target. Either
        // outcome first raises HighScore10 and HighLevel10 if the score beats the record.
        if (PlayerPrefs.GetInt("ScoreStage" + PlayerPrefs.GetInt("Stage").ToString()) <= PlayerPrefs.GetInt("Player Score")) {
            print ("win");
            if (PlayerPrefs.GetInt("Player Score") > PlayerPrefs.GetInt("HighScore10")){
                PlayerPrefs.SetInt("HighScore10", PlayerPrefs.GetInt("Player Score"));
                PlayerPrefs.SetInt("HighLevel10", PlayerPrefs.GetInt("Stage"));
            }
            GameSceneControl.Instance.ShowStageCleared();
        } else {
            print ("lose");
            if (PlayerPrefs.GetInt("Player Score") > PlayerPrefs.GetInt("HighScore10")){
                PlayerPrefs.SetInt("HighScore10", PlayerPrefs.GetInt("Player Score"));
                PlayerPrefs.SetInt("HighLevel10", PlayerPrefs.GetInt("Stage"));
            }
            GameSceneControl.Instance.ShowGameOver();
        }       
    }

	
    /// <summary>
    /// Collects gems with the same name as g that sit exactly one unit left, right, above or below
    /// it. Exact float equality is used, so gems must rest on whole coordinates. g itself is never
    /// included, because its offset is zero on both axes.
    /// </summary>
    public List<GemScript> Neighbor(GameObject g) {
        List<GemScript> rs = new List<GemScript>();
        for (int i = 0; i < GemScripts.Count; i++) {
            if (Mathf.Abs(GemScripts[i].gameObject.transform.position.x - g.transform.position.x) == 1) {
                if ((Mathf.Abs(GemScripts[i].gameObject.transform.position.y - g.transform.position.y) == 0)
                    && (GemScripts[i].gameObject.name == g.name))                {
                    rs.Add(GemScripts[i]);
                    continue;
                }
            }
            if (Mathf.Abs(GemScripts[i].gameObject.transform.position.x - g.transform.position.x) == 0) { //khi hoanh do bang nhau
                if ((Mathf.Abs(GemScripts[i].gameObject.transform.position.y - g.transform.position.y) == 1)
                    && (GemScripts[i].gameObject.name == g.name)) {

                    rs.Add(GemScripts[i]);
                }
            }
        }
        return rs;
    }
    //Neu tren g co Gems thoa man (cung hoanh do) se liet ke ra 1 list
    public List<GemScript> TopNeighbor(GameObject g) {
        List<GemScript> rs = new List<GemScript>();
        for (int i = 0; i < GemScripts.Count; i++) {
            // Any name matches here, and every gem higher in the same column is returned, not only
            // the one directly above.
            if (GemScripts[i].gameObject.transform.position.x == g.transform.position.x) { //khi hoanh do bang nhau
                if (GemScripts[i].gameObject.transform.position.y > g.transform.position.y) {
                    rs.Add(GemScripts[i]);
                }
            }
        }
        return rs;
    }
    //Kiểm tra cac Gems, nếu nó ko thể đi xuống tiếp thì Return false
    public bool CheckAllGemsGrounded() {
        bool finish = true;
        if (GemScripts != null) {
            for (int i = 0; i < GemScripts.Count; i++) {
                // A gem counts as landed only when the cell below it is blocked and it is not
                // moving. One gem still in motion makes the whole check false.
                if (!GemScripts[i].CheckFrontIsBlocked(new Vector2(0, -1)) ||
                    GemScripts[i].isMoving == true) {
                    finish = false;
                }
            }
        }
        return finish;
    }
    /// <summary>
    /// Selects gems by x alone, within 0.2 of posX, so a gem slightly off a whole coordinate still
    /// counts in its column.
    /// </summary>
    List<GemScript> ColumnOfGems(int posX) //tra ve danh sach cac Gem theo dung posX choses
    {
        List<GemScript> rs = new List<GemScript>();
        for (int i = 0; i < GemScripts.Count; i++) {
            if (Mathf.Abs(posX-GemScripts[i].gameObject.transform.position.x) < 0.2) { //loi neu ko ep object ve so nguyen
                rs.Add(GemScripts[i]);
            }
        }
        return rs;
    }

    IEnumerator ArrangeColumn() {//Neu mang dem = 0 thi len 1 hang va xoa hang do. M
        while (isArrange) {
            int x = 0;
            bool check = false;
            if (CheckAllGemsGrounded() && isDestroying == false) { //neu cac Gem ko trong qua trinh roi xuong
                // Finds the first empty column from the left; only one gap is closed per pass.
                for (x = 0; x < gridWidth; x++) {
                    if (ColumnOfGems(x).Count == 0)  {
                        check = true;
                        break;
                    }
                }
                if (check) {
                    for (int n = x + 1; n < gridWidth; n++) { //hang x dang bi chong
                        for (int m = 0; m < ColumnOfGems(n).Count; m++) {
                            ColumnOfGems(n)[m].SetMoving(new Vector2(-1, 0));
                        }
                    }

                    // Shrinking gridWidth stops the vacated last column from being found empty
                    // again. For example, width 10 with column 3 empty shifts columns 4 to 9 left
                    // and becomes 9.
                    gridWidth = gridWidth - 1; //Update lai gridWidth
                    StartCoroutine(SaveGame(0.2f));
                    yield return new WaitForSeconds(0.02f);
                }
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
    public int nCountSelected() {
        int count = 0;
        for (int i = 0; i < GemScripts.Count; i++) {
            if (GemScripts[i].isSelected) {
                count++;
            }
        }
        return count;
    }
	
	/// <summary>
	/// True if any selected gem is the bonus gem; DestroySelectedGems then applies the 1.5
	/// multiplier.
	/// </summary>
	private bool isSelectedBonus(){
		bool found = false;
        for (int i = 0; i < GemScripts.Count; i++) {
            if (GemScripts[i].isSelected && GemScripts[i].isBonus) {
                found = true;
            }
        }
		return found;
	}

    public void DeselectAllGems() {
        for (int i = 0; i < GemScripts.Count; i++) {
            GemScripts[i].Deselect();
        }
    }
	
	   
    /// <summary>
    /// The first selected gem scores 2, and each later one scores 4 more than the one before, all
    /// times 1.5 if a bonus gem is selected. For 3 gems the awards are 2, 6 and 10, a total of 18.
    /// That total matches the n*n*2 preview in CaculateScore.
    /// </summary>
    public IEnumerator DestroySelectedGems(int nSelect) {
        isDestroying = true;//Xác nhận bắt đầu No       
        float points = 0;       
        float bonus = 1;
        if (isSelectedBonus())
            bonus = 1.5f;
			
        int count = 0;
        for (int i = 0; i < GemScripts.Count; i++) {
		//Soạn thảo chữ hiển thị SCORE lên màn hình
		
            if (GemScripts[i].isSelected) {
                count++;
                while (GameSceneControl.Instance.isPause) { 
                    yield return new WaitForSeconds(0.1f);
                }
                if (count == 1)  points = 2*bonus;

                if (count > 1) points += 4 * bonus;
                GameSceneControl.Instance.SetScore(points);
                // Called before the gem is removed; DownAllGems later reads each remaining gem's
                // nDown.
                GemScripts[i].SetnDownTopObjects();

                UnityEngine.Object prefab = Resources.Load("AddScore");
                GameObject AddScore = (GameObject)Instantiate(prefab);
                AddScore.transform.parent = GameObject.Find("_TextEffect").transform;
                AddScore.transform.position = GemScripts[i].gameObject.transform.position;
                TextScript ts = AddScore.GetComponent<TextScript>();
                ts.SetText("+" + points.ToString());

                GemScripts[i].Destroy();
                // nSelect 1 or 2 spawns the matching explosion; any other value spawns none.
                if (nSelect == 1)
                    instantiate(ExplosionPrefab1, GemScripts[i].gameObject.transform.position, 1f);
                else if (nSelect == 2)
                    instantiate(ExplosionPrefab2, GemScripts[i].gameObject.transform.position, 1f);

                
                GemScripts.RemoveAt(i); //Destroy trong mang
                i -= 1;
				
                yield return new WaitForSeconds(0.1f);
            }
        }
        // Removing 10 to 14 gems shows one praise effect, 15 to 19 another and 20 or more a third;
        // fewer than 10 shows none.
        if (count >= 20) {
            Instantiate(FxExcellent);
        } else if (count >= 15)           {
            Instantiate(FxAwesome);
        } else if (count >= 10) {
            Instantiate(FxCool);
        }
        yield return new WaitForSeconds(0.2f);
        // Clearing isDestroying lets ArrangeColumn and isFinish act again.
        isDestroying = false;//Xác nhận kết thúc No        
        //Reset all trang thai
        Guide.text = string.Empty;

        DownAllGems();
        // A skill (nSelect 1 to 3) spends one of its stored charges; 0 means a plain selection
        // that costs nothing.
        if (nSelect > 0)
            PlayerPrefs.SetInt("nSkill" + nSelect.ToString(), PlayerPrefs.GetInt("nSkill" + nSelect.ToString()) - 1);
        // Both branches of SelectSkill set nSelection to 0 when called with 0, so this always
        // returns to no skill.
        SelectSkill(0);

    }
    //Chuc nang tao texture nk man hinh
    public GameObject instantiate(GameObject prefab, Vector3 position, float TimeDestroy) {
        // Spawns the prefab at the given position using the prefab's own local rotation, and
        // returns the new object.
        GameObject g = Instantiate(prefab, position, prefab.gameObject.transform.localRotation) as GameObject;
        return g;
    }
    private void DownAllGems() {
		for (int i = 0; i < GemScripts.Count; i++)  {
			// A negative nDown gives the number of cells to fall. The gem is sent that far down
			// and the counter is reset, so a later call does not move it again.
			if (GemScripts[i].nDown < 0)  {//di chuyen gem xuong
				GemScripts[i].SetMoving(new Vector2(0, GemScripts[i].nDown));
				GemScripts[i].nDown = 0;
			}
		}
        StartCoroutine(SaveGame(0.2f));
    }
	
    public void DeselectAllSkills() {
        for (int i = 0; i < 3; i++) {
        }
    }
    /// <summary>
    /// Previews the award as n*n*2, so 5 gems shows 50. With a bonus gem, the text adds "x1.5"
    /// rather than showing a multiplied number. Resetting the scale before ScaleFrom makes the
    /// label pop from 0.2 every time.
    /// </summary>
    public void CaculateScore() {
		if (!isSelectedBonus()) {
			int score = nCountSelected()*nCountSelected()*2;
			Guide.text = nCountSelected().ToString() + " Candy + " + score.ToString();
			Guide.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			iTween.ScaleFrom(Guide.gameObject, iTween.Hash("x", 0.2, "y", 0.2, "z", 0.2, "time", 0.5f, "delay", 0f));
		} else {
			int score = nCountSelected()*nCountSelected()*2;
			Guide.text = nCountSelected().ToString() + " Candy +" + score.ToString() + " x1.5";
			Guide.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			iTween.ScaleFrom(Guide.gameObject, iTween.Hash("x", 0.2, "y", 0.2, "z", 0.2, "time", 0.5f, "delay", 0f));
		}
    }
    public void print() {
        print("DM NGUI");
    }

    public void SelectSkill(int n) {
        DeselectAllGems();
        // Choosing the skill that is already active, or one with no charges left, turns skills off
        // (0); otherwise n becomes active. Gem selection is always cleared first.
        if (nSelection != n && PlayerPrefs.GetInt("nSkill" + n.ToString()) > 0) nSelection = n;
        else nSelection = 0;
        GameSceneControl.Instance.ShowSkillSelected(nSelection);
        GameSceneControl.Instance.ShowNumberOfSkill();
    }
    public void SelectSkill1() {
        SelectSkill(1);
    }
    public void SelectSkill2() {
        SelectSkill(2);
    }
    public void SelectSkill3() {
        SelectSkill(3);
    }
}
