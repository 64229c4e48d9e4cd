/*
 * A lazily built singleton bridges Unity to two Android Java classes, one for ads and one for
 * payments, through static calls that pass the current activity. The first access to Instance runs
 * Init, which initializes both native sides and creates the two persistent callback GameObjects,
 * registering their names with native code. Full-screen ads honour the NoAds preference set by
 * AdPayCallback, and purchases are looked up by their index in skuArr. The video-icon methods
 * track whether the icon is shown, so AdVedioCallBack can detect taps on it and grant the reward
 * chosen here.
 */
using UnityEngine;
using System;

public class Adunion4Unity {
    private readonly string AndroidAdClassName = "com.oldsdkcallsep.UnityCallOldSep";
    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "paycom.paysepold.PayCallOldSep";
    static private Adunion4Unity mInstance;

    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidPayClass;
    private AndroidJavaObject mActivity;

    /// <summary>
    /// An entry's array index is the payid sent to doCharge and returned in pay results, so
    /// reordering entries changes which product an id refers to.
    /// </summary>
    public string[] skuArr = new string[] {
        "ft_zas_g_6",
        "ft_zas_g_2",
        "ft_zas_g_3",
        "ft_zas_g_4",
        "ft_zas_g_5",
        "ft_zas_c_1",
        "ft_zas_c_2",
        "ft_zas_c_3",
        "ft_zas_c_4",
        "ft_zas_c_5",
        "ft_zas_s_2",
        "ft_zas_s_1"
    };

    public static Adunion4Unity Instance {
        get {
            if (mInstance == null) {
                mInstance = new Adunion4Unity ();
                mInstance.Init ();
            }
            return mInstance;
        }
    }

    private void Init ()
    {
        if (mAndroidAdClass == null) {
            mAndroidAdClass = new AndroidJavaClass (AndroidAdClassName);  
        }
        if (mAndroidPayClass == null) {
            mAndroidPayClass = new AndroidJavaClass (AndroidPayClassName);  
        }

        if (mActivity == null) {
            // The using block disposes only the UnityPlayer class wrapper; the activity reference
            // it returned is kept in mActivity.
            using (var unityClass = new AndroidJavaClass (UnityPlayerName)) {  //获取UnityPlayer类名
                mActivity = unityClass.GetStatic<AndroidJavaObject> ("currentActivity");  //获取主Activity实例
            }
        }
        if (mAndroidAdClass != null && mActivity != null) {
            mAndroidAdClass.CallStatic ("init", mActivity);
        }
        if (mAndroidPayClass != null && mActivity != null) {
            mAndroidPayClass.CallStatic ("onCreate", mActivity);
        }
        //播放广告回调
        GameObject go = new GameObject();
        go.name = "AdVedioCallBack";
        // The name is registered before AddComponent. Awake runs during AddComponent and is what
        // sets AdVedioCallBack.Instance.
        SetHandleName (go.name);
        go.AddComponent<AdVedioCallBack>();

        //支付回调，Handler名称一定要和setHandlerName传入的名称一致
        GameObject goPay = new GameObject();
        goPay.name = "PayCallback";
        if (mAndroidPayClass != null) {
            mAndroidPayClass.CallStatic ("setHandleName", goPay.name);
        }
        goPay.AddComponent<AdPayCallback>();
    }

    private void SetHandleName (string name)
    {
        mAndroidAdClass.CallStatic ("setHandleName", mActivity, name);
    }

    //Unity和native的交互接口
    public void ShowBanner (string position)
    {
        // Only logs, and only while no no-ads purchase has been recorded.
        if (PlayerPrefs.GetInt ("NoAds", 0) == 0) {
            Debug.Log ("+++ ShowBanner: " + position);
        }
    }

    public void CloseBanner ()
    {
        Debug.Log ("+++ CloseBanner: ");
    }

    public void ShowFullScreenAd (string type)
    {
        if (PlayerPrefs.GetInt ("NoAds", 0) == 0) {
            Debug.Log ("+++ ShowFullScreenAd: " + type);
            mAndroidAdClass.CallStatic ("showFullAd", mActivity, type);
        }
    }

    public void ShowVideoAd (string type)
    {
        // Unlike ShowFullScreenAd, this call is not gated by NoAds.
        Debug.Log ("+++ ShowVideoAd: " + type);
        mAndroidAdClass.CallStatic ("showVideo", mActivity, type);
    }

    public void MoreGame ()
    {
        Debug.Log ("+++ MoreGame: ");
    }

    public void ExitGame ()
    {
        if (mAndroidAdClass != null) {
            Debug.Log ("+++ ExitGame: ");
            mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
        }

    }

    //直接弹出对话框，显示msg
    public void Toast (string msg)
    {
        Debug.Log ("+++ Show Toast:" + msg);
        mAndroidAdClass.CallStatic ("showAlertDialog", msg);
    }

    public void Pay (string payStr)
    {
        // The skuArr entries are distinct, so at most one id matches, and an unknown SKU starts no
        // charge.
        for (int i = 0; i < skuArr.Length; i++) {
            if (skuArr [i].Equals (payStr)) {
                Pay (i, payStr);
            }

        }

    }

    public void Pay (int payid)
    {
        if (mAndroidPayClass != null) {
            Debug.Log ("+++ pay id: " + payid);
            mAndroidPayClass.CallStatic ("doCharge", payid);
        }
    }

    public void Pay (int payid, string payStr)
    {
        if (mAndroidPayClass != null) {
            Debug.Log ("+++ pay id: " + payid);
            Debug.Log ("+++ pay Str: " + payStr);
            mAndroidPayClass.CallStatic ("doCharge", payid, payStr);
        }
    }

    //视频图片相关
    public void ShowVideoIcon (String imgName, string position, int x, int y, int w, int h, bool animation)
    {
        Debug.Log ("+++ ShowVideoIcon(): " + imgName);
        isShowVideoIcon = true;
        mAndroidAdClass.CallStatic ("showVideoIcon", imgName, position, x, y, w, h, animation);
    }

    public void HiddenVideoIcon()
    {
        Debug.Log ("+++ HiddenVideoIcon()");
        isShowVideoIcon = false;
        mAndroidAdClass.CallStatic ("hiddenVideoIcon");
    }


    private bool isShowVideoIcon = false;
    public bool isTrible = false;

    public void ShowVideoIcon ()
    {
        // Even split: a value up to 0.5 shows the small animated double-reward icon, otherwise the
        // large triple-reward icon. isTrible records which one was shown for VideoDoubleTrible.
        if (UnityEngine.Random.Range (0.0f, 1.0f) <= 0.5f) {
            isTrible = false;
            ShowVideoIcon ("p1401", "14", 70, 100, 226, 165, true);
        } else {
            isTrible = true;
            ShowVideoIcon ("p1402", "14", 50, 50, 760, 700, false);
        }
        //设置回调函数
        AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.VideoDoubleTrible);
    }

    public bool CheckInVideoIconArea ()
    {
        if (!isShowVideoIcon) {
            return false;
        }
        if (Input.touchCount > 0) {
            // Only the first touch counts, and only in its Began phase, so holding a finger
            // triggers once. The position is sent to native code in Unity screen pixels.
            if (Input.GetTouch (0).phase == TouchPhase.Began) {
                float x = Input.GetTouch (0).position.x;
                float y = Input.GetTouch (0).position.y;
                bool flag = mAndroidAdClass.CallStatic<bool> ("checkVideoIconClick", x, y);
                Debug.Log ("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + flag);
                return flag;
            }
        }
        return false;
    }

    public void LevelAd (string levelName)
    {
        // Level names are matched case-sensitively, and any other name shows no ad.
        switch (levelName) {
        case "Equip":
            AdVedioCallBack.Instance.ShowDelayFullScreen ("16");
            break;
        case "weapon":
            AdVedioCallBack.Instance.ShowDelayFullScreen ("17");
            break;
        case "shop":
            AdVedioCallBack.Instance.ShowDelayFullScreen ("18");
            break;
        default:
            break;
        }
    }

}
