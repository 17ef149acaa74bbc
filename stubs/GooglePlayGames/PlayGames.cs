// Stand-in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): a plain
// sign-in service with no server. Authenticate signs in a local player when the device is
// online and fails when it is offline, as the service would.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        internal bool authenticated;
        // No ID token is requested in the configuration, so the service has none to give.
        public string GetIdToken() => "";
    }

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        public static bool DebugLogEnabled;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

        public static PlayGamesPlatform Activate()
        {
            Instance ??= new PlayGamesPlatform();
            Social.localUser = Instance.user;
            return Instance;
        }

        public bool IsAuthenticated() => user.authenticated;

        public void Authenticate(Action<bool> callback)
        {
            user.authenticated = Application.internetReachability != NetworkReachability.NotReachable;
            callback(user.authenticated);
        }

        public void SignOut() { user.authenticated = false; }
    }
}
