// Stand-in for the billing service: only the platform that the build bills through.
public enum BillingPlatform
{
    GooglePlay = 0,
    AmazonAppstore = 1,
    AppleAppStore = 3
}

public static class Unibiller
{
    public static BillingPlatform BillingPlatform;
}
