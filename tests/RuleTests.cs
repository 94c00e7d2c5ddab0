// The rules and branches that the jobs rest on, related cases grouped.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the game through Play, which puts every static back to its value before the
/// first start, so no test sees state left by another.
/// </summary>
public class RuleTests
{
	[Fact]
	public void MasksAndSaveLoadRoundTrip()
	{
		// One folder is used for both starts, so the second start reads back what the first one
		// saved.
		string data = Play.Folder();
		Play.Start(data);
		// The coin value is kept altered in gCOIN, so the field never equals 77 while GetCoin
		// still reports 77; the hero index behaves the same way.
		DEF.SetCoin(77);
		Assert.NotEqual(77, DEF.gCOIN);
		Assert.Equal(77, DEF.GetCoin());
		DEF.SetHeroIndex(4);
		Assert.NotEqual(4, DEF.gPlayerIndex);
		// Opening hero 3 with 15 or hero 16 with 10 reads back as 100, while hero 4 with 10 reads
		// back as 0, and an untouched hero 5 also stays 0.
		DEF.SetHeroOpen(3, 15);
		DEF.SetHeroOpen(4, 10);
		DEF.SetHeroOpen(16, 10);
		DEF.SetHeroOpen(17, 100);
		DEF.SetScoreLevel(3);
		DEF.SAVE();
		// The restart resets every static and reloads from the folder, so the asserts below check
		// only what SAVE wrote.
		Play.Start(data);
		Assert.Equal(77, DEF.GetCoin());
		Assert.Equal(4, DEF.GetHeroIndex());
		Assert.Equal(100, DEF.GetHeroOpen(3));
		Assert.Equal(0, DEF.GetHeroOpen(4));
		Assert.Equal(100, DEF.GetHeroOpen(16));
		Assert.Equal(100, DEF.GetHeroOpen(17));
		Assert.Equal(0, DEF.GetHeroOpen(5));
		Assert.Equal(3, DEF.GetScoreLevel());
		// A stored coin string built from 50000 and a constant loads back as 0 coins.
		PlayerPrefs.SetString("gCOIN", (50000 ^ 0x12346F78).ToString());
		DEF.LOAD_DATA();
		Assert.Equal(0, DEF.gCOIN);
	}

	[Fact]
	public void DatamagerTablesAndBands()
	{
		Play.Start();
		// At the starting level the two level scores are 0 and 100; at level 8 they are 3000 and
		// 5000, with the sss grade.
		Assert.Equal(0, Datamager.GET_LEVEL_SCORE(false));
		Assert.Equal(100, Datamager.GET_LEVEL_SCORE(true));
		DEF.SetLevel(8);
		Assert.Equal(3000, Datamager.GET_LEVEL_SCORE(false));
		Assert.Equal(5000, Datamager.GET_LEVEL_SCORE(true));
		Assert.Equal("grade_sss", Datamager.GET_GRADE_IMAGE_NAME());
		DEF.SetLevel(2);
		DEF.gBestScore = 400;
		// At level 2, a best score of 400 gives a gauge of 0.5 and 900 gives 1, while a score of
		// 200 gives -0.5 and the d background.
		Assert.Equal(0.5f, Datamager.GET_GRADE_GAGE(true));
		DEF.gBestScore = 900;
		Assert.Equal(1f, Datamager.GET_GRADE_GAGE(true));
		DEF.SetScore(200);
		Assert.Equal(-0.5f, Datamager.GET_GRADE_GAGE(false));
		Assert.Equal("new_grade_d", Datamager.GET_GRADE_BACK_IMAGE_NAME());

		// Values below 1000, even negative ones, give 2 and 1000 gives 3; 17999 gives 19, but
		// 18005 drops back to 5.
		Assert.Equal(2, Datamager.GATCHA_PERCENT(-5));
		Assert.Equal(2, Datamager.GATCHA_PERCENT(999));
		Assert.Equal(3, Datamager.GATCHA_PERCENT(1000));
		Assert.Equal(19, Datamager.GATCHA_PERCENT(17999));
		Assert.Equal(5, Datamager.GATCHA_PERCENT(18005));

		// The turn step goes from 0.008 at 0 through 0 at 5 to -0.008 at 10, and the last two are
		// compared to six decimals.
		Assert.Equal(0.008f, Datamager.PLAYER_TURN_MOVE(0));
		Assert.Equal(0f, Datamager.PLAYER_TURN_MOVE(5), 6);
		Assert.Equal(-0.008f, Datamager.PLAYER_TURN_MOVE(10), 6);
		// Index 15 maps to the atlas named with 13, 14 and 15, and index 16 to the one named with
		// 17 through 20; name index 20 reads as the 21th hero.
		Assert.Equal("atlas/atlas_hero_13_14_15", Datamager.GET_FROND_ATLAS(15));
		Assert.Equal("atlas/atlas_hero_17_18_19_20", Datamager.GET_FROND_ATLAS(16));
		Assert.Equal("21th hero", Datamager.PLAYER_NAME(20));

		DEF.SetHeroIndex(17);
		// With one life left, hero index 17 uses the hero18_1 frames, 41 wide with 10 frames; with
		// none it uses hero18 frames, 105 high with 5 frames.
		screen_game.gLifeCount = 1;
		Assert.Equal("hero18_1_move3", Datamager.GET_MOVE_FRAME(3));
		Assert.Equal(41, Datamager.PLAYER_MOVE_WIDTH(17));
		Assert.Equal(10, Datamager.PLAYER_MOVE_FRAME_MAX(17));
		screen_game.gLifeCount = 0;
		Assert.Equal("hero18_move3", Datamager.GET_MOVE_FRAME(3));
		Assert.Equal(105, Datamager.PLAYER_MOVE_HEIGHT(17));
		Assert.Equal(5, Datamager.PLAYER_MOVE_FRAME_MAX(17));
	}

	[Fact]
	public void TimeStringAndMissions()
	{
		// The start is 90 seconds back, so 3600 leaves 3510 seconds, shown as 00 : 58 : 30 in
		// modes 3 and 7. 215 leaves 125 seconds, shown as 2:05 in mode 2 and 05 in mode 1. A total
		// of 90 leaves nothing and gives null.
		long start = DateTime.Now.Ticks - 90 * TimeSpan.TicksPerSecond;
		Assert.Equal("00 : 58 : 30", DEF.GET_TIME_STRING(start, 3600, 3));
		Assert.Equal("00 : 58 : 30", DEF.GET_TIME_STRING(start, 3600, 7));
		Assert.Equal("2:05", DEF.GET_TIME_STRING(start, 215, 2));
		Assert.Equal("05", DEF.GET_TIME_STRING(start, 215, 1));
		Assert.Null(DEF.GET_TIME_STRING(start, 90, 2));

		Assert.Equal("YOUR_MISSION_1_ACHIEVEMENT_ID", DEF.MISSION_ANDROID("mission_1_dighero"));
		// mission_10 must map to ID 10 and not to ID 1, and an unknown code returns a message
		// instead of an ID.
		Assert.Equal("YOUR_MISSION_10_ACHIEVEMENT_ID", DEF.MISSION_ANDROID("mission_10_dighero"));
		Assert.Equal("YOUR_MISSION_2_ACHIEVEMENT_ID", DEF.MISSION_ANDROID("mission_2_dighero"));
		Assert.Equal("[DEF.MISSION_ANDROID] : null mission code", DEF.MISSION_ANDROID("other"));
	}

	/// <summary>
	/// Builds a loose sprite with a local position and size, used as the hero in the crush checks.
	/// </summary>
	static UISprite Sprite(string name, float x, float y, int width, int height)
	{
		UISprite s = new GameObject(name).AddComponent<UISprite>();
		s.transform.localPosition = new Vector3(x, y, 0);
		s.width = width;
		s.height = height;
		return s;
	}

	[Fact]
	public void LaserHitTest()
	{
		Play.Start();
		effect_game_abstacle laser = new GameObject("laser").AddComponent<effect_game_abstacle>();
		laser.GetComponent<UISprite>().width = 24;
		laser.GetComponent<UISprite>().height = 440;
		laser.Init(0);
		UISprite hero = Sprite("hero", -115, -255, 43, 71);
		laser.StartAction();
		Play.Do("frames 170");
		// After 180 frames, x -173 hits twice with the last flag set and once without it, and a
		// further check misses.
		Assert.False(laser.CheckCrush(hero, false, false));
		Play.Do("frames 10");
		Assert.False(laser.CheckCrush(hero, true, false));
		hero.transform.localPosition = new Vector3(-114, -255, 0);
		Assert.False(laser.CheckCrush(hero, false, false));
		hero.transform.localPosition = new Vector3(-144, -300, 0);
		Assert.False(laser.CheckCrush(hero, false, false));
		hero.transform.localPosition = new Vector3(-173, -255, 0);
		Assert.True(laser.CheckCrush(hero, false, true));
		Assert.True(laser.CheckCrush(hero, false, true));
		Assert.True(laser.CheckCrush(hero, false, false));
		Assert.False(laser.CheckCrush(hero, false, false));
		DEF.SetHeroIndex(15);
		laser.StartAction();
		Play.Do("frames 180");
		Assert.False(laser.CheckCrush(hero, false, false));
		hero.transform.localPosition = new Vector3(-144, -255, 0);
		Assert.True(laser.CheckCrush(hero, false, false));
		Play.Do("frames 30");
		Assert.False(laser.CheckAction());
	}

	[Fact]
	public void CoinTakeAndPayout()
	{
		Play.Start();
		effect_game_coin coin = new GameObject("coin").AddComponent<effect_game_coin>();
		coin.Init();
		coin.Make(false, 3, 0);
		// Make with these arguments puts the coin at x -21. A hero at x 21 with width 43 misses it
		// and one at x 20 takes it; the coin cannot be taken twice.
		Assert.Equal(-21f, coin.transform.localPosition.x);
		Assert.False(coin.CheckCrush(new Vector3(21, -255, 1), 43));
		Assert.True(coin.CheckCrush(new Vector3(20, -255, 1), 43));
		Assert.False(coin.CheckCrush(new Vector3(20, -255, 1), 43));
		Assert.Equal(1, DEF.GetCoin());
		coin.Make(true, 3, 0);
		DEF.SetHeroIndex(16);
		// With hero 16, taking the coin made with true adds 20 coins, bringing the count from 1 to
		// 21.
		Assert.True(coin.CheckCrush(coin.transform.localPosition, 43));
		Assert.Equal(21, DEF.GetCoin());
		coin.Make(false, 3, 0);
		coin.StartCrush();
		Assert.False(coin.CheckCrush(coin.transform.localPosition, 43));
		DEF.SetHeroIndex(18);
		coin.Make(false, 3, 0);
		coin.StartCrush();
		// With hero 18 the coin moves from x -21 to -5 toward the hero, and a second move leaves
		// it at -5.
		coin.MoveToHero(new Vector3(59, -255, 0));
		Assert.Equal(-5f, coin.transform.localPosition.x, 3);
		coin.MoveToHero(new Vector3(100, -255, 0));
		Assert.Equal(-5f, coin.transform.localPosition.x, 3);
		Assert.True(coin.CheckCrush(new Vector3(30, -255, 0), 48));
	}

	[Fact]
	public void SkillHeroesInARound()
	{
		Play.ToIntro();
		DEF.SetHeroOpen(17, 100);
		DEF.SetHeroIndex(17);
		Play.ToRound();
		Assert.Equal(1, screen_game.gLifeCount);
		Assert.Equal(41, Play.Get<UISprite>("UI Root/screen_game/game/hero").width);
		// Frames run one at a time until the life runs out. The retry button stays hidden, and a
		// frame later the hero sprite has grown from 41 to 66 wide.
		for (int i = 0; i < 3000 && screen_game.gLifeCount > 0; i++) Play.Do("frames 1");
		Assert.False(Play.Active("UI Root/screen_game/game/retry"));
		Play.Do("frames 1");
		Assert.Equal(66, Play.Get<UISprite>("UI Root/screen_game/game/hero").width);
		Play.UntilResult();
	}

	[Fact]
	public void SmartCheckPacket()
	{
		string data = Play.Folder(), packet = System.IO.Path.Combine(data, "packet.txt");
		// Entries are split by $ and their fields by +. org.x and com.w are never checked, com.y
		// is skipped as already clicked, and com.z is checked.
		System.IO.File.WriteAllText(packet, "org.x+u1+b1$com.y+u2+b2$com.z+u3+b3$short$com.w+u4+b4");
		Play.Start(data, "--smart-check", "file://" + packet);
		PlayerPrefs.SetString("Clicked_List", "com.y$");
		Play.Do("frames 5");
		Assert.DoesNotContain("isPackageExisted(org.x)", Play.Log);
		Assert.DoesNotContain("isPackageExisted(com.w)", Play.Log);
		Assert.Contains("PACKAGE Already Clicked !!!!! ############# com.y", Play.Log);
		Assert.Contains("PACKAGE_NAME : com.z", Play.Log);
		// The banner URL still holds com.y's u2, yet no banner is shown, no image is saved and
		// loading still finishes.
		Assert.Equal("u2", DEF.BANNER_URL);
		Assert.False(Play.Active("UI Root/MyInHouse/Banner"));
		Assert.False(System.IO.File.Exists(System.IO.Path.Combine(data, "com.y.jpg")));
		Assert.True(DEF.LOAD);

		// A packet that is only whitespace logs Data Empty, and loading still finishes.
		System.IO.File.WriteAllText(packet, " \n");
		Play.Start(data, "--smart-check", "file://" + packet);
		Play.Do("frames 1");
		Assert.Contains("Data Empty", Play.Log);
		Assert.True(DEF.LOAD);
	}

	[Fact]
	public void BackKeyOrderOverOverlays()
	{
		Play.ToIntro();
		Play.Do("send UI Root/screen_intro OnClick_Gatcha", "send UI Root/screen_intro OnClick_Title");
		for (int i = 0; i < 4; i++) Play.Do("send UI Root/screen_intro OnClick_Title");
		// Escape first closes the gatcha result and leaves the gatcha screen open, then closes
		// that screen without showing the end popup.
		Play.Do("frames 12", "key escape", "frames 12");
		Assert.False(Play.Active("UI Root/screen_gatcha_result"));
		Assert.True(Play.Active("UI Root/screen_gatcha"));
		Play.Do("key escape", "frames 15");
		Assert.False(Play.Active("UI Root/screen_gatcha"));
		Assert.False(Play.Active("UI Root/pop_end_android"));
		// An open settings popup takes the escape before the intro does, and only a further escape
		// shows the end popup.
		Play.Do("send UI Root/screen_intro/pop_setting Open 0", "key escape", "frames 2");
		Assert.False(Play.Active("UI Root/screen_intro/pop_setting"));
		Assert.False(Play.Active("UI Root/pop_end_android"));
		Play.Do("key escape", "frames 2");
		Assert.True(Play.Active("UI Root/pop_end_android"));
	}
}
