// Stand-in for the Vuforia QCARRuntimeUtilities helper, answering as on a device.
public static class QCARRuntimeUtilities
{
    public static bool IsQCAREnabled()
    {
        return true;
    }
}
