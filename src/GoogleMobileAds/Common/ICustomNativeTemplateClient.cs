using UnityEngine;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Defines the client interface for handling a custom native template ad.
    internal interface ICustomNativeTemplateClient
    {
        // Gets the ID of the Native Template that was loaded as provided
        // by the network, e.g. 10063170.
        string GetTemplateId();

        // Gets the Native Template image corresponding to the key.
        byte[] GetImageByteArray(string key);

        // Gets a list of all available keys in the Native Template.
        List<string> GetAvailableAssetNames();

        // Gets the Native Template string value corresponding to the key.
        string GetText(string key);

        // Performs a click on the Native Template asset.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
