/*
 * Global upgrade levels, one static counter per stat, each starting at zero.
 */
namespace AvatarOnslaught
{
    public static class LevelUps
    {
        public static int RunningSpeed;
        public static int SnowballSpeed;

        public static int RateOfFire;
        public static int ReloadTime;
        public static int Ammo;

    }
}
