/*
 * Declares the native ad formats; only custom template ads exist.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
