/*
 * Walks a friendly unit to positions it is given, either a single point or a list of pathfinding
 * Nodes taken in order. It turns straight at each target and accelerates up to the set speed. When
 * the last target is reached, the unit stops, asks UnitFriendly for path points and clears
 * UnitFriendlyAttack's running flag. An arrival while ArrivedFirstPosition has subscribers raises
 * that event, lifts flyers and sets ArrivedFirstPositionCheck. Until that flag is set, IsMoving
 * reports true and the shadow is pinned under the unit every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using A_pathfinding;

public class FriendlyMovement : MonoBehaviour
{
    /// <summary>
    /// Distance within which a target counts as reached.
    /// </summary>
    private const float ReachedPointOffset = 0.5f;    
        
    public bool ArrivedFirstPositionCheck;

    private bool _IsMoving;
    private float _MaxSpeed;
    private float _Speed;
    private bool _HaveTarget;
    private bool _IsDead;
    private bool _RecivedNewPoint;

    private Vector3 _LastRecivedPosition;          
    private UnitAnimatorController _UnitAnimatorController;    
    private Transform _Shadow;
    private UnitFriendlyAttack _UnitFriendlyAttack;
    private UnitFriendly _UnitFriendly;
    private List<Node> _PointsPath = new List<Node>();

    public event Action ArrivedFirstPosition;

    private void Awake()
	{
        _UnitAnimatorController = GetComponentsInChildren<UnitAnimatorController>(true)[0];
        _UnitFriendlyAttack = GetComponent<UnitFriendlyAttack>();
        _UnitFriendly = GetComponent<UnitFriendly>();
    }

    private void Start()
    {
        _Shadow = _Shadow ?? ReferanceHandler.instance.Get(ReferanceHandler.instance.Shadow).transform;

        if (_Shadow.parent != transform)
            _Shadow.SetParent(transform, false);

        if (!_Shadow.gameObject.activeSelf)
            _Shadow.gameObject.SetActive(true);

        _Shadow.transform.position = new Vector3(transform.position.x, 0.05f, transform.position.z);
    }

    private void Update()
	{
        // Movement runs only after GoToPosition has given a target and while the unit is alive.
        // Otherwise speed resets, so the next move starts from rest.
        if (_RecivedNewPoint && !_IsDead)
        {                        
            Movement();            
        }
        else
        {
            _Speed = 0;
        }
    }
    
    private void LateUpdate()
    {
        if (!ArrivedFirstPositionCheck)
            PositionShadowAtPath();
    }

    private void Movement()
    {        
        _IsMoving = true;           
        // The unit turns fully toward the target every frame. Targets carry the unit's own height,
        // so it does not tilt.
        transform.LookAt(_LastRecivedPosition);        
        Accelerate();
        transform.position += transform.forward * _Speed * Time.deltaTime;

        if (Vector3.Distance(transform.position, _LastRecivedPosition) <= ReachedPointOffset)
        {            
            // Reaching a node drops it from the head of the list. If another node remains, it
            // becomes the target and movement goes on.
            if (_PointsPath.Count > 0)
            {
                _PointsPath.RemoveAt(0);

                if (_PointsPath.Count > 0)
                {
                    _LastRecivedPosition = new Vector3(_PointsPath[0].worldPosition.x, transform.position.y, _PointsPath[0].worldPosition.z);
                    return;
                }
            }

            // Runs on every path end while the event has a subscriber, not only the first.
            if (ArrivedFirstPosition != null)
                ArrivedFirstPositionSet();

            _UnitFriendly.GetPathPoints();

            _UnitAnimatorController.Run(false);
            // Clearing this flag makes Update idle until the next GoToPosition.
            _RecivedNewPoint = false;            
            _IsMoving = false;
            _UnitFriendlyAttack.IsAttackRunnig = false;
        }
    }

    private void Accelerate()
    {
        // A fifth of _MaxSpeed is added per frame until clamped, so top speed is reached five
        // frames after starting from rest.
        if (_Speed < _MaxSpeed)
            _Speed += _MaxSpeed * 0.2f;        

        _Speed = _Speed >= _MaxSpeed ? _MaxSpeed : _Speed;
    }

    public void GoToPosition(Vector3 position)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so calls
        // on a destroyed unit return here.
        if (this == null)
            return;

        position.y = transform.position.y;
        _LastRecivedPosition = position;        
        _RecivedNewPoint = true;
        _UnitAnimatorController.RunShoot(true, false);
    }

    public void GoToPosition(List<Node> pointsPath)
    {
        // The list is kept by reference and shortened from its head as nodes are reached, so the
        // caller's list changes too. It must hold at least one node.
        _PointsPath = pointsPath;
        _LastRecivedPosition = new Vector3(_PointsPath[0].worldPosition.x, transform.position.y, _PointsPath[0].worldPosition.z);
        _RecivedNewPoint = true;
        _UnitAnimatorController.RunShoot(true, false);
    }

    public bool IsMoving()
    {
        // Before the first arrival, the unit reports moving even while standing still.
        if (!ArrivedFirstPositionCheck)
            return true;

        return _IsMoving;
    }

    public void IsAliveStatusChanged(bool dead)
    {
        if (dead)
        {
            // Death clears the arrival flag, so the shadow is pinned again and the arrival path
            // runs again after revival.
            ArrivedFirstPositionCheck = false;

            if (GetComponent<UnitBase>().IsFlying)                
                StartCoroutine(FlyUpDown(false));
        }            

        _UnitAnimatorController.Dead(dead);
        _IsDead = dead;
    }

    public void SetMaxSpeed(float maxSpeed)
    {
        _MaxSpeed = maxSpeed;
    }

    private void ArrivedFirstPositionSet()
    {
        if (GetComponent<UnitBase>().IsFlying)
            StartCoroutine(FlyUpDown(true));

        // Invoked without its own null check; Movement checks for subscribers before calling this
        // method.
        ArrivedFirstPosition();

        ArrivedFirstPositionCheck = true;
    }

    private IEnumerator FlyUpDown(bool up)
    {
        float startTime = Time.time;
        float normalizeTime = 0f;

        Vector3 startPosition = transform.position;
        float duration = 0.3f;

        while (normalizeTime < 1f)
        {
            normalizeTime = ((Time.time - startTime) / duration) > 1f ? 1f : (Time.time - startTime) / duration;

            if (up)
                transform.position = Vector3.Lerp(startPosition, new Vector3(startPosition.x, 3.56f, startPosition.z), normalizeTime);
            else
                transform.position = Vector3.Lerp(startPosition, new Vector3(startPosition.x, 0f, startPosition.z), normalizeTime);

            // The shadow follows the flight at ground level on every step.
            _Shadow.transform.position = new Vector3(transform.position.x, 0.05f, transform.position.z);

            yield return null;
        }
    }

    private void PositionShadowAtPath()
    {
        _Shadow.transform.position = new Vector3(transform.position.x, 0.05f, transform.position.z);
    }
}
