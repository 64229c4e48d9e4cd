/*
 * Lives on the persistent "AdVedioCallBack" object that Adunion4Unity creates, receiving video-ad
 * results from native code and running delayed interstitials. Each frame it checks for a tap on
 * the video icon and starts a video. A result of "1" then runs the one-shot reward callback,
 * normally VideoDoubleTrible, which adds gold and cash.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AdVedioCallBack:MonoBehaviour {

    private Action callback;
    private static AdVedioCallBack mInstance;
    public static AdVedioCallBack Instance{
        get{
            return mInstance;
        }
    }

    private void Awake() {
        Debug.Log ("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad (gameObject);
    }
    public void handleResult(string result){
        Debug.Log ("+++AdVedioCallBack handleResult: " + result);
        if (!String.IsNullOrEmpty (result)) {
            // The result must parse as a plain integer. Only 1 runs and clears the callback, so
            // the reward is granted once per SetCallback.
            int ad_type = Int32.Parse (result);
            if (ad_type == 1) {
                Debug.Log ("+++AdVedioCallBack");
                if(callback!=null){
                    callback();
                    callback=null;
                }
            } 
        }
    }

    public void SetCallback(Action action)
    {
        callback = action;
    }
    //--------------- 延时提示
    IEnumerator IEShowDelay(String adNumber){
        Debug.Log ("+++ IEnumerator IEShowDelay()");
        float delay;
        if(adNumber=="11"){//加载关卡
           	delay=5;
        }else{
            delay=0.3f;
        }
        // Real time since startup ignores Time.timeScale, so the countdown continues even when
        // game time is paused. "11" waits 5 s and any other number waits 0.3 s, with yield return
        // 0 rechecking once per frame.
        float endTime=Time.realtimeSinceStartup + delay;
        while(Time.realtimeSinceStartup <endTime){
            yield return 0;
        }
        Adunion4Unity.Instance.ShowFullScreenAd (adNumber);
        Debug.Log ("+++ Show Delay Ad after " + delay + " seconds");
    }


    public void ShowDelayFullScreen(String adNumber){
        // Stopping by name first cancels any pending delayed ad, so only the most recent request
        // shows one.
        CancelPauseAd ();
        Debug.Log ("+++ void ShowDelayFullScreen(string adNumber)");
        StartCoroutine ("IEShowDelay", adNumber);
    }

    public void CancelPauseAd(){
        Debug.Log ("+++ void CancelPauseAd()");
        StopCoroutine ("IEShowDelay");
    }
    // Update is called once per frame
    public void LateUpdate(){
        if (Adunion4Unity.Instance.CheckInVideoIconArea ()) {
            Adunion4Unity.Instance.ShowVideoAd ("14");
        }
    }

    public int gold;
    public int cash;

    /// <summary>
    /// The trible branch adds gold and cash twice more and the double branch adds them once more.
    /// The toast quotes the amounts as three or two times gold and cash.
    /// </summary>
    public void VideoDoubleTrible(){
        Adunion4Unity.Instance.HiddenVideoIcon ();
        string str;
        if (Adunion4Unity.Instance.isTrible) {
            GameSetting.GetInstance().addGold (gold * 2);
            GameSetting.GetInstance().addCash (cash * 2);
			str=String.Format("Congratulations! Get a trible rewards, Gold: {0}, Cash: {1}",gold*3,cash*3);
            Adunion4Unity.Instance.Toast(str);
        } else {
            GameSetting.GetInstance().addGold (gold);
            GameSetting.GetInstance().addCash (cash);
			str=String.Format("Congratulations! Get a double rewards, Gold: {0}, Cash: {1}",gold*2,cash*2);
            Adunion4Unity.Instance.Toast(str);
        }
    }
}
