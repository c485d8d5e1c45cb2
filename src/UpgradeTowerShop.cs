/*
 * Drives a shop card for one tower type: it reads the tower's saved upgrade level, works out which
 * model tier to show, fills the stat, price and next-upgrade labels, and lets the player buy the
 * next level with gold. GetValueByTower does the refresh, and SetUp, UpgradeOnClick and the delete
 * path in Update each call it twice. The first pass computes stats before it loads the level and
 * tier, and the second pass sees the values the first one loaded. Update keeps every model where a
 * camera ray meets _Target and spins it. SetUp must run before the first refresh so that
 * _NextUpgrade is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeTowerShop : MonoBehaviour
{
    [SerializeField] private TowerValues.TowerType towerType;

    /// <summary>
    /// Storage key for the saved level, chosen per tower type in GetValueByTower and unset until
    /// the first refresh runs.
    /// </summary>
    private string _Key;
    private int _CurrentLevel;
    /// <summary>
    /// Position of the highest threshold the current level has reached. It selects the active entry
    /// in Towers and OtherObject and the row of the damage table.
    /// </summary>
    private int _TowerIndex;
    /// <summary>
    /// Set once the last threshold is reached. Only the delete path in Update clears it again.
    /// </summary>
    private bool _Maxed;

    [SerializeField] private LayerMask _Mask;
    [SerializeField] private Transform _Target;

    [SerializeField] private Text _TowerName;
    [SerializeField] private Text _TowerLevel;
    [SerializeField] private Text _Damage;
    [SerializeField] private Text _Rate;
    [SerializeField] private Text _Range;
    [SerializeField] private Text _Crithit;
    [SerializeField] private Text _Price;

    [SerializeField] private Button _UpgradeButton;
    [SerializeField] private Text _UpgradeText;

    /// <summary>
    /// Indexed by _TowerIndex: only the entry at that index stays active, while Update moves and
    /// spins every entry.
    /// </summary>
    [SerializeField] private GameObject[] Towers;
    /// <summary>
    /// Shown by the same tier index as Towers, and spun in Update but never repositioned.
    /// </summary>
    [SerializeField] private GameObject[] OtherObject;

    private Text _NextUpgrade;
  
    /// <summary>
    /// When set true, the next Update erases this tower's saved level, re-enables the button,
    /// rebuilds the card and clears the flag.
    /// </summary>
    public bool delete;

    /// <summary>
    /// SetGlow moves this along x to mark the highest tier reached.
    /// </summary>
    public Transform Glow;

    public void SetUp()
    {
        // Each OnItemBuy event re-checks affordability. The passed object is activated only if
        // gold covers the next level and the tower is not maxed, and it is never deactivated here.
        MainMenuGeneral.instance.OnItemBuy += (obj) =>
        {
            if (CurrenciesHandler.instance.Gold >= GetPrice(true) && !_Maxed)
            {
                obj.SetActive(true);
            }
        };

        // Must be found before GetValueByTower runs, because SetNextUpgradeText writes to it at
        // the end of every refresh.
        _NextUpgrade = Calculations.FindDeepChild(transform, "NextUpgrade - Text", true).GetComponent<Text>();
        // The first refresh loads _Key, _CurrentLevel and _TowerIndex, but its ChangeValuesBy*
        // call has already run with the old values. The second refresh redraws the stats with the
        // loaded values.
        GetValueByTower();
        GetValueByTower();
    }


    private void Update()
    {
        // Every tower model is placed at the ray hit point each frame and turned 50 degrees per
        // second around its local y axis. OtherObject entries only turn.
        Vector3 pos = GetPosition();
        foreach (var item in Towers)
        {
            item.transform.position = pos;
            item.transform.localEulerAngles += Vector3.up * 50 * Time.deltaTime;
        }

        foreach (var item in OtherObject)
        {
            item.transform.localEulerAngles += Vector3.up * 50 * Time.deltaTime;
        }

        if (delete)
        {
            // _Key comes from the last refresh, so this targets this card's tower type. The button
            // is re-enabled here because GetValueByTower only ever disables it.
            PlayerPrefs.DeleteKey(_Key);
            delete = false;
            _Maxed = false;
            _UpgradeButton.interactable = true;
            GetValueByTower();
            GetValueByTower();
        }
    }


    /// <summary>
    /// Casts from the main camera through _Target against _Mask, counting triggers, and returns the
    /// first hit. A miss is logged and yields the world origin, which then becomes the position of
    /// the models.
    /// </summary>
    private Vector3 GetPosition()
    {
        Ray ray = new Ray(Camera.main.transform.position, _Target.position - Camera.main.transform.position);
        if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, _Mask, QueryTriggerInteraction.Collide))
        {
            return hit.point;
        }

        Debug.LogError("ERROR : ray didnt collide with collider at " + GetType());
        return Vector3.zero;
    }


    /// <summary>
    /// The check and the charge use the same amount. At level 2 the check asks for 800 * 3 = 2400,
    /// and after the level is raised to 3, GetPrice(false) is also 800 * 3 = 2400. When gold is
    /// short, the click goes to MoreDiamonds instead.
    /// </summary>
    public void UpgradeOnClick()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        if (CurrenciesHandler.instance.Gold >= GetPrice(true))
        {
            _CurrentLevel++;
            UserData.SetInt(_Key, _CurrentLevel);
            CurrenciesHandler.instance.Gold -= GetPrice(false);
            MainMenuGeneral.instance.OnBuy();
            GetValueByTower();
            GetValueByTower();
        }
        else
        {
            MoreDiamonds();
        }
    }

    /// <summary>
    /// Opens the diamond shop only when it is not listed in PanelsInScreen, not already active, and
    /// currency buying is enabled. The completion callback does nothing.
    /// </summary>
    public void MoreDiamonds()
    {
        if (!PanelsController.instance.PanelsInScreen.Contains(PanelsController.instance.DiamondShop) && !PanelsController.instance.DiamondShop.activeSelf &&
            PlatformGuiConfig.EnableBuyCurrency)
        {
            PanelsController.instance.ShowHidePanel(PanelsController.instance.DiamondShop, true, () =>
            {
            });
        }
    }


    /// <summary>
    /// Price grows by 800 per level. With addLevel it is the cost of the next level (level 0 gives
    /// 800, level 4 gives 4000); without it, the cost of the level already held.
    /// </summary>
    private int GetPrice(bool addLevel)
    {
        return addLevel ? 800 * (_CurrentLevel + 1) : 800 * _CurrentLevel;
    }

    /// <summary>
    /// towerType picks the storage key, the thresholds and the stat routine. The thresholds are the
    /// levels at which a new model tier appears.
    /// </summary>
    private void GetValueByTower()
    {
        int[] tresholds = null;
        switch (towerType)
        {
            case TowerValues.TowerType.Railgun:
                _Key = "MaxLevelPlasma";
                tresholds = new[] {0, 1, 3, 5, 8};
                ChangeValuesByPlasma();
                break;

            case TowerValues.TowerType.Cannon:
                _Key = "MaxLevelCannon";
                tresholds = new[] {0, 1, 3, 5, 8};
                ChangeValuesByCannon();
                break;

            case TowerValues.TowerType.Tesla:
                _Key = "MaxLevelTesla";
                tresholds = new[] {0, 1, 3, 5, 8};
                ChangeValuesByTesla();
                break;

            case TowerValues.TowerType.Soliders:
                _Key = "MaxLevelSoliders";
                tresholds = new[] {0, 2, 5, 8};
                ChangeValuesBySoliders();
                break;
        }

        // The level is read only after the ChangeValuesBy* call above, so that call sees the
        // previous _CurrentLevel and _TowerIndex.
        _CurrentLevel = UserData.GetInt(_Key);
        // Written first and replaced with "Max" below if the tower is maxed.
        _Price.text = GetPrice(true).ToString();

        // The thresholds ascend, so the last match wins. At level 4 with {0, 1, 3, 5, 8}, indices
        // 0, 1 and 2 pass and _TowerIndex becomes 2. Level 8 or above reaches index 4, the last,
        // and sets _Maxed. For soldiers with {0, 2, 5, 8}, level 4 gives index 1.
        for (int i = 0; i < tresholds.Length; i++)
        {
            if (_CurrentLevel >= tresholds[i])
            {
                _TowerIndex = i;
                if (i == tresholds.Length - 1)
                {
                    _Maxed = true;
                }
            }
        }

        // Only the entry whose index equals _TowerIndex is left active.
        for (int i = 0; i < Towers.Length; i++)
        {
            Towers[i].SetActive(i == _TowerIndex);
        }

        for (int i = 0; i < OtherObject.Length; i++)
        {
            OtherObject[i].SetActive(i == _TowerIndex);
        }

        if (_Maxed)
        {
            _UpgradeButton.interactable = false;
            _UpgradeText.text = "Max";
            _Price.text = "Max";
        }


        // Levels are stored from 0 but shown from 1, so a stored 0 reads "LVL 1".
        _TowerLevel.text = "LVL " + (_CurrentLevel + 1);
        SetGlow(_CurrentLevel + 1, tresholds);
        SetNextUpgradeText();
    }


    /// <summary>
    /// level arrives as _CurrentLevel + 1, so level - 1 &gt;= threshold tests the stored level, and
    /// last ends as the highest reached threshold plus one. At stored level 4 with {0, 1, 3, 5, 8},
    /// thresholds 0, 1 and 3 are reached, so last is 4 and the glow takes the x of child "Text - 4"
    /// under "Towers Back".
    /// </summary>
    private void SetGlow(int level, int[] upgradeLevels)
    {
        int last = 0;
        for (int i = 0; i < upgradeLevels.Length; i++)
        {
            if (level - 1 >= upgradeLevels[i] && last < (upgradeLevels[i] + 1))
            {
                last = upgradeLevels[i] + 1;
            }
        }

        Transform towersBack = Calculations.FindDeepChild(transform, "Towers Back", true);
        // Without a "Towers Back" child the glow keeps its position.
        if (towersBack == null)
        {
            return;
        }

        float x = Calculations.FindDeepChild(towersBack, "Text - " + last, true).localPosition.x;
        Glow.transform.localPosition = new Vector3(x, Glow.transform.localPosition.y, Glow.transform.localPosition.z);
    }

    /// <summary>
    /// Steps for Railgun: range +10% from level 2, damage +10% from level 4 and another +10% from
    /// level 7, and critical +0.2 from level 6 on a 0.1 base. At level 7, damage is 1.2 times the
    /// tier's base, range is 1.1 times, and crit shows 0.3.
    /// </summary>
    private void ChangeValuesByPlasma()
    {
        float rangePerc = 1;
        float damagePerc = 1;
        float critPerc = 0;

        if (_CurrentLevel >= 2)
        {
            rangePerc += 0.1f;
        }

        if (_CurrentLevel >= 4)
        {
            damagePerc += 0.1f;
        }

        if (_CurrentLevel >= 6)
        {
            critPerc += 0.2f;
        }

        if (_CurrentLevel >= 7)
        {
            damagePerc += 0.1f;
        }

        // The rate label shows the base AttackRate, unscaled by the upgrades.
        float fireRate = (float) TowerValues.TowerValuesDictionary()[towerType.ToString()]["AttackRate"];
        float range = (float) TowerValues.TowerValuesDictionary()[towerType.ToString()]["AttackRange"];
        float crit = 0.1f;
        // Base damage comes from the tier row, so it jumps when a new model tier is reached and is
        // scaled by the level steps in between.
        float dmg = TowerValues.RailgunUpgradeDamage[_TowerIndex];

        dmg *= damagePerc;
        range *= rangePerc;
        crit += critPerc;
        float[] dmgRange = Calculations.GetDamageRange(dmg);

        // Both ends of the damage range are truncated to whole numbers for the label.
        _Damage.text = ((int) dmgRange[0]) + " - " + ((int) dmgRange[1]);
        _Rate.text = fireRate.ToString();
        _Range.text = range.ToString();
        _Crithit.text = crit.ToString();
        _TowerName.text = "Plasma Tower";
    }

    /// <summary>
    /// Same as plasma, except the damage and range steps are swapped: damage +10% from level 2,
    /// range +10% from level 4.
    /// </summary>
    private void ChangeValuesByCannon()
    {
        float rangePerc = 1;
        float damagePerc = 1;
        float critPerc = 0;

        if (_CurrentLevel >= 2)
        {
            damagePerc += 0.1f;
        }

        if (_CurrentLevel >= 4)
        {
            rangePerc += 0.1f;
        }

        if (_CurrentLevel >= 6)
        {
            critPerc += 0.2f;
        }

        if (_CurrentLevel >= 7)
        {
            damagePerc += 0.1f;
        }

        float fireRate = (float) TowerValues.TowerValuesDictionary()[towerType.ToString()]["AttackRate"];
        float range = (float) TowerValues.TowerValuesDictionary()[towerType.ToString()]["AttackRange"];
        float crit = 0.1f;
        // Base damage comes from CannonUpgradeDamage. At level 7 it is scaled by 1.2 and range by
        // 1.1.
        float dmg = TowerValues.CannonUpgradeDamage[_TowerIndex];

        dmg *= damagePerc;
        range *= rangePerc;
        crit += critPerc;
        float[] dmgRange = Calculations.GetDamageRange(dmg);

        _Damage.text = ((int) dmgRange[0]) + " - " + ((int) dmgRange[1]);
        _Rate.text = fireRate.ToString();
        _Range.text = range.ToString();
        _Crithit.text = crit.ToString();
        _TowerName.text = "Cannon Tower";
    }

    /// <summary>
    /// Uses the same level steps and crit base as ChangeValuesByPlasma, with base damage taken from
    /// TeslaUpgradeDamage.
    /// </summary>
    private void ChangeValuesByTesla()
    {
        float rangePerc = 1;
        float damagePerc = 1;
        float critPerc = 0;

        if (_CurrentLevel >= 2)
        {
            rangePerc += 0.1f;
        }

        if (_CurrentLevel >= 4)
        {
            damagePerc += 0.1f;
        }

        if (_CurrentLevel >= 6)
        {
            critPerc += 0.2f;
        }

        if (_CurrentLevel >= 7)
        {
            damagePerc += 0.1f;
        }

        float fireRate = (float) TowerValues.TowerValuesDictionary()[towerType.ToString()]["AttackRate"];
        float range = (float) TowerValues.TowerValuesDictionary()[towerType.ToString()]["AttackRange"];
        float crit = 0.1f;
        float dmg = TowerValues.TeslaUpgradeDamage[_TowerIndex];

        dmg *= damagePerc;
        range *= rangePerc;
        crit += critPerc;
        float[] dmgRange = Calculations.GetDamageRange(dmg);

        _Damage.text = ((int) dmgRange[0]) + " - " + ((int) dmgRange[1]);
        _Rate.text = fireRate.ToString();
        _Range.text = range.ToString();
        _Crithit.text = crit.ToString();
        _TowerName.text = "Tesla Tower";
    }

    /// <summary>
    /// Soldiers show no range or crit. The _Rate label shows health, and the _Range label shows
    /// revive time, which starts at 8 before SetRevive adjusts it. _Crithit keeps whatever it held.
    /// </summary>
    private void ChangeValuesBySoliders()
    {
        // The level is stored in UnitValues.SoliderLevel before the Set* calls adjust damage,
        // health and revive.
        UnitValues.SoliderLevel = _CurrentLevel;
        float dmg = TowerValues.SolidersUpgradeDamage[_TowerIndex];
        UnitValues.SetDamageMultiply(ref dmg);
        float health = UnitValues.SolidersHealth[_TowerIndex];
        UnitValues.SetHealthMultiply(ref health);

        float revive = 8;
        UnitValues.SetRevive(ref revive);

        float[] solidersDmgRange = Calculations.GetDamageRange(dmg);
        _Damage.text = ((int) solidersDmgRange[0]) + " - " + ((int) solidersDmgRange[1]);
        _Rate.text = health.ToString();
        _Range.text = revive.ToString();
        _TowerName.text = "Soliders Tower";
    }


    /// <summary>
    /// Each case names what the next level brings, matching the thresholds and stat steps. For
    /// Railgun, going from level 1 to 2 adds range, from 2 to 3 reaches threshold 3 ("new tower"),
    /// and from 5 to 6 adds crit. For soldiers, levels 1, 4 and 7 lead to thresholds 2, 5 and 8
    /// ("new soliders"). Level 8 and above fall to "max".
    /// </summary>
    private void SetNextUpgradeText()
    {
        switch (_CurrentLevel)
        {
            case 0:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "extra health";
                }

                break;
            case 1:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "increase range";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "increase damage";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "increase range";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "new soliders";
                }

                break;
            case 2:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "increase damage";
                }

                break;
            case 3:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "increase damage";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "increase range";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "increase damage";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "faster revive";
                }

                break;
            case 4:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "new soliders";
                }

                break;
            case 5:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "increase critical";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "increase critical";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "increase critical";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "extra health";
                }

                break;
            case 6:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "increase damage";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "increase damage";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "increase damage";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "increase damage";
                }

                break;
            case 7:
                if (towerType == TowerValues.TowerType.Railgun)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Cannon)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Tesla)
                {
                    _NextUpgrade.text = "new tower";
                }

                if (towerType == TowerValues.TowerType.Soliders)
                {
                    _NextUpgrade.text = "new soliders";
                }

                break;
            default:
                _NextUpgrade.text = "max";
                break;
        }
    }
}
