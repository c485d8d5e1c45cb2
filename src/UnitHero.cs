/*
 * Hero unit that walks only along game paths and whose stats grow with a saved per-hero level.
 * Start sends the hero to the nearest path point, and 0.1 s later SetSpecificValuesDelay applies
 * level-based damage, the attack rate and special attack for its type, and hooks experience gain.
 * GoToPosition snaps targets onto a path, then either moves directly or asks path finding for a
 * route; SetPath hands a ready node list to movement. The static helpers read and write level,
 * experience and unlock state through UserData keys built from the hero type.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitHero : UnitFriendly
{
    public enum HeroType
    {
        FatMale = 0,
        Girl = 1,
        Flying = 2,
        Male = 3
    }

    public HeroType heroType;

    public const int ExpPerLevel = 80;
    public const int MaxHeroLevel = 15;
    public const int LevelUpPrice = 120;

    bool _ShowPathIndication;
    UnitPathFinding _UnitPathFinding;

    #region main

    void Start()
    {
        _UnitPathFinding = GetComponent<UnitPathFinding>();
        _ReviveTime = 10;

        // Doubled in Start; the doubled value is the one passed to the Girl and Male special
        // attacks.
        AttackRangeLarge *= 2;

        GoToPosition(PathsHandler.instance.GetClosestPathPosition(transform.position));

        _ShowPathIndication = true;

        Invoke("SetSpecificValuesDelay", 0.1f);  // needed to add because the unit base should finish its Start and we are resetting its values

    }

    void SetSpecificValuesDelay()
    {

        UnitFriendlyAttack unitFriendlyAttack = GetComponent<UnitFriendlyAttack>();

        // Each AddExpEvent from the attack component adds one point of experience to this hero
        // type.
        unitFriendlyAttack.AddExpEvent += ()=> { AddHeroExp(heroType); };
        int level = UserData.GetInt("HeroLevel" + ((int)heroType).ToString());
        // For a bot, the stored level is swapped to MaxHeroLevel only while GetHeroDamage reads
        // it, and the saved value is written back afterwards. Bots therefore fight with level 15
        // damage without changing the player's saved level.
        if(BelongToBot)
        {
            UserData.SetInt("HeroLevel" + ((int)heroType).ToString(), MaxHeroLevel);
        }
        unitFriendlyAttack.Damage = GetHeroDamage(heroType);
        UserData.SetInt("HeroLevel" + ((int)heroType).ToString(), level);
        unitFriendlyAttack.DamageRange = Calculations.GetDamageRange(unitFriendlyAttack.Damage);

        switch (heroType)
        {
            case HeroType.FatMale:
                unitFriendlyAttack.AttackRate = 0.3f;
                break;
            case HeroType.Girl:

                unitFriendlyAttack.Bullet = ReferanceHandler.instance.GirlHeroBullet;
                unitFriendlyAttack.HitEffect = ReferanceHandler.instance.GirlHeroExplosion;
                unitFriendlyAttack.MuzzFlash = ReferanceHandler.instance.GirlHeroMuzzFlash;

                unitFriendlyAttack.IsAreaDamage = true;
                unitFriendlyAttack.AttackRate = 0.5f;
                // The Girl's special attack fires the blue bullet variant but shares her normal
                // muzzle flash and hit effect.
                unitFriendlyAttack.SpecialAttackBase = new SpecialAttackGirlHero(unitFriendlyAttack.MuzzFlash, ReferanceHandler.instance.GirlHeroBulletBlue, unitFriendlyAttack.HitEffect,  unitFriendlyAttack, AttackRangeLarge);
                break;
            case HeroType.Flying:
                unitFriendlyAttack.AttackRate = 0.35f;
                unitFriendlyAttack.SpecialAttackBase = new SpecialAttackFlyHero(unitFriendlyAttack.MuzzFlash, unitFriendlyAttack.Bullet, unitFriendlyAttack.HitEffect, unitFriendlyAttack);
                break;
            case HeroType.Male:
                unitFriendlyAttack.AttackRate = 0.4f;
                unitFriendlyAttack.SpecialAttackBase = new SpecialAttackMaleHero(unitFriendlyAttack.MuzzFlash, ReferanceHandler.instance.MaleHeroGranade, ReferanceHandler.instance.GirlHeroExplosion, unitFriendlyAttack, AttackRangeLarge);
                break;

        }
    }

    #endregion
    #region Path

    public void GoToPosition(Vector3 position)
    {
        bool isInPath = PathsHandler.instance.IsInPath(position);
        if (!isInPath)
        {
            // After snapping to the closest path position the target counts as on a path, so the
            // click indication is shown as valid.
            isInPath = true;
            position = PathsHandler.instance.GetClosestPathPosition(position);
        }


        // The click indication appears only for the local player's hero, not for enemy or bot
        // heroes.
        if (_ShowPathIndication && !BelongToEnemy && !BelongToBot)
        {
            IndicationHandler.instance.ShowPathClickIndication(position, isInPath);

        }


        if (!isInPath)
            return;

        if(NewEnemysHandler.instance != null && GameHandler.instance.GetCurrentLevel() == 1 && !MultiplayerHandler.IsMultiplayer() && !GameHandler.instance.MainMenu && !GameHandler.instance.IsEditorGame && UserData.GetInt("HeroWalked") == 0 && Time.timeSinceLevelLoad > 1)
        {
            NewEnemysHandler.instance.OnHeroHintHide();
        }

        // Keeps the hero's own height so movement stays on its current plane.
        position.y = transform.position.y;
        LastRecivedPosition = position;

        if (!_FriendlyMovement.ArrivedFirstPositionCheck)
        {
            _FriendlyMovement.GoToPosition(position);
            return;
        }

        // Targets closer than 4 units are reached by direct movement and farther ones go through
        // path finding. Until the first position has been reached, the hero always moves directly,
        // as handled above.
        if (Vector3.Distance(position, transform.position) < 4)
        {
            _FriendlyMovement.GoToPosition(position);
        }
        else
        {
            _UnitPathFinding.FindPath(transform.position, position);
        }
    }

    public void SetPath(List<A_pathfinding.Node> PointsPath)
    {
        _FriendlyMovement.GoToPosition(PointsPath);
    }

    #endregion

    #region heroes statat

    public static bool HeroAvailable(HeroType heroType)
    {
        if(heroType == HeroType.FatMale)
        {
            return true;
        }
        if(TrainHero.UnlockByProgress())
        {
            // In progression mode a hero unlocks once the highest completed level reaches its
            // unlock level; for example, the Flying hero unlocks after level 7.
            return (UserData.GetInt("MaxLevelCompleted") >= GetUnlockLevel(heroType));
        }
        else
        {

            // This key uses the type's name, for example HeroAvailableGirl, while the level and
            // experience keys use its number, for example HeroLevel1.
            return (UserData.GetInt("HeroAvailable" + heroType.ToString()) > 0) ;
        }
    }

    public static int GetUnlockLevel(HeroType heroType)
    {
        switch (heroType)
        {
            case HeroType.Girl:
                return 4;
            case HeroType.Flying:
                return 7;
            case HeroType.Male:
                return 10;
        }
        return 0;
    }

    public static int GetHeroLevel(HeroType heroType)
    {
        int level = UserData.GetInt("HeroLevel" + ((int)heroType).ToString());
        // A stored level of 0 or below reads as 1.
        return level > 0 ? level : 1;
    }

    public static int GetHeroExp(HeroType heroType)
    {
        return UserData.GetInt("HeroExp" + ((int)heroType).ToString());
    }

    public static void AddHeroExp(HeroType heroType)
    {
        if (GameHandler.instance.MainMenu)
            return;

        int expCount = GetHeroExp(heroType);
        int level = GetHeroLevel(heroType);

        if (level >= MaxHeroLevel)
            return;

        expCount++;
        // The threshold is level * 80. At level 3, the 240th point raises the level to 4 and
        // resets experience to 0. At MaxHeroLevel no more experience is gained.
        if (expCount >= GetHeroExpMax(level))
        {
            level++;
            expCount = 0;

            UserData.SetInt("HeroLevel" + ((int)heroType).ToString(), level);
        }

        UserData.SetInt("HeroExp" + ((int)heroType).ToString(), expCount);

    }

    public static int GetHeroExpMax(int level)
    {
        return (level) * ExpPerLevel;
    }

    public static int GetHeroDamage(HeroType heroType)
    {
        int baseDamage = 0;
        float levelMultiply = 1f;
        switch (heroType)
        {
            case HeroType.FatMale:
                baseDamage = 4;
                levelMultiply = 0.8f;
                break;
            case HeroType.Girl:
                baseDamage = 5;
                levelMultiply = 0.5f;
                break;
            case HeroType.Flying:
                baseDamage = 6;
                levelMultiply = 1.2f;
                break;
            case HeroType.Male:
                baseDamage = 4;
                levelMultiply = 1f;
                break;

        }
        // Example: the Girl at level 3 gets 5 + CeilToInt(0.5 * 3) = 5 + 2 = 7.
        return baseDamage + Mathf.CeilToInt(levelMultiply * GetHeroLevel(heroType)); 
    }

    public static int GetHeroHealth(HeroType heroType)
    {
        int baseHealth = 120;
        int healthPerLevel = 20;
        switch (heroType)
        {
            case HeroType.FatMale:
                break;
            case HeroType.Girl:
                baseHealth = 80;
                healthPerLevel = 12;
                break;
            case HeroType.Flying:
                baseHealth = 100;
                healthPerLevel = 16;
                break;
            case HeroType.Male:
                baseHealth = 150;
                healthPerLevel = 23;
                break;
        }
        // Example: the Male at level 2 gets 150 + 23 * 2 = 196.
        return baseHealth + healthPerLevel * GetHeroLevel(heroType);
    }

    public static int GetHeroArmor(HeroType heroType)
    {
        int baseArmor = 1;
        float armorPerLevel = 0.5f;

        switch (heroType)
        {
            case HeroType.FatMale:
                armorPerLevel = 0.4f;
                break;
            case HeroType.Girl:
                armorPerLevel = 0.2f;
                break;
            case HeroType.Flying:
                armorPerLevel = 0.2f;
                break;
            case HeroType.Male:
                armorPerLevel = 0.3f;
                break;
        }
        // The per-level part is truncated: FatMale at level 3 gets 1 + (int)1.2 = 2.
        return baseArmor + (int)(armorPerLevel * GetHeroLevel(heroType));
    }

    public static int GetLevelUpPrice(int level)
    {
        // Example: levelling up from level 5 costs 600.
        return LevelUpPrice * level;

    }

    public static bool IsHeroInUse(HeroType heroType)
    {
        int chosenHero1 = UserData.GetInt("HeroInUseOne");
        int chosenHero2 = UserData.GetInt("HeroInUseTwo");
        // Two hero slots are stored, and a type is in use if either slot holds its number.
        return chosenHero1 == (int)heroType || chosenHero2 == (int)heroType;
    }

    #endregion
}
