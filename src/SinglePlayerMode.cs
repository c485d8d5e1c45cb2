/*
 * Drives the single-player map detail panel. Insert loads one map into the panel: its name, its
 * best finished difficulty and stars, and a copy of its preview image. OnDifficultyChange, run by
 * Insert and on every DifficultyController change event, fills the hero-count and tower-level
 * labels. Those limits come from the static MaxTowerLevelNN and MaxHeroesLevelNN rows, which are
 * looked up by name through reflection. OnClick and Exit share one _clicked guard, so only one of
 * them acts per Insert.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;
using System;

public class SinglePlayerMode : MonoBehaviour
{
    public static SinglePlayerMode instance;

    [SerializeField]
    Text _MapName;
    [SerializeField]
    Transform _MapImage;
    [SerializeField]
    Text _Heroes;
    [SerializeField]
    Text _TowerLvl;
    [SerializeField]
    GameObject[] _Stars;
    [SerializeField]
    Text _DiffuciltyText;

    [SerializeField]
    DifficultyController _DifficultyController;

    /// <summary>
    /// Map index set by Insert. It picks the UserData keys and the reflected table row, so Insert
    /// must set it before any label is filled.
    /// </summary>
    int _Index;

    /// <summary>
    /// Set by OnClick or Exit to ignore later clicks. Only Insert clears it.
    /// </summary>
    bool _clicked;

    /// <summary>
    /// Each row is one level, 00 to 12, and holds five entries indexed by difficulty. Levels
    /// outside 0 to 12 find no field, so lookups log an error and give 0.
    /// </summary>
    public static int[] MaxTowerLevel00 = new int[] {5, 5, 5, 5, 5};
    public static int[] MaxHeroesLevel00 = new int[] { 2, 2, 2, 2, 2 };

    public static int[] MaxTowerLevel01 = new int[] {5, 5, 5, 1, 1};
    public static int[] MaxHeroesLevel01 = new int[] { 2, 2, 2, 1, 0 };

    public static int[] MaxTowerLevel02 = new int[] {5, 5, 5, 1, 1};
    public static int[] MaxHeroesLevel02 = new int[] { 2, 2, 2, 1, 0 };

    public static int[] MaxTowerLevel03 = new int[] {5, 5, 5, 2, 2};
    public static int[] MaxHeroesLevel03 = new int[] { 2, 2, 2, 1, 0 };

    public static int[] MaxTowerLevel04 = new int[] {5, 5, 5, 3, 3};
    public static int[] MaxHeroesLevel04 = new int[] { 2, 2, 2, 1, 0 };

    public static int[] MaxTowerLevel05 = new int[] {5, 5, 5, 4, 3};
    public static int[] MaxHeroesLevel05 = new int[] { 2, 2, 2, 1, 1 };

    public static int[] MaxTowerLevel06 = new int[] {5, 5, 5, 4, 3};
    public static int[] MaxHeroesLevel06 = new int[] { 2, 2, 2, 1, 1 };

    public static int[] MaxTowerLevel07 = new int[] {5, 5, 5, 4, 3};
    public static int[] MaxHeroesLevel07 = new int[] { 2, 2, 2, 2, 1 };

    public static int[] MaxTowerLevel08 = new int[] {5, 5, 5, 4, 4};
    public static int[] MaxHeroesLevel08 = new int[] { 2, 2, 2, 2, 1 };

    public static int[] MaxTowerLevel09 = new int[] {5, 5, 5, 4, 4};
    public static int[] MaxHeroesLevel09 = new int[] { 2, 2, 2, 2, 1 };

    public static int[] MaxTowerLevel10 = new int[] {5, 5, 5, 4, 4};
    public static int[] MaxHeroesLevel10 = new int[] { 2, 2, 2, 2, 1 };

    public static int[] MaxTowerLevel11 = new int[] {5, 5, 5, 5, 4};
    public static int[] MaxHeroesLevel11 = new int[] { 2, 2, 2, 2, 1 };

    public static int[] MaxTowerLevel12 = new int[] {5, 5, 5, 5, 5};
    public static int[] MaxHeroesLevel12 = new int[] { 2, 2, 2, 2, 1 };

    public void Awake()
    {
        instance = this;
        // Later difficulty changes refresh the labels for whichever map was last inserted.
        _DifficultyController.OnDifficultyChange += OnDifficultyChange;
    }

    public void Insert(int index, GameObject imageReferance, string mapName)
    {
        _clicked = false;
        _Index = index;
        _MapName.text = mapName;
        _DiffuciltyText.text = DiffuclityPassed();

        // The new image copies the old one's parent and local transform and then replaces it. The
        // clone becomes _MapImage, so the next Insert positions itself from it.
        Transform newImage = Instantiate(imageReferance).transform;
        newImage.SetParent(_MapImage.parent);
        newImage.localPosition = _MapImage.localPosition;
        newImage.localScale = _MapImage.localScale;
        newImage.localEulerAngles = _MapImage.localEulerAngles;

        Destroy(_MapImage.gameObject);
        _MapImage = newImage;

        int passedStar = StarPassed();

        for (int i = 0 ; i < _Stars.Length ; i ++)
        {
            // For example, with 3 stars and passedStar 2, stars 0 and 1 are white and star 2 is
            // dimmed to 0.3 alpha.
            _Stars [i].GetComponent<Image>().color = (i + 1 <= passedStar) ? Color.white : new Color(1, 1, 1, 0.3f);
        }

        // Runs here because the labels depend on the _Index that was just set.
        OnDifficultyChange();
    }

    string DiffuclityPassed()
    {
        string difficulty = UserData.GetString("LevelCompletedDifficulty" + _Index.ToString());
        // A null or empty stored value means the map was never finished, so it shows "Unfinish".
        difficulty = string.IsNullOrEmpty(difficulty) ? "Unfinish" : difficulty;
        return difficulty;
    }

    int StarPassed()
    {
        return UserData.GetInt("LevelCompletedStars" + _Index.ToString());
    }

    public void OnClick()
	{
        if (_clicked)
            return;
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);

        _clicked = true;
        // The chosen map index is stored under CurrentLevel before GameLevel is loaded.
        UserData.SetInt("CurrentLevel", _Index);
        SceneChanger.ChangeScene("GameLevel");
	}

     public void Exit()
     {
        if(_clicked)
            return;
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);

        _clicked = true;
        PanelsController.instance.ShowHidePanel(PanelsController.instance.MenuLevelSelection, true);
     }

    void OnDifficultyChange()
    {
        int difficulty = DifficultyController.GetDiffuciltySinglePlayer();
        _Heroes.text = GetHeroesString(_Index, difficulty);
        // For example, _Index 3 at difficulty 4 reads MaxTowerLevel03[4] = 2 and shows "Tower Lvl
        // 2".
        _TowerLvl.text = "Tower Lvl " + GetMaxTowerLevel(_Index, difficulty);
    }

    string GetHeroesString(int level, int difficulty)
    {
        int heroes = GetMaxHeroes(level, difficulty);
        // For example, level 1 at difficulty 4 reads MaxHeroesLevel01[4] = 0 and shows "No
        // Heroes".
        if (heroes == 0)
            return "No Heroes";
        return heroes + " Heroes";
    }

   public static int GetMaxTowerLevel(int level, int difficulty)
    {
        return GetValueByBaseString("MaxTowerLevel", level, difficulty);
    }

   public static int GetMaxHeroes(int level, int difficulty)
    {
        return GetValueByBaseString("MaxHeroesLevel", level, difficulty);
    }

    /// <summary>
    /// Scans this class's public fields for names containing fieldPrefix and parses the rest as the
    /// level, so "MaxTowerLevel03" gives 3. New rows must keep this name pattern, since a
    /// non-numeric suffix makes int.Parse throw. Each array is indexed by difficulty, so difficulty
    /// must be 0 to 4. If no field matches, this logs an error and returns 0.
    /// </summary>
    static int GetValueByBaseString(string fieldPrefix, int level, int difficulty)
    {
        // GetFields returns the public fields, static ones included. The instance field never
        // contains either prefix, so it is never parsed.
        foreach (FieldInfo field in (typeof(SinglePlayerMode)).GetFields())
        {
            if (field.Name.Contains(fieldPrefix))
            {
                string levelNumber = field.Name.Replace(fieldPrefix, string.Empty);
                if (int.Parse(levelNumber) == level)
                    return ((int[])field.GetValue(typeof(SinglePlayerMode)))[difficulty];
            }
        }
        Debug.LogError("ERROR: int[] error in SinglePlayerMode when tring to get " + fieldPrefix + " of level " + level + " and difficulty of " + difficulty);
        return 0;
    }
}
