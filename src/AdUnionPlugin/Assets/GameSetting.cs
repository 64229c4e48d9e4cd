/*
 * A lazily created shared instance whose addGold and addCash log an amount and add it to the Gold
 * or Cash int in PlayerPrefs, counted from 0 when unset.
 */
using UnityEngine;

public class GameSetting {
    private static GameSetting mInstance;

    public static GameSetting GetInstance () {
        if (mInstance == null) {
            mInstance = new GameSetting ();
        }
        return mInstance;
    }

    public void addGold (int gold) {
        Debug.Log ("+++ GameSetting addGold: " + gold);
        PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold", 0) + gold);
    }

    public void addCash (int cash) {
        Debug.Log ("+++ GameSetting addCash: " + cash);
        PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash", 0) + cash);
    }
}
