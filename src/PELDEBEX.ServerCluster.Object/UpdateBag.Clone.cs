namespace PELDEBEX.ServerCluster.Object
{
	/// <summary>
	/// A deep copy of the bag, items and change lists alike, of the bag's own runtime type.
	/// </summary>
	public partial class UpdateBag<T>
	{
		public UpdateBag<T> Clone()
		{
			using (var stream = new System.IO.MemoryStream())
			{
				var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				formatter.Serialize(stream, this);
				stream.Position = 0;
				return (UpdateBag<T>)formatter.Deserialize(stream);
			}
		}
	}
}
