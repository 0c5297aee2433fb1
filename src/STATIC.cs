/*
 * Holds the enums shared across the game. UPGRADE_TYPE's order and names matter outside the enum:
 * Scene casts indices to it, and its names build text keys and saved-flag keys.
 */
namespace STATIC
{
    /// <summary>
    /// The kinds of objects PoolManager hands out.
    /// </summary>
    public enum POOL_GO_TYPE
    {
        NONE,
        TINY_EXPLOTION,
        PLAYER_EXPLOTION,
        TURRET_BULLET,
        POINT,
        MISSILE,
        BIG_MISSILE,
        BOOST,
        SHIELD,
        FLARE,
        FLARE_TARGET,
        NUKE,
        TURRET,
        MINE,
        TIME_STOP,
        LINE_PARTICLE
    }

    public enum DISTANCE_FROM_GO
    {
        MEDIUM,
        FAR,
        VERY_FAR
    }

    /// <summary>
    /// Scene casts the indices 0 to 2 to these values.
    /// </summary>
    public enum DRONE_TYPE
    {
        DRONE_1,
        DRONE_2,
        DRONE_3
    }

    public enum UPGRADE_TYPE
    {
        CLOCK,
        CLUB,
        DIAMOND,
        HEART,
        HOURGLASS,
        JAMMER,
        MAGNET,
        SPADE
    }
}
