/// <summary>
/// Static lookup tables for the game's twenty heroes, indexed 0 to 19, and for score-based grading.
/// For a hero index they give the display name, sprite frame names, atlas path, sprite sizes, move
/// frame count, tagline, price and several per-hero integers. Most methods take the index as a
/// parameter, but GET_MOVE_FRAME reads the current hero from DEF.GetHeroIndex(), and the scoring
/// methods read the level and scores from DEF. For index 17, the move frame name, move width and
/// height, and move frame count all depend on screen_game.gLifeCount, so those four branches must
/// stay in step. An index outside a table falls through to its final else, whose default differs
/// from method to method.
/// </summary>
public class Datamager {

    //hero title

    public static string PLAYER_NAME(int nIndex) {
        // Maps a hero index to its display name by checking each index in turn.
        if (nIndex == 0) {
            return "RED MAN";
        }
        else if (nIndex == 1) {
            return "KING JELLY";
        }
        else if (nIndex == 2) {
            return "BAD GIRL";
        }
        else if (nIndex == 3) {
            return "BOX MAN";
        }
        else if (nIndex == 4) {
            return "CHICK";
        }
        else if (nIndex == 5) {
            return "FRANKEN";
        }
        else if (nIndex == 6) {
            return "PENGUIN";
        }
        else if (nIndex == 7) {
            return "PIRATE";
        }
        else if (nIndex == 8) {
            return "POLAR BEAR";
        }
        else if (nIndex == 9) {
            return "RT-400";
        }
        else if (nIndex == 10) {
            return "SAM";
        }
        else if (nIndex == 11) {
            return "STARFISH";
        }
        else if (nIndex == 12) {
            return "SUNFLOWER";
        }
        else if (nIndex == 13) {
            return "TIGER MAN";
        }
        else if (nIndex == 14) {
            return "TREE FROG";
        }
        else if (nIndex == 15) {
            return "BATY";
        }
        else if (nIndex == 16) {
            return "PIERROT";
        }
        else if (nIndex == 17) {
            return "DR-X";
        }
        else if (nIndex == 18) {
            return "LEPRECHAUN";
        }
        else if (nIndex == 19) {
            return "NINJA";
        }
        else {
            // Any index without a name gets an ordinal label built from the index plus one, so 20
            // gives "21th hero" and -1 gives "0th hero".
            return (nIndex+1) + "th hero";
        }
    }

    //hero move frame

    public static string GET_MOVE_FRAME(int nFrame) {
        // Builds the name of one walking-animation frame by joining a per-hero prefix with the
        // frame number, so hero 2 and frame 3 give "hero_badgirl_r3". The hero is not passed in:
        // DEF.GetHeroIndex() is called again for each branch that is tested. Callers can take the
        // frame count from PLAYER_MOVE_FRAME_MAX.
        if (DEF.GetHeroIndex() == 0) {
            return "hero1_move" + nFrame;

        } else if (DEF.GetHeroIndex() == 1) {
            return "hero2_move" + nFrame;

        } else if (DEF.GetHeroIndex() == 2) {
            return "hero_badgirl_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 3) {
            return "hero_boxman_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 4) {
            return "hero_chick_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 5) {
            return "hero_franken_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 6) {
            return "hero_penquin_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 7) {
            return "hero_pirate_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 8) {
            return "hero_polarbear_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 9) {
            return "hero_rt400_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 10) {
            return "hero_sam_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 11) {
            return "hero_starfish_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 12) {
            return "hero_sunflower_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 13) {
            return "hero_tigerman_r" + nFrame;

        } else if (DEF.GetHeroIndex() == 14) {
            return "hero_treefrog_r" + nFrame;
        }
        else if (DEF.GetHeroIndex() == 15) {
            return "hero16_move" + nFrame;
        }
        else if (DEF.GetHeroIndex() == 16) {
            return "hero17_move" + nFrame;
        }
        else if (DEF.GetHeroIndex() == 17) {
            // Hero 17 has two walking sprite sets, picked by whether screen_game.gLifeCount is
            // zero. PLAYER_MOVE_WIDTH, PLAYER_MOVE_HEIGHT and PLAYER_MOVE_FRAME_MAX make the same
            // test, so the sizes and frame count they return match the set chosen here.
            if (screen_game.gLifeCount == 0) {
                return "hero18_move" + nFrame;
            }
            else {
                return "hero18_1_move" + nFrame;
            }
        }
        else if (DEF.GetHeroIndex() == 18) {
            return "hero19_move" + nFrame;
        }
        else if (DEF.GetHeroIndex() == 19) {
            return "hero20_move" + nFrame;
        }
        else {
            // A hero index outside 0 to 19 reuses hero 0's walking frames.
            return "hero1_move" + nFrame;
        }
    }
    //hero front frame

    public static string GET_FROND_FRAME(int nIndex, int nFrame) {
        // Builds the name of a front-facing frame for the given hero index by joining a per-hero
        // prefix with the frame number, e.g. index 15 and frame 1 give "hero_baty_f1". Unlike
        // GET_MOVE_FRAME, the hero comes from the parameter, so any hero can be shown, not only
        // the current one.
        if (nIndex == 0) {
            return "hero1_front" + nFrame;
        }
        else if (nIndex == 1) {
            return "hero2_front" + nFrame;
        }
        else if (nIndex == 2) {
            return "hero_badgirl_f" + nFrame;
        }
        else if (nIndex == 3) {
            return "hero_boxman_f" + nFrame;
        }
        else if (nIndex == 4) {
            return "hero_chick_f" + nFrame;
        }
        else if (nIndex == 5) {
            return "hero_franken_f" + nFrame;
        }
        else if (nIndex == 6) {
            return "hero_penguin_f" + nFrame;
        }
        else if (nIndex == 7) {
            return "hero_pirate_f" + nFrame;
        }
        else if (nIndex == 8) {
            return "hero_polarbear_f" + nFrame;
        }
        else if (nIndex == 9) {
            return "hero_rt400_f" + nFrame;
        }
        else if (nIndex == 10) {
            return "hero_sam_f" + nFrame;
        }
        else if (nIndex == 11) {
            return "hero_starfish_f" + nFrame;
        }
        else if (nIndex == 12) {
            return "hero_sunflower_f" + nFrame;
        }
        else if (nIndex == 13) {
            return "hero_tigerman_f" + nFrame;
        }
        else if (nIndex == 14) {
            return "hero_treefrog_f" + nFrame;
        }
        else if (nIndex == 15) {
            return "hero_baty_f" + nFrame;
        }
        else if (nIndex == 16) {
            return "hero_pierrot_f" + nFrame;
        }
        else if (nIndex == 17) {
            return "hero_drx_f" + nFrame;
        }
        else if (nIndex == 18) {
            return "hero_leprechaun_f" + nFrame;
        }
        else if (nIndex == 19) {
            return "hero_ninja_f" + nFrame;
        }
        else {
            // An index outside 0 to 19 falls back to hero 0's front frames.
            return "hero1_front" + nFrame;
        }
    }
    //hero frond atlas

    public static string GET_FROND_ATLAS(int nIndex) {
        // Picks the texture atlas path for a hero's front frames. The index is tested against
        // upper bounds in groups of four: 0 to 3, 4 to 7, 8 to 11 and 12 to 15. Any negative index
        // also lands in the first group.
        if (nIndex < 4) {
            return "atlas/atlas_hero_1_2_3_4";
        }
        else if (nIndex < 8) {
            return "atlas/atlas_hero_5_6_7_8";
        }
        else if (nIndex < 12) {
            return "atlas/atlas_hero_9_10_11_12";
        }
        else if (nIndex < 16) {
            // Indices 12 to 15 return this path, and every index of 16 or more takes the last
            // return.
            return "atlas/atlas_hero_13_14_15";
        }
        else return "atlas/atlas_hero_17_18_19_20";
    }

    //hero move width
    public static int PLAYER_MOVE_WIDTH(int nIndex) {
        // Width of the walking sprite. Only indices 0 and 15 to 19 have their own values; every
        // other index, including 1 to 14, gets 43, the same as index 0.
        if (nIndex == 0) {
            return 43;
        }
        else if (nIndex == 15) {
            return 84;
        }
        else if (nIndex == 16) {
            return 45;
        }
        else if (nIndex == 17) {
            // When gLifeCount is zero, hero 17 uses its 66 by 105 walking size. Otherwise it uses
            // 41 by 54. The matching height values are in PLAYER_MOVE_HEIGHT.
            if (screen_game.gLifeCount == 0) {
                return 66;
            }
            else {
                return 41;
            }
        }
        else if (nIndex == 18) {
            return 48;
        }
        else if (nIndex == 19) {
            return 58;
        }
        else return 43;
    }
    //hero move height
    public static int PLAYER_MOVE_HEIGHT(int nIndex) {
        // Height of the walking sprite, paired with PLAYER_MOVE_WIDTH. As there, only indices 0
        // and 15 to 19 have their own values, and the rest fall back to index 0's 71.
        if (nIndex == 0) {
            return 71;
        }
        else if (nIndex == 15) {
            return 42;
        }
        else if (nIndex == 16) {
            return 70;
        }
        else if (nIndex == 17) {
            // Height half of hero 17's two walking sizes. It follows the same gLifeCount test as
            // the width.
            if (screen_game.gLifeCount == 0) {
                return 105;
            }
            else {
                return 54;
            }
        }
        else if (nIndex == 18) {
            return 77;
        }
        else if (nIndex == 19) {
            return 78;
        }
        else return 71;
    }
    //hero front width
    public static int PLAYER_FRONT_WIDTH(int nIndex) {
        // Width of the front-facing sprite, with a separate value for each index 0 to 19. The
        // fallback of 71 equals index 0's width.
        if (nIndex == 0) {
            return 71;
        }
        else if (nIndex == 1) {
            return 100;
        }
        else if (nIndex == 2) {
            return 80;
        }
        else if (nIndex == 3) {
            return 108;
        }
        else if (nIndex == 4) {
            return 56;
        }
        else if (nIndex == 5) {
            return 92;
        }
        else if (nIndex == 6) {
            return 80;
        }
        else if (nIndex == 7) {
            return 92;
        }
        else if (nIndex == 8) {
            return 120;
        }
        else if (nIndex == 9) {
            return 80;
        }
        else if (nIndex == 10) {
            return 84;
        }
        else if (nIndex == 11) {
            return 96;
        }
        else if (nIndex == 12) {
            return 96;
        }
        else if (nIndex == 13) {
            return 86;
        }
        else if (nIndex == 14) {
            return 72;
        }
        else if (nIndex == 15) {
            return 114;
        }
        else if (nIndex == 16) {
            return 100;
        }
        else if (nIndex == 17) {
            return 76;
        }
        else if (nIndex == 18) {
            return 74;
        }
        else if (nIndex == 19) {
            return 78;
        }
        else return 71;
    }
    //hero front height
    public static int PLAYER_FRONT_HEIGHT(int nIndex) {
        // Height of the front-facing sprite, paired with PLAYER_FRONT_WIDTH. The fallback of 113
        // equals index 0's height.
        if (nIndex == 0) {
            return 113;
        }
        else if (nIndex == 1) {
            return 64;
        }
        else if (nIndex == 2) {
            return 86;
        }
        else if (nIndex == 3) {
            return 84;
        }
        else if (nIndex == 4) {
            return 66;
        }
        else if (nIndex == 5) {
            return 106;
        }
        else if (nIndex == 6) {
            return 76;
        }
        else if (nIndex == 7) {
            return 100;
        }
        else if (nIndex == 8) {
            return 100;
        }
        else if (nIndex == 9) {
            return 90;
        }
        else if (nIndex == 10) {
            return 100;
        }
        else if (nIndex == 11) {
            return 78;
        }
        else if (nIndex == 12) {
            return 88;
        }
        else if (nIndex == 13) {
            return 82;
        }
        else if (nIndex == 14) {
            return 76;
        }
        else if (nIndex == 15) {
            return 57;
        }
        else if (nIndex == 16) {
            return 100;
        }
        else if (nIndex == 17) {
            return 109;
        }
        else if (nIndex == 18) {
            return 89;
        }
        else if (nIndex == 19) {
            return 76;
        }
        else return 113;
    }
    //hero start front width
    public static int PLAYER_START_FRONT_WIDTH(int nIndex) {
        // A second front-facing width per hero, with its own value for each index. The fallback of
        // 42 differs from index 0's 46.
        if (nIndex == 0) {
            return 46;
        }
        else if (nIndex == 1) {
            return 75;
        }
        else if (nIndex == 2) {
            return 59;
        }
        else if (nIndex == 3) {
            return 79;
        }
        else if (nIndex == 4) {
            return 41;
        }
        else if (nIndex == 5) {
            return 66;
        }
        else if (nIndex == 6) {
            return 57;
        }
        else if (nIndex == 7) {
            return 66;
        }
        else if (nIndex == 8) {
            return 85;
        }
        else if (nIndex == 9) {
            return 57;
        }
        else if (nIndex == 10) {
            return 59;
        }
        else if (nIndex == 11) {
            return 68;
        }
        else if (nIndex == 12) {
            return 68;
        }
        else if (nIndex == 13) {
            return 58;
        }
        else if (nIndex == 14) {
            return 53;
        }
        else if (nIndex == 15) {
            return 84;
        }
        else if (nIndex == 16) {
            return 71;
        }
        else if (nIndex == 17) {
            return 71;
        }
        else if (nIndex == 18) {
            return 58;
        }
        else if (nIndex == 19) {
            return 55;
        }
        else return 42;
    }
    //hero start front height
    public static int PLAYER_START_FRONT_HEIGHT(int nIndex) {
        // Height paired with PLAYER_START_FRONT_WIDTH. The fallback of 67 differs from index 0's
        // 73.
        if (nIndex == 0) {
            return 73;
        }
        else if (nIndex == 1) {
            return 48;
        }
        else if (nIndex == 2) {
            return 63;
        }
        else if (nIndex == 3) {
            return 61;
        }
        else if (nIndex == 4) {
            return 49;
        }
        else if (nIndex == 5) {
            return 75;
        }
        else if (nIndex == 6) {
            return 53;
        }
        else if (nIndex == 7) {
            return 71;
        }
        else if (nIndex == 8) {
            return 71;
        }
        else if (nIndex == 9) {
            return 63;
        }
        else if (nIndex == 10) {
            return 70;
        }
        else if (nIndex == 11) {
            return 55;
        }
        else if (nIndex == 12) {
            return 62;
        }
        else if (nIndex == 13) {
            return 56;
        }
        else if (nIndex == 14) {
            return 46;
        }
        else if (nIndex == 15) {
            return 42;
        }
        else if (nIndex == 16) {
            return 71;
        }
        else if (nIndex == 17) {
            return 101;
        }
        else if (nIndex == 18) {
            return 69;
        }
        else if (nIndex == 19) {
            return 53;
        }
        else return 67;
    }
    //hero move frame max
    public static int PLAYER_MOVE_FRAME_MAX(int nIndex) {
        // Number of walking frames for each hero, which GET_MOVE_FRAME joins into frame names.
        // Values are 5, 7, 8 or 10, and an unknown index gets 1.
        if (nIndex == 0) {
            return 8;
        }
        else if (nIndex == 1) {
            return 7;
        }
        else if (nIndex == 2) {
            return 10;
        }
        else if (nIndex == 3) {
            return 10;
        }
        else if (nIndex == 4) {
            return 10;
        }
        else if (nIndex == 5) {
            return 10;
        }
        else if (nIndex == 6) {
            return 5;
        }
        else if (nIndex == 7) {
            return 10;
        }
        else if (nIndex == 8) {
            return 10;
        }
        else if (nIndex == 9) {
            return 10;
        }
        else if (nIndex == 10) {
            return 10;
        }
        else if (nIndex == 11) {
            return 5;
        }
        else if (nIndex == 12) {
            return 5;
        }
        else if (nIndex == 13) {
            return 10;
        }
        else if (nIndex == 14) {
            return 10;
        }
        else if (nIndex == 15) {
            return 10;
        }
        else if (nIndex == 16) {
            return 10;
        }
        else if (nIndex == 17) {
            // Hero 17's frame count follows the same gLifeCount test as its frame names and sizes:
            // 5 frames for one walking set, 10 for the other.
            if (screen_game.gLifeCount == 0) {
                return 5;
            }
            else {
                return 10;
            }
        }
        else if (nIndex == 18) {
            return 8;
        }
        else if (nIndex == 19) {
            return 5;
        }
        else return 1;
    }
    //hero text
    public static string PLAYER_TEXT(int nIndex) {
        // Quoted tagline for each hero. The single quotes are part of the returned text.
        if (nIndex == 0) {
            return "'i'm your hero'";
        }
        else if (nIndex == 1) {
            return "'i'm a king'";
        }
        else if (nIndex == 2) {
            return "'i don't care'";
        }
        else if (nIndex == 3) {
            return "'help me'";
        }
        else if (nIndex == 4) {
            return "'i can fly'";
        }
        else if (nIndex == 5) {
            return "'i'm so kind'";
        }
        else if (nIndex == 6) {
            return "'it's very hot'";
        }
        else if (nIndex == 7) {
            return "'give me money'";
        }
        else if (nIndex == 8) {
            return "'i want cola'";
        }
        else if (nIndex == 9) {
            return "'who am i?'";
        }
        else if (nIndex == 10) {
            return "'where is my gun?'";
        }
        else if (nIndex == 11) {
            return "'give me water'";
        }
        else if (nIndex == 12) {
            return "'i like rain'";
        }
        else if (nIndex == 13) {
            return "'let me go'";
        }
        else if (nIndex == 14) {
            // Only indices 0 to 14 have a tagline. Index 14 is the last one, and every other
            // index, including 15 to 19, returns an empty string.
            return "'just jump!'";
        }
        else return string.Empty;
    }

    /// <summary>
    /// Price of each hero. Index 0 costs 500, indices 1 to 19 cost 1000 each, and any other index
    /// returns 1.
    /// </summary>
    public static int PLAYER_PRICE(int nIndex) {
        if (nIndex == 0) {
            return 500;
        }
        else if (nIndex == 1) {
            return 1000;
        }
        else if (nIndex == 2) {
            return 1000;
        }
        else if (nIndex == 3) {
            return 1000;
        }
        else if (nIndex == 4) {
            return 1000;
        }
        else if (nIndex == 5) {
            return 1000;
        }
        else if (nIndex == 6) {
            return 1000;
        }
        else if (nIndex == 7) {
            return 1000;
        }
        else if (nIndex == 8) {
            return 1000;
        }
        else if (nIndex == 9) {
            return 1000;
        }
        else if (nIndex == 10) {
            return 1000;
        }
        else if (nIndex == 11) {
            return 1000;
        }
        else if (nIndex == 12) {
            return 1000;
        }
        else if (nIndex == 13) {
            return 1000;
        }
        else if (nIndex == 14) {
            return 1000;
        }
        else if (nIndex == 15) {
            return 1000;
        }
        else if (nIndex == 16) {
            return 1000;
        }
        else if (nIndex == 17) {
            return 1000;
        }
        else if (nIndex == 18) {
            return 1000;
        }
        else if (nIndex == 19) {
            return 1000;
        }
        else return 1;
    }

    /// <summary>
    /// Base distance the player moves per step. It is the starting value that PLAYER_TURN_MOVE
    /// scales down.
    /// </summary>
    public static float PLAYER_MOVE() {
        return 0.008f;
    }

    /// <summary>
    /// Length of a turn, in the same units as the timer passed to PLAYER_TURN_MOVE. That method
    /// uses it as the divisor for its slowdown.
    /// </summary>
    public static int PLAYER_TURN_TIME() {
        return 5;
    }

    /// <summary>
    /// Scales the base move down in a straight line as a turn goes on. With a turn time of 5, each
    /// timer tick removes one fifth of PLAYER_MOVE().
    /// </summary>
    public static float PLAYER_TURN_MOVE(int nTimer) {
        // The cast to float keeps the division from being integer division, which would make 1 / 5
        // equal 0 and leave the move unscaled.
        float nDown = 1 / (float)PLAYER_TURN_TIME();
        // Worked values: timer 0 gives 0.008, timer 2 gives 0.008 × 0.6 = 0.0048, and timer 5
        // gives 0. A timer above 5, such as 6, gives a negative result of -0.0016.
        return PLAYER_MOVE() * (1 - nTimer * nDown);
    }

    /// <summary>
    /// Per-hero integer with three tiers: indices 0 and 1 return 0, indices 2 to 19 return 2, and
    /// any other index returns 10.
    /// </summary>
    public static int GET_GATCHA_MAX(int nIndex) {
        if (nIndex == 0) {
            return 0;
        }
        else if (nIndex == 1) {
            return 0;
        }
        else if (nIndex == 2) {
            return 2;
        }
        else if (nIndex == 3) {
            return 2;
        }
        else if (nIndex == 4) {
            return 2;
        }
        else if (nIndex == 5) {
            return 2;
        }
        else if (nIndex == 6) {
            return 2;
        }
        else if (nIndex == 7) {
            return 2;
        }
        else if (nIndex == 8) {
            return 2;
        }
        else if (nIndex == 9) {
            return 2;
        }
        else if (nIndex == 10) {
            return 2;
        }
        else if (nIndex == 11) {
            return 2;

        }
        else if (nIndex == 12) {
            return 2;
        }
        else if (nIndex == 13) {
            return 2;
        }
        else if (nIndex == 14) {
            return 2;
        }
        else if (nIndex == 15) {
            return 2;
        }
        else if (nIndex == 16) {
            return 2;
        }
        else if (nIndex == 17) {
            return 2;
        }
        else if (nIndex == 18) {
            return 2;
        }
        else if (nIndex == 19) {
            return 2;
        }
        else return 10;
    }
    /// <summary>
    /// Per-hero integer defined for indices 0 to 14, with values between 1 and 8. Indices 15 to 19
    /// and any other index return 10.
    /// </summary>
    public static int GET_HERO_S(int nIndex) {
        if (nIndex == 0) {
            return 1;
        }
        else if (nIndex == 1) {
            return 4;
        }
        else if (nIndex == 2) {
            return 2;
        }
        else if (nIndex == 3) {
            return 2;
        }
        else if (nIndex == 4) {
            return 3;
        }
        else if (nIndex == 5) {
            return 2;
        }
        else if (nIndex == 6) {
            return 4;
        }
        else if (nIndex == 7) {
            return 3;
        }
        else if (nIndex == 8) {
            return 4;
        }
        else if (nIndex == 9) {
            return 4;
        }
        else if (nIndex == 10) {
            return 5;
        }
        else if (nIndex == 11) {
            return 5;

        }
        else if (nIndex == 12) {
            return 6;
        }
        else if (nIndex == 13) {
            return 7;
        }
        else if (nIndex == 14) {
            return 8;
        }
        else return 10;
    }
    /// <summary>
    /// Per-hero integer defined for indices 0 to 14. Index 14 and every index without an entry
    /// return 10.
    /// </summary>
    public static int GET_HERO_C(int nIndex) {
        if (nIndex == 0) {
            return 1;
        }
        else if (nIndex == 1) {
            return 3;
        }
        else if (nIndex == 2) {
            return 3;
        }
        else if (nIndex == 3) {
            return 2;
        }
        else if (nIndex == 4) {
            return 4;
        }
        else if (nIndex == 5) {
            return 2;
        }
        else if (nIndex == 6) {
            return 5;
        }
        else if (nIndex == 7) {
            return 2;
        }
        else if (nIndex == 8) {
            return 7;
        }
        else if (nIndex == 9) {
            return 6;
        }
        else if (nIndex == 10) {
            return 7;
        }
        else if (nIndex == 11) {
            return 4;

        }
        else if (nIndex == 12) {
            return 8;
        }
        else if (nIndex == 13) {
            return 9;
        }
        else if (nIndex == 14) {
            return 10;
        }
        else return 10;
    }
    /// <summary>
    /// Per-hero integer defined for indices 0 to 14, with values between 1 and 8. All other indices
    /// return 10.
    /// </summary>
    public static int GET_HERO_P(int nIndex) {
        if (nIndex == 0) {
            return 2;
        }
        else if (nIndex == 1) {
            return 1;
        }
        else if (nIndex == 2) {
            return 2;
        }
        else if (nIndex == 3) {
            return 4;
        }
        else if (nIndex == 4) {
            return 2;
        }
        else if (nIndex == 5) {
            return 5;
        }
        else if (nIndex == 6) {
            return 3;
        }
        else if (nIndex == 7) {
            return 6;
        }
        else if (nIndex == 8) {
            return 2;
        }
        else if (nIndex == 9) {
            return 5;
        }
        else if (nIndex == 10) {
            return 5;
        }
        else if (nIndex == 11) {
            return 8;

        }
        else if (nIndex == 12) {
            return 6;
        }
        else if (nIndex == 13) {
            return 7;
        }
        else if (nIndex == 14) {
            return 8;
        }
        else return 10;
    }

    /// <summary>
    /// Gives the score threshold of the current level, or of the level after it when nNext is true.
    /// The level always comes from DEF.GetLevel().
    /// </summary>
    public static int GET_LEVEL_SCORE(bool nNext) {

        int nIndex = DEF.GetLevel();
        int lScore = 0;
        if (nNext) {
            // Moving one level up gives the upper bound of the current level's score band.
            // GET_GRADE_GAGE uses that upper bound.
            nIndex = nIndex + 1;
        }
        switch (nIndex) {
            case 0:
                lScore = 0; break;
            case 1:
                lScore = 100; break;
            case 2:
                lScore = 300; break;
            case 3:
                lScore = 500; break;
            case 4:
                lScore = 700; break;
            case 5:
                lScore = 900; break;
            case 6:
                lScore = 1500; break;
            case 7:
                lScore = 2000; break;
            case 8:
                lScore = 3000; break;
            default:
                // Levels 9 and up grow by 1000 per level, so level 9 needs 5000 and level 10 needs
                // 6000; note the jump of 2000 from level 8's 3000. Any negative level also takes
                // this branch, e.g. -1 gives 4000 + 1000 × (-9) = -5000.
                lScore = 4000 + (1000 * (nIndex - 8));
                break;
        };

        return lScore;
    }


    /// <summary>
    /// Returns how far a score has moved through the current level's band, as a fraction capped at
    /// 1. nBest picks DEF.gBestScore when true and DEF.GetScore() when false.
    /// </summary>
    public static float GET_GRADE_GAGE(bool nBest) {

        // The best-score offset is worked out first and is replaced just below when nBest is
        // false. Either way, the current level's lower threshold is taken off.
        float lBestScore = DEF.gBestScore - GET_LEVEL_SCORE(false);

        if (nBest == false) {
            lBestScore = DEF.GetScore() - GET_LEVEL_SCORE(false);
        }


        float lMaxScore = GET_LEVEL_SCORE(true) - GET_LEVEL_SCORE(false);
        // Example: at level 2 the band runs from 300 to 500, a span of 200. A score of 400 gives
        // (400 - 300) / 200 = 0.5.
        float lRatio = lBestScore / lMaxScore;


        // Only the top is clamped, so a score past the next threshold shows a full gauge. A score
        // below the current threshold gives a negative ratio.
        if (lRatio > 1) {
            lRatio = 1;
        }

        return lRatio;
    }

    /// <summary>
    /// Picks the background image name for the current level's grade. Levels 0 to 7 map to the
    /// grades f, e, d, c, b, a, s and ss. It must stay in step with GET_GRADE_IMAGE_NAME, which
    /// uses the same level order without the "new_" prefix.
    /// </summary>
    public static string GET_GRADE_BACK_IMAGE_NAME() {
  
        switch (DEF.GetLevel()) {

            case 0: return "new_grade_f";
            case 1:
                return "new_grade_e";
            case 2:
                return "new_grade_d";
            case 3:
                return "new_grade_c";
            case 4:
                return "new_grade_b";
            case 5:
                return "new_grade_a";
            case 6:
                return "new_grade_s";
            case 7:
                return "new_grade_ss";

            default:
                // Level 8 and above, and any negative level, show the top grade.
                return "new_grade_sss";

        }
    }



    /// <summary>
    /// Picks the grade image name for the current level. It uses the same level-to-grade mapping as
    /// GET_GRADE_BACK_IMAGE_NAME.
    /// </summary>
    public static string GET_GRADE_IMAGE_NAME() {

        switch (DEF.GetLevel()) {

            case 0: return "grade_f";
            case 1:
                return "grade_e";
            case 2:
                return "grade_d";
            case 3:
                return "grade_c";
            case 4:
                return "grade_b";
            case 5:
                return "grade_a";
            case 6:
                return "grade_s";
            case 7:
                return "grade_ss";

            default:
                // As in the background version, levels of 8 or more and negative levels return the
                // top grade.
                return "grade_sss";

        }
    }

    /// <summary>
    /// Maps a number to a value by bands of 1000. For 0 to 17999 the result is nRandom / 1000 + 2,
    /// so 4500 gives 6 and 17999 gives 19. Any negative input is below 1000 and returns 2.
    /// </summary>
    public static int GATCHA_PERCENT(int nRandom) {
        if (nRandom < 1000) {
            return 2;
        }
        else if (nRandom < 2000) {
            return 3;
        }
        else if (nRandom < 3000) {
            return 4;
        }
        else if (nRandom < 4000) {
            return 5;
        }
        else if (nRandom < 5000) {
            return 6;
        }
        else if (nRandom < 6000) {
            return 7;
        }
        else if (nRandom < 7000) {
            return 8;
        }
        else if (nRandom < 8000) {
            return 9;
        }
        else if (nRandom < 9000) {
            return 10;
        }
        else if (nRandom < 10000) {
            return 11;
        }
        else if (nRandom < 11000) {
            return 12;
        }
        else if (nRandom < 12000) {
            return 13;
        }
        else if (nRandom < 13000) {
            return 14;
        }
        else if (nRandom < 14000) {
            return 15;
        }
        else if (nRandom < 15000) {
            return 16;
        }
        else if (nRandom < 16000) {
            return 17;
        }
        else if (nRandom < 17000) {
            return 18;
        }
        else if (nRandom < 18000) {
            return 19;
        }
        else {
            // From 18000 up, the last decimal digit is returned instead, in the range 0 to 9. For
            // example, 18007 gives 7.
            return nRandom % 10;
        }
    }
}
