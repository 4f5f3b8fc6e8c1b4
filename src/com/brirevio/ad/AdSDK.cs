using UnityEngine;
using UnityEngine.UI;
namespace com.brirevio.ad
{
    public class AdSDK : MonoBehaviour
    {
        public const string version = "1.5";
        private static AdSDK instance;
        public static AdSDK getInstance()
        {
            if (!instance)
            {
                GameObject adSdkObject = new GameObject("AdSDK");
                DontDestroyOnLoad(adSdkObject);
                instance = adSdkObject.AddComponent<AdSDK>();
            }
            return instance;
        }
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                instance.onPause();
            }
            else
            {
                instance.onResume();
            }
        }

        //自定义方法
        void onPause()
        {
            AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject adManager = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance");
            adManager.Call("onPause", activity);
            adManager.Dispose();
            activity.Dispose();
            jcPlayer.Dispose();
        }
        //自定义方法
        void onResume()
        {
            AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject adManager = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance");
            adManager.Call("onResume", activity);
            adManager.Dispose();
            activity.Dispose();
            jcPlayer.Dispose();
        }


        void OnApplicationQuit()
        {
            Debug.Log("onApplicationQuit");
        }

        void OnDestroy()
        {
            Debug.Log("ondestroy");
            AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject adManager = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance");
            adManager.Call("ondestroy", activity);
        }
        public void instl()
        {
#if UNITY_ANDROID
			if (Application.platform == RuntimePlatform.Android) 
			{
				using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject activity = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using (AndroidJavaObject adManager = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							adManager.Call("instl", activity);
						}
					}
				}
			}
#endif
        }
        public void video(string callbackObjectName)
        {
#if UNITY_ANDROID
			if (Application.platform == RuntimePlatform.Android) 
			{
				using (AndroidJavaClass jcPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				{
					using (AndroidJavaObject activity = jcPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
					{
						using (AndroidJavaObject adManager = new AndroidJavaClass("com.brirevio.ad.ADManager").CallStatic<AndroidJavaObject>("getInstance"))
						{
							adManager.Call("videoforUnity", activity,callbackObjectName);
							Debug.Log("video  start");
						}
					}
				}
			}
#endif
        }
    }
}
