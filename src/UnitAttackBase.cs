/*
 * Base for unit attacks. It fetches muzzle flashes, projectiles and hit effects from
 * ReferanceHandler, places them at bullet source transforms and runs timed actions as coroutines.
 * Start sets the effect prefabs through the subclass, finds children named BulletTransform and
 * links AnimEventReady to the shoot-clip events. Projectiles listed in UsedProjectiles are
 * deactivated and the list cleared when the unit is disabled or destroyed.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

public abstract class UnitAttackBase : MonoBehaviour
{    
    protected const float _ProjetileHitTime = 0.3f;

    [HideInInspector]
    public Renderer _GraphicRenderer;    
    protected float _LastAttackTime;
    protected float _AttackRange;
    [HideInInspector]
    public float AttackRate;
    [HideInInspector]
    public float Damage;
    public float[] DamageRange;
    [HideInInspector]
    public bool IsAreaDamage;
    [HideInInspector]
    public bool IsAttackRunnig;
    public bool AnimEventReady;    
    [HideInInspector]
    public Transform[] BulletSourceTransforms;
    protected UnitAnimatorController _UnitAnimatorController;
    [HideInInspector]
    public GameObject MuzzFlash;
    [HideInInspector]
    public GameObject Bullet;
    [HideInInspector]
    public GameObject HitEffect;

    [HideInInspector]
    public List<GameObject> UsedProjectiles = new List<GameObject>();

	protected virtual void Start()
	{
        // Called before the rest of setup, so the subclass fills in the effect fields first.
        SetShootEffectDefault();

        _UnitAnimatorController = GetComponentInChildren<UnitAnimatorController>();
        // AnimEventReady is true from the shoot event at a fifth of the clip until the end event
        // at its half.
        _UnitAnimatorController.ShootEventTrue += () => AnimEventReady = true;
        _UnitAnimatorController.ShootEventFalse += () => AnimEventReady = false;

        BulletSourceTransforms = Calculations.FindDeepChilds(transform, "BulletTransform", false).ToArray();
        _GraphicRenderer = GetComponentInChildren<Renderer>();
    }

    protected abstract void SetShootEffectDefault();

    protected void CreateMuzzleFlash(Transform BulletSourceTransform)
    {
        var go = ReferanceHandler.instance.Get(MuzzFlash);
        go.transform.position = BulletSourceTransform.position;
        // The flash copies the source's position and rotation, so it faces the way the source
        // faces.
        go.transform.rotation = BulletSourceTransform.rotation;
        go.SetActive(true);
    }

    protected Transform CreateProjectile(Transform BulletSourceTransform)
    {
        var go = ReferanceHandler.instance.Get(Bullet);
        go.transform.position = BulletSourceTransform.position;
        go.transform.rotation = BulletSourceTransform.rotation;
        go.SetActive(true);

        return go.transform;
    }

    protected void CreateHitExplosion(Vector3 position)
    {
        var go = ReferanceHandler.instance.Get(HitEffect);
        go.transform.position = position;
        go.SetActive(true);
    }

    public void RunMethods(Action start, Action<float> run, Action finish, float duration)
    {
        StartCoroutine(RunMethodsC(start, run, finish, duration));
    }

    /// <summary>
    /// Calls start once, then run every frame with progress rising to exactly 1, then finish. With
    /// duration 0.3, a frame 0.15 seconds in passes 0.5. If the GameObject is deactivated, the
    /// coroutine stops and finish is not called.
    /// </summary>
    private IEnumerator RunMethodsC(Action start, Action<float> run, Action finish, float duration)
    {
        if (start != null)
            start();

        float startTime = Time.time;
        float normalize = 0f;

        while (normalize < 1f)
        {
            normalize = (Time.time - startTime) / duration;

            if (normalize > 1f)
                normalize = 1f;

            if (run != null)
                run(normalize);

            yield return null;
        }

        if (finish != null)
            finish();
    }

    protected virtual void OnDisable()
    {
        foreach (var go in UsedProjectiles)
        {
            // Unity's null check skips projectiles that were already destroyed.
            if (go != null)
                go.SetActive(false);
        }

        UsedProjectiles.Clear();        
        // Resets the attack flag, so a re-enabled unit does not start out mid-attack.
        IsAttackRunnig = false;
    }

    private void OnDestroy()
    {
        // Reuses the disable cleanup, so tracked projectiles are also deactivated when the unit is
        // destroyed.
        OnDisable();
    }
}
