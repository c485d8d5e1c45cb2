/*
 * Holds the per-scene game state. In gameplay scenes, Start builds the level from a Resources
 * prefab or editor JSON, then creates paths, input, waves and the pathfinding grid in that order,
 * and binds the UI texts. Lives and build-box currency sit behind setters that refresh their
 * texts. Running out of lives stops time and hands off to GameFinish or the multiplayer handler.
 * Enemy arrival, enemy death and friendly death all route through here, splitting payouts and life
 * losses between the local player and the multiplayer bot. With MainMenu set, the setters and hero
 * creation do nothing, and Start stops after the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameHandler : MonoBehaviour
{

	public static GameHandler instance;
	/// <summary>
	/// Read from saved data on the first GetCurrentLevel call and reused for the rest of the scene.
	/// </summary>
	private int? _Level;
	private bool clicked = false;

	public bool IsEditorGame = false;
	/// <summary>
	/// Carries a map id across a scene load. Awake copies it into CurrentCustomMapId and resets it
	/// to 0, so each value is used once.
	/// </summary>
	public static int GloabalCustomMapId = 0;
	public int CurrentCustomMapId;
	public CustomLevelEndPanel CustomLevelEndPanelObj = null;

	#region Speed
	/// <summary>
	/// Toggles between the given speed and 1. Speed(2) at 1 sets 2, and calling it again sets 1.
	/// The clicked field is recomputed from Time.timeScale on every call.
	/// </summary>
	public void Speed(float speed){
		SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
		clicked = Time.timeScale > 1;

		if (clicked) {
			speed = 1;
			clicked = false;
		} else {
			clicked = true;
		}

		Time.timeScale = speed;
		SetSpeedTextString ();

	}

	private void Awake(){
		instance = this;
		CurrentCustomMapId = GloabalCustomMapId;
		GloabalCustomMapId = 0;
	}

	/// <summary>
	/// CreateLevel runs first in gameplay scenes, before paths, input, waves and the grid are
	/// created. The menu scene returns right after the grid.
	/// </summary>
	private void Start()
	{
        if (!MainMenu)
        {
            CreateLevel();
        }

		PathsHandler.instance.Create();

		InputHandler.instance.Create();

		WavesHandler.instance.Create();

		//create grid
		A_pathfinding.Grid.instance.Create ();

		if (MainMenu)
			return;

		_BuilboxText = GameObject.Find ("Text - BuildBox").GetComponent<Text> ();
		_LivesText = GameObject.Find ("Text - Lives").GetComponent<Text> ();
		_IndicationTextSize = _IndicationText.transform.localScale;
		// The Buildbox setter writes to _BuilboxText, so the text lookup above must come first.
		Buildbox = GetBuildBoxStart ();

		if (LevelEditorGrid.instance != null)
			LevelEditorGrid.instance.HideCubes ();

		StartCoroutine (SetSpeedText ());
	}

	/// <summary>
	/// Refreshes the label every 0.5 s. WaitForSeconds uses scaled time, so the refresh pauses
	/// while Time.timeScale is 0.
	/// </summary>
	private IEnumerator SetSpeedText(){
		if (_SpeedText == null)
			yield break;

		while (true) {
			yield return new WaitForSeconds (0.5f);
			SetSpeedTextString ();
		}
	}

	/// <summary>
	/// The label names the toggle's next effect: "Fast" at normal or slower speed, "Slow" when sped
	/// up.
	/// </summary>
	private void SetSpeedTextString(){
		float speed = Time.timeScale;
		if (speed <= 1) {
			_SpeedText.text = "Fast";
		} else {
			_SpeedText.text = "Slow";
		}
	}

	/// <summary>
	/// Multiplayer always uses 1; otherwise the first lookup is cached for the scene.
	/// </summary>
	public int GetCurrentDiffuclity(){
		if (MultiplayerHandler.IsMultiplayer ())
			return 1;

		_Diffucilty = _Diffucilty != null ? _Diffucilty : DifficultyController.GetDiffucilty (IsEditorGame);
		return _Diffucilty.Value;
	}
	#endregion 
	#region Events
	public event Action<int> OnBuildBoxChange;

	/// <summary>
	/// A player-side unit reaching the end costs lives but still pays its build-box value, without
	/// adding to TotalBuildBoxEarned. A bot unit costs bot lives, floored at 0, and reports them to
	/// the opponent display; at 0 it calls GameWon(false). Other enemy units are only removed from
	/// the sync map.
	/// </summary>
	public void EnemyArivedEndPath(UnitEnemy unit)
	{
		if (unit.BelongToEnemy == false && !unit.BelongToBot) {
			// Skipping the subtraction at 0 lives avoids calling OnLivesOver again through the
			// setter.
			if(Lives > 0)
				Lives -= unit.LivesCost;
			Buildbox += unit.BuildboxValue ();
			unit.gameObject.SetActive (false);
		} else if(unit.BelongToBot){
			// Left for the bot
			if (MultiplayerBot.instance.Lives > 0){
				MultiplayerBot.instance.Lives -= unit.LivesCost;
				MultiplayerBot.instance.Lives = MultiplayerBot.instance.Lives < 0?0:MultiplayerBot.instance.Lives;
				MultiplayerHandler.instance.ReadOpponentLives (MultiplayerBot.instance.Lives.ToString ());

				if (MultiplayerBot.instance.Lives<= 0) {
					MultiplayerHandler.instance.GameWon (false);
				}
			}
			MultiplayerBot.instance.Coin += unit.BuildboxValue ();

			unit.gameObject.SetActive (false);
		}


		if (SyncUnits.instance != null && SyncUnits.instance.MyUnits.ContainsKey (unit.MultiplayerId))
			SyncUnits.instance.MyUnits.Remove (unit.MultiplayerId);
			
		
	}


	#endregion
	#region Buildbox
	[SerializeField]
	private Text _SpeedText;
	private Text _BuilboxText;
	private Text _LivesText;
	[SerializeField]
	private Text _IndicationText;
	private int _IndicationTextCount=0;
	private Vector3 _IndicationTextSize;

	public int TotalBuildBoxEarned;

	/// <summary>
	/// Does nothing in the menu. Values above 9999 show as "9999+", and OnBuildBoxChange receives
	/// the new value.
	/// </summary>
	public int Buildbox
	{
		get
		{
			return _Buildbox;
		}
		set
		{
            if (instance.MainMenu)
                return;
			_Buildbox = value;
			_BuilboxText.text = value>9999?"9999+":_Buildbox.ToString();
			if (OnBuildBoxChange != null)
				OnBuildBoxChange.Invoke(value);
		}
	}
	private int _Buildbox;
	#endregion Buildbox
	#region lives

    [HideInInspector]
    public bool HealBoost;

    private void OnLivesOver()
    {
		if (MultiplayerHandler.IsMultiplayer()) {
			MultiplayerHandler.instance.GameLost ();
		} else {
			Time.timeScale = 0;
			GameFinish.instance.NoMoreLives ();
		}
    }

    /// <summary>
    /// Values are floored at 0. Every assignment at or below 0 calls OnLivesOver, even when lives
    /// were already 0.
    /// </summary>
    public int Lives
	{
		get
		{
			return _Lives;
		}
		set
		{
            if (instance.MainMenu)
                return;
            	
			_Lives = (value<0 ? 0 : value);
			_LivesText.text = _Lives.ToString();

            if (_Lives<=0)
            {
				OnLivesOver();
            }
		}
	}
	private int _Lives = 20;
	#endregion lives

	/// <summary>
	/// Only amounts with addToReward set count toward TotalBuildBoxEarned, which GameFinish turns
	/// into coins and diamonds.
	/// </summary>
	public void AddToBuildBox(int amount,bool addToReward){
		if (addToReward)
			TotalBuildBoxEarned += amount;
		Buildbox += amount;
	}

	public void SetBuildboxIndicationText(int amount){
        if (instance.MainMenu)
            return;

		// Bumping the counter makes any earlier ShowAndFadeText loop stop, since its countToBreak
		// no longer matches.
		++_IndicationTextCount;
		StartCoroutine (ShowAndFadeText (amount, _IndicationTextCount));
	}

	/// <summary>
	/// Runs over 0.6 s of scaled time. The first half grows the text to 1.1× size. The second half
	/// moves it up 36 units and fades alpha from 1 to 0, so at normalize 0.75 it sits halfway up at
	/// alpha 0.5.
	/// </summary>
	private IEnumerator ShowAndFadeText(int amount,int countToBreak){
		float startTime = Time.time;
		float normalize = 0;
		float duration = 0.6f;

		_IndicationText.text = "+" + amount.ToString ();

		Vector3 outPos = new Vector3(_IndicationText.transform.localPosition.x,36,0);
		Vector3 inPos = new Vector3(_IndicationText.transform.localPosition.x,0,0);

		_IndicationText.transform.localPosition = inPos;
		Color color = _IndicationText.color;
		color.a = 1;
		_IndicationText.color = color;


		while (normalize < 1 && _IndicationTextCount == countToBreak) {
			normalize = ((Time.time - startTime) / duration) > 1 ? 1 : (Time.time - startTime) / duration;

			if (normalize < 0.5f) {
				_IndicationText.transform.localScale = Vector3.Lerp (_IndicationTextSize, _IndicationTextSize*1.1f, normalize * 2f);
			} else {
				_IndicationText.transform.localPosition = Vector3.Lerp (inPos, outPos, (normalize - 0.5f) * 2f);
				color = _IndicationText.color;
				color.a = 1- (normalize - 0.5f) * 2f;
				_IndicationText.color = color;
			}
			yield return null;
		}
	}
    #region enemys
    /// <summary>
    /// Player-side kills pay into the reward total and show the "+amount" text, and bot kills pay
    /// the bot. The MechGreyBlueBoss spawns an effect and is hidden at once; other units stay
    /// visible for 2 s first.
    /// </summary>
    public IEnumerator EnemyDead(UnitEnemy unit)
    {
		if (unit.BelongToEnemy == false && !unit.BelongToBot) {
			AddToBuildBox (unit.BuildboxValue (), true);
			SetBuildboxIndicationText (unit.BuildboxValue ());
		}
			
		if (unit.BelongToEnemy == false && MultiplayerSendEnemys.instance != null)
			MultiplayerSendEnemys.instance.EnemyDead(unit);

		if (unit.BelongToBot)
			MultiplayerBot.instance.Coin += unit.BuildboxValue ();
		
		if(unit.UnitType != UnitValues.UnitType.MechGreyBlueBoss)
			yield return new WaitForSeconds (2f);
		else {
			GameObject clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.MissleBoostEffect);
			clone.transform.position = unit.transform.position;
			clone.SetActive(true);
		}
		unit.gameObject.SetActive(false);
    }
    #endregion enemys
    #region Friendly
    /// <summary>
    /// Waits 2 s, ended early by HealBoost. A hero leaves a Rip marker, waits reviveTime and
    /// revives with an aura unless it belongs to the enemy. A non-hero without a tower is
    /// destroyed. One with a tower revives only if the tower has not been sold or upgraded.
    /// </summary>
    public IEnumerator FriendlyDead(UnitFriendly unit,float reviveTime)
    {
        //Wait until the unit dead animation is finish
        bool isHero = unit.GetComponent<UnitHero>() != null;

        var start = 0f;
        while (start < 2 && HealBoost == false)
        {
            start += Time.deltaTime;
            yield return null;
        }


        //Check if unit is already destroyed because of tower
        if (unit == null)
            yield break;

        unit.gameObject.SetActive(false);

        // While hidden, a tower unit is moved back to its tower, so a revival starts there.
        if (!isHero && unit.TowerCreated != null)
        {
            unit.transform.position = unit.TowerCreated.transform.position;
        }


        GameObject Rip = null;
        if (isHero)
        {
            Rip = ReferanceHandler.instance.Get(ReferanceHandler.instance.Rip);
            Rip.transform.position = unit.transform.position;
            Rip.SetActive(true);
        }
        else
        {
            if (unit.TowerCreated == null)
            {
                Destroy(unit.gameObject);
                yield break;
            }
        }

        start = 0f;
        while (start < reviveTime && HealBoost == false)
        {
            start += Time.deltaTime;
            yield return null;
        }

        if (isHero)
        {
            Rip.SetActive(false);

            //ressurection effect
            if (!unit.BelongToEnemy)
            {
                GameObject clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.ReviveAura);
                clone.transform.position = unit.transform.position + Vector3.up * (0.1f);
                clone.SetActive(true);
                unit.Revive();
            }
        }
        else
        {
            if (unit != null)
            {
                if (unit.TowerCreated != null && !unit.TowerCreated.SoldOrUpgraded)
                {
                    unit.Revive();
                }
                else
                {
                    Destroy(unit.gameObject);
                }
            }            
        }

    }
    #endregion Friendly

    #region LevelControl
    /// <summary>
    /// Loads the level prefab from Resources by level number, using the multiplayer folder in
    /// multiplayer games. MaxTowerLevel comes from SinglePlayerMode with the difficulty plus one.
    /// Editor games read the saved "playEditorLevel" JSON instead.
    /// </summary>
    private void CreateLevel()
    {
        if (!IsEditorGame)
        {
            GameObject LevelObj = null;

            if (MultiplayerHandler.IsMultiplayer() == false)
            {
                LevelObj = Instantiate(Resources.Load("_Levels/Level " + GetCurrentLevel()) as GameObject);
            }
            else
            {
                LevelObj = Instantiate(Resources.Load("_Levels/MultiplayerLevels/Level " + GetCurrentLevel() + " Multiplayer") as GameObject);
            }

            LevelObj.transform.position = Vector3.zero;
            LevelObj.SetActive(true);
            MaxTowerLevel = SinglePlayerMode.GetMaxTowerLevel(GetCurrentLevel(),GetCurrentDiffuclity() + 1);
        }
        else
        {
            EditorReader.ReadJsonAsGame(UserData.GetString("playEditorLevel"));
			MaxTowerLevel = EditorReader.MaxTowerLevel;
        }
    }
    #endregion
    #region Hero
    public GameObject[] HerosPrefabs;

    public List<SpaceShipSummonEnemy> CurrentSpaceShipsActive = new List<SpaceShipSummonEnemy>();

    public int MaxTowerLevel = 5;

    
	/// <summary>
	/// Indexed by level minus one for levels 1 to 12, so level 3 starts with 1100.
	/// </summary>
	private int[] BuildBoxStartArray = new int[12]{500,900,1100,1000,800,1300,1750,1850,2100,2200,2400,1800};
	public int GetBuildBoxStart(){
		if (!IsEditorGame) {
			// Level 0 and multiplayer start at 500; in multiplayer the bot's coin is set to the
			// same amount.
			if (GetCurrentLevel () == 0 || MultiplayerHandler.IsMultiplayer()) {
				int buildboxStartofUnlimitedMode = 500;

				if (MultiplayerHandler.IsMultiplayer ()) {
					MultiplayerBot.instance.Coin = buildboxStartofUnlimitedMode;
				}

				return buildboxStartofUnlimitedMode;
			} else {
				return BuildBoxStartArray [GetCurrentLevel () - 1];
			}
		} else {
			return EditorReader.StartCurrency;
		}
	}

    /// <summary>
    /// Heroes are taken in the order FatMale, Girl, Flying, Male. The first in-use type fills slot
    /// one, and each later in-use type overwrites slot two. maxHeroes limits how many spawn, and
    /// positions needs an entry for each hero created.
    /// </summary>
    public void CreateHeroes(Vector3[] positions)
    {
        if (instance.MainMenu)
            return;
        
        GameObject HeroOne = null;
        GameObject HeroTwo = null;

        CheckAndSetHeroPrefab(UnitHero.HeroType.FatMale, ref HeroOne, ref HeroTwo);
        CheckAndSetHeroPrefab(UnitHero.HeroType.Girl, ref HeroOne, ref HeroTwo);
        CheckAndSetHeroPrefab(UnitHero.HeroType.Flying, ref HeroOne, ref HeroTwo);
        CheckAndSetHeroPrefab(UnitHero.HeroType.Male, ref HeroOne, ref HeroTwo);

        int maxHeroes = 2;
        if (!IsEditorGame)
        {
			maxHeroes = SinglePlayerMode.GetMaxHeroes(GetCurrentLevel(),GetCurrentDiffuclity() + 1);
        }
        if (maxHeroes == 0)
            return;

        CreateHero(HeroOne, positions[0]);
        if (maxHeroes == 1)
            return;
        CreateHero(HeroTwo, positions[1]);


    }

    private void CheckAndSetHeroPrefab(UnitHero.HeroType heroType, ref GameObject heroPrefabOne, ref GameObject heroPrefabTwo)
    {
        if (UnitHero.IsHeroInUse(heroType))
        {
            if (heroPrefabOne == null)
            {
                // HerosPrefabs is indexed by the HeroType enum value.
                heroPrefabOne = HerosPrefabs[(int)heroType];
            }
            else
            {
                heroPrefabTwo = HerosPrefabs[(int)heroType];
            }
        }
    }

    private void CreateHero(GameObject prefab, Vector3 position)
    {
        if (prefab == null)
            return;
        GameObject clone = Instantiate(prefab);
        clone.transform.position = position;
        clone.SetActive(true);
    }
    #endregion
    #region AutoCompleted

    /// <summary>
    ////Bool to indicate in menu
    /// </summary>
    public bool MainMenu = false;

    /// <summary>
    ////Level get setter
    /// </summary>
    public int GetCurrentLevel()
    {
        if (!_Level.HasValue)
        {
            _Level = UserData.GetInt("CurrentLevel");
        }

        return _Level.Value;
    }
    private int? _Diffucilty;
    #endregion
}
