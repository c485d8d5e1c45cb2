/*
 * Runs the two-player match. It handles the ready handshake, a five-second countdown, and a
 * half-second loop that sends local state to the opponent and watches for a lost connection or an
 * emptied room. Awake destroys this object unless the static multiplayer flag is set; otherwise it
 * registers the singleton and the sibling sync components. GetAllData builds outgoing state as one
 * string of five '^'-separated sections, and ReciveAllData splits incoming text the same way, the
 * last section carrying ready, started, lost and lives. Win, loss and disconnect each freeze time,
 * leave the room at most once and set _GameEnded so later packets are dropped.
 */
using Photon;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerHandler : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake only when multiplayer is on; the other multiplayer scripts reach the
    /// handler through it.
    /// </summary>
    public static MultiplayerHandler instance;
    public static bool SetIsMultiplayer;
    /// <summary>
    /// When true, Start skips the Photon helper and SendAllData fakes the opponent's ready signal
    /// after a random delay.
    /// </summary>
    public static bool SetIsBot;
    public bool GameStarted;
    public bool LeavedByMenu;
    float _GameStartTime;
    PhotonHelper _PhotonHelper;
    /// <summary>
    /// Makes DiconnectFromGame run its unsubscribe and room leave at most once, though win, loss
    /// and disconnect paths all call it.
    /// </summary>
    bool _DisconnectOnce;
    bool _Ready;
    /// <summary>
    /// Set from the opponent's ready flag in ReadCostumData, or by the bot delay; WaitForGameStart
    /// polls it with _Ready.
    /// </summary>
    bool _EnemyReady;
    bool _DidLost;
    /// <summary>
    /// Once true, ReciveAllData ignores every incoming packet.
    /// </summary>
    bool _GameEnded;
    [SerializeField]
    GameObject _SpeedButton;
    [SerializeField]
    GameObject _StartPanel;
    [SerializeField]
    Text _GameOverTitle;
    [SerializeField]
    Text _GameOverMiddle;
    [SerializeField]
    Text _GameOverHint;
    void Awake()
    {
        // Without multiplayer, any WebGL Photon connection is closed and the handler removes
        // itself before registering anything.
        if (!IsMultiplayer())
        {
            if (PhotonOnlinePanel.WebGLIsConnected)
                PhotonNetwork.Disconnect();
            Destroy(gameObject);
            PhotonOnlinePanel.WebGLIsConnected = false;
            return;
        }
        instance = this;
        // The three siblings set their singletons here, before Start, because the first
        // SendAllData step runs inside Start and already calls GetAllData, which reads those
        // instances.
        GetComponent<MultiplayerUnitsController>().Create();
        GetComponent<SyncTowers>().Create();
        GetComponent<SyncUnits>().Create();
    }
    void Start()
    {
        if (!IsBot())
        {
            // Only a networked match listens for RPC data; DiconnectFromGame removes this handler
            // again.
            _PhotonHelper = GetComponent<PhotonHelper>();
            _PhotonHelper.OnRecivedData += ReciveAllData;
        }
        _SpeedButton.SetActive(false);
        _StartPanel.SetActive(true);
        StartCoroutine(SendAllData());
        StartCoroutine(WaitForGameStart());
    }
    public bool IsBot()
    {
        return SetIsBot;
    }
    /// <summary>
    /// The room is left in every case, but the game-over panel and time freeze are skipped when the
    /// player left through the menu.
    /// </summary>
    void UserDisconnected()
    {
        DiconnectFromGame();
        if (LeavedByMenu)
            return;
        _GameOverTitle.text = "Disconnected";
        _GameOverMiddle.text = "Game Over";
        _GameOverHint.text = "you are disconnected\ncheck internet connection\nand try again";
        PanelsController.instance.ShowHidePanel(PanelsController.instance.MultiplayerGameOver);
        Time.timeScale = 0;
        _GameEnded = true;
    }
    bool IsConnected()
    {
        return PhotonNetwork.connectedAndReady;
    }
    public void DiconnectFromGame()
    {
        if (_DisconnectOnce)
            return;
        _DisconnectOnce = true;
        if (_PhotonHelper != null)
            _PhotonHelper.OnRecivedData -= ReciveAllData;
        if (PhotonNetwork.inRoom)
            PhotonNetwork.LeaveRoom();
    }
    public void GameLost()
    {
        _DidLost = true;
        Time.timeScale = 0;
        // The sender below is parked at timeScale 0 and the room is left now, so the loss goes out once here.
        if (_PhotonHelper != null && PhotonNetwork.inRoom)
            _PhotonHelper.SendDataViaPhoton(GetAllData());
        DiconnectFromGame();
        _GameEnded = true;
        GameFinish.instance.GameOver(true);
    }
    public void GameWon(bool disconnect)
    {
        // Elapsed time is split into a zero-padded clock, e.g. 125.7 seconds gives min 2, sec 5
        // and "02:05".
        float time = Time.time - GetGameStartTime();
        int min = (int)time / 60;
        int sec = (int)time % 60;
        string minS = min < 10 ? "0" + min : min.ToString();
        string secS = sec < 10 ? "0" + sec : sec.ToString();
        // disconnect is true when SendAllData finds fewer than two players in the room.
        if (!disconnect)
            _GameOverHint.text = "You won in - " + minS + ":" + secS + "\nWell Done";
        else
            _GameOverHint.text = "Opponent disconnected";
        _GameOverTitle.text = "Game Won";
        _GameOverMiddle.text = "Great Job";
        Time.timeScale = 0;
        DiconnectFromGame();
        _GameEnded = true;
        GameFinish.instance.SetGameWon(true);
    }
    /// <summary>
    /// The master client owns the match, the local side owns it in bot mode, and outside a room
    /// nobody does; only the owner starts the game in ShowGameStart.
    /// </summary>
    public bool IsOwner()
    {
        if (IsBot())
            return true;
        if (PhotonNetwork.inRoom)
            return PhotonNetwork.isMasterClient;
        return false;
    }
    /// <summary>
    /// Outside a room this returns 1, which SendAllData treats as the opponent having left.
    /// </summary>
    public int GetPlayersCount()
    {
        if (IsBot())
            return 2;
        if (PhotonNetwork.inRoom)
            return PhotonNetwork.room.playerCount;
        return 1;
    }
    public float GetGameStartTime()
    {
        return _GameStartTime;
    }
    public void GameStart()
    {
        // Both ShowGameStart and every packet with the started flag can call this, so the guard
        // keeps the first start time and calls the first wave once.
        if (GameStarted)
            return;
        _GameStartTime = Time.time;
        MultiplayerStartGamePanel.instance.ShowOpponentLives();
        GameStarted = true;
        WavesHandler.instance.CallWave();
    }
    public void PlayerReady()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        MultiplayerStartGamePanel.instance.ShowStartPanel();
        _Ready = true;
    }
    public void ReadOpponentLives(string lives)
    {
        int value;
        if (!int.TryParse(lives, out value))
            return;
        MultiplayerStartGamePanel.instance.ShowLives(value);
    }
    /// <summary>
    /// Checks every half second until both sides are ready, then launches the countdown once and
    /// stops.
    /// </summary>
    IEnumerator WaitForGameStart()
    {
        while (true)
        {
            if (_Ready && _EnemyReady)
            {
                StartCoroutine(StartCounter());
                break;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
    IEnumerator StartCounter()
    {
        // Shows 5, 4, 3, 2, 1 for one second each before the start message.
        int count = 5;
        while (count > 0)
        {
            MultiplayerStartGamePanel.instance.ShowStartText("Starting in " + count);
            yield return new WaitForSeconds(1);
            count--;
        }
        StartCoroutine(ShowGameStart());
    }
    IEnumerator ShowGameStart()
    {
        MultiplayerStartGamePanel.instance.ShowStartText("Game Started");
        yield return new WaitForSeconds(1f);
        // The non-owner does not start here; it starts when the owner's started flag arrives
        // through ReadCostumData.
        if (IsOwner() && GetPlayersCount() == 2)
            GameStart();
    }
    IEnumerator SendAllData()
    {
        if (IsBot())
        {
            // The integer overload excludes the maximum, so the fake opponent becomes ready after
            // 0 to 7 whole seconds.
            yield return new WaitForSeconds(Random.Range(0, 8));
            _EnemyReady = true;
            while (true)   //Check For disconnection
            {
                if (!IsConnected())
                {
                    UserDisconnected();
                    yield break;
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
        while (true)
        {
            // An emptied room is checked before the connection, so a departed opponent counts as a
            // win rather than a disconnect.
            if (GetPlayersCount() < 2)
            {
                GameWon(true);
                yield break;
            }
            if (!IsConnected())
            {
                UserDisconnected();
                yield break;
            }
            _PhotonHelper.SendDataViaPhoton(GetAllData());
            yield return new WaitForSeconds(0.5f); //0.5 second send
        }
    }
    /// <summary>
    /// Section order must match the indices read in ReciveAllData; the monsters this side sent land
    /// in the opponent's ReciveSentMonsters, and this side's received ids land in the opponent's
    /// AnalyzeConsumedMonsterData.
    /// </summary>
    string GetAllData()
    {
        string data = SyncTowers.instance.GetTowersData();
        data += "^" + SyncUnits.instance.GetUnitsData();
        data += "^" + MultiplayerSendEnemys.instance.GetMonsterDatasToSend();
        data += "^" + MultiplayerUnitsController.instance.GetAllRecivedSummonedIndexs();
        data += "^" + GetCostumData();
        return data;
    }
    void ReciveAllData(string rawData)
    {
        if (_GameEnded)
            return;
        if (string.IsNullOrEmpty(rawData))
            return;
        string[] alldata = rawData.Split('^');
        // A packet with fewer than five sections is ignored completely rather than applied in
        // part.
        if (alldata.Length < 5)
            return;
        SyncTowers.instance.ReadTowerData(alldata[0]);
        SyncUnits.instance.ReadUnitsData(alldata[1]);
        MultiplayerUnitsController.instance.ReciveSentMonsters(alldata[2]);
        MultiplayerSendEnemys.instance.AnalyzeConsumedMonsterData(alldata[3]);
        ReadCostumData(alldata[4]);
    }
    string GetCostumData()
    {
        // Produces "ready,started,lost,lives", e.g. "1,1,0,17".
        string ready = _Ready ? "1" : "0";
        string started = GameStarted ? "1" : "0";
        string didLost = _DidLost ? "1" : "0";
        string lives = GameHandler.instance.Lives.ToString();
        return ready + "," + started + "," + didLost + "," + lives;
    }
    void ReadCostumData(string rawData)
    {
        if (string.IsNullOrEmpty(rawData))
            return;
        string[] data = rawData.Split(',');
        if (data.Length < 4)
            return;
        int ready, started, didLost;
        if (!int.TryParse(data[0], out ready) || !int.TryParse(data[1], out started) || !int.TryParse(data[2], out didLost))
            return;
        _EnemyReady = ready == 1;
        if (started == 1)
            GameStart();
        // The opponent reporting a loss is a local win; GameWon sets _GameEnded, so later packets
        // repeating the flag are ignored.
        if (didLost == 1)
            GameWon(false);
        ReadOpponentLives(data[3]);
    }
    public static bool IsMultiplayer()
    {
        return SetIsMultiplayer;
    }
}
