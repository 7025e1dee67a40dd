using System;
using System.Collections.Generic;
using System.Linq;
using Engine;

public class PlatformConstants {
	/// <summary>
	/// The platform configs.
	/// </summary>
	private static List<object> PlatformConfigs = new List<object>();

	/// <summary>
	/// All persistence methods that can be used to produce primary/backup
	/// saves of user data.
	/// </summary>
	public static IPersistence[] Persistence = new IPersistence[] {
		new LocalFilePersistence()
	};

	/// <summary>
	/// A list of retention incentives.
	/// </summary>
	public static List<Incentive> RetentionIncentives = new List<Incentive> {
		new RetentionIncentive().Init(1, 25000, 11000),
		new RetentionIncentive().Init(2, 25000, 12000),
		new RetentionIncentive().Init(3, 25000, 13000),
		new RetentionIncentive().Init(5, 25000, 14000),
		new RetentionIncentive().Init(7, 25000, 15000)
	};

	/// <summary>
	/// Noon incentive.
	/// </summary>
	public static Incentive AfterNoonIncentive = new NoonIncentive().Init(10000);

	/// <summary>
	/// Facebook application identifier.
	/// </summary>
	public static string FACEBOOK_APP_ID = string.Empty;

	public static string FACEBOOK_STAGING_APP_ID = "FACEBOOK_STAGING_APP_ID";


	/// <summary>
	/// Facebook publish URL to present after successfully announcing via facebook
	/// </summary>
	public static string FACEBOOK_LIKE_URL = string.Empty;

	/// <summary>
	/// The app prefix.
	/// </summary>
	public static string APP_PREFIX = "wc";

	/// <summary>
	/// The link scheme.
	/// </summary>
	public static string LINK_SCHEME = "wildcasino";

	/// <summary>
	/// The version of the game
	/// </summary>
	public static string GAME_VERSION = "1.0.0";
	/// <summary>
	/// The stats version of the game
	/// </summary>
	public static string STATS_GAME_VERSION = "1.0.0";

	/// <summary>
	/// The S3 asset base.
	/// </summary>
	public static string S3_BASE = "https://s3-us-west-1.amazonaws.com/elririx/WildCasino";

	/// <summary>
	/// The support email address.
	/// </summary>
	public static string SUPPORT_EMAIL = "WildCasinoSupport@elririx.com";

	public static string SUPPORT_FAQ = "https://dalbeto.zendesk.com/hc/en-us";

	/// <summary>
	/// Names of leaderboards
	/// </summary>
	public static string HIGHEST_WIN_LEADERBOARD_NAME = "WCHighestWinLeaderboard";

	/// <summary>
	/// Package names and pricing.
	/// </summary>
	public static List<PurchasePackage> PurchasePackages = new List<PurchasePackage> {
		new PurchasePackage(APP_PREFIX + "_credits_8000000_9999",		2000000,	8000000,	300, 9999, 0),
		new PurchasePackage(APP_PREFIX + "_credits_2500000_4999",		1000000,	2500000,	150, 4999, 1),
		new PurchasePackage(APP_PREFIX + "_credits_900000_1999",		400000,		900000,		125, 1999, 2),
		new PurchasePackage(APP_PREFIX + "_credits_300000_999",			200000,		300000,		50, 999, 3),
		new PurchasePackage(APP_PREFIX + "_credits_130000_499",			100000,		130000,		30, 499, 4),
		new PurchasePackage(APP_PREFIX + "_credits_40000_199",			40000,		40000,		0, 199, 5)
	};
	//Price drop packages
	public static List<PurchasePackage> OOCv2Packages = new List<PurchasePackage> {
		new PurchasePackage(APP_PREFIX + "_credits_300000_999",			200000,		300000,		50, 999, 3),
		new PurchasePackage(APP_PREFIX + "_credits_130000_499",			100000,		130000,		30, 499, 4)
	};



	/// <summary>
	/// Returns the product names of all purchase packages.
	/// </summary>
	public static string[] GetPackageNames() {
		return PurchasePackages.Select(p => p.ProductName).ToArray();
	}


	/// <summary>
	/// The starting credit amount.
	/// </summary>
	public static double StartingCredits = 25000;

	public static ConfigType GetConfig<ConfigType>() where ConfigType : class {
		if(PlatformConfigs == null) {
			return null;
		}
		
		Type t = typeof(ConfigType);
		// Exact runtime type match, so lookup by AdConfig returns null.
		return PlatformConfigs.FirstOrDefault((config) => config.GetType() == t) as ConfigType;
	} 

	/// <summary>
	/// Fills the config list once, before first use of this class.
	/// </summary>
	static PlatformConstants() {

		PlatformConfigs.Add(new FlurryConfig("FLURRY_KEY", "FLURRY_SANDBOX_KEY"));
		PlatformConfigs.Add(new AdjustConfig("ADJUST_TOKEN"));
		PlatformConfigs.Add(new AmplitudeConfig("AMPLITUDE_KEY", "AMPLITUDE_SANDBOX_KEY"));
		PlatformConfigs.Add(new ParseConfig("PARSE_APPLICATION_KEY", "PARSE_DOTNET_KEY"));
		PlatformConfigs.Add(new BugsnagConfig("BUGSNAG_KEY", global::Bugsnag.LogSeverity.Error));
		PlatformConfigs.Add(new ChartboostConfig("CHARTBOOST_APP_ID", "CHARTBOOST_APP_SIGNATURE"));
		PlatformConfigs.Add(new GooglePaymentConfig("GOOGLE_PLAY_LICENSE_KEY"));
		PlatformConfigs.Add(new RateAppConfig("market://details?id=com.ElriRix.WildCasino"));
		PlatformConfigs.Add(new ApplovinConfig());
		PlatformConfigs.Add(new FacebookGiftConfig {
			Gifts = new List<OpenGraphGift>
			{
				new OpenGraphGift {
					ObjectId = string.Empty,
					Title = "Send Credits to your friends",
					Message = "Gift free credits to your friends",
					Data = "{\"type\":\"credits\"}"
				}
			}
		});
	}
	
}
