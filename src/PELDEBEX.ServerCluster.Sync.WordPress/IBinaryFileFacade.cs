/*
 * Contract for storing a file from a source path as a binary file, tagged with an optional related
 * entity type and an upload type, returning a Guid.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using PELDEBEX.ServerCluster.Object;

    public interface IBinaryFileFacade
    {
        Guid SaveFile(string srcFile, EntityType? relatedEntityType, BinaryFileUploadType fileType);
    }
}
