/*
 * Loads the game's sound clips from Resources into two static arrays and exposes each clip through
 * a fixed-index getter. LoadSound must run before any getter is read; until then the getters
 * return null. The index each property reads must match the slot LoadSound fills, so adding a
 * sound means growing gSound and adding both the load line and the property.
 */
using UnityEngine;

public class DEF_SOUND
{
    /// <summary>
    /// gSound slots 0 to 13 are filled in LoadSound order, and gSoundBG holds the single background
    /// track.
    /// </summary>
    public static AudioClip[] gSound = new AudioClip[14];
    public static AudioClip[] gSoundBG = new AudioClip[1];

    public static int gSound_ON = 1;

    public static void LoadSound()
    {
        // Resources.Load with an as AudioClip cast gives null, without throwing, both for a
        // missing path and for an asset of another type.
        gSound[0] = Resources.Load("sound/beep-3") as AudioClip; // btn click
        gSound[1] = Resources.Load("sound/alarm-siren-5") as AudioClip; // siren
        gSound[2] = Resources.Load("sound/big-jump-1") as AudioClip; // hero move
        gSound[3] = Resources.Load("sound/dj-lazer-17") as AudioClip; // lazer
        gSound[4] = Resources.Load("sound/retro-game-small-explosion-3") as AudioClip; // gameover
        gSound[5] = Resources.Load("sound/computer-beep") as AudioClip; // countdown
        gSound[6] = Resources.Load("sound/coin-oldschool") as AudioClip; // coin
        gSound[7] = Resources.Load("sound/coin-count_01") as AudioClip; // coin interface
        gSound[8] = Resources.Load("sound/menu-button-click-pop-17") as AudioClip; // shop gatcha ball
        gSound[9] = Resources.Load("sound/fanfare_01") as AudioClip; // hero open
        gSound[10] = Resources.Load("sound/select-button-3") as AudioClip; // hero 선택
        gSound[11] = Resources.Load("sound/laser-beam-power-01") as AudioClip; // grade gage
        gSound[12] = Resources.Load("sound/quick-whoosh") as AudioClip; // result open
        gSound[13] = Resources.Load("sound/fanfare_02") as AudioClip; // grade up

        gSoundBG[0] = Resources.Load("sound/bgm") as AudioClip; // play BG
    }

    public static AudioClip getSound_PlayBG()
    {
        return gSoundBG[0];
    }

    /// <summary>
    /// Each property below returns the slot LoadSound filled for it; for example, getClick reads
    /// slot 0 and getSound_GradeUP reads slot 13.
    /// </summary>
    public static AudioClip getClick
    {
        get { return gSound[0]; }
    }
    public static AudioClip getSiren
    {
        get { return gSound[1]; }
    }
    public static AudioClip getHeroMove
    {
        get { return gSound[2]; }
    }
    public static AudioClip getLazer
    {
        get { return gSound[3]; }
    }
    public static AudioClip getGameover
    {
        get { return gSound[4]; }
    }
    public static AudioClip getCountDown
    {
        get { return gSound[5]; }
    }
    public static AudioClip getCoin
    {
        get { return gSound[6]; }
    }
    public static AudioClip getCoinInterface
    {
        get { return gSound[7]; }
    }
    public static AudioClip getSound_Shop_Gatcha_ball
    {
        get { return gSound[8]; }
    }
    public static AudioClip getHero
    {
        get { return gSound[9]; }
    }
    public static AudioClip getHeroSelect
    {
        get { return gSound[10]; }
    }
    public static AudioClip getSound_Grade_Gage
    {
        get { return gSound[11]; }
    }
    public static AudioClip getSound_Result_Open
    {
        get { return gSound[12]; }
    }
    public static AudioClip getSound_GradeUP
    {
        get { return gSound[13]; }
    }
	
}
