using System;
using System.Collections.Generic;
using System.Threading;
using com.oldsdkcallsep;
using paycom.paysepold;
using UnityEngine;
using Xunit;

// One class: the plug-in and the stand-ins are singletons, so these tests run one at a time.
public class AdunionTests {
    private Adunion4Unity ad = Adunion4Unity.Instance;
    private List<string> shown = UnityCallOldSep.shown;

    public AdunionTests () {
        PlayerPrefs.SetInt ("NoAds", 0);
        PayCallOldSep.paidByTest = false;
        shown.Clear ();
    }

    [Fact]
    public void StartRegistersBothCallbacks () {
        Assert.Equal ("AdVedioCallBack", UnityCallOldSep.handler);
        Assert.Equal ("PayCallback", PayCallOldSep.handler);
        Assert.NotNull (AdVedioCallBack.Instance);
        Assert.NotNull (AdPayCallback.Instance);
    }

    [Fact]
    public void FullScreenAdIsShownUnlessNoAds () {
        ad.ShowFullScreenAd ("1");
        PlayerPrefs.SetInt ("NoAds", 1);
        ad.ShowFullScreenAd ("2");
        Assert.Equal (new[] { "full-screen ad 1" }, shown);
    }

    [Fact]
    public void TouchOnVideoIconShowsVideoAndRewards () {
        AdVedioCallBack.Instance.gold = 100;
        AdVedioCallBack.Instance.cash = 10;
        // Totals are read first because PlayerPrefs still holds rewards from earlier tests.
        int gold = PlayerPrefs.GetInt ("Gold", 0), cash = PlayerPrefs.GetInt ("Cash", 0);
        ad.ShowVideoIcon ();
        // The expected reward doubles when isTrible is set: 100 gold becomes 200 and 10 cash
        // becomes 20.
        int times = ad.isTrible ? 2 : 1;
        // The touch at (1000, 1000) must miss the icon and show nothing. The one at (100, 150)
        // must start video 14, whose finished result pays the reward and then raises the
        // congratulation alert.
        PlayerLoop.RunFrame (new Touch { phase = TouchPhase.Began, position = new Vector2 (1000, 1000) });
        Assert.Empty (shown);
        PlayerLoop.RunFrame (new Touch { phase = TouchPhase.Began, position = new Vector2 (100, 150) });
        Assert.Equal ("video 14", shown[0]);
        Assert.Equal (gold + 100 * times, PlayerPrefs.GetInt ("Gold", 0));
        Assert.Equal (cash + 10 * times, PlayerPrefs.GetInt ("Cash", 0));
        Assert.StartsWith ("alert Congratulations!", shown[1]);
        // A second touch on the same spot must add nothing, so one icon touch gives a single
        // video.
        PlayerLoop.RunFrame (new Touch { phase = TouchPhase.Began, position = new Vector2 (100, 150) });
        Assert.Equal (2, shown.Count);
    }

    [Fact]
    public void PayCallsBackOnlyWhenPaid () {
        List<string> bought = new List<string> ();
        AdPayCallback.Instance.SetCallback (bought.Add);
        ad.Pay ("ft_zas_g_2");
        Assert.Empty (bought);
        PayCallOldSep.paidByTest = true;
        ad.Pay ("ft_zas_g_2");
        // Two paid purchases after one SetCallback must record the SKU once.
        ad.Pay ("ft_zas_g_2");
        Assert.Equal (new[] { "ft_zas_g_2" }, bought);
        AdPayCallback.Instance.SetCallback (bought.Add);
        // An SKU that the plug-in does not sell must not reach the freshly set callback, so bought
        // keeps its one entry.
        ad.Pay ("not_a_sku");
        Assert.Single (bought);
    }

    [Fact]
    public void BuyingAdFreeStopsFullScreenAds () {
        PayCallOldSep.paidByTest = true;
        // Paying ft_zas_c_1 must leave full-screen ads on, while paying ft_zas_s_1 must turn them
        // off.
        ad.Pay ("ft_zas_c_1");
        ad.ShowFullScreenAd ("1");
        ad.Pay ("ft_zas_s_1");
        ad.ShowFullScreenAd ("2");
        Assert.Equal (new[] { "full-screen ad 1" }, shown);
    }

    [Fact]
    public void LevelAdShowsAfterItsDelay () {
        float start = Time.realtimeSinceStartup;
        ad.LevelAd ("shop");
        // A frame run at once must show nothing. Frames then run until the ad appears or 2 seconds
        // pass, and the ad must take at least 0.3 seconds.
        PlayerLoop.RunFrame ();
        Assert.Empty (shown);
        while (shown.Count == 0 && Time.realtimeSinceStartup < start + 2) {
            PlayerLoop.RunFrame ();
        }
        Assert.Equal (new[] { "full-screen ad 18" }, shown);
        Assert.True (Time.realtimeSinceStartup - start >= 0.3f);
    }

    [Fact]
    public void CancelledOrUnknownLevelAdShowsNothing () {
        ad.LevelAd ("Equip");
        AdVedioCallBack.Instance.CancelPauseAd ();
        ad.LevelAd ("menu");
        // Sleeping 400 ms outlasts the 0.3-second delay the previous test expects, so one frame
        // would show either ad if it were still pending.
        Thread.Sleep (400);
        PlayerLoop.RunFrame ();
        Assert.Empty (shown);
    }

    [Fact]
    public void ExitAndToastReachAdSdkAndEmptyResultIsIgnored () {
        ad.ExitGame ();
        ad.Toast ("hi");
        Assert.Equal (new[] { "exit dialog Are you sure exit game?", "alert hi" }, shown);
        bool called = false;
        AdVedioCallBack.Instance.SetCallback (() => called = true);
        // An empty result sent to either handler must throw nothing and leave the registered video
        // callback uncalled.
        AdVedioCallBack.Instance.handleResult ("");
        AdPayCallback.Instance.handleResult ("");
        Assert.False (called);
    }
}
