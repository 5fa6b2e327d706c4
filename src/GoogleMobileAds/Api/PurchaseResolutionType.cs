using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enumeration of the different error codes returned by a <c>IAPHandler</c>.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is listed first, so it is the default value 0.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct,
    }
}
