// Stand-in for the Google Play Games plug-in (GooglePlayGames, GooglePlayGames.BasicApi). No
// service is asked: activated, it becomes the Social platform and keeps the player, scores and
// achievements on this machine as the engine stand-in's Local platform does.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
		{
			Instance = new PlayGamesPlatform();
			Debug.Log("[gpgs] initialized");
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			Debug.Log("[gpgs] activated");
			return Instance;
		}

		public bool IsAuthenticated() { return localUser.authenticated; }

		public new void SignOut() { base.SignOut(); }
	}
}
