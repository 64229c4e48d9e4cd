/*
 * Receives purchase results from the native pay layer on a persistent GameObject that
 * Adunion4Unity creates and names. A successful result records the no-ads purchase when it
 * applies, then passes the purchase string to the one-shot callback set by SetCallback.
 */
using UnityEngine;
using System;

public class AdPayCallback:MonoBehaviour {
    private Action<string> callback_Str;
    private static AdPayCallback mInstance;
    public static AdPayCallback Instance{
        get{
            return mInstance;
        }
    }

    private void Awake() {
        Debug.Log ("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad (gameObject);
    }



    /// <summary>
    /// Expects "status,payid,payStr" and acts only on status "1". The callback is cleared after
    /// use, so it fires at most once per SetCallback.
    /// </summary>
    public void handleResult(string result){
        Debug.Log ("+++AdPayCallback handleResult: "+result);
        if (!String.IsNullOrEmpty (result)) {
            string[] info = result.Split (',');
            if (info[0].Equals ("1")) {
               
                Debug.Log ("+++AdPayCallback payid : " + info[1]);
                Debug.Log ("+++AdPayCallback payStr : " + info[2]);
                CheckADFree(Int32.Parse(info[1]));
                if(callback_Str!=null){
                    callback_Str(info[2]);
                    callback_Str=null;
                }
            } 
        }
    }

    public void SetCallback(Action<string> action)
    {
        callback_Str = action;
    }

    public void CheckADFree(int payID){
        // The target is the index of "ft_zas_s_1" in skuArr, which is 11. A result "1,11,..."
        // therefore sets the NoAds flag that ShowBanner and ShowFullScreenAd read.
        if (payID == Array.IndexOf (Adunion4Unity.Instance.skuArr, "ft_zas_s_1")) {//去广告
            Debug.Log ("+++AdPayCallback NoAds bought");
            PlayerPrefs.SetInt ("NoAds", 1);
        }
    }
}
