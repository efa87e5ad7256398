/*
 * Category colours; None is 0 and the default value.
 */
namespace PELDEBEX.ServerCluster.Permission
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
		/// Light variants start at 16, after Black at 15.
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
		LightMaroon,
	}
}
