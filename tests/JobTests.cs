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
}
