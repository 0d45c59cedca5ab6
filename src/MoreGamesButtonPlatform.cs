/*
 * Opens the store page that matches the app's billing platform, after logging the click to
 * analytics.
 */
using UnityEngine;

public class MoreGamesButtonPlatform : MonoBehaviour
{
    public string GooglePlayUrl = "https://play.google.com/store/apps/developer?id=Calnenia";
    public string AmazonUrl = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calnenia&node=2350149011";
    public string iTunesUrl = "https://itunes.apple.com/us/artist/calnenia/id849691959";

    private void Start()
    {
    }

    private void OnClick()
    {
        // Clicks are ignored while the component is disabled.
        if (!enabled)
        {
            return;
        }
        // The platform name is sent as both the second and the third value of the event.
        CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ClickMoreGamesButtonPlatform",
            Unibiller.BillingPlatform.ToString(), Unibiller.BillingPlatform.ToString());
	    // Any other platform also opens iTunes.
	    switch (Unibiller.BillingPlatform)
        {
            // Each supported platform opens its own URL field, so the links can be set in the
            // inspector.
            case BillingPlatform.GooglePlay:
                UtilParking.OpenURL(GooglePlayUrl);
                break;
            case BillingPlatform.AmazonAppstore:
                UtilParking.OpenURL(AmazonUrl);
                break;
            case BillingPlatform.AppleAppStore:
                UtilParking.OpenURL(iTunesUrl);
                break;
            default:
                UtilParking.OpenURL(iTunesUrl);
                break;
        }
    }
}
