// Stand-in for the AdBuddiz ads plugin binding.
public static class AdBuddizBinding
{
    public enum ABLogLevel
    {
        Info
    }

    static string androidPublisherKey;
    static string iosPublisherKey;
    static ABLogLevel logLevel;

    public static void SetAndroidPublisherKey(string key)
    {
        androidPublisherKey = key;
    }

    public static void SetIOSPublisherKey(string key)
    {
        iosPublisherKey = key;
    }

    public static void SetLogLevel(ABLogLevel level)
    {
        logLevel = level;
    }

    public static void CacheAds()
    {
    }

    /// <summary>
    /// Unlike the real plugin, this only prints a line, and no ad is fetched or shown.
    /// </summary>
    public static void ShowAd()
    {
        UnityEngine.StandIn.Player.Print("ad shown");
    }
}
