// Stand-in for the Ralbenor SDK's native side, the Java class com.weltator.ralbenorplugin.Caller
// that RalbenorPlugin calls through AndroidJavaClass: a sign-in service with this machine's one
// account. Login signs that account in (made at the first login) and answers as the native side
// does, with a message to the RalbenorPlugin object's FinishAuth (empty: signed in). The account's
// access token is kept in AccountFile, one file for every data folder of the machine, so a second
// device signs in to the same account. The NG-word check has no service here: the host gives its
// answer as the native side's message would (RalbenorPlugin.ReceiveCheckText).
namespace com.weltator.ralbenorplugin
{
    using System;
    using System.IO;
    using android.app;
    using UnityEngine;

    public static class Caller
    {
        // The host may point it elsewhere (tests).
        public static string AccountFile = Path.Combine(Path.GetTempPath(), "RalbenorAccount.txt");

        public static void loginRalbenor(string activityName, Activity activity, string option)
        {
            if (!File.Exists(AccountFile))
            {
                File.WriteAllText(AccountFile, Guid.NewGuid().ToString("N"));
            }
            GameObject.Find("RalbenorPlugin").SendMessage("FinishAuth", string.Empty);
        }

        public static string getRalbenorAccessToken()
        {
            return File.ReadAllText(AccountFile);
        }

        // The SDK's own account page: there is none to open here.
        public static void showDashboard(string activityName, Activity activity)
        {
            Debug.Log("Ralbenor dashboard");
        }

        public static void requestRalbenorCheckText(string activityName, Activity activity, string functionKey, string text)
        {
        }
    }
}
