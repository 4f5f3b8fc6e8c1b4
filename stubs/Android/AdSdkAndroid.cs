// Stand-in for the Android side of the ad SDK and of the Unity player (not the SDK itself): the
// Java classes that AdSDK reaches through AndroidJavaClass. There is no ad service: each call is
// logged, and a video answers that there is no ad to show.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static object currentActivity = "Activity";
    }
}

namespace com.brirevio.ad
{
    public class ADManager
    {
        static readonly ADManager instance = new ADManager();

        public static ADManager getInstance()
        {
            return instance;
        }

        public void instl(object activity)
        {
            Debug.Log("ADManager.instl");
        }

        public void videoforUnity(object activity, string callbackObjectName)
        {
            Debug.Log("ADManager.videoforUnity " + callbackObjectName);
            Engine.UnitySendMessage(callbackObjectName, "ADpayResult", "{\"result\":false,\"failReason\":\"no ad to show\"}");
        }

        public void onPause(object activity)
        {
            Debug.Log("ADManager.onPause");
        }

        public void onResume(object activity)
        {
            Debug.Log("ADManager.onResume");
        }

        public void ondestroy(object activity)
        {
            Debug.Log("ADManager.ondestroy");
        }
    }
}
