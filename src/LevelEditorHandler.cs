/*
 * Keeps the level editor's start currency and maximum tower level, moving each by a fixed step
 * within a fixed range and writing the result to its UI text. It also raises a force-close event
 * for subscribers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LevelEditorHandler : MonoBehaviour
{
    public static LevelEditorHandler instance;
    public event Action ForceCloseEvent;
    /// <summary>
    /// The null check skips raising the event when nothing has subscribed.
    /// </summary>
    public void CancelAll(){
        if(ForceCloseEvent!=null)
            ForceCloseEvent();
    }

    public Text StartCurrencyText;
    public Text MaxTowerLevelText;

    public int StartCurrency;
    public int MaxTowerLevel;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        AddRecudeStartCurrency(true);
        // Set to 4 so the next call raises it to 5 and fills in the text.
        MaxTowerLevel = 4;
        AddRecudeTowerLevel(true);
    }

    /// <summary>
    /// Delays the hide.
    /// </summary>
    private IEnumerator DelayHide()
    {
        // Waits one frame before hiding the grid cubes.
        yield return null;
        LevelEditorGrid.instance.HideCubes();
    }

    /// <summary>
    /// Adds the start currency.
    /// </summary>
    /// <param name="addCurrency">If set to <c>true</c> add currency.</param>
    public void AddRecudeStartCurrency(bool addCurrency)
    {
        // Skips the click sound in the first second, so the calls from Start play no sound.
        if(Time.timeSinceLevelLoad > 1)
            SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        
        StartCurrency += addCurrency ? 200 : -200;
        // For example, 1900 + 200 = 2100 is held at 2000, and 600 - 200 = 400 is raised back to
        // 600.
        StartCurrency = StartCurrency > 2000 ? 2000 : StartCurrency;
        StartCurrency = StartCurrency < 600 ? 600 : StartCurrency;
        StartCurrencyText.text = StartCurrency.ToString();
    }

    /// <summary>
    /// Adds the max tower level.
    /// </summary>
    /// <param name="addLevel">If set to <c>true</c> add level.</param>
    public void AddRecudeTowerLevel(bool addLevel)
    {
        if(Time.timeSinceLevelLoad > 1)
            SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        
        MaxTowerLevel += addLevel ? 1 : -1;
        MaxTowerLevel = MaxTowerLevel > 5 ? 5 : MaxTowerLevel;
        MaxTowerLevel = MaxTowerLevel < 1 ? 1 : MaxTowerLevel;
        MaxTowerLevelText.text = MaxTowerLevel.ToString();
    }
}
