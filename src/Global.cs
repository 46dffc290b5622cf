/*
 * Holds game-wide state and constants in static fields that the gameplay scripts read and write:
 * PlayerPrefs key names, a save-me price, weapon names and tables, and flags for pressing,
 * zooming, starting and winning. Awake records the instance and resets isPressed and isWin. map
 * and isStart are set by InitSprite.Awake instead.
 */
using AdvancedShooterKit;
using UnityEngine;

public class Global : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until a Global component has woken; InitSprite.Start writes
    /// camSize through it.
    /// </summary>
    public static Global instance = null;
    public Vector2 camSize;
    /// <summary>
    /// True between a PointerListener's pointer down and pointer up; reset to false in Awake.
    /// </summary>
    internal static bool isPressed;
    /// <summary>
    /// PlayerPrefs key names. KEY_LEVEL, KEY_COIN and KEY_QUALITY are read or written by InitSprite
    /// and PointerListener, and a missing key reads as 0.
    /// </summary>
    internal static string KEY_COIN = "COIN";
    internal static string KEY_LEVEL = "KEY_LEVEL";
    internal static string KEY_EQUIT1 = "KEY_EQUIT1";
    internal static string KEY_EQUIT2 = "KEY_EQUIT2";
    internal static string KEY_QUALITY = "KEY_QUALITY";
    /// <summary>
    /// Coins taken by the save-me button (PointerListener state 9), which only acts when the stored
    /// coin count is at least this value.
    /// </summary>
    internal static int PRICE_SAVEME = 1000;
    internal static int PRICE_WIN = 1500;
    /// <summary>
    /// Set true by InitSprite once the last enemy group has finished spawning. PointerListener
    /// state 9 then loads the Weapon scene instead of offering save-me.
    /// </summary>
    internal static bool isWin;
    internal static string[] WEAPON_NAME = {
                                                 "PISTOL",
                                                 "ASSAULT RIFLE",
                                                 "CROWBAR",
                                                 "SHOTGUN",
                                                 "CROSSBOW",
                                                 "ROCKET LAUCHER"
                                             };
    /// <summary>
    /// Each WEAPON_DETAIL table has ten rows of exactly three ints, so valid row indices are 0 to
    /// 9. In this table the first value climbs by 100 per row (500 to 1400), the second by 5 (55 to
    /// 100), and the third drops by 1 (15 to 6).
    /// </summary>
    internal static int[][] WEAPON_DETAIL_1 = {
                                                new int[] { 500, 55, 15 },
                                                new int[] { 600, 60, 14 },
                                                new int[] { 700, 65, 13 },
                                                new int[] { 800, 70, 12 },
                                                new int[] { 900, 75, 11 },
                                                new int[] { 1000, 80, 10 },
                                                new int[] { 1100, 85, 9 },
                                                new int[] { 1200, 90, 8 },
                                                new int[] { 1300, 95, 7 },
                                                new int[] { 1400, 100, 6 }
                                            };
    /// <summary>
    /// The first two values climb by 200 and 5 (1000 to 2800, 45 to 90), while the third drops by 1
    /// (20 to 11).
    /// </summary>
    internal static int[][] WEAPON_DETAIL_2 = {
                                                new int[] { 1000, 45, 20 },
                                                new int[] { 1200, 50, 19 },
                                                new int[] { 1400, 55, 18 },
                                                new int[] { 1600, 60, 17 },
                                                new int[] { 1800, 65, 16 },
                                                new int[] { 2000, 70, 15 },
                                                new int[] { 2200, 75, 14 },
                                                new int[] { 2400, 80, 13 },
                                                new int[] { 2600, 85, 12 },
                                                new int[] { 2800, 90, 11 }
                                            };

    /// <summary>
    /// The third value stays 5 in every row; the first two climb by 200 and 10.
    /// </summary>
    internal static int[][] WEAPON_DETAIL_3 = {
                                                new int[] { 1000, 80, 5 },
                                                new int[] { 1200, 90, 5 },
                                                new int[] { 1400, 100, 5 },
                                                new int[] { 1600, 110, 5 },
                                                new int[] { 1800, 120, 5 },
                                                new int[] { 2000, 130, 5 },
                                                new int[] { 2200, 140, 5 },
                                                new int[] { 2400, 150, 5 },
                                                new int[] { 2600, 160, 5 },
                                                new int[] { 2800, 170, 5 }
                                            };
    /// <summary>
    /// The second value climbs unevenly at first (20, 23, 25, then steps of 5 from 30), and the
    /// third drops from 18 to 9.
    /// </summary>
    internal static int[][] WEAPON_DETAIL_4 = {
                                                new int[] { 2000, 20, 18 },
                                                new int[] { 2200, 23, 17 },
                                                new int[] { 2400, 25, 16 },
                                                new int[] { 2600, 30, 15 },
                                                new int[] { 2800, 35, 14 },
                                                new int[] { 3000, 40, 13 },
                                                new int[] { 3200, 45, 12 },
                                                new int[] { 3400, 50, 11 },
                                                new int[] { 3600, 55, 10 },
                                                new int[] { 3800, 60, 9 }
                                            };
    /// <summary>
    /// The third value stays 10; the second climbs by 50 from 400 to 850.
    /// </summary>
    internal static int[][] WEAPON_DETAIL_5 = {
                                                new int[] { 2000, 400, 10 },
                                                new int[] { 2200, 450, 10 },
                                                new int[] { 2400, 500, 10 },
                                                new int[] { 2600, 550, 10 },
                                                new int[] { 2800, 600, 10 },
                                                new int[] { 3000, 650, 10 },
                                                new int[] { 3200, 700, 10 },
                                                new int[] { 3400, 750, 10 },
                                                new int[] { 3600, 800, 10 },
                                                new int[] { 3800, 850, 10 }
                                            };
    /// <summary>
    /// The first value climbs by 1000 (5000 to 14000), the second by 10, and the third stays 100.
    /// </summary>
    internal static int[][] WEAPON_DETAIL_6 = {
                                                new int[] { 5000, 30, 100 },
                                                new int[] { 6000, 40, 100 },
                                                new int[] { 7000, 50, 100 },
                                                new int[] { 8000, 60, 100 },
                                                new int[] { 9000, 70, 100 },
                                                new int[] { 10000, 80, 100 },
                                                new int[] { 11000, 90, 100 },
                                                new int[] { 12000, 100, 100 },
                                                new int[] { 13000, 110, 100 },
                                                new int[] { 14000, 120, 100 }
                                            };

    internal static string[] SKU = {
                                        "com.valriro.death.shooter.zombie.1",
                                        "com.valriro.death.shooter.zombie.5",
                                        "com.valriro.death.shooter.zombie.20",
                                        "com.valriro.death.shooter.zombie.50"
                                   };
    private void Awake()
    {
        isPressed = false;
        instance = this;
        isWin = false;
    }

    /// <summary>
    /// Set true by PointerListener state 3 on pointer down; nothing here clears it.
    /// </summary>
    internal static bool zoom { get; set; }

    /// <summary>
    /// Loaded from PlayerPrefs KEY_LEVEL in InitSprite.Awake and used to look up the map and
    /// mission.
    /// </summary>
    internal static int map;

    /// <summary>
    /// A LayerMask value of 1 sets only bit 0, selecting layer 0 alone.
    /// </summary>
    public LayerMask hitMask = 1;

    /// <summary>
    /// Cleared in InitSprite.Awake and flipped by each Cardboard trigger. While true,
    /// InitSprite.Update fires the weapon every frame.
    /// </summary>
    public static bool isStart;
}
