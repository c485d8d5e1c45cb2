/*
 * Sends a string to every other player in the room through the "DataSync" RPC and raises
 * OnRecivedData with each string that arrives.
 */
using System;
using UnityEngine;

public class PhotonHelper : Photon.PunBehaviour
{
    public event Action<string> OnRecivedData;
    public void SendDataViaPhoton(string data)
    {
        photonView.RPC("DataSync", PhotonTargets.Others, data);
    }
    [PunRPC]
    void DataSync(string data)
    {
        if (OnRecivedData != null)
            OnRecivedData(data);
    }
}
