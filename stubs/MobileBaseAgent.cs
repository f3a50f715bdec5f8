// Stand-in for the carrier SDK's base agent: the carrier's music switch, which is on.
public static class MobileBaseAgent
{
    public static int musicEnable = 1;
}
