// Stand-ins for the Java side of the game's Android build: Unity's Android player, the ad SDK and the billing SDK.
// Each is named by its Java full name, so that AndroidJavaClass finds it.
using System.Collections.Generic;
using com.unity3d.player;
using UnityEngine;

namespace com.unity3d.player {
    // Stand-in for Unity's Android player class.
    public static class UnityPlayer {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject ();

        /// <summary>
        /// The message is delivered at once, inside the caller's call; Unity's Android player
        /// queues it for the main thread.
        /// </summary>
        public static void UnitySendMessage (string gameObjectName, string methodName, string message) {
            GameObject.Find (gameObjectName).SendMessage (methodName, message);
        }
    }
}

namespace com.oldsdkcallsep {
    // Stand-in for the ad SDK: it prints what it would show and keeps it in shown.
    public static class UnityCallOldSep {
        public static string handler;
        public static List<string> shown = new List<string> ();
        private static int[] icon;

        private static void Show (string what) {
            Debug.Log ("+++ ad SDK shows " + what);
            shown.Add (what);
        }

        public static void init (AndroidJavaObject activity) {
        }

        public static void setHandleName (AndroidJavaObject activity, string name) {
            handler = name;
        }

        public static void showFullAd (AndroidJavaObject activity, string type) {
            Show ("full-screen ad " + type);
        }

        // The video is always watched to its end.
        public static void showVideo (AndroidJavaObject activity, string type) {
            Show ("video " + type);
            UnityPlayer.UnitySendMessage (handler, "handleResult", "1");
        }

        public static void showExitDialog (AndroidJavaObject activity, string msg) {
            Show ("exit dialog " + msg);
        }

        public static void showAlertDialog (string msg) {
            Show ("alert " + msg);
        }

        public static void showVideoIcon (string imgName, string position, int x, int y, int w, int h, bool animation) {
            icon = new int[] { x, y, w, h };
        }

        public static void hiddenVideoIcon () {
            icon = null;
        }

        public static bool checkVideoIconClick (float x, float y) {
            return icon != null && x >= icon[0] && x < icon[0] + icon[2] && y >= icon[1] && y < icon[1] + icon[3];
        }
    }
}

namespace paycom.paysepold {
    // Stand-in for the billing SDK: it answers unpaid; only a test's own call sets paidByTest.
    public static class PayCallOldSep {
        public static string handler;
        public static bool paidByTest;

        public static void onCreate (AndroidJavaObject activity) {
        }

        public static void setHandleName (string name) {
            handler = name;
        }

        public static void doCharge (int payid) {
            doCharge (payid, "");
        }

        public static void doCharge (int payid, string payStr) {
            UnityPlayer.UnitySendMessage (handler, "handleResult", (paidByTest ? "1," : "0,") + payid + "," + payStr);
        }
    }
}
