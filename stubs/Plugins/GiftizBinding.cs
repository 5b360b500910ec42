// Stand-in for the Giftiz rewards plugin binding.
public static class GiftizBinding
{
    public static void missionComplete()
    {
        UnityEngine.StandIn.Player.Print("giftiz mission complete");
    }
}
