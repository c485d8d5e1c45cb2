/*
 * Keeps an Animator's run, shoot and dead booleans in step with calls from movement code, and
 * turns shoot-clip timing into ShootEventTrue and ShootEventFalse events. On Awake it adds
 * animation events to shoot and idle clips, which call ShootExactFrameTrue and
 * ShootExactFrameFalse by name. Each setter changes its flag only when the value differs, then
 * pushes all three flags to the Animator, skipping that step until the Animator is initialized.
 * While the unit is idle, Update restarts the Animator now and then so idle clips replay.
 */
using UnityEngine;
using System;

public class UnitAnimatorController : MonoBehaviour
{    
    private Animator _Animator;
    private bool _Run;
    private bool _Shoot;
    private bool _Dead;
    private bool _HaveIdleAnim;
    private float _LastIdleAnimationTime;
    /// <summary>
    /// Seconds between idle replays once the first one has played.
    /// </summary>
    private float _IdleAnimationDelay = 7f;
    private bool _ShowIdleRepeat = true;

    public float ShootAnimTime { get; private set; }
    public event Action ShootEventTrue;
    public event Action ShootEventFalse;

    private void Awake()
    {               
        _Animator = GetComponent<Animator>();

        if (_Animator != null)
            SetAnimationEvent();
    }    

    private void OnEnable()
    {
        // A pooled unit re-enabled after death starts alive. Flags set while the Animator was not
        // initialized (the unit inactive) reach it now.
        if (_Dead)
        {
            _Dead = false;
        }
        SetValues();

        // The first replay waits the delay plus 5 to 7 more seconds. Enabled at time 10 with a
        // random 1, the timer reads 16, so the first replay comes after 23.
        _LastIdleAnimationTime = Time.time + 5 + UnityEngine.Random.Range(0, 3);
    }

    private void SetAnimationEvent()
    {
        AnimationEvent shootEvent = new AnimationEvent();
        // Event names match the public methods below, which Unity calls on components of the
        // Animator's GameObject.
        shootEvent.functionName = "ShootExactFrameTrue";

        AnimationEvent shootEndEvent = new AnimationEvent();
        shootEndEvent.functionName = "ShootExactFrameFalse";

        AnimationClip[] clips = _Animator.runtimeAnimatorController.animationClips;

        foreach (AnimationClip clip in clips)
        {
            if (clip.name == "shoot" || clip.name == "fshoot" || clip.name == "shoots" || clip.name == "shootsf")
            {
                // For a 1 second clip, the start event fires at 0.2 and the end event at 0.5;
                // attackers' AnimEventReady is true between them.
                shootEvent.time = clip.length / 5f;
                shootEndEvent.time = clip.length / 2f;

                // Clips that already hold events get none added, so a clip is not given duplicates
                // when more units load.
                if (clip.events.Length == 0)
                {
                    clip.AddEvent(shootEvent);
                    clip.AddEvent(shootEndEvent);
                }

                // Ends up as the length of the last matching shoot clip in the array.
                ShootAnimTime = clip.length;
            }
            else if (clip.name == "idle" || clip.name == "idles" || clip.name == "idlesf")
            {
                _HaveIdleAnim = true;
                // Idle clips get only the end event, which clears any shoot-ready state midway
                // through idle.
                shootEndEvent.time = clip.length / 2f;

                if (clip.events.Length == 0)
                    clip.AddEvent(shootEndEvent);
            }
        }        
    }

    public void Run(bool isActive)
    {
        // Unchanged values return early, so callers that run every frame, such as EnemyMovement's
        // Update, do not set the Animator again.
        if (_Run == isActive)
            return;

        _Run = isActive;
        SetValues();
    }

    public void Shoot(bool isActive)
    {
        if (_Shoot == isActive)
            return;

        _Shoot = isActive;
        SetValues();
    }

    public void RunShoot(bool run, bool shoot)
    {
        if (_Run == run && _Shoot == shoot)
            return;

        _Run = run;
        _Shoot = shoot;
        SetValues();
    }

    public void Dead(bool dead)
    {
        if (_Dead == dead)
            return;

        _Dead = dead;
        SetValues();
    }

    private void SetValues()
    {
        if (_Animator == null)
            return;

        // The flags are still stored when this returns, so OnEnable can push them later.
        if (!_Animator.isInitialized)
            return;        

        _Animator.SetBool("dead", _Dead);
        _Animator.SetBool("run", _Run);
        _Animator.SetBool("shoot", _Shoot);

        // Idle replays are allowed only when the unit is neither running, shooting nor dead.
        _ShowIdleRepeat = !_Shoot && !_Run && !_Dead;
    }    

    public void ShootExactFrameTrue()
    {
        if (ShootEventTrue != null)
            ShootEventTrue();
    }

    public void ShootExactFrameFalse()
    {
        if (ShootEventFalse != null)
            ShootEventFalse();
    }

    private void Update()
    {
        if (_Animator == null)
            return;

        if (!_HaveIdleAnim)
            return;

        if (Time.time - _LastIdleAnimationTime > _IdleAnimationDelay && _ShowIdleRepeat)
        {
            _LastIdleAnimationTime = Time.time;
            // Disabling and re-enabling the Animator restarts it, which replays idle from its
            // start.
            _Animator.enabled = false;
            _Animator.enabled = true;
        }
    }           
}
