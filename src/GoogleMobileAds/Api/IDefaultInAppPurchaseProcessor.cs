namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The In-App Purchase data context which is sent through the mediation adapter.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the purchase for default in-app-purchases.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Validate the SKU or Product ID with the Intent ID.
        /// Return false to reject the purchase.
        /// </summary>
        /// <param name="sku">
        /// A <c>string</c> value.
        /// </param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Your Android Application Public Key. This only needs to
        /// be specified in AdMob for the in-app billing
        /// buy action to work.
        ///
        /// Use of this public key is not required.
        /// </summary>
        string AndroidPublicKey
        {
            // Only a getter is declared, so the key cannot be set through this interface.
            // Implementers decide where the value comes from.
            get;
        }
    }
}
