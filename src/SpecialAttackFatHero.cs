/*
 * Keeps up to four mines around its hero, one per corner offset of 1.5 units. Every 2 s, Update
 * creates a mine when the list is short or has an emptied slot. Each mine keeps its list index,
 * and that index picks its corner. Mines report back through MinesHit when disabled. Disabling
 * this component explodes all remaining mines unless a scene change is in progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialAttackFatHero : MonoBehaviour {

    private const float _CornerOffset = 1.5f;
    private const float _MaxMines = 4;
    private const float _CreateMineDelay = 2;

    private UnitBase _Unit;
    
    private List<Mine> _Mines = new List<Mine>();

    private Vector3[] _Positions = new Vector3[]
    {
        new Vector3(_CornerOffset,0,_CornerOffset),
        new Vector3(-_CornerOffset,0,_CornerOffset),
        new Vector3(_CornerOffset,0,-_CornerOffset),
        new Vector3(-_CornerOffset,0,-_CornerOffset)
    };

    /// <summary>
    /// Starting at -4 makes Time.time - (-4) exceed the 2 s delay at once, so the first mine
    /// appears on the first Update.
    /// </summary>
    private float _LastCreatedMineTime = -4;
	void Start () {
        _Unit = GetComponent<UnitBase>();

    }

    void Update()
    {
        if (Time.time - _LastCreatedMineTime > _CreateMineDelay)
        {
            _LastCreatedMineTime = Time.time;
            if (_Mines.Count < _MaxMines || _Mines.Contains(null))
            {
                CreateMine();
            }
        }
    }

    private void CreateMine()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.MineDeploy);
        GameObject obj = ReferanceHandler.instance.Get(ReferanceHandler.instance.FatHeroMine);
        Mine mine = obj.GetComponent<Mine>();
        mine.BelongToEnemy = _Unit.BelongToEnemy;
        mine.BelongToBot = _Unit.BelongToBot;
        // A used mine's slot is taken first, so the new mine gets that mine's corner.
        int slot = _Mines.IndexOf(null);
        if (slot < 0)
            _Mines.Add(mine);
        else
            _Mines[slot] = mine;
        // GetPosition looks the mine up in _Mines, so it must run after the mine is stored there.
        // The corner is taken relative to the hero's position at creation time, and the mine does
        // not follow the hero afterwards.
        obj.transform.position = GetPosition(mine);
        mine.SpecialAttackFatHero = this;

        obj.SetActive(true);
    }

    private Vector3 GetPosition(Mine obj)
    {
        return transform.position + _Positions[_Mines.IndexOf(obj)];
    }


    public void MinesHit(Mine obj)
    {
        // The slot stays, emptied, so the other mines keep their indexes and corners.
        int slot = _Mines.IndexOf(obj);
        if (slot >= 0)
            _Mines[slot] = null;
    }

    void OnDisable()
    {
        if(SceneChanger.instance != null)
        {
            if (SceneChanger.instance.IsChanging())
                return;
        }

        // HitEnemy disables the mine, and its OnDisable empties its slot in _Mines during the loop.
        for (int i = _Mines.Count-1; i >= 0; i--)
        {
            if (_Mines[i] != null)
                _Mines[i].HitEnemy(null);
        }
        _Mines.Clear();
    }
}
