/*
 * Cannon tower. On each Attack raised by TowerBase it fires one shell from every child named
 * BulletTransform, and each shell deals splash damage around its impact point, split evenly
 * between the barrels. Flight time scales with distance. When the tower is on screen the shell,
 * muzzle flash, recoil and sounds are shown; off screen the hit is only delayed. Two endless
 * coroutines turn the tower toward its target or, when idle, swing it toward a random direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TowerCannon : TowerBase
{
    /// <summary>
    /// Splash radius around the impact point, and the most units one shell can damage.
    /// </summary>
    private const float _HitRange = 5;
    private const int _MaxEnemiesHit = 5;
    private List<Transform> _BulletSourceTransforms;
    private Transform _CannonHolder;
    private Transform _TargetToLookAt;
    private Vector3 _StartLocalPosition;


    /// <summary>
    /// Flight time of a shell to a target at full attack range.
    /// </summary>
    private const float _ProjetileHitTime = 0.6f;

    /// <summary>
    /// The cost, unlock and level fields are set before SetValues because ChangeValuesByUpgrades
    /// reads _MaxUpgradedLevel. Losing a target also clears the aim target, which lets the idle
    /// swing resume.
    /// </summary>
    private void Awake()
    {
        _UpgradesCosts = TowerValues.CannonPrice;
        _UpgradeTowerModelLevels = new[] { 1, 3, 5, 8 };
        _MaxUpgradedLevel = UserData.GetInt("MaxLevelCannon");

        _TowerUpgradeForms = ReferanceHandler.instance.CannonTower;

        SetValues(TowerType);

        Attack += HandleAttack;
        TargetExitRange += () => _TargetToLookAt = null;

        _BulletSourceTransforms = Calculations.FindDeepChilds(transform, "BulletTransform", false);
        _CannonHolder = transform.Find("CannonHolder");
        // Stored so Recoil can restore the barrel exactly after moving it in world space.
        _StartLocalPosition = _CannonHolder.localPosition;

        StartCoroutine(LookAtTargetRoutine());
        StartCoroutine(LookAtRandomVectors());
    }
    private void HandleAttack(UnitBase target)
    {
        _TargetToLookAt = target.transform;

        foreach (var bulletTransform in _BulletSourceTransforms)
        {
            // Visibility is read once per shot, so a shell keeps its shown or hidden path even if
            // the camera moves.
            StartCoroutine(AttackTarget(target, GraphicRenderer.isVisible, bulletTransform));
        }
    }

    /// <summary>
    /// Example: a target 6 units away with range 12 gives a ratio of 0.5 and a 0.3 s flight. The
    /// aim point follows the target only while it stays in range; otherwise the shell lands at the
    /// last known point. Units within 5 of that point, up to 5, are fetched from the bot or player
    /// observer; enemy-owned towers get none here.
    /// </summary>
    private IEnumerator AttackTarget(UnitBase target, bool isVisible, Transform bulletSourceTransform)
    {
        float hitRange = _HitRange;

        if (SyncTowers.instance != null)
        {
            SyncTowers.instance.TowerAttack(this, target);
        }

        Vector3 targetPosition = target.transform.position;
        float distanceToRangeRatio = Vector3.Distance(targetPosition, transform.position) / AttackRange;

        if (isVisible)
        {
            yield return null;
            SoundHandler.Play(gameObject, SoundHandler.SoundId.CannonShoot);
            CreateMuzzleFlash(bulletSourceTransform);

            StartCoroutine(Recoil());

            var projectile = CreateProjectile(bulletSourceTransform);
            _UsedProjectiles.Add(projectile.gameObject);

            float startTime = Time.time;
            float normalizeTime = 0;
            Vector3 startPosition = projectile.position;

            while (normalizeTime < 1f)
            {
                normalizeTime = (Time.time - startTime) / (_ProjetileHitTime * distanceToRangeRatio) > 1 ? 1 : (Time.time - startTime) / (_ProjetileHitTime * distanceToRangeRatio);

                // A destroyed or fled target leaves targetPosition at its last in-range point.
                if(target != null && isNear(target.transform.position))
                {
                    targetPosition = target.transform.position;
                }

                projectile.position = Vector3.Lerp(startPosition, targetPosition, normalizeTime);
                projectile.LookAt(targetPosition);
                yield return null;
            }

            _UsedProjectiles.Remove(projectile.gameObject);
            projectile.gameObject.SetActive(false);
            CreateHitExplosion(targetPosition + Vector3.up);
            SoundHandler.Play(gameObject, SoundHandler.SoundId.CannonHit);
        }
        else
        {
            yield return new WaitForSeconds(_ProjetileHitTime * distanceToRangeRatio);

            if (target != null && isNear(target.transform.position))
            {
                targetPosition = target.transform.position;
            }
        }

        List<UnitBase> enemysInHitRange = null;
        if(!BelongToEnemy)
        {
            if (!BelongToBot)
            {
                enemysInHitRange = DistanceObserver.instance.GetUnitsInArea(true, hitRange, targetPosition, _MaxEnemiesHit);
            }
            else
            {
                enemysInHitRange = DistanceObserverBot.instance.GetUnitsInArea(true, hitRange, targetPosition, _MaxEnemiesHit);
            }
        }
 
        if (enemysInHitRange != null && enemysInHitRange.Count > 0)
        {
            for (int i = 0; i < enemysInHitRange.Count; i++)
            {
                if (enemysInHitRange[i] == null)
                {
                    continue;
                }

                var criticalDamageMade = false;

                // Each barrel deals its share. For example, with two barrels a rolled 40 gives 20
                // per shell.
                enemysInHitRange[i].ChangeHealth(Calculations.GetDamageFromRange(DamageRange, _CriticalChance, out criticalDamageMade) / _BulletSourceTransforms.Count, 8);
                if (criticalDamageMade)
                {               
                    GeneralHelper.instance.OnCriticalDamageMade(enemysInHitRange[i].transform.position, DamageRange[1], this);
                }
            }
        }

        yield return null;
    }
    /// <summary>
    /// Kicks the barrel 0.5 units backward and back over 0.2 s with squared easing. The push takes
    /// about 0.14 s and the return about 0.06 s, because the eased value passes 0.5 at a raw time
    /// of about 0.707.
    /// </summary>
    private IEnumerator Recoil()
    {
        var startPosition = _CannonHolder.position;
        var targetPosition = startPosition - _CannonHolder.forward * 0.5f;

        float startTime = Time.time;
        float normalizeTime = 0;

        while (normalizeTime < 1f)
        {
            normalizeTime = (Time.time - startTime) / 0.2f > 1 ? 1 : (Time.time - startTime) / 0.2f;
            normalizeTime = Mathf.Pow(normalizeTime, 2);

            if(normalizeTime < 0.5f)
            {
                _CannonHolder.position = Vector3.Lerp(startPosition, targetPosition, normalizeTime * 2);
            }
            else
            {
                _CannonHolder.position = Vector3.Lerp(targetPosition, startPosition, (normalizeTime - 0.5f) * 2);
            }
     
            yield return null;
        }

        _CannonHolder.localPosition = _StartLocalPosition;
    }

    /// <summary>
    /// Re-aims every frame while the target is in range, the tower is visible and it is not
    /// blocked.
    /// </summary>
    private IEnumerator LookAtTargetRoutine()
    {
        while(true)
        {    
            if (_TargetToLookAt != null && GraphicRenderer.isVisible && !IsBlocked && isNear(_TargetToLookAt.transform.position))
            {
                LookAtTarget(_TargetToLookAt.position);
            }
            yield return null;
        }
    }
    /// <summary>
    /// The delay is a whole number of seconds, 5 to 9, drawn once and reused for every pause. Each
    /// swing picks one of four world directions, scales the signed yaw to it by 0.5 to 1.5, and
    /// eases it in over one second. The swing stops early if a target appears or the tower is
    /// frozen.
    /// </summary>
    private IEnumerator LookAtRandomVectors()
    {
        float delay = UnityEngine.Random.Range(5, 10);

        yield return new WaitForSeconds(delay);

        while (true)
        {
            float startTime = Time.time;
            float normalizeTime = 0;

            if (_TargetToLookAt == null && GraphicRenderer.isVisible && !IsBlocked)
            {
                Vector3 randomMoveVector;

                switch(UnityEngine.Random.Range(0,4))
                {
                    case 0:
                        randomMoveVector = Vector3.left;
                        break;
                    case 1:
                        randomMoveVector = -Vector3.left;
                        break;
                    case 2:
                        randomMoveVector = Vector3.forward;
                        break;
                    default:
                        randomMoveVector = -Vector3.forward;
                        break;
                }

                var angleY = Calculations.GetSignedAngle(transform.forward, transform.position + randomMoveVector - transform.position, Calculations.SignedAngelType.y);

                angleY *= UnityEngine.Random.Range(0.5f, 1.5f);

                var angleStart = transform.eulerAngles.y;

                // Resets the barrel tilt left from aiming at a target.
                _CannonHolder.transform.localEulerAngles = Vector3.zero;

                SoundHandler.Play(gameObject, SoundHandler.SoundId.TowerSpin);

                while (_TargetToLookAt == null && normalizeTime < 1 && !IsBlocked)
                {
                    normalizeTime = (Time.time - startTime) / 1f > 1 ? 1 : (Time.time - startTime) / 1f;

                    transform.eulerAngles = new Vector3(0, angleStart + angleY * Mathf.Pow(normalizeTime, 2), 0);
                    yield return null;
                }
            }

            yield return new WaitForSeconds(delay);
        }
    }
    /// <summary>
    /// Yaws the whole tower on the flat direction to the target, then tilts only the barrel holder
    /// toward the real target point.
    /// </summary>
    private void LookAtTarget(Vector3 targetPosition)
    {
        var angleY = Calculations.GetSignedAngle(transform.forward, new Vector3(targetPosition.x, transform.position.y, targetPosition.z) - transform.position,Calculations.SignedAngelType.y);
        transform.eulerAngles += new Vector3(0, angleY, 0); 
        _CannonHolder.LookAt(targetPosition);
    }

    private void CreateMuzzleFlash(Transform bulletSourceTransform)
    {
        var clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.CannonBulletMuzz);
        clone.transform.position = bulletSourceTransform.position;
        clone.transform.rotation = bulletSourceTransform.rotation;
        clone.SetActive(true);
      
    }

    private Transform CreateProjectile(Transform bulletSourceTransform)
    {
        var clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.CannonBullet);
        clone.transform.position = bulletSourceTransform.position;
        clone.transform.rotation = bulletSourceTransform.rotation;
        clone.SetActive(true);

        return clone.transform;
    }
    private void CreateHitExplosion(Vector3 position)
    {
        var clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.CannonBulletHitEffect);
        clone.transform.position = position;
        clone.SetActive(true);

    }

    /// <summary>
    /// Registers with the bot or player distance observer so it is told about enemies in range.
    /// </summary>
    private void OnEnable()
    {
        if (!BelongToBot)
        {
            DistanceObserver.instance.Register(DistanceObserver.ListType.Tower, true, this);
        }
        else
        {
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Tower, true, this);
        }
    }
    /// <summary>
    /// Hides shells still in flight, because their coroutines stop with the object and would leave
    /// them stranded.
    /// </summary>
    private void OnDisable()
    {
        foreach (var obj in _UsedProjectiles)
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
        _UsedProjectiles.Clear();

        if (!BelongToBot)
        {
            DistanceObserver.instance.Register(DistanceObserver.ListType.Tower, false, this);
        }
        else
        {
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Tower, false, this);
        }
    }
    /// <summary>
    /// Base damage for the current level; ChangeValuesByUpgrades scales it afterwards.
    /// </summary>
    protected override void ChangeValuesByTowerLevel()
    {
        _Damage = TowerValues.CannonUpgradeDamage[TowerUpgradeLevel];
    }

    /// <summary>
    /// Example: a best upgrade level of 7 gives damage ×1.2, range ×1.1 (10 becomes 11) and
    /// critical chance 0.1 + 0.2 = 0.3. DamageRange is then rebuilt from the scaled damage.
    /// </summary>
    protected override void ChangeValuesByUpgrades()
    {
        float rangeMultiple = 1;
        float damageMultiple = 1;
        float criticalMultiple = 0;

        if (_MaxUpgradedLevel >= 2) //cannon upgrade damage 10%
        {
            damageMultiple += 0.1f;
        }

        if (_MaxUpgradedLevel >= 7) //cannon upgrade damage 10%
        {
            damageMultiple += 0.1f;
        }

        if (_MaxUpgradedLevel >= 4) //cannon upgrade range 10%
        {
            rangeMultiple += 0.1f;
        }

        if (_MaxUpgradedLevel >= 6) //cannon upgrade critical chance 20%
        {
            criticalMultiple += 0.2f;
        }

        _Damage *= damageMultiple;
        AttackRange *= rangeMultiple;
        _CriticalChance += criticalMultiple;

        DamageRange = Calculations.GetDamageRange(_Damage);
    }
}
