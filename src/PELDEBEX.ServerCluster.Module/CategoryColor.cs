/*
 * Lists category colors with None as zero; members get implicit numbers, so inserting one shifts
 * every value after it.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum CategoryColor
    {
        None,
        Red,
        Orange,
        Peach,
        Yellow,
        Green,
        Teal,
        Olive,
        Blue,
        Purple,
        Maroon,
        LightSteel,
        Steel,
        LightGray,
        Gray,
        Black,
        /// <summary>
        /// The light shades start here, after Black.
        /// </summary>
        LightRed,
        LightOrange,
        LightPeach,
        LightYellow,
        LightGreen,
        LightTeal,
        LightOlive,
        LightBlue,
        LightPurple,
        LightMaroon
    }
}
