// Stand-in for the mobile ads SDK's API types (GoogleMobileAds.Api) that the interfaces in
// src/GoogleMobileAds/Common name; no member of them is used.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
