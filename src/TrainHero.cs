/*
 * Runs the hero training panel for one hero type at a time. Show calls SetUp, which records the
 * type and fills the name, image and description. SetUp then takes the available path (level, exp
 * bar, stats, use button, level-up action) or the unavailable path (purchase button and price). A
 * single button is rewired to either level up or buy. Hero selection lives in the UserData slots
 * HeroInUseOne and HeroInUseTwo, where -1 marks an empty slot. Level-ups spend diamonds, and a
 * purchase goes through IAPMobile with BuyHero as its callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainHero : MonoBehaviour
{
    /// <summary>
    /// Set by SetUp and read by every handler. Its int value indexes _Sprites, Names and
    /// Descriptions, so those arrays follow the enum order.
    /// </summary>
    UnitHero.HeroType _HeroType;

    [SerializeField]
    Image _HeroImage;
    [SerializeField]
    Image _ExpBarFront;
    [SerializeField]
    Image _UseUnuseButtonImage;

    [SerializeField]
    Text _Name;
    [SerializeField]
    Text _Description;
    [SerializeField]
    Text _Attack;
    [SerializeField]
    Text _Health;
    [SerializeField]
    Text _Armor;
    [SerializeField]
    Text _Level;
    [SerializeField]
    Text _LevelUpCost;
    [SerializeField]
    Text _UseUnuseText;
    [SerializeField]
    Text _LevelUpOrBuyText;

    [SerializeField]
    Button _LevelUpOrBuyButton;

    [SerializeField]
    Transform _ProgressParent;

    [SerializeField]
    Sprite[] _UseUnuseSprites;
    [SerializeField]
    Sprite[] _Sprites;

    [SerializeField]
    GameObject[] _LevelUpObjs;
    [SerializeField]
    GameObject _HeroShop;
    [SerializeField]
    GameObject Unlock;
    [SerializeField]
    Text _ReqLevel;

    [SerializeField]
    Color _UseColor;
    [SerializeField]
    Color _UnUseColor;

    [SerializeField]
    Animator _ButtonAnimation;

    [SerializeField]
    HeroShop _heroShopClass;

    public GameObject DollarPriceBack;
    public Text DollarPrice;

    public static string[] Names = new string[] { "Willy", "Kristy", "Thunder", "Dave"};
    public static string[] Descriptions = new string[] 
    { 
        "Willy is an old fighter with a massive minigun specialized in depolying mines", 
        "Kristy knows how to handle a missle luncher with a special freeze effect", 
        "Thunder raom the sky with his jetpack and snipedown far enemies",
        "Dave launch grenades when ever he can otherwise he just shoot everywhere"
    };

    public bool test;

    public void Show(UnitHero.HeroType heroType)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);

        SetUp(heroType);
        PanelsController.instance.ShowHidePanel(gameObject, true);
    }

    public void Exit()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);

        PanelsController.instance.ShowHidePanel(_HeroShop, true);
    }

    void SetUp(UnitHero.HeroType heroType)
    {
        _HeroType = heroType;
        _HeroImage.sprite = _Sprites[(int)_HeroType];
        _Name.text = Names[(int)_HeroType];
        _Description.text = Descriptions[(int)_HeroType];
        // SetUp resets this y to 63 because the purchase branch moves the description to 0.
        // Without the reset, the next hero shown would keep that position.
        _Description.transform.localPosition = new Vector3(_Description.transform.localPosition.x, 63, 0);
        // The price is hidden here, and only the purchase branch of OnUnavailable shows it again.
        DollarPriceBack.SetActive(false);

        if(UnitHero.HeroAvailable(heroType))
        {
            OnAvailable();
        }
        else
        {
            OnUnavailable();
        }
    }

    void OnUnavailable()
    {
        _ProgressParent.gameObject.SetActive(false);

        for (int i = 0; i < _LevelUpObjs.Length; i++)
        {
            // The level-up/buy objects and Unlock are shown in opposite states: buy controls when
            // the hero can't be unlocked by progress, the required-level panel otherwise.
            _LevelUpObjs[i].SetActive(!UnlockByProgress());
        }

        Unlock.SetActive(UnlockByProgress());

        if(!UnlockByProgress())
        {
            _LevelUpOrBuyText.text = "GET";
            // Listeners are cleared first because SetUp can run many times. Otherwise the buy and
            // level-up handlers would pile up on the button.
            _LevelUpOrBuyButton.onClick.RemoveAllListeners();
            _LevelUpOrBuyButton.onClick.AddListener(BuyHeroOnClick);
            DollarPriceBack.SetActive(true);
            DollarPrice.text = _HeroType == UnitHero.HeroType.Male ? "3.99" : "2.99";
            _Description.transform.localPosition = new Vector3(_Description.transform.localPosition.x, 0, 0);
        }
        else
        {
            _ReqLevel.text = "Unlock\nat LVL " + UnitHero.GetUnlockLevel(_HeroType);
        }
    }

    public static int GetHeroFirstAvailable(UnitHero.HeroType heroType)
    {
        // Male always reports 1, as do unavailable heroes. For other heroes, 0 means
        // UseUnuseOnClick has not run yet.
        if(UnitHero.HeroAvailable(heroType) && heroType != UnitHero.HeroType.Male)
        {
            return UserData.GetInt(heroType.ToString() + "firstTime");
        }
        return 1;
    }

    void OnAvailable()
    {
        int firstTime = UserData.GetInt(_HeroType.ToString() + "firstTime");
        firstTime = _HeroType == UnitHero.HeroType.Male ? 1 : firstTime;

        // The button animates only while the flag is 0. Male is forced to 1, so it never animates.
        _ButtonAnimation.enabled = firstTime == 0;

        Unlock.SetActive(false);
        _ProgressParent.gameObject.SetActive(true);

        SetLevelAndExpBar();
        SetStats();
        SetUseUnuseButton();

        _LevelUpOrBuyButton.onClick.RemoveAllListeners();
        _LevelUpOrBuyButton.onClick.AddListener(LevelUpHeroOnClick);
    }

    void SetLevelAndExpBar()
    {
        int lvl = UnitHero.GetHeroLevel(_HeroType);

        int exp = UnitHero.GetHeroExp(_HeroType);
        int expMax = UnitHero.GetHeroExpMax(lvl);

        // LevelUpHero sets exp to 0 and calls SetUp, which comes back here with the new level. The
        // return keeps this call from writing stale text.
        if (exp >= expMax)
        {
            LevelUpHero();
            return;
        }  

        _Level.text = "Level " + lvl;
        // The float cast avoids integer division; for example, exp 30 of 120 gives a fill of 0.25.
        _ExpBarFront.fillAmount = exp/(float)expMax;

        _LevelUpCost.text = UnitHero.GetLevelUpPrice(lvl).ToString();
        _LevelUpOrBuyText.text = "LVL UP";

        for (int i = 0; i < _LevelUpObjs.Length; i++)
        {
            _LevelUpObjs[i].SetActive(lvl < 15);//15 is heor max level
        }
    }

    void SetStats()
    {
        float[] damageRange = Calculations.GetDamageRange(UnitHero.GetHeroDamage(_HeroType));
        // Casting truncates each bound, so a damage range of 12.7 to 18.2 shows as "12-18".
        _Attack.text = ((int)damageRange[0]) + "-" + ((int)damageRange[1]);
        _Health.text = UnitHero.GetHeroHealth(_HeroType).ToString();
        _Armor.text = UnitHero.GetHeroArmor(_HeroType).ToString();
    }

    void SetUseUnuseButton()
    {
        // Sprite 0 with "Use" means the hero is not in use, and sprite 1 with "UnUse" means it is.
        _UseUnuseButtonImage.sprite = !UnitHero.IsHeroInUse(_HeroType) ? _UseUnuseSprites[0] : _UseUnuseSprites[1];
        _UseUnuseText.text = !UnitHero.IsHeroInUse(_HeroType) ? "Use" : "UnUse";
        _UseUnuseText.color = !UnitHero.IsHeroInUse(_HeroType) ? _UseColor : _UnUseColor;
    }

    public void UseUnuseOnClick()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        // Marks the hero as seen, which stops its button animation on later SetUp calls.
        UserData.SetInt(_HeroType.ToString() + "firstTime", 1);
        _heroShopClass.OnNewHero(_HeroType, false);

        bool inUse = UnitHero.IsHeroInUse(_HeroType);
        _ButtonAnimation.enabled = false;
        // Disabling the Animator leaves the last animated scale in place, so the scale is set back
        // to one.
        _ButtonAnimation.transform.localScale = Vector3.one;

        if (!inUse)
        {
            SetUseHero();
        }
        else
        {
            SetUnuseHero();
        }
    }

    void SetUseHero()
    {
        int firstSlot = UserData.GetInt("HeroInUseOne");
        int secondSlot = UserData.GetInt("HeroInUseTwo");

        // The first empty slot is filled. When both are full, slot one is overwritten; for
        // example, slots (2,3) using hero 1 become (1,3).
        if(firstSlot == -1 || secondSlot == -1)
        {
            if(firstSlot == -1)
            {
                UserData.SetInt("HeroInUseOne", (int)_HeroType);
            }
            else
            {
                UserData.SetInt("HeroInUseTwo", (int)_HeroType);
            }
        }
        else
        {
            UserData.SetInt("HeroInUseOne", (int)_HeroType); //always set it tot the first slot when two full
        }

        SetUseUnuseButton();
    }

    void SetUnuseHero()
    {
        int firstSlot = UserData.GetInt("HeroInUseOne");
        int secondSlot = UserData.GetInt("HeroInUseTwo");


        // When both slots hold 0 and the hero is Male, both are cleared. Otherwise only the
        // matching slot is cleared, checking slot one first. If neither matches, nothing changes
        // and the button is not refreshed.
        if (firstSlot == secondSlot && firstSlot == 0 && _HeroType == UnitHero.HeroType.Male)
        {
            UserData.SetInt("HeroInUseOne", -1);
            UserData.SetInt("HeroInUseTwo", -1);
            SetUseUnuseButton();
        }
        else if(firstSlot == (int)_HeroType)
        {
            UserData.SetInt("HeroInUseOne", -1);
            SetUseUnuseButton();
        }
        else if(secondSlot == (int)_HeroType)
        {
            UserData.SetInt("HeroInUseTwo", -1);
            SetUseUnuseButton();
        }
    }

    void LevelUpHeroOnClick()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);

        // The price is taken from the hero's current level both for the check and for the
        // deduction.
        if(CurrenciesHandler.instance.Diamond >= UnitHero.GetLevelUpPrice(UnitHero.GetHeroLevel(_HeroType)))
        {
            CurrenciesHandler.instance.Diamond -= UnitHero.GetLevelUpPrice(UnitHero.GetHeroLevel(_HeroType));
            LevelUpHero();
        }
        else if(!PanelsController.instance.PanelsInScreen.Contains(PanelsController.instance.DiamondShop) && !PanelsController.instance.DiamondShop.activeSelf && PlatformGuiConfig.EnableBuyCurrency)
        {
            // The diamond shop opens only when it isn't already listed or active and currency
            // buying is enabled. Otherwise an unaffordable click does nothing beyond the sound.
            PanelsController.instance.ShowHidePanel(PanelsController.instance.DiamondShop, true, () => { PanelsController.instance.ShowLastPanelOnExit = true; });
        }
    }

    void LevelUpHero()
    {
        int lvl = UnitHero.GetHeroLevel(_HeroType);
        lvl++;
        // Level and exp are written under keys built from the enum's int value. This method has no
        // level cap; the level-up controls are hidden at 15 instead.
        UserData.SetInt("HeroLevel" + (int)_HeroType, lvl);
        UserData.SetInt("HeroExp" + (int)_HeroType, 0);

        // SetUp redraws the whole panel for the new level.
        SetUp(_HeroType);
    }

    public void Update()
    {
        // Setting test true starts one purchase on the next frame, and the flag is cleared so it
        // runs once.
        if(test)
        { 
            test = false;
            BuyHeroOnClick();
        }
    }

    void BuyHeroOnClick()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        // The IAP key index is the enum value minus one.
        IAPMobile.instance.Buy(IAPMobile.instance.HeroIapKeys[(int)_HeroType - 1], BuyHero);
    }

    void BuyHero()
    {
        // Once marked available, SetUp takes the available path. UseUnuseOnClick then puts the
        // hero into a slot unless it is already in use.
        UserData.SetInt("HeroAvailable" + _HeroType.ToString(), 1);
        SetUp(_HeroType);

        UseUnuseOnClick();
    }

    public static bool UnlockByProgress()
    {
        // Because this returns false, OnUnavailable always shows the purchase controls and never
        // sets _ReqLevel.
        return false;
    }
}
