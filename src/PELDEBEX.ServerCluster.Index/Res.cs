namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// The texts the index services write: a linked record's line in a relation field (its entity type and
    /// id, as the task and note services write it) and the log message of a record that could not be indexed.
    /// </summary>
    internal static class Res
    {
        public const string RelationObjectIdFormat = "{0}:{1}";

        public const string UnableToGenerateIndex = "Unable to generate the index entry";
    }
}
