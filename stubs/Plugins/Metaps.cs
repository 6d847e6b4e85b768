// Stand-in for the Metaps offer-wall plugin (Android): no offer wall here, so launching it
// shows nothing and no points or errors are ever reported.
using System;

public static class MetapsPluginAndroid
{
    public class Offer
    {
        public string AppName { get; set; }
    }

    public static event Action<int, Offer> retrievePoints;
    public static event Action<Offer> finalizeOfferOnError;

    public static bool Initialized { get; private set; }

    public static int SdkModeTest()
    {
        return 1;
    }

    public static void Initialize(string applicationId, bool test, int sdkMode)
    {
        Initialized = true;
    }

    public static void LaunchOfferWall(string scenario, string endUserId)
    {
    }

    // Keeps the events referenced; the stand-in never raises them.
    internal static void Clear()
    {
        retrievePoints = null;
        finalizeOfferOnError = null;
    }
}
