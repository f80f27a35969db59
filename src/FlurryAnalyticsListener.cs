/*
 * On Awake, passes this object and a shared static flag to the Flurry agent, then requests the
 * analytics instance.
 */
using UnityEngine;

public class FlurryAnalyticsListener : MonoBehaviour 
{
    private static bool _instanceFound = false;
    
    private void Awake()
    {
        FlurryAnalyticsAgent.RetainGameObject(ref _instanceFound, gameObject);
        FlurryAnalytics.Instance();
    }
}
