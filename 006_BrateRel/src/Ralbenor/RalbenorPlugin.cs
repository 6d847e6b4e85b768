using UnityEngine;
using System;
using System.Runtime.InteropServices;

namespace Ralbenor
{
    public class RalbenorPlugin : MonoBehaviour
    {
        private static Action<bool> OnFinishedLogin;
        private static Action<int> OnReceivedIsEnabledAccessToken;
        private static Action<RalbenorResult<RalbenorUserProfile>> OnReceivedUserProfile;
        private static Action<RalbenorResult<RalbenorAvator>> OnReceivedAvator;
        private static Action<int> OnReceivedCheckText;
        private static Action<string> OnReceivedSerial;
        private static Action<int> OnReceivedUseSerial;
        private static Action<int> OnReceivedIsUsedSerial;
        private static Action<int> OnReceivedRegistChat;

		private static RalbenorPlugin _Instance;
        public static RalbenorPlugin Instance
        {
            get
            {
                if (_Instance == null) {
					 _Instance = (RalbenorPlugin) FindObjectOfType(typeof(RalbenorPlugin));
				}
                return _Instance;
            }
        }

		void Awake()
		{
			CheckInstance();
		}

        protected bool CheckInstance()
        {
            if (_Instance == null)
            {
                _Instance = this;
                return true;
            }
            else if (Instance == this)
                return true;
            Destroy(this);
            return false;
        }

        [DllImport("RalbenorPlugin")]
        private static extern int isLoginedRalbenor();

        public static bool isLogined()
        {
            bool isLogined = true;

            #if UNITY_ANDROID
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            isLogined = receiver.CallStatic<int>("isLoginedRalbenor") == 0 ? false : true;

            #elif UNITY_IOS

			#endif
            return isLogined;
        }
        [DllImport("RalbenorPlugin")]
        private static extern void loginRalbenor(string option);

        public static void Login(Action<bool> callback, string option = null)
        {
            OnFinishedLogin = callback;
            if (option == null)	option = String.Empty;

            #if UNITY_ANDROID
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            receiver.CallStatic("loginRalbenor", "com.weltator.ralbenorplugin.MainActivity", currentActivity, option);

            #elif UNITY_IOS
			#endif
        }
        [DllImport("RalbenorPlugin")]
        private static extern string getRalbenorAccessToken();

        public static string GetToken()
        {
            string accessToken = null;

            #if UNITY_ANDROID
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            accessToken = receiver.CallStatic<string>("getRalbenorAccessToken");

            #elif UNITY_IOS

			#endif
            return accessToken;
        }

        [DllImport("RalbenorPlugin")]
        private static extern void requestIsEnabledRalbenorAccessToken();

        public static void RequestIsEnabledToken(Action<int> callback)
        {
            OnReceivedIsEnabledAccessToken = callback;

            #if UNITY_ANDROID
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            receiver.CallStatic("requestIsEnabledRalbenorAccessToken");

            #elif UNITY_IOS

			#endif
        }

        [DllImport("RalbenorPlugin")]
        private static extern void removeRalbenorAccessToken();

        public static void RemoveToken()
        {
            #if UNITY_ANDROID
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            receiver.CallStatic("removeRalbenorAccessToken");

            #elif UNITY_IOS
			#endif
        }

        public void FinishAuth(string result)
        {
            if (OnFinishedLogin != null) OnFinishedLogin.Invoke(string.IsNullOrEmpty(result));
        }

        public void ReceiveIsEnabledToken(string result)
        {
            if (OnReceivedIsEnabledAccessToken == null) return;

			int resultCode = -1;
			int.TryParse(result, out resultCode);
			OnReceivedIsEnabledAccessToken.Invoke(resultCode);
        }

        [DllImport("RalbenorPlugin")]
        private static extern void requestGetRalbenorMyProfile();

        public static void RequestGetMyProfile(Action<RalbenorResult<RalbenorUserProfile>> callback)
        {
            OnReceivedUserProfile = callback;

            #if UNITY_ANDROID
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            receiver.CallStatic("requestGetRalbenorMyProfile");

            #elif UNITY_IOS
			#endif
        }

        public void ReceiveUserProfile(string result)
        {
            if (OnReceivedUserProfile == null) return;
            OnReceivedUserProfile.Invoke(new RalbenorResult<RalbenorUserProfile>(result));
        }
        [DllImport("RalbenorPlugin")]
        private static extern void requestGetRalbenorMyAvator(int type, int size, bool optional);

        public static void RequestGetMyAvator(RalbenorAvatorType type, RalbenorAvatorSize size, bool optional, Action<RalbenorResult<RalbenorAvator>> callback)
        {
            OnReceivedAvator = callback;

            #if UNITY_ANDROID
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            receiver.CallStatic("requestGetRalbenorMyAvator", (int)type, (int)size, optional);

            #elif UNITY_IOS
			#endif
        }

        public void ReceiveAvator(string result)
        {
            if (OnReceivedAvator == null) return;
            OnReceivedAvator.Invoke(new RalbenorResult<RalbenorAvator>(result));
        }

        [DllImport("RalbenorPlugin")]
        private static extern void showRalbenorDashBoard();

        public static void ShowDashBoard()
        {
            #if UNITY_ANDROID
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            receiver.CallStatic("showDashboard", "com.weltator.ralbenorplugin.MainActivity", currentActivity);

            #elif UNITY_IOS
			#endif
        }

        public static void RequestIssueSerial(string campKey, Action<string> callback)
        {
            OnReceivedSerial = callback;
        }

        public static void RequestUseSerial(string campKey, string serial, Action<int> callback)
        {
            OnReceivedUseSerial = callback;
        }

        public static void RequestIsUsedSerial(string campKey, string serial, Action<int> callback)
        {
            OnReceivedIsUsedSerial = callback;
        }

        public static void SendSerial(string urlScheme, string campKey, string serial)
        {
        }


        [DllImport("RalbenorPlugin")]
        private static extern void requestRalbenorCheckText(string functionKey, string str);

        public static void RequestCheckText(string functionKey, string str, Action<int> callback)
        {
            Debug.Log("call RequestCheckText("+functionKey+","+str+")");
            OnReceivedCheckText = callback;

            #if UNITY_ANDROID
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass receiver = new AndroidJavaClass("com.weltator.ralbenorplugin.Caller");
            receiver.CallStatic("requestRalbenorCheckText", "com.weltator.ralbenorplugin.MainActivity", currentActivity, functionKey, str);

            #elif UNITY_IOS
            #endif
        }

        public void ReceiveCheckText(string result)
        {
            if (OnReceivedCheckText == null) return;
            int retVal = 0;
            int.TryParse(result, out retVal);
            OnReceivedCheckText.Invoke(retVal);
        }

        public static void ShowAd(string bannerTypeKey)
        {
        }

        public void ReceiveSerial(string result)
        {
            Debug.Log("[ReceiveSerial] result: " + result);
            if (OnReceivedSerial == null) return;
            OnReceivedSerial.Invoke(result);
        }

        public void ReceiveUseSerial(string result)
        {
            Debug.Log("[ReceiveUseSerial] result: " + result);
            if (OnReceivedUseSerial == null) return;
            OnReceivedUseSerial.Invoke(1);
        }

        public void ReceiveIsUsedSerial(string result)
        {
            Debug.Log("[ReceiveIsUsedSerial] result: " + result);
            if (OnReceivedIsUsedSerial == null) return;
            OnReceivedIsUsedSerial.Invoke(0);
        }

        public void ReceiveShowAd(string result)
        {
            Debug.Log("[ReceiveShowAd] result: " + result);
        }

        public static void RegistChat(Action<int> callback)
        {
            OnReceivedRegistChat = callback;

            #if UNITY_ANDROID
            #elif UNITY_IOS
            #endif
        }

        public static void ShowChat()
        {
            #if UNITY_ANDROID
            #elif UNITY_IOS
            #endif
        }

        public void ReceiveRegistChat(string result)
        {
            Debug.Log("[ReceiveRegistChat] result: " + result);
            if (OnReceivedRegistChat == null) return;

			int resultCode = 0;
			int.TryParse(result, out resultCode);
			if(resultCode >= 0) resultCode = resultCode==0 ? 1 : 0;
            OnReceivedRegistChat.Invoke(resultCode);
        }
    }
}
