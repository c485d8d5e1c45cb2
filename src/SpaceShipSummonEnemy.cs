/*
 * Flies a ship from far off to the side and above onto a target position along a curved,
 * speeding-up path, then spawns an enemy there that joins a path at a given point. Summon places
 * and activates the ship and derives the path index and point. FlyDown animates the flight over
 * five seconds, then calls CreateEnemy, plays a hit effect and deactivates the ship. Enabling and
 * disabling keep GameHandler's list of active ships current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpaceShipSummonEnemy : MonoBehaviour
{    
    private const float _FlyDuration = 5f;
    /// <summary>
    /// Peak sideways, upward and depth offset, reached at the middle of the flight.
    /// </summary>
    private Vector3 bending = new Vector3(75f, 5f, 10f);

    public void Summon(Vector3 targetPosition, Dictionary<int, int> positionsInPaths)
    {        
        transform.position = targetPosition + new Vector3(-200, 20, 0);
        gameObject.SetActive(true);        

        int pathIndex = 0;
        int pathPoint = 0;

        // Keys are summed into the path index and values into the point, so a single entry such as
        // {2: 7} gives path 2, point 7.
        foreach (var key in positionsInPaths.Keys)
        {
            pathIndex += key;
            pathPoint += positionsInPaths[key];
        }

        StartCoroutine(FlyDown(targetPosition, pathIndex, pathPoint));
    }

    private IEnumerator FlyDown(Vector3 targetPosition, int pathIndex, int pathPoint)
    {
        var startPosition = transform.position;
        var lastPosition = startPosition;
        bool skipOnce = true;

        float startTime = Time.time;
        float normalizeTime = 0f; // to [0 - 1]

        while (normalizeTime < 1f)
        {
            normalizeTime = ((Time.time - startTime) / _FlyDuration) > 1f ? 1f : (Time.time - startTime) / _FlyDuration;
            // Squaring eases the motion in: halfway through the five seconds, the ship has covered
            // only a quarter of the straight line.
            normalizeTime = Mathf.Pow(normalizeTime, 2);

            var currentPos = Vector3.Lerp(startPosition, targetPosition, normalizeTime);
            // The sine is 0 at both ends and 1 at the middle, so the curve starts and ends on the
            // straight line and lands exactly on the target.
            currentPos.x += bending.x * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            currentPos.y += bending.y * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            currentPos.z += bending.z * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            transform.position = currentPos;

            // From the second frame on, the ship faces along its latest step; on the first frame
            // there is no previous step to use.
            if (!skipOnce)
            {
                var diff = currentPos - lastPosition;

                transform.LookAt(currentPos + diff);
            }

            skipOnce = false;
            lastPosition = currentPos;

            yield return null;
        }

        CreateEnemy(targetPosition, pathIndex, pathPoint);

        var clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.CannonBulletHitEffect);
        clone.transform.position = transform.position;
        clone.SetActive(true);
        gameObject.SetActive(false);
    }

    private void CreateEnemy(Vector3 position, int pathIndex, int pathPoint)
    {
        var enemy = ReferanceHandler.instance.Get(ReferanceHandler.instance.SmallEnemyOne);
        enemy.SetActive(true);

        // An enemy that is not alive is revived before it is placed on the path.
        if (!enemy.GetComponent<UnitEnemy>().IsAlive())
            enemy.GetComponent<UnitEnemy>().Revive();

        // Called after activation, so the spaceship flag is set before the enemy's Start runs.
        enemy.GetComponent<EnemyMovement>().OnCreationFromSpaceship(position, pathIndex, pathPoint);

        var aura = ReferanceHandler.instance.Get(ReferanceHandler.instance.ReviveAura);
        aura.transform.position = position + (Vector3.up * 0.1f);
        aura.SetActive(true);
    }

    private void OnEnable()
    {
        GameHandler.instance.CurrentSpaceShipsActive.Add(this);
    }

    private void OnDisable()
    {
        GameHandler.instance.CurrentSpaceShipsActive.Remove(this);
        // Moves the ship a further 200 units back and 20 up once it is deactivated.
        transform.position = transform.position + new Vector3(-200, 20, 0);
    }
}
