/*
 * Coordinates the main menu: Awake publishes the instance other menu scripts call back into, and
 * Start clears the multiplayer flags, then sets up the tower shops, the hero shop, the first-level
 * prompt, the wiki item, the sound controls and the upgrade hint, in that order. Shops report back
 * through OnBuy and OnNewHero, which switch the attention marks on the shop buttons. Several
 * checks read saved progress keys such as MaxLevelCompleted.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MainMenuGeneral : MonoBehaviour
{
    public event Action<GameObject> OnItemBuy;
    public static MainMenuGeneral instance;
    [SerializeField]
    private GameObject _MenuLevelBlock;
    [SerializeField]
    private Text _MenuLevelBlockText;
    [SerializeField]
    private WikiItem _WikiItem;
    [SerializeField]
    private GameObject _ShopMark;
    [SerializeField]
    private Animator _ShopMarkAnim;
    [SerializeField]
    private UpgradeTowerShop[] _TowerShops;
    [SerializeField]
    private GameObject _HeroShopMark;
    [SerializeField]
    private Animator _HeroShopMarkAnim;
    [SerializeField]
    private HeroShop _HeroShop;
    [SerializeField]
    private Animator _CampaignHolder;
    [SerializeField]
    private Animator _Level1Holder;
    [SerializeField]
    private SoundMenu _SoundMenu;
    public GameObject UpgradeTowerHint;

    /// <summary>
    /// The menu block stays while MaxLevelCompleted is below this; after level 1, 1 &lt; 2 keeps it
    /// shown.
    /// </summary>
    private int _MenuLevelUnlock = 2;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        MultiplayerHandler.SetIsMultiplayer = false;
        MultiplayerHandler.SetIsBot = false;
        UnlockMenu();

        // Order matters: this ends in OnBuy, which hides the upgrade hint, so
        // CheckHintUpgradeTower must run afterwards to show it; HeroShop.ManagedStart calls
        // OnNewHero through instance, which Awake has already set.
        ShopsManagedStart();
        ShopsHeroManagedStart();
        PlayFirstLevelStart();
        SetUpWikiItem();
        SetVolumOnGameStart();
        CheckHintUpgradeTower();
    }
    void UnlockMenu()
    {
        _MenuLevelBlockText.text = "Unlock\nat LVL " + _MenuLevelUnlock;
        _MenuLevelBlock.SetActive(UserData.GetInt("MaxLevelCompleted") < _MenuLevelUnlock);
    }
    void SetUpWikiItem()
    {
        _WikiItem.SetUp();
    }
    void ShopsManagedStart()
    {
        foreach(var shop in _TowerShops)
        {
            shop.SetUp();
        }
        OnBuy();
    }

    public void OnBuy()
    {
        // The mark is hidden first, then each OnItemBuy subscriber gets the mark object and may
        // turn it back on; the animator follows whatever state remains.
        _ShopMark.SetActive(false);
        if(OnItemBuy != null)
            OnItemBuy.Invoke(_ShopMark);
        _ShopMarkAnim.enabled           = _ShopMark.activeSelf;

        // A disabled Animator keeps its last scale, so the mark is put back to one.
        if(!_ShopMarkAnim.enabled) _ShopMarkAnim.transform.localScale = Vector3.one;

        // Any buy hides the upgrade hint.
        UpgradeTowerHint.SetActive(false);
    }

    void ShopsHeroManagedStart()
    {
        _HeroShop.ManagedStart();
    }

    public void OnNewHero(bool active)
    {
        _HeroShopMark.SetActive(active);
        _HeroShopMarkAnim.enabled       = active;

        if (!active) _HeroShopMark.transform.localScale     = Vector3.one;
    }

    void PlayFirstLevelStart()
    {
        // Only with no level completed are the campaign and level-1 animators switched on.
        if (UserData.GetInt("MaxLevelCompleted") == 0)
        {
            _CampaignHolder.enabled     = true;
            _Level1Holder.enabled       = true;
        }
    }

    void SetVolumOnGameStart()
    {
        _SoundMenu.SetSlidersAndButtons();
    }

    public void SettingsOnClick()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.SoundMenu, true);
    }
    public void SettingExit()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.SoundMenu, false);
    }

    public void ExitGame()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.InGameConfirmExit, true);
    }


    void CheckHintUpgradeTower()
    {
        // The hint is shown only once level 1 is done and none of the four tower upgrade levels is
        // above 0.
        if (UserData.GetInt("MaxLevelCompleted") < 1) return; //after completing level 1
        if (UserData.GetInt("MaxLevelSoliders") > 0) return;
        if (UserData.GetInt("MaxLevelCannon") > 0) return;
        if (UserData.GetInt("MaxLevelPlasma") > 0) return;
        if (UserData.GetInt("MaxLevelTesla") > 0) return;

        UpgradeTowerHint.SetActive(true);
    }
}
