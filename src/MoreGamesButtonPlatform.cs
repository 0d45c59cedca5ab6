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
        // NGUI still calls OnClick on a disabled component, so this guard is needed.
        if (!enabled)
        {
            return;
        }
        CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ClickMoreGamesButtonPlatform",
            Unibiller.BillingPlatform.ToString(), Unibiller.BillingPlatform.ToString());
	    // Compared by number: 0 Google Play, 1 Amazon, 3 iTunes; anything else also opens iTunes.
	    switch ((int)Unibiller.BillingPlatform)
        {
            case 0:
                UtilParking.OpenURL(GooglePlayUrl);
                break;
            case 1:
                UtilParking.OpenURL(AmazonUrl);
                break;
            case 3:
                UtilParking.OpenURL(iTunesUrl);
                break;
            default:
                UtilParking.OpenURL(iTunesUrl);
                break;
        }
    }
}
