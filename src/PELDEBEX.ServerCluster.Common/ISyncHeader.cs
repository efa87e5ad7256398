namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Any sync header, whatever the type of its id: what mixed lists of headers hold.
	/// </summary>
	public interface ISyncHeader
	{
	}
}
