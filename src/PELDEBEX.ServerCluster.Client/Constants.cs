/*
 * Groups string constants under Constants.Comment; each value equals its own field name, so nameof
 * on the field yields the same text.
 */
using JetBrains.Annotations;



namespace PELDEBEX.ServerCluster.Client
{
    [PublicAPI]
    public class Constants
    {
        [PublicAPI]
        public class Comment
        {
            public 
	const string CommentId = "CommentId";

            public const string BinaryFileId = "BinaryFileId";
            public const string ItemId = "ItemId";
            public const string ItemType = "ItemType";
            public const string Name = "Name";
            public const string Timestamp = "Timestamp";
        }
    }
}
