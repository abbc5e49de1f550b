using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine;

public class AppodealDemo : MonoBehaviour, IInterstitialAdListener, IRewardedVideoAdListener
{
    string appKey = "APPODEAL_APP_KEY_PLACEHOLDER";
    int counterInterstitial = 0;
    const int counterInterstitial_CONST = 4;
    /// <summary>
    /// The caller sets this before a rewarded video meant for the bonus life. It is cleared when
    /// that reward is paid, or when that video is closed before it finishes, so later rewards go
    /// to coins.
    /// </summary>
    public bool isLifeRevertBonusWait = false; 
    private void Awake()
    {
        
    }

    public void Init()
    {
        
        Appodeal.setTesting(false);
        
        Appodeal.disableLocationPermissionCheck(); // Вы можете запретить запрос и использование разрешения на доступ к местоположению с помощью:

        Appodeal.disableWriteExternalStoragePermissionCheck(); // Вы можете запретить запрос и использование WRITE_EXTERNAL_STORAGE с помощью следующего метода:

        Appodeal.muteVideosIfCallsMuted(true); // Вы можете контролировать, должны ли видео, которые воспроизводятся через Appodeal, быть убавлены, когда приложение убавлено или телефон находится в режиме без звука, с помощью следующего метода. Таким образом, если приложение убавлено или телефон находится в режиме без звука, видео будет убавлено при их воспроизведении и вернется в нормальный режим, когда приложение станет активным или громкость телефона сбросится.
        
        // Only these two ad types are initialized, the same ones shown and hidden below.
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        
        Appodeal.setInterstitialCallbacks(this);

        Appodeal.setRewardedVideoCallbacks(this);
    }

    public void Clear()
    {
        Appodeal.hide(Appodeal.INTERSTITIAL);
        Appodeal.hide(Appodeal.REWARDED_VIDEO);
    }

    #region RewardedVideo

    // Видео с вознаграждением
    public void showRewardedVideo()
    {
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            Appodeal.show(Appodeal.REWARDED_VIDEO);
        }
    }

    #endregion

    #region Interstitial

    // Полноэкранная реклама

    public void showInterstitial()
    {
        // counterInterstitial counts interstitials actually shown. After 4 of them, the next call
        // tries a rewarded video instead. Example: calls one to four show interstitials, and the
        // fifth shows a rewarded video and resets the count to 0.
        if (counterInterstitial < counterInterstitial_CONST)
        {
            InterstitialStart();
        }
        else
        {           
            if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
            {
                // The count resets only when a rewarded video is loaded. Otherwise it stays at 4
                // or more, and every later call tries the rewarded video first.
                counterInterstitial = 0;               
                Appodeal.show(Appodeal.REWARDED_VIDEO);
            }
            else
            {
                InterstitialStart();
            }
        }
    }

    void InterstitialStart()
    {
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            // Only a loaded interstitial is counted, so unshown attempts do not bring the rewarded
            // video closer.
            counterInterstitial += 1;
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
        else
        {           
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
    }

    public bool IsAppodealRewardReady()
    {
        return Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            // Appodeal is resumed only when focus returns, not when it is lost.
            Appodeal.onResume();
        }
    }

    #endregion

    #region Interstitial callback handlers

    public event Action eventErrorAppodealInterstitial;
    void SentErrorAppodealInterstitial()
    {
        if(eventErrorAppodealInterstitial != null)
            eventErrorAppodealInterstitial();
    }
   
    public void onInterstitialLoaded(bool isPrecache)
    {
        

        AppMetrica.Instance.ReportEvent("ads: Interstitial loaded");
    }

    public void onInterstitialFailedToLoad()
    {

        SentErrorAppodealInterstitial();
    }

    public void onInterstitialShown()
    {
       
        AppMetrica.Instance.ReportEvent("ads: Interstitial opened");
    }

    public void onInterstitialClicked()
    {
        
        AppMetrica.Instance.ReportEvent("ads: Interstitial clicked");
    }

    public void onInterstitialClosed()
    {
        SentEventCompleteAppodeal();
        AppMetrica.Instance.ReportEvent("ads: Interstitial closed");
    }

    #endregion

    #region IRewardedVideoAdListener

    public event Action eventTakeMoneyReward;
    public event Action eventTakeBonusReward;
    public event Action eventTakeBonusRewardBreak;
    public event Action eventErrorAppodealRewardVideo;
    /// <summary>
    /// A failed rewarded load raises both the error and the bonus-break event.
    /// isLifeRevertBonusWait is not cleared here.
    /// </summary>
    void SentErrorAppodealRewardVideo()
    {
        if (eventErrorAppodealRewardVideo != null)
            eventErrorAppodealRewardVideo();

        if (eventTakeBonusRewardBreak != null)
            eventTakeBonusRewardBreak();
    }

    public void onRewardedVideoLoaded()
    {
        
        AppMetrica.Instance.ReportEvent("ads: Rewarded Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        
        SentErrorAppodealRewardVideo();
    }

    public void onRewardedVideoShown()
    {
        
        AppMetrica.Instance.ReportEvent("ads: Rewarded Video opened");
    }

    public void onRewardedVideoClosed(bool isFinished)
    {        
        AppMetrica.Instance.ReportEvent("ads: Rewarded Video closed, finished:" + isFinished);
        if (!isFinished && isLifeRevertBonusWait)
        {
            isLifeRevertBonusWait = false;
            if (eventTakeBonusRewardBreak != null)
                eventTakeBonusRewardBreak();
        }
    }

    public void onRewardedVideoFinished(int amount, string name)
    {
        
        AppMetrica.Instance.ReportEvent("ads: Rewarded Video Reward: " + amount + " " + name);
        // Completion fires for a finished rewarded video and for a closed interstitial, never for
        // a rewarded video closed early.
        SentEventCompleteAppodeal();
        // A rewarded video started from showInterstitial also arrives here and pays coins unless
        // the flag is set.
        if (isLifeRevertBonusWait)
        {
            isLifeRevertBonusWait = false; 
            if (eventTakeBonusReward != null)          
                eventTakeBonusReward();            
        }
        else
        {
            if (eventTakeMoneyReward != null)
                eventTakeMoneyReward();
        }
    }

    #endregion

    #region Complete Appodeal

    public event Action eventCompleteAppodeal;
    void SentEventCompleteAppodeal()
    {
        if (eventCompleteAppodeal != null)
            eventCompleteAppodeal();
    }
    #endregion

}
