/*
 * Wraps the Chartboost SDK for rewarded videos and interstitials, and shows an interstitial on
 * every fourth load of the MainMenu scene. OnEnable and OnDisable add and remove the SDK and
 * scene-load handlers as a pair. Start publishes the instance and caches the first video.
 * ShowVideoChartboost stores a callback, and the completion event runs it before caching the next
 * video.
 */
using System;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChartboostHelper : MonoBehaviour
{
    public static ChartboostHelper instance;
    Action onFinishReward;
    public bool ChartBoostVideoCached=true;
	
	void OnEnable()
	{
		Chartboost.didCacheRewardedVideo +=didCacheRewardedVideoChartboost;
		Chartboost.didCompleteRewardedVideo +=didCompleteRewardedVideoChartboost;
        SceneManager.sceneLoaded += OnSceneChange;
    }

    /// <summary>
    /// True only when MaxLevelCompleted is at least 3 and NoAds is below 1; for example, level 2 or
    /// NoAds 1 each give false.
    /// </summary>
    public static bool ShowAd()
    {
        return (UserData.GetInt("MaxLevelCompleted")  >= 3 && UserData.GetInt("NoAds") < 1);
    }

    void OnSceneChange(Scene scene, LoadSceneMode mode)
    {
        if(scene.name == "MainMenu")
        {
            // The visit count persists in UserData. A stored 7 becomes 8, and because 8 % 4 == 0
            // the interstitial is shown if ShowAd also allows it.
            int mainMenuTimes =  UserData.GetInt("MainMenuTimes");
            mainMenuTimes++;

            UserData.SetInt("MainMenuTimes", mainMenuTimes);

            if(mainMenuTimes % 4 == 0 && ShowAd())
            {
                ShowInterstitialAd();
            }
        }
    }

	
	void Start () 
	{
        instance = this;
		CacheVideo();
    }

    private void didCacheRewardedVideoChartboost(CBLocation location)
    {
        ChartBoostVideoCached = true;
    }

    private void didCompleteRewardedVideoChartboost(CBLocation location, int reward)
    {
        if(onFinishReward != null)
            onFinishReward();

        // The flag stays false until didCacheRewardedVideo fires again for the CacheVideo call
        // below.
        ChartBoostVideoCached = false;

        CacheVideo();
    }

    public void CacheVideo()
    {
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    }

    public void ShowVideoChartboost(Action action)
    {
        onFinishReward = action;
        Chartboost.showRewardedVideo(CBLocation.Default);
    }

    public void ShowInterstitialAd()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }
	
	void OnDisable()
	{
		Chartboost.didCacheRewardedVideo -=didCacheRewardedVideoChartboost;
		Chartboost.didCompleteRewardedVideo -=didCompleteRewardedVideoChartboost;
        SceneManager.sceneLoaded -= OnSceneChange;
	}
}
