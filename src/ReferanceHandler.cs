using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene singleton holding the prefabs (towers by upgrade level, enemies under a field named after
/// each UnitType, effects, bullets and markers), a pool of their copies, and the enemy spawner.
/// </summary>
public class ReferanceHandler : MonoBehaviour
{
    public static ReferanceHandler instance;

    #region Towers
    // Indexed by upgrade level; 0 is the tower as built.
    public GameObject[] CannonTower;
    public GameObject[] TeslaTower;
    public GameObject[] RailgunTower;
    public GameObject[] SoliderTower;
    public GameObject BuildTowerPlace;
    public GameObject BuildBar;
    public GameObject TowerFreezeBlock;
    public GameObject CannonBulletMuzz;
    public GameObject CannonBullet;
    public GameObject CannonBulletHitEffect;
    #endregion

    #region Enemys
    // Read by name through UnitValues.UnitType (CreateEnemy, MultiplayerUnitsController).
    public GameObject SmallEnemyOne;
    public GameObject MedEnemyOne;
    public GameObject SniperEnemy;
    public GameObject BigEnemyOne;
    public GameObject SmallEnemyFly;
    public GameObject MedEnemyFly;
    public GameObject MechEnemyGreen;
    public GameObject MechEnemyOrange;
    public GameObject MechEnemyYellow;
    public GameObject MechEnemyBig;
    public GameObject YellowHornBoss;
    public GameObject GreyRobotBoss;
    public GameObject MechGreyBlueBoss;
    // The ship MechEnemyBig calls (SpaceShipSummonEnemy).
    public GameObject SpaceShip;
    public GameObject TeleportEffect;
    public GameObject FreezerBulletMuzz;
    public GameObject FreezerBullet;
    public GameObject FreezerBulletHitEffect;
    #endregion

    #region Units
    public GameObject Shadow;
    public GameObject Rip;
    public GameObject ReviveAura;
    public GameObject UnitSelectionIndication;
    public GameObject FadeNumber;
    public GameObject SoliderBulletMuzz;
    public GameObject SoliderBullet;
    public GameObject SoliderBulletHitEffect;
    public GameObject GirlHeroExplosion;
    public GameObject GirlHeroBullet;
    public GameObject GirlHeroBulletBlue;
    public GameObject GirlHeroMuzzFlash;
    public GameObject MaleHeroGranade;
    public GameObject FatHeroMine;
    #endregion

    #region Boosts
    public GameObject MissleBoostObject;
    public GameObject MissleBoostEffect;
    public GameObject RedPointerIndiscation;
    public GameObject FreezeBoostEffect;
    public GameObject BuildBoxBoostEffect;
    public GameObject BuildBoxBoostSprite;
    public GameObject HealBoostEffect;
    public GameObject Parachute;
    public GameObject SoliderCall1;
    public GameObject SoliderCall2;
    public GameObject SoliderCall3;
    public GameObject SoliderCallFly;
    #endregion

    private Dictionary<GameObject, List<GameObject>> _Pool = new Dictionary<GameObject, List<GameObject>>();

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A copy of source that is not in use (inactive), else a new one. Callers place it and
    /// activate it; deactivating it gives it back. The source can be a prefab or a scene template.
    /// </summary>
    public GameObject Get(GameObject source)
    {
        List<GameObject> pool;
        if (!_Pool.TryGetValue(source, out pool))
        {
            pool = new List<GameObject>();
            _Pool.Add(source, pool);
        }

        for (int i = pool.Count - 1; i >= 0; i--)
        {
            // Copies destroyed by other code leave the pool.
            if (pool[i] == null)
            {
                pool.RemoveAt(i);
                continue;
            }

            if (!pool[i].activeSelf)
                return pool[i];
        }

        GameObject copy = Instantiate(source);
        pool.Add(copy);
        return copy;
    }

    /// <summary>
    /// Sends one enemy of unitType on path pathIndex after showTime seconds. It counts in
    /// WavesHandler.EnemysCurrentlyInGame from this call on, so a wave still on its way keeps the
    /// level from being won. multiplayerEnemy marks a monster sent by the opponent; forBot puts
    /// the enemy on the bot's half of the paths (the same path of that half).
    /// </summary>
    public IEnumerator CreateEnemy(UnitValues.UnitType unitType, float showTime, int pathIndex, bool lastInWave, bool multiplayerEnemy = false, bool forBot = false)
    {
        WavesHandler.instance.EnemysCurrentlyInGame++;
        yield return new WaitForSeconds(showTime);
        // From here the enemy counts itself while it is in the game (UnitEnemy).
        WavesHandler.instance.EnemysCurrentlyInGame--;

        GameObject enemy = Get((GameObject)GetType().GetField(unitType.ToString()).GetValue(this));

        if (forBot)
        {
            int half = PathsHandler.instance.Edges.Count / 2;
            pathIndex = pathIndex % half + half;
        }

        EnemyMovement enemyMovement = enemy.GetComponent<EnemyMovement>();
        enemyMovement.PathIndex = pathIndex;
        // The int overload excludes the maximum: Up, Center or Down.
        enemyMovement.PathType = (UnitPath.PathOffSet)Random.Range(0, 3);

        UnitEnemy unit = enemy.GetComponent<UnitEnemy>();
        unit.BelongToBot = forBot;
        unit.MultiplayerEnemyCreate = multiplayerEnemy;

        enemy.SetActive(true);
        // A pooled enemy comes back from its last life with full health.
        unit.Revive();

        if (lastInWave)
            WavesHandler.instance.LastEnemyInWaveCreated = true;
    }
}
