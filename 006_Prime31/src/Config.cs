/// <summary>
/// Holds the app's fixed settings as public static strings: the app name, keys, support contacts,
/// store and review addresses, and social links. REVIEW_IOS and AppStoreUrl are built from iTunesId
/// when the class first initializes.
/// </summary>
public static class Config {
    public static string APP_KEY = "Theme Park";
    public static string FLURRY_API_KEY_IOS = "YOUR_FLURRY_API_KEY_IOS";
    public static string FLURRY_API_KEY_ANDROID = "YOUR_FLURRY_API_KEY_ANDROID";

    public static string SERVER_URL = "http://themepark.games.example/";
    public static string MORE_GAMES_URL = "http://common.games.example/";

    public static string SUPPORT_EMAIL = "support@games.example";
    public static string SUPPORT_EMAIL_DESKTOP = "http://support@games.example";
    public static string iTunesId = "YOUR_ITUNES_APP_ID";

    /// <summary>
    /// Static initializers run in textual order, so iTunesId must stay declared above this line and
    /// AppStoreUrl. Both copies are taken once, so assigning iTunesId at runtime does not change
    /// them.
    /// </summary>
    public static string REVIEW_IOS = iTunesId;
    public static string REVIEW_ANDROID = "https://play.google.com/store/apps/details?id=com.example.themepark";
    public static string REVIEW_WINDOWS = "http://www.games.example/p/support.html";
    public static string REVIEW_MAC = "https://itunes.apple.com/us/app/example-app/idYOUR_MAC_APP_ID?ls=1&mt=12";

    public static string AppStoreUrl = "https://itunes.apple.com/app/id" + iTunesId;
    public static string FaceboolUrl = "https://www.facebook.com/examplegames";
    public static string TwitterUrl = "https://twitter.com/examplegames";
    public static string Youtube = "http://www.youtube.com/user/ExampleGames";
    public static string Website = "http://www.games.example/";

    public static string UrbanAirAppKey = "YOUR_URBAN_AIRSHIP_APP_KEY";
    public static string UrbanAirAppSecretKey = "YOUR_URBAN_AIRSHIP_APP_SECRET";
}
