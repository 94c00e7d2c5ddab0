// One short test a job of ../shared/JOBS.md, each through the start's loading and typed commands.
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void J1_StartUpAndIntro()
	{
		Play.Start();
		Play.Do("frames 400");
		string log = Play.Log;
		Assert.Contains("HAVE NO SAVE FILE", log);
		Assert.Contains("Connect : http://127.0.0.1:9/DigHero", log);
		Assert.Contains("[social] Player signed in", log);
		Assert.Contains("[analytics] screen Logo", log);
		Assert.Contains("[igaw] firstTimeExperience Install", log);
		Assert.Contains("[igaw] setTargetingData TurnOn = 1", log);
		Assert.True(log.IndexOf("banner YOUR_ANDROID_ADMOB_SMALL_ID loaded") < log.IndexOf("banner YOUR_ANDROID_ADMOB_SMALL_ID hidden"));
		Assert.Contains("[audio] play bgm on bgm", log);
		Assert.Equal(1, DEF.gTurn_On_Count);
		Assert.False(Play.Active("UI Root/screen_intro/logo"));
		foreach (string icon in new[] { "icon_shop", "icon_gatcha", "icon_moregame", "icon_share" })
			Assert.Equal(-80, Play.Get<UISprite>("UI Root/screen_intro/" + icon).leftAnchor.absolute);
		foreach (string icon in new[] { "icon_ranking", "icon_achieve", "icon_setting", "icon_rate" })
		{
			Assert.Equal(10, Play.Get<UISprite>("UI Root/screen_intro/" + icon).leftAnchor.absolute);
			Assert.Equal(1f, Play.Get<UISprite>("UI Root/screen_intro/" + icon).alpha);
		}
	}

	[Fact]
	public void J2_PlayARound()
	{
		Play.ToIntro();
		Play.ToRound();
		Assert.True(Play.Active("UI Root/screen_game/game"));
		Assert.Equal(1, DEF.gPlay_Count);
		Transform hero = Play.Get<UISprite>("UI Root/screen_game/game/hero").transform;
		float x = hero.localPosition.x;
		Play.Do("frames 10");
		Assert.True(hero.localPosition.x > x);
		Play.Do("send UI Root/screen_game OnClick_Turn", "frames 12");
		Assert.Equal(-1f, hero.localScale.x);
		x = hero.localPosition.x;
		Play.Do("frames 5");
		Assert.True(hero.localPosition.x < x);
		Play.UntilResult();
		Assert.Contains("[audio] play retro-game-small-explosion-3", Play.Log);
		Assert.True(DEF.GetScore() > 0);
		Assert.Equal(DEF.GetScore(), DEF.gBestScore);
	}

	[Fact]
	public void J3_ContinueAfterAHit()
	{
		Play.ToIntro();
		Play.ToRound();
		for (int i = 0; i < 3000 && !Play.Active("UI Root/screen_game/game/retry"); i++) Play.Do("frames 1");
		int score = DEF.GetScore();
		Play.Do("send UI Root/screen_game OnClick_Retry", "frames 100");
		Assert.Contains("[unityads] video rewardedVideoZone played to its end", Play.Log);
		Assert.False(Play.Active("UI Root/screen_result"));
		Assert.Equal(score, DEF.GetScore());
		Play.UntilResult();
		Assert.False(Play.Active("UI Root/screen_game/game/retry"));
		Assert.True(DEF.GetScore() >= score);
	}

	[Fact]
	public void J4_ResultScreen()
	{
		string data = Play.Folder();
		Play.ToIntro(data);
		DEF.gPlay_Count = 3;
		DEF.SetScoreLevel(60);
		Play.ToRound();
		Play.UntilResult();
		int score = DEF.GetScore();
		Assert.True(score > 100);
		Assert.Equal("big_num_" + score % 10, Play.Get<UISprite>("UI Root/screen_result/pop/now/num_1").spriteName);
		Assert.Contains("[social] score " + score + " on YOUR_ANDROID_LEADERBOARD_ID", Play.Log);
		Play.Do("frames 300");
		Assert.True(DEF.GetLevel() >= 1);
		Assert.Contains("[social] achievement YOUR_MISSION_3_ACHIEVEMENT_ID 100%", Play.Log);
		Assert.Contains("[analytics] screen Grade Up", Play.Log);
		int coins = DEF.GetCoin();
		Play.Do("send UI Root/screen_result OnClick_UnityAD", "frames 150");
		Assert.Equal(coins + 200, DEF.GetCoin());
		Play.Do("send UI Root/screen_result OnClick_Upgrade");
		Assert.True(Play.Active("UI Root/screen_upgrade"));
		Play.Do("send UI Root/screen_upgrade OnClick_Close", "key escape", "frames 10");
		Assert.True(Play.Active("UI Root/screen_intro"));
		Assert.False(Play.Active("UI Root/screen_result"));
		Play.Start(data);
		Assert.Equal(score, DEF.gBestScore);
	}
}
