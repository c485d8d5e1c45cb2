/*
 * Mine that, every half second, asks a distance observer for units within 3 units of itself and
 * explodes on the first one returned. Which observer it asks depends on BelongToEnemy and
 * BelongToBot, which SpecialAttackFatHero copies from its hero when it places the mine. Exploding
 * plays a sound, spawns the explosion effect fetched in Awake and deactivates the mine. Its
 * OnDisable then reports to the owning SpecialAttackFatHero so that mine's corner slot is freed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mine : MonoBehaviour {
    private const float _Damage = 100;
    private const float _HitRadius = 3;
    private const float _SearchDelay = 0.5f;

    public SpecialAttackFatHero SpecialAttackFatHero;
    public bool BelongToEnemy;
    public bool BelongToBot;
    private float _LastSearchTime;
    private GameObject _ExplosionPrefab;

    void Awake()
    {
        _ExplosionPrefab = ReferanceHandler.instance.GirlHeroExplosion;
    }

    void Update()
    {
        // _LastSearchTime starts at 0, so the first search runs as soon as Time.time passes 0.5 s.
        if (Time.time - _LastSearchTime > _SearchDelay)
        {
            _LastSearchTime = Time.time;
            List<UnitBase> unitsInRange = null;
            if (BelongToEnemy)
            {
                unitsInRange = DistanceObserver.instance.GetUnitsInAreaMultiplayer(true, _HitRadius, transform.position, 1);

            }
            else if (!BelongToBot)
            {
                unitsInRange = DistanceObserver.instance.GetUnitsInArea(true, _HitRadius, transform.position, 1);

            }
            else
            {
                unitsInRange = DistanceObserverBot.instance.GetUnitsInArea(true, _HitRadius, transform.position, 1);
            }
            if (unitsInRange != null)
            {
                if (unitsInRange.Count > 0)
                {
                    // Only the first unit in the returned list is passed on, and that one
                    // explosion deactivates the mine.
                    HitEnemy(unitsInRange[0]);
                }
            }
        }
    }

    public void HitEnemy(UnitBase enemy)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.MineExplode);
        if (enemy != null)
        {
            if(!enemy.BelongToEnemy && !BelongToEnemy)
                enemy.ChangeHealth(_Damage);

        }
        GameObject expObj = ReferanceHandler.instance.Get(_ExplosionPrefab);
        // Unity's == reports a destroyed object as null, so this stops before the transform of a
        // destroyed mine is touched.
        if (this == null)
            return;// null ref
        if (expObj == null || transform == null)
            return;
        expObj.transform.position = transform.position;
        expObj.SetActive(true);
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        if (SpecialAttackFatHero != null)
        {
            SpecialAttackFatHero.MinesHit(this);
        }
    }

}
