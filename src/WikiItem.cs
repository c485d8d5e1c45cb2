/*
 * Shows one wiki entry at a time from a category (0 enemies, 1 towers, 2 heroes), activating that
 * entry's model object and filling in its name and description, plus damage, health and armor for
 * enemies. Show opens it from the wiki menu with the arrow buttons enabled and hides the menu's
 * models. ShowSpecific opens a single entry through PanelsController with the arrows hidden, and
 * pauses time for enemies outside multiplayer. Exit undoes whichever path was used. SetUp sets the
 * static instance and hooks scene events, so the panel survives scene loads and is reparented
 * under the new scene's panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class WikiItem : MonoBehaviour
{
    public static WikiItem instance;

    /// <summary>
    /// Each model array lines up by index with the name and description sources for its category.
    /// LeftRight wraps _Index within the current array.
    /// </summary>
    public GameObject[] _Enemies;
    [SerializeField] private GameObject[] _Towers;
    [SerializeField] private GameObject[] _Heores;

    [SerializeField] private Text _Title;
    [SerializeField] private Text _Name;
    [SerializeField] private Text _Description;
    [SerializeField] private GameObject[] _LeftRight;
    [SerializeField] private RectTransform _BackImage;

    [SerializeField] private GameObject _InfoPanel;

    [SerializeField] private Text _Damage;
    [SerializeField] private Text _Health;
    [SerializeField] private Text _Armor;

    private GameObject[] _CurrentObjectsArray;
    /// <summary>
    /// The model shown last. SetItem hides it before showing the next one, and Exit hides it, so
    /// Exit relies on an entry having been shown.
    /// </summary>
    private GameObject _CurrentObject;
    private int _Category;
    private int _Index;

    /// <summary>
    /// One entry per tower, in the same order as _Towers and the enum offset used by GetTowerName.
    /// </summary>
    private string[] _TowerDescriptions = new string[]
    {
        "small attack range" + "\n" + "low firerate" + "\n" + "deals great area damage blast" + "\n" + "highly effective againt groups",
        "large attack range" + "\n" + "high fire rate with freeze chanse" + "\n" + "most effective against single" + "\n" + "units with high health",
        "medium attack range" + "\n" + "medium fire rate" + "\n" + "can hit 1 to 4 enemys" + "\n" + "effective against flying enemies" + "\n" +
        "and medium ground units",
        "recruit 3 soliders to support" + "\n" + "soliders can stop enemies while" + "\n" + "your towers attack them" + "\n" + "jetpack soliders can" + "\n" +
        "attack air units"
    };

    public static string[] HeroDescription = new[]
    {
        "Willy is an old fighter" + "\n" + "with a massive minigun" + "\n" + "specialized in depolying mines",
        "Kristy knows how to" + "\n" + "handle a missle luncher" + "\n" + "with a special freeze effect",
        "Thunder raom the sky" + "\n" + "with his jetpack and" + "\n" + "snipedown far enemies",
        "Dave launch grenades" + "\n" + "when ever he can otherwise" + "\n" + "he just shoot everywhere"
    };

    public void SetUp()
    {
        instance = this;

        SceneChanger.instance.OnSceneEnter += HandleSceneEnter;
        SceneChanger.instance.OnSceneExit += HandleSceneExit;
    }


    public void Exit()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        InputHandler.instance.RayCastClickSkip = true;
        _CurrentObject.SetActive(false);
        if (WikiMenu.instance != null)
        {
            WikiMenu.instance.ShowModels(true);
        }

        // ShowSpecific opens the panel through PanelsController. In that case it is closed through
        // the controller and time resumes, undoing the enemy pause. Otherwise the panel is just
        // deactivated.
        if (PanelsController.instance.PanelsInScreen.Contains(PanelsController.instance.WikiItem))
        {
            PanelsController.instance.ShowHidePanel(PanelsController.instance.WikiItem, false);
            Time.timeScale = 1;
            return;
        }

        gameObject.SetActive(false);
    }


    /// <summary>
    /// Always starts at the category's first entry. LeftRight(0) only refreshes the view, and it
    /// also plays a click.
    /// </summary>
    public void Show(int category)
    {
        _Index = 0;
        _Category = category;

        if (WikiMenu.instance != null)
        {
            WikiMenu.instance.ShowModels(false);
        }


        SetTitle();
        SetInfoPanelShow();
        LeftRight(0);

        _LeftRight[0].SetActive(true);
        _LeftRight[1].SetActive(true);

        gameObject.SetActive(true);
    }

    private void SetTitle()
    {
        switch (_Category)
        {
            case 0:
                _Title.text = "Enemies";
                break;
            case 1:
                _Title.text = "Towers";
                break;
            case 2:
                _Title.text = "Heroes";
                break;
        }
    }

    private void SetInfoPanelShow()
    {
        if (_Category == 0)
        {
            // The enemy layout uses a taller back image (342 at y -6) to make room for the stats
            // panel. Other categories use 330 at y 0 with the stats panel hidden.
            _BackImage.sizeDelta = new Vector3(_BackImage.sizeDelta.x, 342f);
            _BackImage.localPosition = new Vector3(_BackImage.localPosition.x, -6f);

            _InfoPanel.SetActive(true);
        }
        else
        {
            _BackImage.sizeDelta = new Vector3(_BackImage.sizeDelta.x, 330f);
            _BackImage.localPosition = new Vector3(_BackImage.localPosition.x, 0f);

            _InfoPanel.SetActive(false);
        }
    }


    /// <summary>
    /// Adds step (0 refreshes). There is no modulo: any index past the end becomes 0, and any
    /// below 0 becomes the last. With 4 items, 3 + 1 gives 0 and 0 - 1 gives 3.
    /// </summary>
    public void LeftRight(int step)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        // The array is chosen again on every call, so a category change takes effect on the next
        // step.
        switch (_Category)
        {
            case 0:
                _CurrentObjectsArray = _Enemies;
                break;
            case 1:
                _CurrentObjectsArray = _Towers;
                break;
            case 2:
                _CurrentObjectsArray = _Heores;
                break;
        }

        _Index += step;

        _Index = _Index > _CurrentObjectsArray.Length - 1 ? 0 : _Index;
        _Index = _Index < 0 ? _CurrentObjectsArray.Length - 1 : _Index;
        SetItem();
    }


    /// <summary>
    /// Opens a single entry without arrows. An index outside the array wraps through LeftRight(0).
    /// In multiplayer the panel opens without touching timeScale; otherwise enemy entries pause the
    /// game until Exit restores it.
    /// </summary>
    public void ShowSpecific(int category, int index)
    {
        _Category = category;
        _Index = index;

        SetTitle();
        SetInfoPanelShow();
        LeftRight(0);

        _LeftRight[0].SetActive(false);
        _LeftRight[1].SetActive(false);

        if (MultiplayerHandler.IsMultiplayer())
        {
            PanelsController.instance.ShowHidePanel(PanelsController.instance.WikiItem, true);
            return;
        }

        PanelsController.instance.ShowHidePanel(PanelsController.instance.WikiItem, true);
        if (category == 0)
        {
            Time.timeScale = 0f;
        }
    }

    private void SetItem()
    {
        _Name.text = GetName();

        if (_CurrentObject != null)
        {
            _CurrentObject.SetActive(false);
        }

        _CurrentObject = _CurrentObjectsArray[_Index];
        _CurrentObject.SetActive(true);
        _Description.text = GetDescription();

        if (_Category == 0)
        {
            SetInfoPanelValues();
        }
    }

    private void SetInfoPanelValues()
    {
        // Enemy UnitType values sit 3 past the wiki index: _Index 0 reads UnitType value 3.
        // GetEnemyName uses the same offset into UnitNames, while EnemyDescriptions is indexed
        // without it.
        UnitValues.UnitType unitType = (UnitValues.UnitType) _Index + 3;
        float damage = (float) UnitValues.UnitValuesDictionary()[unitType.ToString()]["Damage"];
        float[] dmgRange = Calculations.GetDamageRange(damage);
        float health = (float) UnitValues.UnitValuesDictionary()[unitType.ToString()]["Health"];
        float armor = (float) UnitValues.UnitValuesDictionary()[unitType.ToString()]["Armor"];


        _Damage.text = ((int) dmgRange[0]) + "-" + ((int) dmgRange[1]);
        _Health.text = ((int) health).ToString();
        _Armor.text = ((int) armor).ToString();
    }

    private void HandleSceneExit()
    {
        // DontDestroyOnLoad applies to root objects, so the panel is detached first. Passing false
        // keeps its local transform values.
        transform.SetParent(null, false);
        DontDestroyOnLoad(gameObject);
    }

    private void HandleSceneEnter()
    {
        // If the new scene has no "Panels - Parent", the panel stays at the root.
        GameObject panels = GameObject.Find("Panels - Parent");
        if (panels == null)
        {
            return;
        }

        Transform panelsParent = panels.transform;
        // Prefers a "WikiPanel" child and falls back to the panels parent itself, then centres the
        // panel locally.
        Transform wikiPanel = panelsParent.Find("WikiPanel");
        if (wikiPanel != null)
        {
            transform.SetParent(wikiPanel, false);
        }
        else
        {
            transform.SetParent(panelsParent, false);
        }

        transform.localPosition = Vector3.zero;
    }


    private string GetName()
    {
        switch (_Category)
        {
            case 0:
                return GetEnemyName();
            case 1:
                return GetTowerName();
            case 2:
                return GetHeroName();
            default:
                return string.Empty;
        }
    }

    private string GetEnemyName()
    {
        return UnitValues.UnitNames[_Index + 3];
    }

    private string GetTowerName()
    {
        // The enum is offset by one: _Index 0 gives the name of TowerType value 1, followed by "
        // Tower".
        return ((TowerValues.TowerType) _Index + 1) + " Tower";
    }

    private string GetHeroName()
    {
        return TrainHero.Names[_Index];
    }


    private string GetDescription()
    {
        switch (_Category)
        {
            case 0:
                return UnitValues.EnemyDescriptions[_Index];
            case 1:
                return _TowerDescriptions[_Index];
            case 2:
                return HeroDescription[_Index];
            default:
                return string.Empty;
        }
    }
}
