/*
 * In multiplayer the spot registers itself with SyncTowers and MultiplayerBot; without a
 * MultiplayerHandler instance its GameObject is destroyed.
 */
using UnityEngine;

public class TowerCloneSpot : MonoBehaviour
{
    public int MultiplayerTowerId;
    public bool BotSoliders;
    void Start()
    {
        if (MultiplayerHandler.instance != null)
        {
            SyncTowers.instance.RegisterTowerClone(this);
            MultiplayerBot.instance.RegisterTowerClone(this);
        }
        else {
            Destroy(gameObject);
        }
    }
}
