/*
 * Holds a unit's health, armor and damage resistance in an object owned by a UnitBase. The
 * constructor reads max health and armor per unit type and fills health through OnRevive.
 * TakeDamage reduces each hit by armor and resistance, updates a health bar for non-bot units,
 * raises the change callbacks and calls OnDeath once health reaches zero. OnRevive refills health
 * and forgets the bar, and Heal adds health up to MaxHealth.
 */
using UnityEngine;
using System;

public class UnitHealth
{
    private enum Resistance
    {
        None,
        TeslaResistance,
        ExplosionResistance
    }

    private Resistance _ResistanceType;

    const int _RailgunHit = 7;
    const int _Cannon = 8;
    const int _Tesla = 9;

    public event Action OnDeathEvent;
    public event Action<float, float> OnCurrentHealthChange;
    public Action UpdateHealth;

    public float MaxHealth;
    public float Health;
    public float Armor;

    private HealthBar _HealthBar;
    private Transform _Owner;
    private UnitBase _Unit;

    public UnitHealth(UnitValues.UnitType unitType, Transform owner, UnitBase unitBase)
    {
        // _Unit is set before CreateHealthAndArmor because the hero branch reads
        // _Unit.BelongToBot.
        _Unit = unitBase;
        _Owner = owner;
        CreateHealthAndArmor(unitType, owner);
        // Resistance is stored as a float in the table and cast through int to the enum.
        _ResistanceType = (Resistance)(int)(float)UnitValues.UnitValuesDictionary()[unitType.ToString()][UnitValues.Resistance];
        OnRevive(); //First start as revive
    }

    private void CreateHealthAndArmor(UnitValues.UnitType unitType, Transform owner)
    {
        switch (unitType)
        {
            case UnitValues.UnitType.SoliderGround:
            case UnitValues.UnitType.SoliderFly: //SolidersUpgradeDamage
                // Soldier stats index the level tables with UnitFriendlyAttack.Level, so that
                // component must be on the owner with Level set before construction; only health
                // gets the difficulty multiplier.
                int soldierLevel = owner.GetComponent<UnitFriendlyAttack>().Level;
                MaxHealth = UnitValues.SolidersHealth[soldierLevel];
                //Diffuclity change
                UnitValues.SetHealthMultiply(ref MaxHealth);

                Armor = UnitValues.SolidersArmor[soldierLevel];
                break;

            case UnitValues.UnitType.Hero:
                var heroType = owner.GetComponent<UnitHero>().heroType;
                int heroLevel = UserData.GetInt("HeroLevel"+((int)heroType).ToString());
                // For bot heroes the saved level is set to 15 while health and armour are read,
                // then restored.
                if (_Unit.BelongToBot)
                    UserData.SetInt("HeroLevel" + ((int)heroType).ToString(), 15);
                MaxHealth = UnitHero.GetHeroHealth(heroType);
                Armor = UnitHero.GetHeroArmor(heroType);
                UserData.SetInt("HeroLevel" + ((int)heroType).ToString(),heroLevel);
                break;

            default:
                MaxHealth = (float)UnitValues.UnitValuesDictionary()[unitType.ToString()][UnitValues.MaxHealth];
                Armor = (float)UnitValues.UnitValuesDictionary()[unitType.ToString()][UnitValues.Armor];
                // Difficulty is capped at 2: base 100 health becomes 110 at difficulty 1 and 120
                // at difficulty 3 or above.
                float cappedDifficulty = GameHandler.instance.GetCurrentDiffuclity() > 2 ? 2 : GameHandler.instance.GetCurrentDiffuclity();
                MaxHealth += MaxHealth * (cappedDifficulty * 0.1f);
                break;
        }
    }

    public void OnRevive()
    {
        // The bar reference is dropped on revive, so the next hit fetches or creates one.
        _HealthBar = null;
        Health = MaxHealth;
        if (OnCurrentHealthChange != null)
            OnCurrentHealthChange(Health, MaxHealth);
    }

    public void OnDeath()
    {
        // Drops every UpdateHealth subscriber on death.
        UpdateHealth = null;
        if (_HealthBar != null)
            _HealthBar.Hide();

        _HealthBar = null;

        if (OnDeathEvent != null)
            OnDeathEvent();
    }

    public void TakeDamage(float damage, int damageType)
    {
        // Dead units ignore further hits, so OnDeath runs once per life.
        if (Health <= 0)
            return;

        ReduceDamage(ref damage, damageType);
        Health -= damage;

        //Bot dont need health bar
        if (!_Unit.BelongToBot)
        {
            _HealthBar = GetHealthBar();
            _HealthBar.HealthChanged(Health, MaxHealth, true);
        }

        if (UpdateHealth != null)
            UpdateHealth();

        if (OnCurrentHealthChange != null)
            OnCurrentHealthChange(Health, MaxHealth);

        if (Health <= 0)
            OnDeath();
    }

    private void ReduceDamage(ref float damage, int damageType)
    {
        //Sending damage into negative values will repaire the target
        //Armor reduce instad if damage^2/damage+armor
        damage = (damage - Armor < damage * 0.4f) ? damage * 0.4f : damage - Armor;

        switch (_ResistanceType)
        {
            // Tesla-resistant units take 40% of the armor-reduced railgun or cannon damage, at
            // least 0.5: 7 becomes 2.8 and 1 becomes 0.5. ExplosionResistance has no case, so only
            // armor applies to it.
            case Resistance.TeslaResistance:
                if (damageType == _RailgunHit || damageType == _Cannon)
                    damage = 0.5f > damage * 0.4f ? 0.5f : damage * 0.4f; //Maxmium minor dmage
                break;
        }
    }

    private HealthBar GetHealthBar()
    {
        // Reuses the current bar only while it still belongs to this owner; otherwise
        // IndicationHandler creates one.
        if (_HealthBar != null && _HealthBar.Owner == _Owner)
            return _HealthBar;

        return IndicationHandler.instance.CreateHealthBar(_Owner);

    } 

    //Hero using for healing unit
    public void Heal(float amount)
    {
        if (MaxHealth == Health)
            return;

        // Adds the smaller of amount and missing health: max 100, health 90 and a heal of 25 adds
        // 10.
        Health += MaxHealth - Health > amount ? amount : MaxHealth - Health;
        // Heal refreshes an existing bar but never creates one.
        if (OnCurrentHealthChange != null)
            OnCurrentHealthChange(Health, MaxHealth);

        //Show/Refresh health bar
        if (_HealthBar != null && _HealthBar.Owner == _Owner)
            _HealthBar.HealthChanged(Health, MaxHealth, false);
    }
}
