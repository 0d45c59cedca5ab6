// Stand-in for the analytics service: each event is logged.
using UnityEngine;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager>
{
    public void SendEventHit(string category, string action, string label)
    {
        Debug.Log("Analytics: " + category + " / " + action + " / " + label);
    }
}
