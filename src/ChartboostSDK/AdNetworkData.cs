using UnityEngine;

public enum AdNetworkQueueType
{
    /// <summary>
    /// Starts at 1, so Priority is 2 and 0 is not a named member.
    /// </summary>
    RoundRobin = 1, //after single ad queue change the medation queue to next
    Priority, //for full one ad net work in all queue calls then cosnider other next in order
}

public enum AdNetworkTypeBanner {   
    /// <summary>
    /// Explicit values; keep them if they are stored or passed as ints.
    /// </summary>
    ADMOBBANNER = 28,  

};
public enum NativeAds
{
	ADMOBNATIVEAD= 27,
};
public enum Platform
{ 
    /// <summary>
    /// Values run 41–43; 0 is not a named member.
    /// </summary>
    Google = 41,//ADMOB
    Apple = 42,  //ADMOB or Iads
    Amazon = 43 //AmazonIaP else ADMOB
};

//For admob banner sizes
public enum AdmobBannerSize
{
    /// <summary>
    /// Starts at 1, so default(AdmobBannerSize) is not a named size.
    /// </summary>
    Banner = 1,                        //320x50
    MediumRectangle = 2,
    IABBanner = 3,
    Leaderboard = 4,
    SmartBanner =5
}

// chartboost enum for events
namespace ChartboostSDK 
{
    /// Used in **CBError**. Indicates the type of error encountered while
    /// clicking on an advertisement.
    public enum CBClickError 
	{
		/// Indicates that the url is either nil or is not in a proper format.
		UriInvalid,

		/// Indicates that the url for the app store cannot be found.
		/// This is an iOS only error.
		UriUnrecognized,

		/// Indicates that an age gate failure occured. 
		AgeGateFailure,

		/// Indicates an internal error has occured.
		Internal
	};

	//so that dev can enter level info into the
    //sendAchievementinfo  call through this enum.
    ///chartboost requires the above details , thats' why to precisley convey
    ///what to send in levelType

	public enum CBLevelType 
	{
		/// <summary>
		/// Starts at 1; 0 matches no level type.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	};

	/// Passed in to CBUIInterface.setStatusBarBehavior() to control appearance of the
	/// status bar when the SDK displays a view.
	public enum CBStatusBarBehavior
	{
		///The status bar appears and does not change its appearance from when the app is in use.
		Ignore,

		///In iOS 4.X, this is the same as Respect; the SDK does not change its appearance.
		///In iOS 5.0 and higher, this is the same as Ignore; the SDK does not change its appearance
		///(status bar is only controlled view by view controller). 
		RespectButtons,

		///The app respects the user's "Stretch to fill screen" and "Show black bars" choice and changes 
		///its controls accordingly.
		Respect
	};

}


//google anlytics
public enum Analytics
{
	/// <summary>
	/// Zero is NoAnalytics, so an unset Analytics value means none.
	/// </summary>
	NoAnalytics = 0,
	Google = 16,
	Flurry = 17

};
public enum CAAnalytics
{
    /// <summary>
    /// Starts at 1, so default(CAAnalytics) names no provider.
    /// </summary>
    FireBaseAnalytics = 1,
    GoogleAnalytics=2,
    FlurryAnalytics=3
};

public enum ItemEffect
{
	/// <summary>
	/// Pulsing is 0 and is therefore the default effect.
	/// </summary>
	Pulsing = 0,
	Fade,
	None
};
