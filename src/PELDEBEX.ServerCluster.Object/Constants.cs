/*
 * Holds shared string constants: sort directions, property names used as field or column keys, and
 * the administrators' role id.
 */
namespace PELDEBEX.ServerCluster.Object
{
	public static class Constants
	{
		public const string ASC = "ASC";
		public const string DESC = "DESC";
		/// <summary>The administrators' role (Entity.Constants.AdminRoleId).</summary>
		public static readonly System.Guid AdminRolerId = new System.Guid("9c4fe2c2-5962-4bcd-a488-86776aca912d");
		public class Entity
		{
			/// <summary>
			/// nameof resolves at compile time to "Id", the same text as ObjectBase.Id, and follows
			/// a rename of Entity.Id.
			/// </summary>
			public const string EntityId   = nameof( Object.Entity.Id );
			public const string EntityType = "Type";
			public const string Name       = "Name";
		}

		public class ObjectBase
		{
			public const string Id        = "Id";
			public const string Version   = "Version";
			public const string Timestamp = "Timestamp";
			public const string IsRemoved = "IsRemoved";
		}
	}

	public class Date
	{
	}
}
