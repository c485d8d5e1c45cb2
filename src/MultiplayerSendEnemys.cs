/*
 * Manages the multiplayer currency earned from kills and spent on sending monsters to the
 * opponent. EnemyDead pays coins on every fourth kill or on each kill of a sent monster, within
 * the caps, flying a gem to the local counter or crediting the bot directly. SendMonsterClick
 * spends coins and queues a numbered SendMonsterData. GetMonsterDatasToSend serialises that queue
 * on each sync, and AnalyzeConsumedMonsterData removes entries once the opponent echoes their ids
 * back. In bot mode a bought monster goes straight to the bot. The rest slides the shop panel and
 * moves the currency display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerSendEnemys : MonoBehaviour
{
    public const int MaxMultiCoin = 60;
    /// <summary>
    /// During the first 180 seconds of the game, a reward that would bring a side to 43 coins or
    /// more is withheld.
    /// </summary>
    public const int MidCoinLimit = 43;
    private const float _XIn = 15f;
    private const float _XOut = 290f;
    private const float _Speed = 0.3f;
    public static MultiplayerSendEnemys instance;
    int _LastKilledEnemy;
    int _LastKilledEnemyBot;
    [SerializeField]
    Text _MultiCoinText;
    [SerializeField]
    GameObject _GreenJem;
    int _MultiCoin;
    // Coins of gems still flying to the counter, counted against the limits before they land.
    int _MultiCoinInFlight;
    public int MultiCoin
    {
        get
        {
            return _MultiCoin;
        }
        private set
        {
            _MultiCoin = value;
            _MultiCoinText.text = _MultiCoin.ToString();
        }
    }
    public int MultiCoinBot;
    [SerializeField]
    GameObject[] _MonstersItems;
    [SerializeField]
    GameObject _BoostMenu;
    /// <summary>
    /// Parallel to _MonstersType and _MonstersItems; a button's index picks both price and monster
    /// type.
    /// </summary>
    int[] _MonstersPrice = new int[] { 2, 4, 5, 8, 10, 13, 44, 52 };
    UnitValues.UnitType[] _MonstersType = new UnitValues.UnitType[] { UnitValues.UnitType.MedEnemyOne, UnitValues.UnitType.MedEnemyFly, UnitValues.UnitType.MechEnemyYellow, UnitValues.UnitType.SniperEnemy, UnitValues.UnitType.BigEnemyOne, UnitValues.UnitType.MechEnemyOrange, UnitValues.UnitType.YellowHornBoss, UnitValues.UnitType.MechGreyBlueBoss };
    /// <summary>
    /// Bought monsters not yet acknowledged; the whole list is resent every sync until the opponent
    /// echoes their ids.
    /// </summary>
    List<SendMonsterData> _UnConsumedDatas = new List<SendMonsterData>();
    /// <summary>
    /// Last id handed out; SendMonsterData increments it, so ids start at 1 and only grow.
    /// </summary>
    int _CurrentMonsterIndex;
    bool _IsIn;
    [SerializeField]
    Transform _Holder;
    [SerializeField]
    Button _InOutButton;
    [SerializeField]
    Sprite[] _InOutSprites;
    [SerializeField]
    Image _CurrenyHolderBack;
    [SerializeField]
    Image _CurrenyHolderIcon;
    [SerializeField]
    Transform _OpenSpot;
    [SerializeField]
    Transform _CloseSpot;
    bool _Moving;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        _Holder.gameObject.SetActive(true);
        _BoostMenu.SetActive(false);
        SetValues();
    }
    void SetValues()
    {
        for (int i = 0; i < _MonstersItems.Length; i++)
        {
            int cost = _MonstersPrice[i];
            var button = _MonstersItems[i].GetComponentInChildren<Button>();
            RectTransform coinParentBackRect = Calculations.FindDeepChild(_MonstersItems[i].transform, "CostParent - Image", false).GetComponent<RectTransform>();
            Text valueText = _MonstersItems[i].GetComponentInChildren<Text>();
            valueText.text = cost.ToString();
            // Two-digit prices get a wider cost background, 35 instead of 25.
            coinParentBackRect.sizeDelta = new Vector2(cost > 9 ? 35 : 25, 25);
            // A per-iteration copy, so each listener keeps its own index instead of sharing the
            // loop variable.
            int type = i;
            button.onClick.AddListener(() => SendMonsterClick(type));
        }
        MultiCoin = 0;
    }
    public void EnemyDead(UnitBase unit)
    {
        if (!MultiplayerHandler.IsMultiplayer())
            return;
        if (!unit.BelongToBot)
            _LastKilledEnemy++;
        else
            _LastKilledEnemyBot++;
        // Default reward of 2 coins, paid when the killer's side reaches four kills; the local and
        // bot kill counters are separate.
        int coinAmount = 2;
        bool createCoin = false;
        bool createCoinBot = false;
        if (_LastKilledEnemy == 4)
        {
            _LastKilledEnemy = 0;
            createCoin = true;
        }
        if (_LastKilledEnemyBot == 4)
        {
            _LastKilledEnemyBot = 0;
            createCoinBot = true;
        }
        if (unit.MultiplayerEnemyCreate)
        {
            // Killing a sent monster pays every time, and the amount is its price divided by 5
            // with a minimum of 1: 44 gives 8, 13 gives 2, 4 gives 0 and becomes 1.
            createCoin = !unit.BelongToBot;
            createCoinBot = unit.BelongToBot;
            for (int i = 0; i < _MonstersType.Length; i++)
            {
                if (unit.UnitType == _MonstersType[i])
                {
                    coinAmount = _MonstersPrice[i] / 5;
                    coinAmount = coinAmount < 1 ? 1 : coinAmount;
                    break;
                }
            }
        }
        if (Time.time - MultiplayerHandler.instance.GetGameStartTime() < 180)   // 03 Minutes
        {
            // Coins in flight count too: 38 held plus 2 in flight plus 2 is 42 and pays, while 40
            // plus 2 plus 2 is 44 and pays nothing.
            if (MultiCoin + _MultiCoinInFlight + coinAmount >= MidCoinLimit && !unit.BelongToBot)
                return;
            if (MultiCoinBot + coinAmount >= MidCoinLimit && unit.BelongToBot)
                return;
        }
        // A reward that would exceed 60 is dropped whole, not trimmed: 59 plus 2 gives nothing.
        if (createCoin && MultiCoin + _MultiCoinInFlight + coinAmount <= MaxMultiCoin)
        {
            _MultiCoinInFlight += coinAmount;
            StartCoroutine(MoveGreenJem(unit, coinAmount));
        }
        if (createCoinBot && MultiCoinBot + coinAmount <= MaxMultiCoin)
            MultiCoinBot += coinAmount;
    }
    public void SendMonsterClick(int type)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        // Without enough coins the click only plays its sound.
        if (MultiCoin >= _MonstersPrice[type])
        {
            MultiCoin -= _MonstersPrice[type];
            SetDataToSend(type);
        }
        else
            return;
    }
    /// <summary>
    /// A pooled gem flies from the unit to the counter over 0.5 seconds while shrinking from 10
    /// times to normal scale; the coins are credited and released from the in-flight count when it
    /// lands.
    /// </summary>
    IEnumerator MoveGreenJem(UnitBase unit, int coinAmount)
    {
        GameObject gem = ReferanceHandler.instance.Get(_GreenJem);
        gem.transform.SetParent(_GreenJem.transform.parent, false);
        gem.SetActive(true);
        Vector3 startSize = Vector3.one * 10;
        Vector3 endSize = Vector3.one;
        Vector3 startPosition = GetUnitPosition(unit, Vector3.zero); //Enemy Position
        Vector3 endPosition = _GreenJem.transform.parent.position;
        gem.transform.position = startPosition;
        float startTime = Time.time;
        float normalize = 0;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / 0.5f;
            normalize = normalize > 1 ? 1 : normalize;
            // While the unit is active the gem follows it; once it is inactive or gone, the last
            // known position is kept.
            startPosition = GetUnitPosition(unit, startPosition); //To Enemy
            endPosition = _GreenJem.transform.parent.position; // To Multi
            gem.transform.position = Vector3.Lerp(startPosition, endPosition, normalize);
            gem.transform.localScale = Vector3.Lerp(startSize, endSize, normalize);
            yield return null;
        }
        gem.SetActive(false);
        _MultiCoinInFlight -= coinAmount;
        MultiCoin += coinAmount;
    }
    Vector3 GetUnitPosition(UnitBase unit, Vector3 defaultValue)
    {
        if (unit != null && unit.gameObject.activeSelf)
            return unit.transform.position;
        return defaultValue;
    }
    public void OpenClose() //Button
    {
        // Ignores clicks while the panel is sliding; the currency display moves in parallel with
        // the slide.
        if (_Moving)
            return;
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        _IsIn = !_IsIn;
        StartCoroutine(OpenCloseC(_IsIn));
        StartCoroutine(PositionMultiCurrency(_IsIn));
    }
    IEnumerator OpenCloseC(bool show)
    {
        _Moving = true;
        Vector3 startPos = _Holder.transform.localPosition;
        Vector3 endPos = startPos;
        // x of 15 shows the panel and 290 hides it; sprite 0 is shown for the open state and 1 for
        // the closed state.
        endPos.x = show ? _XIn : _XOut;
        _InOutButton.image.sprite = _InOutSprites[show ? 0 : 1];
        float startTime = Time.time;
        float normalize = 0;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / _Speed;
            normalize = normalize > 1 ? 1 : normalize;
            _Holder.localPosition = Vector3.Lerp(startPos, endPos, normalize);
            yield return null;
        }
        _Moving = false;
    }
    /// <summary>
    /// Fades the display out over 0.15 seconds, moves it while it is invisible, then fades it back
    /// in over 0.15 seconds.
    /// </summary>
    IEnumerator PositionMultiCurrency(bool isIn)
    {
        Color alpha = new Color(1, 1, 1, 0);
        float startTime = Time.time;
        float normalize = 0;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / 0.15f;
            normalize = normalize > 1 ? 1 : normalize;
            _CurrenyHolderBack.color = Color.Lerp(Color.white, alpha, normalize);
            _CurrenyHolderIcon.color = Color.Lerp(Color.green, alpha, normalize);
            _MultiCoinText.color = Color.Lerp(Color.white, alpha, normalize);
            yield return null;
        }
        _CurrenyHolderBack.transform.localPosition = (isIn) ? _OpenSpot.transform.localPosition : _CloseSpot.transform.localPosition; //Do Position Here
        startTime = Time.time;
        normalize = 0;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / 0.15f;
            normalize = normalize > 1 ? 1 : normalize;
            _CurrenyHolderBack.color = Color.Lerp(alpha, Color.white, normalize);
            _CurrenyHolderIcon.color = Color.Lerp(alpha, Color.green, normalize);
            _MultiCoinText.color = Color.Lerp(alpha, Color.white, normalize);
            yield return null;
        }
    }
    void SetDataToSend(int type)
    {
        if (!MultiplayerHandler.instance.IsBot())
            _UnConsumedDatas.Add(new SendMonsterData((int)_MonstersType[type], ref _CurrentMonsterIndex));
        else
            MultiplayerBot.instance.CreateReciveSummonedEnemey(_MonstersType[type]);
    }
    /// <summary>
    /// Each id in the opponent's echo removes every queued entry with that CountId; parts that do
    /// not parse are skipped.
    /// </summary>
    public void AnalyzeConsumedMonsterData(string rawData)
    {
        if (string.IsNullOrEmpty(rawData))
            return;
        string[] data = rawData.Contains(",") ? rawData.Split(',') : new string[] { rawData };
        for (int i = 0; i < data.Length; i++)
        {
            int countIndex;
            if (!int.TryParse(data[i], out countIndex))
                continue;
            for (int j = _UnConsumedDatas.Count - 1; j >= 0; j--)
            {
                if (countIndex == _UnConsumedDatas[j].CountId) //Seen by other player remove data from unconsumed
                    _UnConsumedDatas.RemoveAt(j);
            }
        }
    }
    /// <summary>
    /// Joins "type:id" pairs with commas, e.g. types 5 and 7 with ids 1 and 2 give "5:1,7:2"; an
    /// empty queue gives an empty string.
    /// </summary>
    public string GetMonsterDatasToSend()
    {
        string result = string.Empty;
        if (_UnConsumedDatas.Count > 0)
        {
            for (int i = 0; i < _UnConsumedDatas.Count; i++)
            {
                result += i == 0 ? string.Empty : ",";
                result += _UnConsumedDatas[i].MonsterType + ":" + _UnConsumedDatas[i].CountId;
            }
        }
        return result;
    }
    public struct SendMonsterData
    {
        public int MonsterType;
        public int CountId;
        public SendMonsterData(int monsterType, ref int maxCount)
        {
            MonsterType = monsterType;
            // Increments the shared counter through ref and stores the result, e.g. a counter of 3
            // gives CountId 4 and leaves the counter at 4.
            CountId = maxCount = maxCount + 1;
        }
    }
}
