// The host's part: a game takes the plug-in at its start, uses it, and runs frames as Unity's player loop would.
using UnityEngine;

Adunion4Unity ad = Adunion4Unity.Instance;
ad.ShowBanner ("bottom");
ad.ShowFullScreenAd ("1");

AdVedioCallBack.Instance.gold = 100;
AdVedioCallBack.Instance.cash = 10;
ad.ShowVideoIcon ();
// This spot is inside the video icon, so the video plays and the reward is stored.
PlayerLoop.RunFrame (new Touch { phase = TouchPhase.Began, position = new Vector2 (100, 150) });
Debug.Log ("+++ Gold: " + PlayerPrefs.GetInt ("Gold", 0) + " Cash: " + PlayerPrefs.GetInt ("Cash", 0));

AdPayCallback.Instance.SetCallback (sku => Debug.Log ("+++ bought " + sku));
ad.Pay ("ft_zas_g_2");

float end = Time.realtimeSinceStartup + 0.5f;
ad.LevelAd ("shop");
// Frames must keep running, or the delayed level ad never steps and never shows.
while (Time.realtimeSinceStartup < end) {
    PlayerLoop.RunFrame ();
}
ad.ExitGame ();
