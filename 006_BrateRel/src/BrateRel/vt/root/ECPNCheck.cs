namespace BrateRel.vt.root
{
    using System.Collections.Generic;
	using Telravel.Json.Parser;
    using UnityEngine;


    public class ECPNCheck
    {
		public static string mobleNowVersion = string.Empty;
		public static void getMobileVersion()
		{
			string appVersion = string.Empty;
#if UNITY_ANDROID && !UNITY_EDITOR
			appVersion = GetAppVersionUtils.GetAppVersionName_Android ();
#elif UNITY_IPHONE && !UNITY_EDITOR	
																appVersion = GetAppVersionUtils.GetAppVersionName_iOS ();					
#endif	
																			
			string[] splitVersion = appVersion.Split('.');
			if (splitVersion.Length >= 3)
			{
				appVersion = string.Format ("{0}.{1}.{2}", splitVersion [0], splitVersion [1], splitVersion [2]);
			}
			mobleNowVersion = appVersion;
        
			Debug.Log ("mobleNowVersion " + mobleNowVersion);
		}

        public static KeyValuePair<string, string>[] CheckRegistrationSetting()
        {
			getMobileVersion ();

            var ecpnMng = GameObject.Find("_Start/ECPNManager").GetComponent<ECPNManager>();

            string registrationId = ecpnMng.GetDevToken();
            string unityIdentifier = SystemInfo.deviceUniqueIdentifier.ToString();

            string saveRegistrationId = PlayerPrefsUtils.GetStringFromPlayerPrefs("RegistrationID", string.Empty);
            string saveUnityIdentifier = PlayerPrefsUtils.GetStringFromPlayerPrefs("UnityIdentifier", string.Empty);

            if (!string.IsNullOrEmpty(registrationId) && !string.IsNullOrEmpty(unityIdentifier))
            {
                if (string.IsNullOrEmpty(saveRegistrationId) || string.IsNullOrEmpty(saveUnityIdentifier)
                    || saveRegistrationId != registrationId || saveUnityIdentifier != unityIdentifier
                )
                {
                    PlayerPrefsUtils.SetStringToPlayerPrefs("RegistrationID", registrationId);
                    PlayerPrefsUtils.SetStringToPlayerPrefs("UnityIdentifier", unityIdentifier);
                }
                else
                {
                    registrationId = string.Empty;
                    unityIdentifier = string.Empty;
                }
            }
            else
            {
                registrationId = string.Empty;
                unityIdentifier = string.Empty;
            }
			
			
			var ret = new KeyValuePair<string, string>[2];

			ret[0] = new KeyValuePair<string, string>(
				"registrationId",
				registrationId);
			
			ret[1] = new KeyValuePair<string, string>(
				"unityIdentifier",
				unityIdentifier);

			return ret;
        }
    }

}
