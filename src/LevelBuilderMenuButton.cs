/*
 * On click, disconnects Photon if the WebGL online flag is set, clears the flag, plays a click and
 * loads the LevelBuilder scene.
 */
using UnityEngine;

public class LevelBuilderMenuButton : MonoBehaviour
{

    public void OnClick()
    {
        if (PhotonOnlinePanel.WebGLIsConnected)
        {
            PhotonNetwork.Disconnect();
        }
        PhotonOnlinePanel.WebGLIsConnected                         = false;
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        SceneChanger.ChangeScene("LevelBuilder");
    }
}
