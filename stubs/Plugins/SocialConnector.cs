// Stand-in for the SocialConnector plugin (native share sheet / posting to Twitter, Facebook,
// LINE): there is no share sheet here; the last post or share is kept so a caller can see it.
public static class SocialConnector
{
    public enum ServiceType
    {
        Twitter,
        Facebook,
        Line
    }

    public static string LastMessage { get; private set; }

    public static void PostMessage(ServiceType service, string message)
    {
        LastMessage = message;
    }

    public static void Share(string text, string url, string textureUrl)
    {
        LastMessage = text;
    }
}
