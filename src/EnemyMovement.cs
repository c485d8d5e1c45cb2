/*
 * Moves an enemy along one of the level's paths, built as a UnitPath from PathsHandler's edge at
 * PathIndex in a PathOffSet lane. Each frame it steers toward the current path point and takes the
 * next one once within reach. Update asks ShouldMove, which halts the unit while it has a target,
 * is dead or is flagged at the path end. Otherwise ShouldMove consumes every point already
 * reached, raising PathPointChanged for each and OnReachedEndOfPath at the end. Spaceship-created
 * units get their path from OnCreationFromSpaceship instead of Start, and Teleport and
 * MultiplayerPositionChange move the path index forward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EnemyMovement : MonoBehaviour
{
    /// <summary>
    /// Horizontal distance at or below which the current point counts as reached and the next one
    /// is taken.
    /// </summary>
    private const float ReachedPointOffset = 1.5f;    
    private const float RotationSpeed = 180f;
    /// <summary>
    /// IsNearEndOfPath reports true once fewer than about this many points remain ahead, which
    /// blocks Teleport.
    /// </summary>
    private const int _MinPointsLeftInPath = 6;
    /// <summary>
    /// Length of path, in world units, that Teleport skips ahead.
    /// </summary>
    private const float _TeleportDistance = 20f;

    [HideInInspector]
    public UnitPath.PathOffSet PathType;
    private UnitPath _UnitPath;
    private Vector3 _GoToPoint;
    [HideInInspector]
    public float MaxSpeed;
    [HideInInspector]
    public float FixedMaxSpeed;
    private float _Speed;
    private bool _ReachedPathEnd;
    private bool _HaveTarget;
    private bool _IsDead;
    private UnitAnimatorController _UnitAnimatorController;
    private Transform _Shadow;
    [HideInInspector]
    public int PathIndex;
    /// <summary>
    /// Set by OnCreationFromSpaceship so that Start does not replace the path and position it has
    /// already set.
    /// </summary>
    private bool _CreatedFromSpaceShip;

    public event Action OnReachedEndOfPath;
    public event Action<Dictionary<int, int>> PathPointChanged;

    private void Awake()
	{
        _UnitAnimatorController = GetComponentsInChildren<UnitAnimatorController>(true)[0];        
    }

    private void OnEnable()
    {
        StartCoroutine(SetHeight());

        // Runs only on a re-enable after a path already exists: the path is rebuilt from its start
        // and the unit is snapped onto its first point, keeping its height. On the first enable,
        // Start does this instead.
        if (_UnitPath != null)
        {
            _UnitPath = new UnitPath(PathType, PathsHandler.instance.Edges[PathIndex], PathIndex);
            _GoToPoint = _UnitPath.GetCurrentPoint();
            transform.position = new Vector3(_GoToPoint.x, transform.position.y, _GoToPoint.z);
        }

        // Clears any freeze left over from before the unit was disabled.
        FixedMaxSpeed = MaxSpeed;
    }

	private void Start()
	{
        if (_CreatedFromSpaceShip)
            return;

        _UnitPath = new UnitPath(PathType, PathsHandler.instance.Edges[PathIndex], PathIndex);
        _GoToPoint = _UnitPath.GetCurrentPoint();
        transform.position = new Vector3(_GoToPoint.x, transform.position.y, _GoToPoint.z);
    }

	private IEnumerator SetHeight()
    {
        // Waits one frame before reading IsFlying, then puts flyers at 3.56 and all others at 0.
        yield return null;

        if (GetComponent<UnitBase>().IsFlying)
            transform.position = new Vector3(transform.position.x, 3.56f, transform.position.z);
        else
            transform.position = new Vector3(transform.position.x, 0f, transform.position.z);

        // The shadow is fetched once and reused across enables. It is parented without keeping its
        // world position and then placed just above the ground under the unit.
        _Shadow = _Shadow ?? ReferanceHandler.instance.Get(ReferanceHandler.instance.Shadow).transform;

        if (_Shadow.parent != transform)
            _Shadow.SetParent(transform, false);

        if (!_Shadow.gameObject.activeSelf)
            _Shadow.gameObject.SetActive(true);

        _Shadow.transform.position = new Vector3(transform.position.x, 0.05f, transform.position.z);
    }

    public void OnHaveTargetChanged(bool haveTarget)
    {
        _HaveTarget = haveTarget;
    }

    public void IsAliveStatusChanged(bool dead)
    {
        if (dead)
        {
            // A dying flyer drops to the ground over 0.3 seconds.
            if (GetComponent<UnitBase>().IsFlying && dead)
                StartCoroutine(FlyUpDown(false));
        }

        _UnitAnimatorController.Dead(dead);
        _IsDead = dead;
    }

    public void SetMaxSpeed(float maxSpeed)
    {
        MaxSpeed = maxSpeed;
        FixedMaxSpeed = MaxSpeed;
    }

    public Dictionary<int, int> GetCurrentPathPoints()
    {
        return _UnitPath.CurrentPathsPoints;
    }

	private bool ShouldMove()
    {        
        if (_ReachedPathEnd)
            return false;

        if (_HaveTarget)
            return false;

        if (_IsDead)
            return false;

        // Distance is measured in the horizontal plane by giving the unit the target's height. The
        // loop can take several points in one frame when they all lie within 1.5 units, raising
        // PathPointChanged once for each. A null from GetNextPoint means the path is used up.
        while (Vector3.Distance(new Vector3(transform.position.x, _GoToPoint.y, transform.position.z), _GoToPoint) <= ReachedPointOffset)
        {
            if (_UnitPath.GetNextPoint() != null)
            {
                _GoToPoint = _UnitPath.GetCurrentPoint();

                if (PathPointChanged != null)
                    PathPointChanged.Invoke(_UnitPath.CurrentPathsPoints);
            }
            else
            {
                ReachedEndOfPath();
                break;
            }
        }

        // Stays true even on the frame the end is reached, so the unit still moves on that frame.
        return true;
    }

    private void Update()
	{
        if (!ShouldMove())
        {
            _Speed = 0;
            return;
        }

        Accelerate();
        SetAngle();
        
        // When the fixed speed is above MaxSpeed, the heading snaps straight at the target after
        // the smoothed turn.
        if (FixedMaxSpeed > MaxSpeed)
        {            
            transform.LookAt(new Vector3(_GoToPoint.x, transform.position.y, _GoToPoint.z));
        }

        // Movement is always along the unit's facing, so SetAngle alone decides the direction.
        transform.position += transform.forward * _Speed * Time.deltaTime;
        _UnitAnimatorController.RunShoot(true, false);
    }

    private void Accelerate()
    {
        // Adds a fifth of the top speed per frame, then clamps. With FixedMaxSpeed 4 from rest,
        // speed goes 0.8, 1.6, 2.4, 3.2, 4.
        if (_Speed < FixedMaxSpeed)
            _Speed += FixedMaxSpeed * 0.2f;        

        _Speed = _Speed >= FixedMaxSpeed ? FixedMaxSpeed : _Speed;
    }    
    
    private void SetAngle()
    {
        // At game speeds above normal the unit faces the target at once instead of turning
        // gradually.
        if (Time.timeScale > 1f)
        {
            transform.LookAt(new Vector3(_GoToPoint.x, transform.position.y, _GoToPoint.z));
            return;
        }

        float angle = Calculations.GetSignedAngle(transform.forward, _GoToPoint - transform.position, Calculations.SignedAngelType.z);

        // Under 1 degree nothing turns and under 2 degrees the unit snaps. Larger errors turn by a
        // fraction of the gap each frame.
        if (Mathf.Abs(angle) < 1f)
            return;

        if (Mathf.Abs(angle) < 2f)
        {
            transform.LookAt(new Vector3(_GoToPoint.x, transform.position.y, _GoToPoint.z));
            return;
        }

        // The fraction grows with the error: 90 degrees off closes 0.5 of the gap this frame and
        // 18 degrees closes 0.1, so small errors close slowly.
        var normalize = Mathf.Abs(angle) / RotationSpeed;
        Vector3 targetDir = new Vector3(_GoToPoint.x, transform.position.y, _GoToPoint.z) - transform.position;
        Quaternion targetRotation = Quaternion.LookRotation(targetDir);
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, normalize);
    }

    
    private IEnumerator FlyUpDown(bool up)
    {
        float startTime = Time.time;
        float normalizeTime = 0f;

        Vector3 startPosition = transform.position;
        float duration = 0.3f;        

        while (normalizeTime < 1f)
        {
            // Progress over the 0.3 second drop, clamped so the last step lands exactly on the end
            // height.
            normalizeTime = ((Time.time - startTime) / duration) > 1f ? 1f : (Time.time - startTime) / duration;

            if (up)
                transform.position = Vector3.Lerp(startPosition, new Vector3(startPosition.x, 3.56f, startPosition.z), normalizeTime);
            else
                transform.position = Vector3.Lerp(startPosition, new Vector3(startPosition.x, 0f, startPosition.z), normalizeTime);

            yield return null;
        }
    }        

    private void ReachedEndOfPath()
    {
        // The flag is true only while OnReachedEndOfPath handlers run, and is cleared again before
        // GameHandler is told.
        _ReachedPathEnd = true;

        if (OnReachedEndOfPath != null)
            OnReachedEndOfPath();

        _ReachedPathEnd = false;
        GameHandler.instance.EnemyArivedEndPath(GetComponent<UnitEnemy>());
    }

    public void SetFreeze(bool freeze)
    {
        if (freeze)
            FixedMaxSpeed = MaxSpeed / 2;
        else
            FixedMaxSpeed = MaxSpeed;
    }

    public void OnCreationFromSpaceship(Vector3 position, int pathIndex, int pathPoint)
    {
        _CreatedFromSpaceShip = true;
        PathIndex = pathIndex;

        // Random.Range with int bounds excludes 3, so each of the three lanes can be picked.
        switch (UnityEngine.Random.Range(0,3))    
        {
            case 0:
                PathType = UnitPath.PathOffSet.Up;
                break;

            case 1:
                PathType = UnitPath.PathOffSet.Down;
                break;

            case 2:
                PathType = UnitPath.PathOffSet.Center;
                break;
        }        

        _UnitPath = new UnitPath(PathType, PathsHandler.instance.Edges[PathIndex], PathIndex);
        // The unit heads for the point after the one it was given. Its position is set to the
        // landing spot rather than snapped onto the path.
        _UnitPath.ChangeCurrentPoint(pathPoint + 1);
        _GoToPoint = _UnitPath.GetCurrentPoint();
        transform.position = position;
    }

    public void MultiplayerPositionChange(Vector3 position)
    {
        var closestPoint = _UnitPath.GetClosestNextPoint(position);
        var currentPathPoint = _UnitPath.GetCurrentAndMaxPointIndex()[0];

        // Jumps only forward, and only by more than one point. At current index 3, a closest point
        // of 6 sets the index to 5, while 4 or less changes nothing.
        if (closestPoint > currentPathPoint + 1)
        {
            _UnitPath.ChangeCurrentPoint(closestPoint - 1);
            _GoToPoint = _UnitPath.GetCurrentPoint();

            if (PathPointChanged != null)
                PathPointChanged.Invoke(_UnitPath.CurrentPathsPoints);
        }
    }

    private bool IsNearEndOfPath(out int[] points)
    {
        points = _UnitPath.GetCurrentAndMaxPointIndex();

        // With 20 as the second value, a current index of 15 gives true (15 > 14) and 14 gives
        // false. An index of 0 also gives true.
        return points[0] > points[1] - _MinPointsLeftInPath || points[0] == 0;
    }

    /// <summary>
    /// Same test as the private overload, for callers that do not need the indices.
    /// </summary>
    public bool IsNearEndOfPath()
    {
        var points = _UnitPath.GetCurrentAndMaxPointIndex();

        return points[0] > points[1] - _MinPointsLeftInPath || points[0] == 0;
    }

    public void Teleport()
    {        
        // Returns without moving while IsNearEndOfPath holds.
        if (IsNearEndOfPath(out var points))
            return;

        var lastPoint = _UnitPath.GetPointAt(points[0]).Value;
        var distance = Vector3.Distance(transform.position, lastPoint);
        var targetPosition = lastPoint;
        var lastPointIndex = points[0];

        // Walks the path segment by segment from the distance to the current point until 20 units
        // are covered. Example: 8 units to the current point plus a next segment of 5 gives 13; a
        // following segment of 10 leaves 7, so the target lands 0.7 of the way along it and the
        // loop stops.
        while (distance < _TeleportDistance)
        {
            lastPointIndex++;
            var currentPoint = _UnitPath.GetPointAt(lastPointIndex - 1).Value;
            var nextPoint = _UnitPath.GetPointAt(lastPointIndex).Value;
            var distanceLeft = _TeleportDistance - distance;
            var currentPointDistance = Vector3.Distance(currentPoint, nextPoint);
            
            if (distanceLeft >= currentPointDistance)
            {
                distance += currentPointDistance;
                targetPosition = nextPoint;
            }
            else
            {
                var factor = distanceLeft / currentPointDistance;
                var direction = (nextPoint - currentPoint) * factor;
                targetPosition += direction;
                break;
            }
        }

        // The path index becomes the end of the segment the target lies on, or the last full point
        // reached.
        _UnitPath.ChangeCurrentPoint(lastPointIndex);

        if (PathPointChanged != null)
            PathPointChanged.Invoke(_UnitPath.CurrentPathsPoints);

        // Two effects are drawn from ReferanceHandler, one at the old position and one at the new,
        // each a unit above the ground.
        var teleportEffect = ReferanceHandler.instance.Get(ReferanceHandler.instance.TeleportEffect);
        teleportEffect.transform.position = transform.position + Vector3.up;
        teleportEffect.SetActive(true);

        teleportEffect = ReferanceHandler.instance.Get(ReferanceHandler.instance.TeleportEffect);
        teleportEffect.transform.position = targetPosition + Vector3.up;
        teleportEffect.SetActive(true);

        transform.position = targetPosition;
        // Making the landing spot the go-to point means ShouldMove counts it as reached on the
        // next frame and advances along the path from the index set above.
        _GoToPoint = targetPosition;
    }
}
