/*
 * Drives the online menu over Photon PUN: it connects when the panel is enabled, then lets the
 * player join a random two-player room or join or create a private one by name. Both paths set the
 * shared _Clicked guard, request a room and start WaitingWatchdog. Once Photon reports the room
 * joined, WaitForTwoPlayers polls the player count each frame and sets IsWaiting, which the
 * watchdog needs within 4 s. The wait ends on a second player, a timeout (random games only), a
 * cancel or a lost connection, and then either loads GameLevel with the room's map or resets the
 * panel. The static WebGLIsConnected flag holds the connection state that each step checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ExitGames.Client.Photon;

public class PhotonOnlinePanel : Photon.PunBehaviour
{
    /// <summary>
    /// Seconds a random game waits for an opponent; private games wait with no limit.
    /// </summary>
    const float _WaitForPlayerMaxTime = 10;
    /// <summary>
    /// WaitForTwoPlayers sets this every frame. WaitingWatchdog treats it staying false for 4 s as a
    /// dead connection.
    /// </summary>
    bool IsWaiting;
    //error
    [SerializeField]
    Text _ErrorMessage;
    //connection
    [SerializeField]
    Text _connectionStatus;
    //private game
    [SerializeField]
    GameObject _PrivateGamePanel;
    [SerializeField]
    InputField _RoomNameInput;
    [SerializeField]
    GameObject _InputHint;
    [SerializeField]
    Text _WaitingForPlayer;
    [SerializeField]
    GameObject _PlayPrivate;
    //play random
    [SerializeField]
    GameObject _RandomGameLoadingParent;
    [SerializeField]
    Image _RandomGameLoadingBar;
    [SerializeField]
    Text _RandomGameLoadingText;
    /// <summary>
    /// Static and written only by SetConnectionStatus; ConnectionSetUp connects only while it is
    /// false.
    /// </summary>
    public static bool WebGLIsConnected;
    //cancle waiting
    public GameObject CancelButton;
    /// <summary>
    /// Set by CancleWaitingButton; WaitForTwoPlayers reads it to end the wait and then clears it.
    /// </summary>
    public bool _BreakWaiting;
    //==========================================
    static PhotonOnlinePanel instance;
    //==========================================
    void Awake()
    {
        // The static OnErrorFromNetworkingPeer reaches the panel through this, so it holds the
        // last panel to run Awake.
        instance = this;
    }
    void Start()
    {
        // Overrides the field's true initializer, so after Start a random game with no opponent
        // ends in a bot game instead of waiting forever.
        DontPlayVsBot = false;
        CancelButton.SetActive(false);
    }
    void OnEnable()
    {
        _PrivateGamePanel.SetActive(false);
        _RandomGameLoadingParent.SetActive(false);
        // Cleared so the play buttons respond again each time the panel is reopened.
        _Clicked = false;
        ConnectionSetUp();
    }
    //==================================================================
    void ConnectionSetUp()
    {
        if (PhotonNetwork.BackgroundTimeout != 5)
        {
            PhotonNetwork.BackgroundTimeout = 5;
        }
        // Leaves any room remaining from an earlier game before the player can start a new one.
        if (PhotonNetwork.inRoom)
        {
            PhotonNetwork.LeaveRoom();
        }
        // The flag turns true only later, in OnJoinedLobby, so right after a connect request the
        // label below still reads disconnected.
        if (!WebGLIsConnected)
        {
            Connect();
        }
        SetConnectionStatus(WebGLIsConnected);
    }
    void Connect()
    {
        PhotonNetwork.ConnectUsingSettings("1.0.0");
    }
    void OnFailedToConnectToPhoton()
    {
        SetConnectionStatus(false);
    }
    /// <summary>
    /// Reaching the master server does not change the label; the status turns green only in
    /// OnJoinedLobby.
    /// </summary>
    public override void OnConnectedToMaster()
    {
    }
    public override void OnJoinedLobby()
    {
        SetConnectionStatus(true);
    }
    public override void OnDisconnectedFromPhoton()
    {
        SetConnectionStatus(false);
    }
    /// <summary>
    /// The message is not shown. Drops the room and the connection and marks the flag false, so the
    /// next ConnectionSetUp reconnects.
    /// </summary>
    public static void OnErrorFromNetworkingPeer(string message)
    {
        if (PhotonNetwork.inRoom)
            PhotonNetwork.LeaveRoom();
        if (PhotonNetwork.connected)
            PhotonNetwork.Disconnect();
        instance.SetConnectionStatus(false);
    }
    void SetConnectionStatus(bool connected)
    {
        string text = connected ? "connected" : "disconnected";
        _connectionStatus.text = "status - " + text;
        _connectionStatus.color = connected ? Color.green : Color.red;
        // Every play path checks this shared flag before requesting a room.
        WebGLIsConnected = connected;
    }
    //==================================================================
    void ShowErrorMessage(string message)
    {
        _ErrorMessage.text = message;
        // The error box is the parent object of the message text.
        _ErrorMessage.transform.parent.gameObject.SetActive(true);
        // Clearing the guard lets the player press play again after reading the error.
        _Clicked = false;
    }
    /// <summary>
    /// Same as ShowErrorMessage, but also closes the private game panel.
    /// </summary>
    void ShowErrorMessageDisable(string message)
    {
        _ErrorMessage.text = message;
        _ErrorMessage.transform.parent.gameObject.SetActive(true);
        _PrivateGamePanel.SetActive(false);
        _Clicked = false;
    }
    public void ErrorMessageOkOnClick()
    {
        _ErrorMessage.transform.parent.gameObject.SetActive(false); //hide error message
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        // Retries: leaves any room and reconnects if the flag is false.
        ConnectionSetUp();
    }
    //==================================================================
    public void ShowOnClick()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.OnlinePanel, true);
    }
    public void ExitOnClick()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(PanelsController.instance.OnlinePanel, false);
    }
    //============================================================
    #region Random Game 
    bool _Clicked;
    bool DontPlayVsBot = true;
    public void PlayRandomOnClick()
    {
        // Blocks repeated presses while a search runs; error paths, the cancel and the random-game
        // reset clear it.
        if (_Clicked)
        {
            return;
        }
        else
        {
            SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
            _Clicked = true;
            if (WebGLIsConnected)
            {
                AnimationStartRandom();
                // If no room is free, OnPhotonRandomJoinFailed creates one; on either success
                // OnJoinedRoom starts the wait.
                PhotonNetwork.JoinRandomRoom();
                // Started at the request rather than the join, so it also catches a join that
                // never completes.
                StartCoroutine(WaitingWatchdog());
            } else
                OnTryPlayButNotConnected();
        }
    }
    void AnimationStartRandom()
    {
        _RandomGameLoadingParent.SetActive(true);
        _RandomGameLoadingText.text = "Searching for game";
        _RandomGameLoadingBar.fillAmount = 0;
    }
    void AnimationRunRandom(float normalize)
    {
        _RandomGameLoadingBar.fillAmount = normalize;
    }
    void AnimationHideRandom()
    {
        _RandomGameLoadingBar.fillAmount = 1;
        // Shows Error when the connection flag was lost during the wait.
        _RandomGameLoadingText.text = WebGLIsConnected ? "Game Starting" : "Error";
    }
    void OnPhotonRandomJoinFailed()
    {
        // Integer Random.Range excludes the upper bound, so the map is 1, 2 or 3.
        int mapIndex = Random.Range(1, 4);

        // Visible so other players' JoinRandomRoom can match it; private rooms are hidden and
        // never matched this way.
        RoomOptions roomOps = new RoomOptions() { IsVisible = true, MaxPlayers = 2 };
        roomOps.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable();
        roomOps.CustomRoomProperties.Add("map", mapIndex);
        // OnJoinedRoom reads this key to choose the random-game path.
        roomOps.CustomRoomProperties.Add("random", 1);  //onlyRandom
        // A null name lets the server name the room.
        PhotonNetwork.CreateRoom(null, roomOps, TypedLobby.Default);
    }
    #endregion
    #region Private Game
    public void PlayPrivateOnClick()
    {
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        if (WebGLIsConnected)
        {
            ShowPrivateGamePanel();
        } else
            OnTryPlayButNotConnected();
    }
    void ShowPrivateGamePanel()
    {
        _PrivateGamePanel.SetActive(true);
        _PlayPrivate.SetActive(true);
        _InputHint.gameObject.SetActive(true);
        _RoomNameInput.gameObject.SetActive(true);
        _WaitingForPlayer.gameObject.SetActive(false);
    }
    public void PrivateGameJoinOrCreateOnClick()
    {
        // Unlike the random button, the click sound plays even when the guard drops the press.
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);

        if (_Clicked)
            return;
        // Names shorter than three characters show an error and leave the guard clear.
        if (_RoomNameInput.text.Length < 3)
        {
            ShowErrorMessage("game name is less\nthen 3 characters");
        } else
        {
            _Clicked = true;
            AnimationStartPrivate();
            PrivateGameJoinOrCreate();
            StartCoroutine(WaitingWatchdog());
        }
    }
    public void PrivateGameJoinOrCreate()
    {
        if (!WebGLIsConnected)
        {
            ShowErrorMessageDisable("Error :\nDisconnected\n please try again later");
            return;
        }
        int mapIndex = Random.Range(1, 4);

        RoomOptions roomOps = new RoomOptions() { IsVisible = false, MaxPlayers = 2 };
        roomOps.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable();
        roomOps.CustomRoomProperties.Add("map", mapIndex);
        roomOps.CustomRoomProperties.Add("random", 0);
        // Lower-casing makes names match regardless of case, so "Castle" and "castle" reach the
        // same room. When the room already exists its stored properties are kept, so both players
        // read the creator's map in OnJoinedRoom.
        PhotonNetwork.JoinOrCreateRoom(_RoomNameInput.text.ToLower(), roomOps, TypedLobby.Default);
    }
    void AnimationStartPrivate()
    {
        _PlayPrivate.SetActive(false);
        _InputHint.gameObject.SetActive(false);
        _RoomNameInput.gameObject.SetActive(false);
        _WaitingForPlayer.gameObject.SetActive(true);

        // Start time for the dot animation in AnimationRunPrivate.
        _PrivateAnimationStartTime = Time.time;
        AnimationRunPrivate();
    }
    float _PrivateAnimationStartTime;
    void AnimationRunPrivate()
    {
        // Shows the name as typed, not the lower-cased name used for the room.
        string prepareText = "Waiting for Player" + "\nRoom Name :\n" + "<color=yellow>" + _RoomNameInput.text + "</color>" + "\n";
        // Elapsed seconds modulo 4 give 0 to 3 dots: at 5.5 s, 5.5 % 4 = 1.5, truncated to one
        // dot.
        int dots = (int)((Time.time - _PrivateAnimationStartTime) % 4);
        for (int i = 0; i < dots; i++)
        {
            prepareText += ".";
        }

        _WaitingForPlayer.text = prepareText;
    }
    void AnimationHidePrivate()
    {
        if (!PhotonNetwork.inRoom)
        {
            _WaitingForPlayer.text = "Error";
            return;
        }
        // Anything short of two players ends as Error.
        if (PhotonNetwork.room.playerCount < 2)
        {
            _WaitingForPlayer.text = "Error";
        } else
        {
            _WaitingForPlayer.text = "Game Starting";
        }
    }
    public void PrivateGameCancelOnClick()
    {
        _Clicked = false;
        SoundHandler.Play(this.gameObject, SoundHandler.SoundId.Click);
        if (PhotonNetwork.inRoom)
        {
            // Leaving the room makes WaitForTwoPlayers stop, and it then treats the wait as
            // cancelled.
            PhotonNetwork.LeaveRoom();
        }
        _InputHint.gameObject.SetActive(true);
        _RoomNameInput.gameObject.SetActive(true);
        _WaitingForPlayer.gameObject.SetActive(false);
        _RoomNameInput.text = string.Empty;
        _PrivateGamePanel.SetActive(false);
    }
    #endregion
    //======================================================
    IEnumerator WaitingWatchdog()
    {
        float startTime = Time.time;
        // Gives up once more than 4 s pass before WaitForTwoPlayers first sets IsWaiting; it stops
        // watching as soon as the flag is true.
        while (!IsWaiting)
        {
            if (Time.time - startTime > 4)
            {
                // Goes through the static handler to drop the room and the connection before
                // showing the error.
                OnErrorFromNetworkingPeer("ERROR : IsWaiting = false");
                OnTryPlayButNotConnected();
                yield break;
            }
            yield return null;
        }
    }

    void OnTryPlayButNotConnected()
    {
        _RandomGameLoadingParent.SetActive(false);
        _PrivateGamePanel.SetActive(false);
        ShowErrorMessageDisable("Error :\nDisconnected\n please try again later");
    }
    void OnFinishWaitingPrivateNoPlayer(bool disconnected)
    {
        _PrivateGamePanel.SetActive(false);
        // The message tells a lost connection apart from an opponent who never joined.
        ShowErrorMessageDisable(disconnected ? "Error :\nDisconnected\n please try again later" : "Error :\nOpponent did not join\n please try again later");
    }
    //========================================================
    #region Photon Events
    public override void OnCreatedRoom()
    {
    }
    public override void OnJoinedRoom()
    {
        // Every room this panel creates holds both keys; the casts throw on a room without them.
        int mapIndex = (int)PhotonNetwork.room.customProperties["map"];
        bool isPrivateGame = (int)PhotonNetwork.room.customProperties["random"] == 0;

        StartCoroutine(WaitForTwoPlayers(isPrivateGame, mapIndex));
    }
    #endregion
    IEnumerator WaitForTwoPlayers(bool isPrivateGame, int mapIndex)
    {
        // float.MaxValue keeps a private game's progress at 0, so only a second player, a cancel
        // or a lost connection ends it. A random game's progress is elapsed / 10, e.g. 0.5 after 5
        // s.
        float waitTime = isPrivateGame ? float.MaxValue : _WaitForPlayerMaxTime;
        float startTime = Time.time;
        float normalize = 0;
        // For a private game this restarts the dot clock already set by the click.
        if (isPrivateGame) AnimationStartPrivate(); else AnimationStartRandom();

        while (normalize < 1 && PhotonNetwork.inRoom && !_BreakWaiting && WebGLIsConnected)
        {
            // A second player ends the wait before progress is updated.
            if (PhotonNetwork.room.playerCount >= 2)
            {
                break;
            }
            normalize = (Time.time - startTime) / waitTime;
            normalize = normalize > 1 ? 1 : normalize;
            // With DontPlayVsBot the cap at 0.99 keeps normalize < 1 true, so a random wait never
            // times out.
            if (DontPlayVsBot && !isPrivateGame) normalize = normalize > 0.99f ? 0.99f : normalize;
            if (isPrivateGame) AnimationRunPrivate(); else AnimationRunRandom(normalize);
            // Feeds WaitingWatchdog, which needs this within 4 s of the room request.
            IsWaiting = true;
            yield return null;
        }
        // Two more frames pass before the outcome is read.
        yield return null;
        yield return null;
        // A cancel (the flag, or the room left by the private panel's cancel) ends the wait with no
        // game.
        bool cancelled = _BreakWaiting || !PhotonNetwork.inRoom;
        // Cleared so the next watchdog waits for a fresh wait.
        IsWaiting = false;
        _BreakWaiting = false;

        // A lost connection skips the finish handlers and shows the disconnected error.
        if (WebGLIsConnected)
        {
            if (isPrivateGame) AnimationHidePrivate(); else AnimationHideRandom();
            if (isPrivateGame) OnFinishWaitingPrivateGame(mapIndex, cancelled); else OnFinishWaitingRandomGame(mapIndex, cancelled);
        }
        else
        {
            OnTryPlayButNotConnected();
        }
    }

    void OnFinishWaitingPrivateGame(int mapIndex, bool cancelled)
    {
        if (!WebGLIsConnected)
        {
            OnFinishWaitingPrivateNoPlayer(true);
            return;
        }
        // The cancel has already left the room and closed the panel.
        if (cancelled)
            return;
        if (PhotonNetwork.room.playerCount < 2)
        {
            OnFinishWaitingPrivateNoPlayer(false);
        } else
        {
            // The room's map index becomes CurrentLevel, so both players load the same level.
            MultiplayerHandler.SetIsMultiplayer = true;
            UserData.SetInt("CurrentLevel", mapIndex);
            SceneChanger.ChangeScene("GameLevel");
        }
    }

    void OnFinishWaitingRandomGame(int mapIndex, bool cancelled)
    {
        // Cancelled, or no bot allowed and no opponent: reset the UI and leave quietly, without
        // showing an error.
        if (cancelled || (DontPlayVsBot && PhotonNetwork.room.playerCount < 2))
        {
            _RandomGameLoadingParent.SetActive(false);
            _PrivateGamePanel.SetActive(false);
            _Clicked = false;
            if (PhotonNetwork.inRoom)
            {
                PhotonNetwork.LeaveRoom();
            }
            _BreakWaiting = false;
            return;
        }
        if (WebGLIsConnected)
        {
            MultiplayerHandler.SetIsMultiplayer = true;
            // No opponent after the timeout: the game is played against a bot, so the room is left
            // first.
            if (PhotonNetwork.room.playerCount < 2)
            {
                MultiplayerHandler.SetIsBot = true;
                if (PhotonNetwork.inRoom)
                {
                    PhotonNetwork.LeaveRoom();
                }
            }
            UserData.SetInt("CurrentLevel", mapIndex);
            SceneChanger.ChangeScene("GameLevel");
        } else
        {
            OnTryPlayButNotConnected();
        }
    }

    public void CancleWaitingButton()
    {
        // Only sets the flag; WaitForTwoPlayers sees it on its next frame and finishes as
        // cancelled.
        _BreakWaiting = true;
    }
}
