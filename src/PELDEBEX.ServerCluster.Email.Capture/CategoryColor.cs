/*
 * Names category colors by integer, with None at 0 as the default. Each light shade sits 15 above
 * its base color, e.g. Red 1 gives LightRed 16 and Maroon 10 gives LightMaroon 25.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum CategoryColor
    {
        None = 0,
        Red = 1,
        Orange = 2,
        Peach = 3,
        Yellow = 4,
        Green = 5,
        Teal = 6,
        Olive = 7,
        Blue = 8,
        Purple = 9,
        Maroon = 10,
        LightSteel = 11,
        Steel = 12,
        LightGray = 13,
        Gray = 14,
        Black = 15,
        LightRed = 16,
        LightOrange = 17,
        LightPeach = 18,
        LightYellow = 19,
        LightGreen = 20,
        LightTeal = 21,
        LightOlive = 22,
        LightBlue = 23,
        LightPurple = 24,
        LightMaroon = 25
    }
}
