// One short test a job of ../shared/JOBS.md, each through the start's loading and typed commands.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact drives the game through Play. Do runs typed commands in order and returns what they
/// printed. "frames N" steps N frames, and "send PATH METHOD [ARG]" calls a method on a scene
/// object. "key" and "gui" take effect on the next frame, so each one is followed by a frames step.
/// Facts that pass a Play.Folder path to ToIntro and later to Start check that state written to
/// that folder's prefs.txt comes back after a new start.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Starts with no saved data and runs 400 frames past the logo. It then checks the first-start
	/// log: no save file, one sign-in, the install and targeting reports, and the bgm playing.
	/// </summary>
	[Fact]
	public void J1_StartUpAndIntro()
	{
		Play.Start();
		Play.Do("frames 400");
		string log = Play.Log;
		Assert.Contains("HAVE NO SAVE FILE", log);
		Assert.Contains("Connect : http://127.0.0.1:9/", log);
		Assert.Contains("[social] Player signed in", log);
		Assert.Contains("[analytics] screen Logo", log);
		Assert.Contains("[igaw] firstTimeExperience Install", log);
		Assert.Contains("[igaw] setTargetingData TurnOn = 1", log);
		// IndexOf finds the first occurrence of each line, so this checks that the small banner's
		// first load is logged before its first hide.
		Assert.True(log.IndexOf("banner YOUR_ANDROID_ADMOB_SMALL_ID loaded") < log.IndexOf("banner YOUR_ANDROID_ADMOB_SMALL_ID hidden"));
		Assert.Contains("[audio] play bgm on bgm", log);
		// After one start on empty data the counter reads 1. J17 shows it still reads 1 after a
		// restart on a saved folder.
		Assert.Equal(1, DEF.gTurn_On_Count);
		Assert.False(Play.Active("UI Root/screen_intro/logo"));
		// After the intro animation the four left-hand icons end with their left anchor at -80.
		// The other four end at 10 and fully opaque.
		foreach (string icon in new[] { "icon_shop", "icon_gatcha", "icon_moregame", "icon_share" })
			Assert.Equal(-80, Play.Get<UISprite>("UI Root/screen_intro/" + icon).leftAnchor.absolute);
		foreach (string icon in new[] { "icon_ranking", "icon_achieve", "icon_setting", "icon_rate" })
		{
			Assert.Equal(10, Play.Get<UISprite>("UI Root/screen_intro/" + icon).leftAnchor.absolute);
			Assert.Equal(1f, Play.Get<UISprite>("UI Root/screen_intro/" + icon).alpha);
		}
		// A 1440 by 2560 screen has the same 9:16 shape as the 720 by 1280 default (1440/2560 =
		// 0.5625). Running DEF.INIT again with it must leave gPAD false.
		Screen.width = 1440;
		Screen.height = 2560;
		DEF.INIT();
		Assert.False(DEF.gPAD);
	}

	/// <summary>
	/// Plays one round from the intro. The hero moves right, a turn flips it to face and move left,
	/// and the round ends with an explosion and a positive score that is also the best.
	/// </summary>
	[Fact]
	public void J2_PlayARound()
	{
		Play.ToIntro();
		Play.ToRound();
		Assert.True(Play.Active("UI Root/screen_game/game"));
		// A round started from a fresh intro counts as the first play.
		Assert.Equal(1, DEF.gPlay_Count);
		Transform hero = Play.Get<UISprite>("UI Root/screen_game/game/hero").transform;
		float x = hero.localPosition.x;
		Play.Do("frames 10");
		Assert.True(hero.localPosition.x > x);
		// The 12 frames let the turn finish, so localScale.x reads -1, the mirrored hero.
		Play.Do("send UI Root/screen_game OnClick_Turn", "frames 12");
		Assert.Equal(-1f, hero.localScale.x);
		x = hero.localPosition.x;
		Play.Do("frames 5");
		Assert.True(hero.localPosition.x < x);
		// No more turns are sent, so the round is left to run until the result screen.
		Play.UntilResult();
		Assert.Contains("[audio] play retro-game-small-explosion-3", Play.Log);
		Assert.True(DEF.GetScore() > 0);
		Assert.Equal(DEF.GetScore(), DEF.gBestScore);
	}

	/// <summary>
	/// Waits for the retry offer after a hit and accepts it. The test checks that the rewarded
	/// video plays to its end and that play resumes with the score kept, instead of the result
	/// screen showing.
	/// </summary>
	[Fact]
	public void J3_ContinueAfterAHit()
	{
		Play.ToIntro();
		Play.ToRound();
		// Stepping one frame at a time stops on the first frame the retry object is active. The
		// cap of 3000 frames keeps the loop finite.
		for (int i = 0; i < 3000 && !Play.Active("UI Root/screen_game/game/retry"); i++) Play.Do("frames 1");
		int score = DEF.GetScore();
		Play.Do("send UI Root/screen_game OnClick_Retry", "frames 100");
		Assert.Contains("[unityads] video rewardedVideoZone played to its end", Play.Log);
		Assert.False(Play.Active("UI Root/screen_result"));
		Assert.Equal(score, DEF.GetScore());
		Play.UntilResult();
		Assert.False(Play.Active("UI Root/screen_game/game/retry"));
		// By the time the result shows, the retry offer is gone. The score is at least the one
		// read at the hit.
		Assert.True(DEF.GetScore() >= score);
	}

	/// <summary>
	/// Uses its own data folder so the best score can be read back after the restart at the end.
	/// </summary>
	[Fact]
	public void J4_ResultScreen()
	{
		string data = Play.Folder();
		Play.ToIntro(data);
		// Both values are set before ToRound, so the round starts with them. The test then expects
		// a score above 100 and a grade-up after the result.
		DEF.gPlay_Count = 13;
		DEF.SetScoreLevel(60);
		Play.ToRound();
		Play.UntilResult();
		int score = DEF.GetScore();
		Assert.True(score > 100);
		// num_1 shows the ones digit. For a score of 137, 137 % 10 = 7 gives big_num_7.
		Assert.Equal("big_num_" + score % 10, Play.Get<UISprite>("UI Root/screen_result/pop/now/num_1").spriteName);
		Assert.Contains("[social] score " + score + " on YOUR_ANDROID_LEADERBOARD_ID", Play.Log);
		Play.Do("frames 300");
		Assert.True(DEF.GetLevel() >= 1);
		Assert.Contains("[social] achievement YOUR_MISSION_3_ACHIEVEMENT_ID 100%", Play.Log);
		Assert.Contains("[analytics] screen Grade Up", Play.Log);
		Assert.True(Play.Active("UI Root/screen_get_coin"));
		// Closes coin popups one at a time, giving each 300 frames to settle. It stops once none
		// is active or after five tries.
		for (int i = 0; i < 5 && Play.Active("UI Root/screen_get_coin"); i++) Play.Do("send UI Root/screen_get_coin Close", "frames 300");
		int coins = DEF.GetCoin();
		// The rewarded ad on the result screen adds 200 coins. The gain shows both in DEF and on
		// the result's coin label once the popup is closed.
		Play.Do("send UI Root/screen_result OnClick_UnityAD", "frames 10", "send UI Root/screen_get_coin Close", "frames 150");
		Assert.Equal(coins + 200, DEF.GetCoin());
		Assert.Equal((coins + 200).ToString(), Play.Get<UILabel>("UI Root/screen_result/pop/coin").text);
		Play.Do("send UI Root/screen_result OnClick_Upgrade");
		Assert.True(Play.Active("UI Root/screen_upgrade"));
		// Closing the upgrade screen returns to the result, where Share prints its log line in the
		// output Do returns.
		Assert.Contains("[Result] go share", Play.Do("send UI Root/screen_upgrade OnClick_Close", "send UI Root/screen_result OnClick_Share"));
		// gRATE reads 100 at this point. The first back key opens the rate popup. After that popup
		// is closed, a second back key sets gRATE to -1 and leaves the result for the intro.
		Assert.Equal(100, DEF.gRATE);
		Play.Do("key escape", "frames 10");
		Assert.True(Play.Active("UI Root/screen_result/touch/rate_pop"));
		Play.Do("send UI Root/screen_result/touch/rate_pop Close", "key escape", "frames 10");
		Assert.Equal(-1, DEF.gRATE);
		Assert.True(Play.Active("UI Root/screen_intro"));
		Assert.False(Play.Active("UI Root/screen_result"));
		// A new start on the same folder loads the best score saved from this round.
		Play.Start(data);
		Assert.Equal(score, DEF.gBestScore);
	}

	/// <summary>
	/// A score upgrade with no coins opens the not-enough-coins popup. With 250 coins, one score
	/// level and one coin level are bought and 50 coins remain, so the two cost 200 together.
	/// </summary>
	[Fact]
	public void J5_Upgrades()
	{
		string data = Play.Folder();
		Play.ToIntro(data);
		Play.Do("send UI Root/screen_upgrade OnClick_Open", "send UI Root/screen_upgrade OnClick_ScoreUP");
		Assert.True(Play.Active("UI Root/pop_all_iap/pop_less"));
		Assert.False(Play.Active("UI Root/pop_all_iap/pop"));
		DEF.SetCoin(250);
		// The 30 frames give the upgrade screen's coin label time to show 250.
		Play.Do("frames 30");
		Assert.Equal("250", Play.Get<UILabel>("UI Root/screen_upgrade/coin/count").text);
		Play.Do("send UI Root/pop_all_iap OnClick_Close", "send UI Root/screen_upgrade OnClick_ScoreUP", "send UI Root/screen_upgrade OnClick_CoinUP");
		Assert.Equal(1, DEF.GetScoreLevel());
		Assert.Equal(1, DEF.GetCoinLevel());
		Assert.Equal(50, DEF.GetCoin());
		// At coin level 1 the gauge fill reads 0.1.
		Assert.Equal(0.1f, Play.Get<UISprite>("UI Root/screen_upgrade/coin_gage").fillAmount);
		DEF.SetCoin(1000);
		// At super level 10 another super upgrade changes nothing: the level stays 10 and the 1000
		// coins stay untouched.
		DEF.SetSuperLevel(10);
		Play.Do("send UI Root/screen_upgrade OnClick_SuperUP");
		Assert.Equal(10, DEF.GetSuperLevel());
		Assert.Equal(1000, DEF.GetCoin());
		Play.Start(data);
		Assert.Equal(1, DEF.GetScoreLevel());
		Assert.Equal(1, DEF.GetCoinLevel());
		Assert.Equal(50, DEF.GetCoin());
	}

	/// <summary>
	/// Walks the hero shop. It opens items, is refused a purchase without coins, buys hero 5, then
	/// selects it and starts a game with it. A restart keeps the purchase and the selection.
	/// </summary>
	[Fact]
	public void J6_HeroShop()
	{
		string data = Play.Folder();
		Play.ToIntro(data);
		Play.Do("send UI Root/screen_intro OnClick_Shop");
		// The grid holds 25 item clones, addressed by their #N suffix. #0 has the select back and
		// #23 the update back.
		Assert.Equal(25, Scene.Lookup("UI Root/screen_shop/Scroll/Grid").transform.m_Children.Count);
		Assert.Equal("shop_back_update", Play.Get<UISprite>("UI Root/screen_shop/Scroll/Grid/item(Clone)#23").spriteName);
		Assert.Equal("shop_back_select", Play.Get<UISprite>("UI Root/screen_shop/Scroll/Grid/item(Clone)#0").spriteName);
		// Item 1's buy popup shows the facebook part.
		Play.Do("send UI Root/screen_shop/Scroll/Grid/item(Clone)#1 OnClick", "frames 3");
		Assert.True(Play.Active("UI Root/screen_shop/pop_shop_buy/pop/facebook"));
		Play.Do("send UI Root/screen_shop/pop_shop_buy Close", "send UI Root/screen_shop/Scroll/Grid/item(Clone)#5 OnClick", "frames 3");
		Assert.Equal("FRANKEN", Play.Get<UILabel>("UI Root/screen_shop/pop_shop_buy/pop/buy/name").text);
		// Buying hero 5 with no coins opens the not-enough-coins popup and leaves the hero locked
		// (0).
		Play.Do("send UI Root/screen_shop/pop_shop_buy Buy");
		Assert.True(Play.Active("UI Root/pop_all_iap/pop_less"));
		Assert.Equal(0, DEF.GetHeroOpen(5));
		DEF.SetCoin(1200);
		// With 1200 coins the purchase goes through. The hero is marked 100 and 200 coins remain,
		// so hero 5 costs 1000.
		Play.Do("send UI Root/pop_all_iap OnClick_Close", "send UI Root/screen_shop/Scroll/Grid/item(Clone)#5 OnClick", "frames 3", "send UI Root/screen_shop/pop_shop_buy Buy");
		Assert.Equal(100, DEF.GetHeroOpen(5));
		Assert.Equal(200, DEF.GetCoin());
		// Marks hero 5 as new. The first click on the owned hero selects it. The second click
		// leaves the shop for the game with that hero, which clears the new mark and sets its
		// sprite.
		DEF.gHeroNew[5] = 100;
		Play.Do("send UI Root/screen_shop/Scroll/Grid/item(Clone)#5 OnClick", "frames 3");
		Assert.Equal(5, DEF.GetHeroIndex());
		Play.Do("send UI Root/screen_shop/Scroll/Grid/item(Clone)#5 OnClick", "frames 30");
		Assert.False(Play.Active("UI Root/screen_shop"));
		Assert.Equal(0, DEF.gHeroNew[5]);
		Assert.Equal("hero_franken_r1", Play.Get<UISprite>("UI Root/screen_game/game/hero").spriteName);
		Play.Start(data);
		Assert.Equal(5, DEF.GetHeroIndex());
		Assert.Equal(100, DEF.GetHeroOpen(5));
	}

	/// <summary>
	/// Runs the draw screen. A paid draw, refused first for lack of coins, unlocks a hero shown as
	/// new. A share is followed by a back key, then a free draw through a rewarded video starts the
	/// free button's wait timer.
	/// </summary>
	[Fact]
	public void J7_Draw()
	{
		Play.ToIntro();
		Play.Do("send UI Root/screen_intro OnClick_Gatcha", "send UI Root/screen_gatcha OnClick_Start", "frames 15");
		Assert.True(Play.Active("UI Root/pop_all_iap/pop_less"));
		DEF.SetCoin(150);
		// 150 coins pay for one draw and leave 50, so a draw costs 100. The 200 frames let the
		// draw animation finish and show the result.
		Play.Do("send UI Root/pop_all_iap OnClick_Close", "send UI Root/screen_gatcha OnClick_Start", "frames 200");
		Assert.Equal(50, DEF.GetCoin());
		Assert.True(Play.Active("UI Root/screen_gatcha_result"));
		string name = Play.Get<UILabel>("UI Root/screen_gatcha_result/result/title/name").text;
		// Counts up from hero 0 to the index whose name matches the result label, so the unlock
		// checks read the drawn hero.
		int hero = 0;
		while (Datamager.PLAYER_NAME(hero) != name) hero++;
		Assert.Equal(100, DEF.GetHeroOpen(hero));
		Assert.Equal(100, DEF.gHeroNew[hero]);
		Assert.True(Play.Active("UI Root/screen_gatcha_result/result/new"));
		Play.Do("send UI Root/screen_gatcha_result OnClick_Share", "key escape", "frames 10");
		Assert.Contains("[android] ShareBox(", Play.Log);
		Assert.False(Play.Active("UI Root/screen_gatcha_result"));
		// The free draw plays a rewarded video instead of taking coins.
		Play.Do("send UI Root/screen_gatcha OnClick_Free_Start", "frames 200");
		Assert.Contains("[unityads] video rewardedVideoZone played to its end", Play.Log);
		Assert.True(Play.Active("UI Root/screen_gatcha_result"));
		// The wait label must read M:SS with 2 or 3 minutes and seconds from 00 to 59.
		Assert.Matches("^[23]:[0-5][0-9]$", Play.Get<UILabel>("UI Root/screen_gatcha/button_free/time").text);
		// Closing the result and then pressing back leaves the draw screen.
		Play.Do("send UI Root/screen_gatcha_result Close", "frames 10", "key escape", "frames 15");
		Assert.False(Play.Active("UI Root/screen_gatcha"));
	}

	/// <summary>
	/// Covers the coin store: the paid pack, direct delivery, the free ad once, the offerwall and
	/// the back key.
	/// </summary>
	[Fact]
	public void J8_CoinStore()
	{
		Play.ToIntro();
		// Picking the 2 dollar pack delivers nothing by itself, and coins stay 0. Sending
		// BuyProduct to MyIAP credits 2400 and opens the coin popup.
		Play.Do("send UI Root/pop_all_iap OnClick_Open", "send UI Root/pop_all_iap OnClick_2Dollar", "frames 10");
		Assert.Contains("[billing] 2_dollar_dighero: not paid, nothing delivered", Play.Log);
		Assert.Equal(0, DEF.GetCoin());
		Play.Do("send MyIAP BuyProduct 2_dollar_dighero");
		Assert.Equal(2400, DEF.GetCoin());
		Assert.True(Play.Active("UI Root/screen_get_coin"));
		// The first free ad adds 120 (2400 to 2520).
		Play.Do("frames 10", "send UI Root/screen_get_coin Close", "send UI Root/pop_all_iap OnClick_Open", "send UI Root/pop_all_iap OnClick_Free_AD", "frames 10");
		Assert.Equal(2520, DEF.GetCoin());
		Play.Do("send UI Root/screen_get_coin Close", "frames 30");
		// A second free ad right after pays nothing and greys its button.
		Play.Do("send UI Root/pop_all_iap OnClick_Open", "send UI Root/pop_all_iap OnClick_Free_AD", "frames 10");
		Assert.Equal(2520, DEF.GetCoin());
		Assert.True(Play.Get<UISprite>("UI Root/pop_all_iap/pop/free_ad").isGrey);
		Play.Do("send UI Root/pop_all_iap OnClick_Free");
		Assert.Contains("[igaw] offerwall shown", Play.Log);
		// The back key closes the open store within two frames.
		Play.Do("send UI Root/pop_all_iap OnClick_Open", "key escape", "frames 2");
		Assert.False(Play.Active("UI Root/pop_all_iap"));
	}

	/// <summary>
	/// Opens the coin popup over the shop with 300 coins, closes it, then watches the shop's coin
	/// label count up.
	/// </summary>
	[Fact]
	public void J9_CoinPopup()
	{
		Play.ToIntro();
		// Open 300 credits the coins at once, so DEF holds 300 before any frame runs.
		Play.Do("send UI Root/screen_intro OnClick_Shop", "send UI Root/screen_get_coin Open 300");
		Assert.Equal(300, DEF.GetCoin());
		Assert.Equal("300", Play.Get<UILabel>("UI Root/screen_get_coin/count").text);
		Play.Do("frames 10");
		Assert.True(Play.Active("UI Root/screen_get_coin"));
		Assert.Equal(1f, Play.Get<UIPanel>("UI Root/screen_get_coin").alpha);
		Play.Do("send UI Root/screen_get_coin Close", "frames 30");
		Assert.False(Play.Active("UI Root/screen_get_coin"));
		Assert.Equal(300, DEF.GetCoin());
		Play.Do("frames 10");
		// Ten frames after the popup closes, the shop label is mid-count, between 1 and 299.
		// Another 200 frames let it reach 300.
		Assert.InRange(int.Parse(Play.Get<UILabel>("UI Root/screen_shop/coin/count").text), 1, 299);
		Play.Do("frames 200");
		Assert.Equal("300", Play.Get<UILabel>("UI Root/screen_shop/coin/count").text);
	}

	/// <summary>
	/// The setting icon on the intro turns sound off from its starting on state. gSound_ON becomes
	/// 0, the icon shows its off sprite and the bgm stops. The popup's sound button then turns
	/// everything back on.
	/// </summary>
	[Fact]
	public void J10_SoundSetting()
	{
		Play.ToIntro();
		Play.Do("send UI Root/screen_intro OnClick_Setting");
		Assert.Equal(0, DEF.gSound_ON);
		Assert.Equal("intro_sound_off", Play.Get<UISprite>("UI Root/screen_intro/icon_setting").spriteName);
		Assert.False(Play.Get<AudioSource>("UI Root/screen_game/bgm").isPlaying);
		Play.Do("send UI Root/screen_intro/pop_setting Open 0", "send UI Root/screen_intro/pop_setting OnClick_Sound");
		Assert.Equal(1, DEF.gSound_ON);
		Assert.Equal("sound_on", Play.Get<UISprite>("UI Root/screen_intro/pop_setting/sound_setting").spriteName);
		Assert.True(Play.Get<AudioSource>("UI Root/screen_game/bgm").isPlaying);
	}

	/// <summary>
	/// Starting signed in, the Google button shows g_signout. One click shows g_signin, and a
	/// second shows g_signout again. Each click is followed by a frame so the sprite can update.
	/// </summary>
	[Fact]
	public void J11_GoogleSignIn()
	{
		Play.ToIntro();
		Play.Do("send UI Root/screen_intro/pop_setting Open 0", "frames 1");
		Assert.Equal("g_signout", Play.Get<UISprite>("UI Root/screen_intro/pop_setting/google_plus").spriteName);
		Play.Do("send UI Root/screen_intro/pop_setting OnClick_Google", "frames 1");
		Assert.Equal("g_signin", Play.Get<UISprite>("UI Root/screen_intro/pop_setting/google_plus").spriteName);
		Play.Do("send UI Root/screen_intro/pop_setting OnClick_Google", "frames 1");
		Assert.Equal("g_signout", Play.Get<UISprite>("UI Root/screen_intro/pop_setting/google_plus").spriteName);
	}

	/// <summary>
	/// While signed in, the leaderboard and achievements buttons print the Local platform's lists.
	/// </summary>
	[Fact]
	public void J12_AchievementsAndLeaderboard()
	{
		Play.ToIntro();
		Assert.Contains("[social] leaderboard", Play.Do("send UI Root/screen_intro OnClick_Leader"));
		Assert.Contains("[social] achievements", Play.Do("send UI Root/screen_intro OnClick_Achievement"));
		// After LogoutAndroid, the achievements button prints the sign-in line logged by
		// Local.Authenticate, and that call prints no list.
		MyGameCenter.GetInstance().LogoutAndroid();
		string printed = Play.Do("send UI Root/screen_intro OnClick_Achievement");
		Assert.DoesNotContain("[social] achievements", printed);
		Assert.Contains("[social] Player signed in", printed);
	}

	/// <summary>
	/// Checks the rate, more-games, share-popup and social-link buttons, then the Google Plus
	/// button and the rate popup's OK.
	/// </summary>
	[Fact]
	public void J13_RateMoreGamesShareSocial()
	{
		Play.ToIntro();
		Assert.Contains("[app] OpenURL " + DEF.ANDROID_URL, Play.Do("send UI Root/screen_intro OnClick_Rate"));
		Assert.Contains("[app] OpenURL " + DEF.ANDROID_MOREGAME_URL, Play.Do("send UI Root/screen_intro OnClick_MoreGame"));
		Play.Do("send UI Root/screen_intro OnClick_Share", "send UI Root/screen_intro/pop_melneren OnClick_Facebook", "frames 12");
		Play.Do("send UI Root/screen_intro/pop_melneren OnClick_Twiiter", "frames 12", "send UI Root/screen_intro/pop_melneren OnClick_Google", "frames 12");
		Play.Do("send UI Root/screen_intro/pop_melneren OnClick_Share", "frames 12");
		// Each expected line comes from one of the commands above, so the whole log is searched.
		foreach (string line in new[] { "intent ACTION_VIEW " + DEF.FACEBOOK_URL, "intent ACTION_VIEW " + DEF.TWIITER_URL_EN, "GoGooglePlus", "intent ACTION_SEND",
			"[Intro] go rate", "[Intro] go moregame", "[Melneren] melneren facebook", "[Melneren] melneren google", "[Melneren] melneren share" })
			Assert.Contains(line, Play.Log);
		// AN_PlusButton prints no Google Plus line before the shop has been opened and closed, and
		// prints it afterwards.
		Assert.DoesNotContain("[Melneren] Google Plus", Play.Do("send AN_PlusButton OnClick"));
		Play.Do("send UI Root/screen_intro OnClick_Shop", "send UI Root/screen_shop OnClick_Close");
		Assert.Contains("[Melneren] Google Plus", Play.Do("send AN_PlusButton OnClick"));
		// OK on the rate popup opens the store link and sets gRATE to -1.
		Assert.Contains("[app] OpenURL " + DEF.ANDROID_URL, Play.Do("send UI Root/screen_result OnClick_RatePOP_OK"));
		Assert.Equal(-1, DEF.gRATE);
	}

	/// <summary>
	/// Tests the back key on the intro. It opens and closes the quit popup, hiding and then showing
	/// the banner. With the share popup open it closes only that popup. In the quit popup, Go opens
	/// more games and OK ends the session and quits.
	/// </summary>
	[Fact]
	public void J14_BackKey()
	{
		Play.ToIntro();
		Assert.Contains("[admob] banner YOUR_ANDROID_ADMOB_SMALL_ID hidden", Play.Do("key escape", "frames 2"));
		Assert.True(Play.Active("UI Root/pop_end_android"));
		Play.Do("frames 10", "key escape", "frames 2");
		Assert.False(Play.Active("UI Root/pop_end_android"));
		Assert.Contains("[admob] banner YOUR_ANDROID_ADMOB_SMALL_ID shown", Play.Log);
		Play.Do("send UI Root/screen_intro OnClick_Share", "key escape", "frames 2");
		Assert.False(Play.Active("UI Root/screen_intro/pop_melneren"));
		Assert.False(Play.Active("UI Root/pop_end_android"));
		Play.Do("key escape", "frames 2", "send UI Root/pop_end_android OnClick_Go");
		Assert.Contains("[app] OpenURL " + DEF.ANDROID_MOREGAME_URL, Play.Log);
		Play.Do("send UI Root/pop_end_android OnClick_OK");
		Assert.Contains("[igaw] endSession", Play.Log);
		// Only the Application.Quit in stubs/UnityEngine sets m_Quit.
		Assert.True(Application.m_Quit);
	}

	/// <summary>
	/// Clicking the title shakes it. After a 30-frame wait, three more clicks leave hero 1 locked
	/// and the next click unlocks it, shows it as a draw result and reports an achievement.
	/// </summary>
	[Fact]
	public void J15_TitleSecret()
	{
		Play.ToIntro();
		Transform title = Scene.Lookup("UI Root/screen_intro/title").transform;
		Play.Do("send UI Root/screen_intro OnClick_Title");
		bool shaken = false;
		// shaken records whether x left 0 on any of six frames, since the shake may be back at 0
		// on the last one.
		for (int i = 0; i < 6; i++) { Play.Do("frames 1"); shaken |= title.localPosition.x != 0; }
		Assert.True(shaken);
		Play.Do("frames 30", "send UI Root/screen_intro OnClick_Title", "send UI Root/screen_intro OnClick_Title", "send UI Root/screen_intro OnClick_Title");
		Assert.Equal(0, DEF.GetHeroOpen(1));
		Play.Do("send UI Root/screen_intro OnClick_Title");
		Assert.Equal(100, DEF.GetHeroOpen(1));
		Assert.Equal(100, DEF.gHeroNew[1]);
		Assert.True(Play.Active("UI Root/screen_gatcha_result"));
		Assert.Equal("KING JELLY", Play.Get<UILabel>("UI Root/screen_gatcha_result/result/title/name").text);
		Assert.Contains("[social] achievement YOUR_MISSION_2_ACHIEVEMENT_ID 100%", Play.Log);
	}

	/// <summary>
	/// Starts with a promotion packet and an installed-package option, then checks the banner, the
	/// smart banner and the remembered click across a restart.
	/// </summary>
	[Fact]
	public void J16_InHousePromotion()
	{
		string data = Play.Folder();
		string banner = Path.Combine(data, "b.jpg"), packet = Path.Combine(data, "packet.txt");
		File.WriteAllText(banner, "JPEG");
		// Each entry ends with $ and joins package, store URL and banner URL with +. Because com.a
		// is listed as installed, com.b is promoted and its banner is saved as com.b.jpg.
		File.WriteAllText(packet, "com.a+https://store/a+file://" + banner + "$\ncom.b+https://store/b+file://" + banner + "$com.c+x");
		string[] options = { "--smart-check", "file://" + packet, "--installed", "com.a" };
		Play.Start(data, options);
		DEF.gBestScore = 10;
		Play.Do("frames 5");
		Assert.Contains("[android] isPackageExisted(com.a)", Play.Log);
		Assert.True(File.Exists(Path.Combine(data, "com.b.jpg")));
		Assert.True(Play.Active("UI Root/MyInHouse/Banner"));
		Assert.Contains("[app] OpenURL https://store/b", Play.Do("send UI Root/MyInHouse OnClick_Banner", "send UI Root/MyInHouse OnClick_BannerClose"));
		Assert.Equal(1, DEF.gClick_MyBanner);
		Assert.False(Play.Active("UI Root/MyInHouse/Banner"));
		Play.Do("frames 300");
		// After 300 frames, fourteen more intro openings bring up the smart banner icon, which
		// settles at x -125.
		for (int i = 0; i < 14; i++) Play.Do("send UI Root/screen_intro Open");
		Play.Do("frames 30");
		Assert.True(Play.Active("UI Root/MyInHouse/icon"));
		Assert.Equal(-125f, Scene.Lookup("UI Root/MyInHouse/icon").transform.localPosition.x);
		Assert.Contains("[Banner] show smart banner", Play.Log);
		Assert.Contains("[app] OpenURL https://store/b", Play.Do("send UI Root/MyInHouse OnClick_SmartBanner"));
		Assert.False(Play.Active("UI Root/MyInHouse/icon"));
		// The clicked package is stored with a trailing $, the same separator the packet uses.
		Assert.Equal("com.b$", PlayerPrefs.GetString("Clicked_List"));
		// A second start on the same folder skips com.b as already clicked and loads the banner
		// from the saved file.
		Play.Start(data, options);
		Play.Do("frames 5");
		Assert.Contains("PACKAGE Already Clicked !!!!! ############# com.b", Play.Log);
		Assert.Contains("Banner Load From FILE", Play.Log);
	}

	/// <summary>
	/// Saves a set of values, restarts on the same folder and reads each one back. It then edits
	/// the saved best score by hand and restarts again.
	/// </summary>
	[Fact]
	public void J17_SaveAndLoad()
	{
		string data = Play.Folder();
		Play.ToIntro(data);
		DEF.SetCoin(1234);
		DEF.SetHeroOpen(7, 100);
		DEF.gBestScore = 55;
		DEF.gSound_ON = 0;
		DEF.gRATE = -1;
		DEF.gFreeGatcha = 42;
		DEF.ADMOB = false;
		DEF.SAVE();
		Play.Start(data);
		Assert.Equal(1234, DEF.GetCoin());
		Assert.Equal(100, DEF.GetHeroOpen(7));
		Assert.Equal(55, DEF.gBestScore);
		Assert.Equal(0, DEF.gSound_ON);
		Assert.Equal(-1, DEF.gRATE);
		Assert.Equal(42, DEF.gFreeGatcha);
		Assert.False(DEF.ADMOB);
		Assert.Equal(1, DEF.gTurn_On_Count);
		string prefs = Path.Combine(data, "prefs.txt");
		// prefs.txt holds key TAB value lines, as PlayerPrefs writes them. After only the best
		// score is changed there, the next load gives 0 for it while the coins keep 1234.
		File.WriteAllText(prefs, File.ReadAllText(prefs).Replace("gBestScore\t55", "gBestScore\t99999"));
		Play.Start(data);
		Assert.Equal(0, DEF.gBestScore);
		Assert.Equal(1234, DEF.GetCoin());
	}

	/// <summary>
	/// Opens the hero select screen by hand and moves along its 20 entries with Left and Right. It
	/// checks a locked hero's buy popup, a ??? entry, an entry with a share step and a GRADE entry.
	/// It then selects and plays hero 5 and finally leaves the screen with the back key.
	/// </summary>
	[Fact]
	public void J18_HeroSelectCarousel()
	{
		Play.ToIntro();
		DEF.SetHeroOpen(5, 100);
		Play.Do("disable UI Root/screen_intro", "send UI Root/screen_select Init", "enable UI Root/screen_select", "frames 10");
		Assert.Equal(20, Scene.Lookup("UI Root/screen_select/base").transform.m_Children.FindAll(c => c.gameObject.name == "hero(Clone)").Count);
		// With hero 5 unlocked, scroll bar #5 is orange and #6 white.
		Assert.Equal(UG.COLOR(255, 120, 0), Play.Get<UISprite>("UI Root/screen_select/base/scroll_bar(Clone)#5").color);
		Assert.Equal(UG.COLOR(255, 255, 255), Play.Get<UISprite>("UI Root/screen_select/base/scroll_bar(Clone)#6").color);
		// The first Button press after Left opens no buy popup. The second press opens it, naming
		// NINJA.
		Play.Do("send UI Root/screen_select OnClick_Left", "send UI Root/screen_select OnClick_Button", "frames 60");
		Assert.False(Play.Active("UI Root/screen_select/buy_pop"));
		Assert.Equal(UG.COLOR(255, 0, 0), Play.Get<UISprite>("UI Root/screen_select/base/scroll_bar(Clone)#19").color);
		Assert.Equal("[505050]Lock[-]", Play.Get<UILabel>("UI Root/screen_select/base/hero_state_2").text);
		Play.Do("send UI Root/screen_select OnClick_Button", "frames 20");
		Assert.Equal("NINJA", Play.Get<UILabel>("UI Root/screen_select/buy_pop/pop/buy/name").text);
		Play.Do("send UI Root/screen_select/buy_pop Close", "send UI Root/screen_select OnClick_Right", "frames 60", "send UI Root/screen_select OnClick_Right", "frames 20");
		Assert.Equal("[ffaa00]???[-]", Play.Get<UILabel>("UI Root/screen_select/base/hero_state").text);
		Play.Do("send UI Root/screen_select OnClick_Button", "frames 20");
		Assert.True(Play.Active("UI Root/screen_select/buy_pop/pop/facebook"));
		Play.Do("send UI Root/screen_select/buy_pop Close", "send UI Root/screen_select OnClick_Right", "frames 20");
		Assert.Equal("GRADE [ffaa00]e[-]", Play.Get<UILabel>("UI Root/screen_select/base/hero_state").text);
		// Three more steps right bring the carousel to hero 5. Button selects it, and pressing it
		// again starts the game.
		for (int i = 0; i < 3; i++) Play.Do("send UI Root/screen_select OnClick_Right", "frames 20");
		Play.Do("send UI Root/screen_select OnClick_Button", "frames 20");
		Assert.Equal(5, DEF.GetHeroIndex());
		Assert.Equal("[ffaa00]selected[-]", Play.Get<UILabel>("UI Root/screen_select/base/hero_state").text);
		Play.Do("send UI Root/screen_select OnClick_Button", "frames 20");
		Assert.False(Play.Active("UI Root/screen_select"));
		Assert.True(Play.Active("UI Root/screen_game/game"));
		Play.Do("enable UI Root/screen_select", "key escape", "frames 40");
		Assert.False(Play.Active("UI Root/screen_select"));
		Assert.True(Play.Active("UI Root/screen_intro"));
	}

	/// <summary>
	/// A batch reward turns ads off and gives 1000 coins, and both survive a restart. The rest
	/// checks the Batch value types directly.
	/// </summary>
	[Fact]
	public void J19_BatchReward()
	{
		string data = Play.Folder();
		Play.ToIntro(data);
		Play.Do("send MyAndroidPlugin BatchReward x", "frames 1");
		Assert.False(DEF.ADMOB);
		Assert.Equal(1000, DEF.GetCoin());
		Play.Start(data);
		Assert.False(DEF.ADMOB);
		Assert.Equal(1000, DEF.GetCoin());

		// An item is in a bundle only when given a bundle name. An application has a scheme when
		// built with true. A feature is lifetime with no value and 0 as last argument. Missing
		// applications exist only when a list is passed. A null item name throws.
		Assert.True(new Batch.Item("coins", "pack").IsInBundle());
		Assert.False(new Batch.Item("coins", null).IsInBundle());
		Assert.True(new Batch.Application("app://", true).HasScheme());
		Assert.False(new Batch.Application("com.a", false).HasScheme());
		Assert.True(new Batch.Feature("gun", null, null, 0).IsLifetime());
		Assert.False(new Batch.Feature("gun", null, "v", 60).IsLifetime());
		Assert.False(new Batch.CodeErrorInfo(Batch.CodeErrorInfoType.MISSING_CONDITIONS).HasMissingApplications());
		var missing = new System.Collections.Generic.List<Batch.Application> { new Batch.Application("com.a", false) };
		Assert.True(new Batch.CodeErrorInfo(Batch.CodeErrorInfoType.MISSING_CONDITIONS, missing).HasMissingApplications());
		Assert.Throws<System.ArgumentNullException>(() => new Batch.Item(null, "pack"));
	}

	[Fact]
	public void J20_OfferwallReward()
	{
		Play.ToIntro();
		// In the comma-separated reward, 300 is the coin amount credited. cv and rk come back in
		// the confirmation line.
		Play.Do("send IgaworksUnityPluginAOS RewardInfo ck,Campaign,300,cv,rk");
		Assert.Contains("[igaw] didGiveRewardItem cv rk", Play.Log);
		Assert.Equal(300, DEF.GetCoin());
		Assert.True(Play.Active("UI Root/screen_get_coin"));
	}

	/// <summary>
	/// Starts the ad sample scene with no data folder. Each gui label clicks that button once on
	/// the next frame, since GUI.Button answers true once. The back key follows, then each ad's
	/// callback line is checked.
	/// </summary>
	[Fact]
	public void J21_DisplayAdSample()
	{
		Play.Start(null, "--scene", "ads-sample");
		Play.Do("frames 1");
		foreach (string label in new[] { "showBanner", "showInterstitial", "showPopupAd", "LoadEndingAd", "LoadNativeAd", "ClickNativeAd" })
			Play.Do("gui " + label, "frames 1");
		Play.Do("key escape", "frames 1");
		foreach (string line in new[] { "OnBannerAdReceiveSuccess", "OnInterstitialClosed", "OnPopupAdClosed", "ending ad YOUR_ENDING_SPOTKEY loaded",
			"native ad YOUR_NATIVE_SPOTKEY impression", "native ad YOUR_NATIVE_SPOTKEY clicked", "ending ad YOUR_ENDING_SPOTKEY shown", "mOnBtnClickListener event received : True" })
			Assert.Contains(line, Play.Log);
	}

	/// <summary>
	/// In the inventory scene the Character has no EquipItems component. The slots start as Sword,
	/// Armor and empty, a random item is logged, and two clicks on the weapon slot take the sword
	/// off and put it back.
	/// </summary>
	[Fact]
	public void J22_InventoryExamples()
	{
		Play.Start(null, "--scene", "inventory");
		Play.Do("frames 2");
		Assert.Null(Scene.Lookup("Character").m_Components.Find(c => c is EquipItems));
		Assert.Equal("Sword", Play.Get<UILabel>("Slot_Weapon/label").text);
		Assert.Equal("Armor", Play.Get<UILabel>("Slot_Body/label").text);
		Assert.Equal("", Play.Get<UILabel>("Slot_Shield/label").text);
		Assert.Contains("[inventory] Character ", Play.Do("send RandomItem OnClick"));
		Play.Do("send Slot_Weapon OnClick", "frames 1");
		Assert.Equal("", Play.Get<UILabel>("Slot_Weapon/label").text);
		Play.Do("send Slot_Weapon OnClick", "frames 1");
		Assert.Equal("Sword", Play.Get<UILabel>("Slot_Weapon/label").text);
	}

	/// <summary>
	/// coin_ad animates its coin scale within 8 frames and hides when clicked. reward_pop for hero
	/// 3 names BOX MAN, bobs the hero and shows a boxman frame. OK closes it within 12 frames.
	/// </summary>
	[Fact]
	public void J23_BonusCoinAndRewardPopups()
	{
		Play.ToIntro();
		Play.Do("enable UI Root/coin_ad", "frames 8");
		Assert.NotEqual(1f, Scene.Lookup("UI Root/coin_ad/coin/10coin").transform.localScale.x);
		Play.Do("send UI Root/coin_ad Clicked");
		Assert.False(Play.Active("UI Root/coin_ad"));
		Play.Do("enable UI Root/reward_pop", "send UI Root/reward_pop SetHero 3");
		Assert.Equal("BOX MAN", Play.Get<UILabel>("UI Root/reward_pop/hero/name").text);
		Transform hero = Scene.Lookup("UI Root/reward_pop/hero").transform;
		float y = hero.localPosition.y;
		Play.Do("frames 20");
		Assert.NotEqual(y, hero.localPosition.y);
		Assert.StartsWith("hero_boxman_f", Play.Get<UISprite>("UI Root/reward_pop/hero").spriteName);
		Play.Do("send UI Root/reward_pop OnClickOK", "frames 12");
		Assert.False(Play.Active("UI Root/reward_pop"));
	}

	[Fact]
	public void J24_LoadingSpinner()
	{
		Play.ToIntro();
		// OnClick_Close does nothing while the spinner runs. Three frames turn it to 15 degrees.
		Play.Do("enable UI Root/MyLoading", "send UI Root/MyLoading Loading", "frames 3", "send UI Root/MyLoading OnClick_Close");
		Assert.True(Play.Active("UI Root/MyLoading"));
		Assert.Equal(15f, Scene.Lookup("UI Root/MyLoading/loading").transform.localEulerAngles.z);
		// An error hides the spinner and shows the message, after which Close hides the whole
		// loader.
		Play.Do("send UI Root/MyLoading Error x");
		Assert.True(Play.Active("UI Root/MyLoading/message"));
		Assert.False(Play.Active("UI Root/MyLoading/loading"));
		Play.Do("send UI Root/MyLoading OnClick_Close");
		Assert.False(Play.Active("UI Root/MyLoading"));
	}

	/// <summary>
	/// With the play count set to 1, the round's result loads the interstitial and shows the
	/// banner. The next return to the intro shows no interstitial.
	/// </summary>
	[Fact]
	public void J25_AdsAroundTheGame()
	{
		Play.ToIntro();
		DEF.gPlay_Count = 1;
		Play.ToRound();
		Play.UntilResult();
		Assert.Contains("[admob] interstitial YOUR_ANDROID_ADMOB_BIG_ID loaded", Play.Log);
		Assert.Contains("[admob] banner YOUR_ANDROID_ADMOB_SMALL_ID shown", Play.Log);
		Play.Do("frames 200", "send UI Root/screen_result OnClick_OK", "frames 30", "send UI Root/screen_intro OnClick_Start", "frames 30");
		Assert.DoesNotContain("interstitial YOUR_ANDROID_ADMOB_BIG_ID shown", Play.Log);
		// With ADMOB false, neither the interstitial nor the small banner is shown after the last
		// start command.
		DEF.ADMOB = false;
		Play.UntilResult();
		string printed = Play.Do("frames 200", "send UI Root/screen_result OnClick_OK", "frames 30");
		Assert.DoesNotContain("interstitial YOUR_ANDROID_ADMOB_BIG_ID shown", printed);
		// The substring from the last logged OnClick_Start limits this check to what happened
		// after that start.
		Assert.DoesNotContain("SMALL_ID shown", Play.Log.Substring(Play.Log.LastIndexOf("[start] send OnClick_Start")));
		DEF.ADMOB = true;
		// With ADMOB true again, opening the intro shows the interstitial.
		Play.Do("send UI Root/screen_intro Open", "frames 30");
		Assert.Contains("interstitial YOUR_ANDROID_ADMOB_BIG_ID shown", Play.Log);
	}

	[Fact]
	public void J26_PushAndCounters()
	{
		Play.ToIntro();
		// Direct push, targeting and purchase calls each log their arguments in order.
		MyIgaw.LocalPush(3600, "coins wait", 7);
		MyIgaw.LocalPushBig(60, "text", "title", "big", "summary", 8);
		MyIgaw.PushGroupDataUpLoad("Level", 3);
		MyIgaw.ADBRIX_BUY("hero");
		foreach (string line in new[] { "push 7 in 3600 s: coins wait", "big push 8 in 60 s: text / title / big / summary", "setTargetingData Level = 3", "[igaw] buy hero" })
			Assert.Contains(line, Play.Log);
		// An offerwall click and a draw start each raise their counter to 1, even though the draw
		// has no coins to pay with, and a save is printed.
		string printed = Play.Do("send UI Root/pop_all_iap OnClick_Free", "send UI Root/screen_gatcha OnClick_Start");
		Assert.Equal(1, DEF.gClick_Offerwall);
		Assert.Equal(1, DEF.gGatcha_Count);
		Assert.Contains("SAVE", printed);
		// Checks that HERO_COUNT is 1.
		Assert.Equal(0, MyParse.HERO_COUNT - 1);
	}
}
