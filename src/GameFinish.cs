/*
 * Runs the end-of-match flow. On a win or loss it opens the matching result panel. Once the
 * panel's callback fires, it pays out coins and diamonds with flying-icon and counting-text
 * animations, and on a win it also pulses the earned stars. A win saves the level's best stars,
 * the highest difficulty cleared and the furthest level reached, while a loss in level 0 saves the
 * best wave reached. Editor games skip all of this and go to GameHandler's custom end panel.
 * Timing comes from the wall clock through NowTime, so these frame-by-frame animations keep moving
 * even when Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class GameFinish : MonoBehaviour {

	/// <summary>
	/// Fraction of the build-box reward paid as diamonds. Awake replaces the 0.1 initializer with
	/// 0.04, so a 1000 reward gives 40 diamonds.
	/// </summary>
	private float _DiamondPrecent = 0.1f;

	private const decimal _CoinsAnimeDuration = 1m;
	/// <summary>
	/// Direction of the sideways bow on flying icons; AnimateCurrencies scales it by a random
	/// factor between -0.3 and 0.3 per icon.
	/// </summary>
	private Vector3 curveVector = new Vector3 (0.5f ,-0.5f,0);

	/// <summary>
	/// Coins equal the build-box reward one to one.
	/// </summary>
	private const float _CoinPrecent = 1;

	/// <summary>
	/// Assigned in Awake; GameHandler reaches NoMoreLives through it.
	/// </summary>
	public static GameFinish instance;

	private void Awake(){
		_DiamondPrecent = 0.04f;
		instance = this;
	}

	private void Start(){
		PanelsController.instance.ShowCurrencies (false);
	}

	/// <summary>
	/// With skipLevelSave true the panel and rewards still appear, but no saved progress changes.
	/// </summary>
	public void SetGameWon(bool skipLevelSave){

		for(int i = GameHandler.instance.CurrentSpaceShipsActive.Count - 1;i >= 0; i --){
			GameHandler.instance.CurrentSpaceShipsActive[i].gameObject.SetActive(false);
		}

		if(GameHandler.instance.IsEditorGame){
			CustomGameOver (true);
			return;
		}

		// Rewards and stars wait for the panel's callback; both look up panel objects with
		// GameObject.Find, which only returns active objects.
		PanelsController.instance.ShowHidePanel (PanelsController.instance.InGameGameWon, true,()=>{
			AddEarnedCurrencies ();
			StartCoroutine(SetStars());
		});
		PanelsController.instance.ShowCurrencies (true);

		if(skipLevelSave)
			return;

		SetWinLevelData ();
	}

	/// <summary>
	/// Each saved value is only ever raised. Keys carry the level number as a suffix. If "Normal"
	/// (2) is stored and the current difficulty is "Hard" (3), "Hard" is written; a later Easy win
	/// leaves it alone. A missing or unknown stored name ranks 0, so a known current difficulty
	/// always replaces it.
	/// </summary>
	private void SetWinLevelData(){
		int stars = UserData.GetInt ("LevelCompletedStars" + GameHandler.instance.GetCurrentLevel ());
		string levelDiff = UserData.GetString ("LevelCompletedDifficulty" + GameHandler.instance.GetCurrentLevel ());
		int newStars = GetStarsCount ();
		string currentDiff = UserData.GetString ("CurrentDifficulty");

		if ((DifficultyValue (levelDiff) < DifficultyValue (currentDiff))) {
			UserData.SetString ("LevelCompletedDifficulty" + GameHandler.instance.GetCurrentLevel (), currentDiff);
		}

		if(stars < newStars){
			UserData.SetInt ("LevelCompletedStars" + GameHandler.instance.GetCurrentLevel (), newStars);
		}

		if (UserData.GetInt ("MaxLevelCompleted") < GameHandler.instance.GetCurrentLevel ()) {
			UserData.SetInt ("MaxLevelCompleted", GameHandler.instance.GetCurrentLevel ());
		}
	}

	/// <summary>
	/// Ranks difficulty names in ascending order; any other string, including an empty one, ranks
	/// 0.
	/// </summary>
	private int DifficultyValue(string difficulty){
		switch(difficulty){
		case "Easy":
			return 1;
		case "Normal":
			return 2;
		case "Hard": 
			return 3;
		case "Challange":
			return 4;
		case "Extreme":
			return 5;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Opens only the no-life panel; GameHandler has already set Time.timeScale to 0 before calling
	/// this.
	/// </summary>
	public void NoMoreLives(){
		PanelsController.instance.ShowHidePanel (PanelsController.instance.InGameNoLife, true, null);
	}

	public void GameOver(bool noRetry){
		if(GameHandler.instance.IsEditorGame){
			CustomGameOver (false);
			return;
		}

		// Without a retry option, the menu button is moved to horizontal centre and the retry
		// button is hidden.
		if (noRetry) {
			Transform menu = Calculations.FindDeepChild (PanelsController.instance.InGameGameLost.transform, "Button - Menu", true);
			Transform retry = Calculations.FindDeepChild (PanelsController.instance.InGameGameLost.transform, "Button - Retry", true);
			menu.localPosition = new Vector3 (0, menu.localPosition.y, 0);
			retry.gameObject.SetActive (false);
		}
		PanelsController.instance.ShowHidePanel (PanelsController.instance.InGameGameLost, true,()=>{
			AddEarnedCurrencies ();
		});
		PanelsController.instance.ShowCurrencies (true);

		// Level 0 is the wave-counting mode; the best wave is stored only when beaten.
		if (GameHandler.instance.GetCurrentLevel () == 0 && WavesHandler.instance.WavesShow > 0) {
			int max = UserData.GetInt ("MaxWaveEndlessMode");
			if(WavesHandler.instance.WavesShow > max){
				UserData.SetInt ("MaxWaveEndlessMode", WavesHandler.instance.WavesShow);
			}
		}
	}

	private void CustomGameOver(bool win){
		GameHandler.instance.CustomLevelEndPanelObj.Show (win);
	}

	/// <summary>
	/// In single-player, levels 1 to 3 pay at least a fixed minimum. A level 2 run that earned 700
	/// is raised to 1100, giving a base of 1100 coins and 44 diamonds. Other levels and multiplayer
	/// pay exactly TotalBuildBoxEarned.
	/// </summary>
	private void AddEarnedCurrencies(){
		int baseBuildBoxReward = GameHandler.instance.TotalBuildBoxEarned;
		if (!MultiplayerHandler.IsMultiplayer ()) {
			int minCurrency = 0;
			switch (GameHandler.instance.GetCurrentLevel ()) {
			case 1:
				minCurrency = 1000;
				break;
			case 2:
				minCurrency = 1100;
				break;
			case 3:
				minCurrency = 1200;
				break;
			}
			// Evaluates to minCurrency whenever the earned amount is below it.
			baseBuildBoxReward = baseBuildBoxReward < minCurrency ? (baseBuildBoxReward + (minCurrency - baseBuildBoxReward)) : baseBuildBoxReward;
		}

		int baseDiamondReward =(int)(baseBuildBoxReward * _DiamondPrecent);
		int baseCoinReward = (int)(baseBuildBoxReward * _CoinPrecent);

		GameObject diamondTargetObj = GameObject.Find ("Image - Icon Diamond Top");
		GameObject coinTargetObj = GameObject.Find ("Image - Icon Coin Top");

		GameObject diamondIconSampleObj = Calculations.FindDeepChild (PanelsController.instance.PanelsInScreen [0].transform, "Image - icon Diamond", false).gameObject;
		GameObject coinIconSampleObj = Calculations.FindDeepChild (PanelsController.instance.PanelsInScreen [0].transform, "Image - icon Coin", false).gameObject;

		decimal animationDuration = 0;
		// Ten diamond and ten coin clones get start delays alternating in 0.05 s steps: 0.05, 0.10
		// and so on, up to 1.0 s for the last coin. That leaves animationDuration at 1.0.
		for(int i = 0;i < 10;i++){
			GameObject diamondGO = Instantiate (diamondIconSampleObj);
			GameObject coinGO = Instantiate(coinIconSampleObj);

			diamondGO.transform.SetParent (diamondIconSampleObj.transform.parent, false);
			coinGO.transform.SetParent (coinIconSampleObj.transform.parent, false);

			animationDuration += new decimal (0.05f);
			StartCoroutine (AnimateCurrencies (diamondGO.transform, animationDuration, diamondTargetObj.transform.position));

			animationDuration += new decimal (0.05f);
			StartCoroutine (AnimateCurrencies (coinGO.transform, animationDuration, coinTargetObj.transform.position));
		}

		//add   animated ammount
		StartCoroutine(AddCurrency((amount)=>CurrenciesHandler.instance.Gold += amount,baseCoinReward,animationDuration,GameObject.Find("Text - sum Coin").GetComponent<Text>()));
		// Both counters receive the final stagger time, so each counts up over 1.0 + 1 = 2
		// seconds.
		StartCoroutine(AddCurrency((amount)=>CurrenciesHandler.instance.Diamond += amount,baseDiamondReward,animationDuration,GameObject.Find("Text - sum Diamond").GetComponent<Text>()));
	}

	/// <summary>
	/// The target total is first shifted by a random amount within ±10%. Each frame adds the share
	/// of that total matching the progress since the last frame, rounded up. With max 1000 over 2
	/// s, a frame at 0.5 s reaches normalize 0.25 and adds 250 in total. The text shows the running
	/// sum.
	/// </summary>
	private IEnumerator AddCurrency(Action<int> add, int max,decimal time,Text currencieText){
		max = (int)UnityEngine.Random.Range (max * 0.9f, max * 1.1f);
		//calculating how long the animation will be based by the animation duration
		decimal overTime = time + (1); 
		decimal startTime = NowTime ();

		decimal normalize = 0;
		decimal lastSaved = 0;

		int added = 0;
		//animate till the 1  , as a percentages
		while (normalize < 1) {
			normalize = (NowTime () - startTime) / overTime;
			normalize = normalize > 1 ? 1 : normalize;
			//add as long as it's not over max
			int toAdd = Mathf.CeilToInt (max * (float)(normalize - lastSaved));
			// Rounding up each frame can overshoot, so the last step is cut to the remainder and
			// the coroutine ends early.
			if(added + toAdd > max){
				toAdd = max - added;
				add(toAdd);
				added += max - added;
				currencieText.text = added.ToString ();
				yield break;
			}
			add(toAdd);
			added += toAdd;
			currencieText.text = added.ToString ();
			lastSaved = normalize;
			yield return null;
		}
		// Tops up any shortfall so the amount granted equals max exactly.
		if (added < max) {
			add (max - added);
			added += max - added;
			currencieText.text = added.ToString ();
		}
	}

	/// <summary>
	/// The icon stays hidden for the given delay, then flies toward target over _CoinsAnimeDuration
	/// seconds. It doubles its scale at the halfway point and shrinks back, and it is hidden again
	/// on arrival.
	/// </summary>
	IEnumerator AnimateCurrencies(Transform obj, decimal wait, Vector3 target){
		//hide
		obj.gameObject.SetActive (false);

		//Coroutine will wait the given seconds
		decimal startWaitTime = NowTime ();
		while (NowTime() - startWaitTime < wait) {
			yield return null;
		}
		obj.gameObject.SetActive (true);

		//set duration, start and normalized time variables 
		decimal overTime = _CoinsAnimeDuration;
		decimal startTime = NowTime();
		decimal normalize = 0;
		Vector3 randomBending = curveVector * UnityEngine.Random.Range(-0.3f,0.3f);

		Vector3 startScale = obj.localScale;
		Vector3 midScale = startScale * 2;

		while (normalize < 1) {
			normalize = (NowTime () - startTime) / overTime;
			// The lerp starts from the current position each frame, so the icon covers a growing
			// share of what remains. Vector3.Lerp clamps t at 1, so the icon lands on target on
			// the final frame.
			Vector3 currentPos = Vector3.Lerp (obj.position, target, (float)normalize);

			currentPos.x += randomBending.x * Mathf.Sin (Mathf.Clamp01 ((float)normalize) * Mathf.PI);
			currentPos.y += randomBending.y * Mathf.Sin (Mathf.Clamp01 ((float)normalize) * Mathf.PI);
			currentPos.z += randomBending.z * Mathf.Sin (Mathf.Clamp01 ((float)normalize) * Mathf.PI);

			//assigning new postion value to object
			obj.position  = currentPos;

			if (normalize < 0.5m) {
				obj.localScale = Vector3.Lerp (startScale, midScale, (float)normalize * 2);
			} else {
				obj.localScale = Vector3.Lerp (midScale, startScale, ((float)normalize - 0.5f) * 2);
			}
			yield return null;
		}
		obj.gameObject.SetActive (false);
	}

	/// <summary>
	/// If any lives were bought this run, only one star is shown. Earned stars turn white and pulse
	/// one after another for 0.4 s each.
	/// </summary>
	private IEnumerator SetStars(){
		bool boughtLives = FindObjectOfType<Canvas> ().transform.FindDeepChild ("NoLifes - Parent",true).GetComponent<NoLives>().TimesLivesBought > 0;
		int stars = boughtLives?1:GetStarsCount ();
		Transform[] starsTransforms = new Transform[]{ GameObject.Find ("Star1").transform, GameObject.Find ("Star2").transform, GameObject.Find ("Star3").transform };

		for (int i = 0; i < stars; i++) {
			decimal startTime =  NowTime();

			decimal normalize = 0;
			Vector3 startScale = Vector3 .one;
			Vector3 midScale = startScale * 2;

			starsTransforms[i].GetComponent<Image>().color = Color.white;

			while (normalize < 1) {
				normalize = (NowTime () - startTime) / 0.4m;
				if (normalize < 0.5m) {
					starsTransforms[i].localScale = Vector3.Lerp (startScale, midScale, (float)normalize * 2);
				} else {
					starsTransforms[i].localScale = Vector3.Lerp (midScale, startScale, ((float)normalize - 0.5f) * 2);
				}
				yield return null;
			}
		}
	}

	/// <summary>
	/// 18 or more lives give 3 stars, 9 to 17 give 2, and fewer give 1. GameHandler starts with 20
	/// lives.
	/// </summary>
	private int GetStarsCount(){
		if (GameHandler.instance.Lives >= 18) {
			return 3;
		} else if (GameHandler.instance.Lives >= 9) {
			return 2;
		} else {
			return 1;
		}
	}

	/// <summary>
	/// Seconds since the Unix epoch from the system clock, as a decimal. It does not depend on
	/// Time.timeScale.
	/// </summary>
	private decimal NowTime(){
		return ((decimal)(DateTime.UtcNow - new DateTime(1970,1,1)).TotalMilliseconds / 1000);
	}

	#region Buttons Settings

	public void MainMenu () {
		SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
		SceneChanger.ChangeScene ("MainMenu");
	}

	public void Restart () {
		SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
		SceneChanger.ChangeScene ("GameLevel");
	}

	#endregion
}
