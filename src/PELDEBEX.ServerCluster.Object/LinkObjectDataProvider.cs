/*
 * Resolves data paths that pass through a link from one entity to another. GetData reads the first
 * path segment as an entity type with an optional 1-based bracket index. It then asks the value
 * provider for the source entity's type for the linked entity's id. The remaining segments go back
 * to the shared object data service, which picks a provider again, so links can chain.
 * SetObjectDataService must be called before GetData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace PELDEBEX.ServerCluster.Object
{
    public class LinkObjectDataProvider : IObjectDataProvider
    {
        private readonly IList<string> _supportedEntityTypes;
        private readonly IObjectValueProviderFactory _objectValueProviderFactory;
        private IObjectDataService _objectDataService;

        public LinkObjectDataProvider(IObjectValueProviderFactory objectValueProviderFactory)
        {
            // Names are stored in lower case, but CanHandle compares them ignoring case, so the
            // casing does not affect matching.
            _supportedEntityTypes = new List<string>
            {
                EntityType.Device.ToString().ToLower(),
                EntityType.Event.ToString().ToLower(),
                EntityType.Tag.ToString().ToLower(),
                EntityType.Channel.ToString().ToLower(),
                EntityType.Driver.ToString().ToLower(),
                EntityType.Action.ToString().ToLower(),
            };
            _objectValueProviderFactory = objectValueProviderFactory;
        }

        public void SetObjectDataService(IObjectDataService objectDataService)
        {
            _objectDataService = objectDataService;
        }

        public bool CanHandle(string dataPath)
        {
            // A path is accepted if it starts with one of these type names, with or without the
            // "@Link." prefix.
            return _supportedEntityTypes.Any(m => dataPath.StartsWith(m, StringComparison.OrdinalIgnoreCase)) ||
                   dataPath.StartsWith("@Link.", StringComparison.OrdinalIgnoreCase);
        }

        public object GetData(EntityType entityType, Guid entityId, string dataPath)
        {
            if (!CanHandle(dataPath))
            {
                throw new ArgumentOutOfRangeException(nameof(dataPath), $"数据路径[{dataPath}]无效。");
            }

            // The value provider is chosen by the source entity's type, not by the linked type
            // named in the path.
            var provider = _objectValueProviderFactory.GetObjectValueProvider(entityType);
            var (linkEntityType, linkIndex) = GetLink(dataPath);

            // linkIndex is already 0-based here, because GetLink has converted it.
            var linkId = provider.GetLink(entityId, linkEntityType, linkIndex);
            var linkDataPath = GetDataPath(dataPath);

            // The call goes back through the shared service, so the rest of the path may itself be
            // another link.
            return _objectDataService.GetData(linkEntityType, linkId, linkDataPath);
        }

        private string RemoveLinkPrefix(string dataPath)
        {
            if (dataPath.StartsWith("@Link.", StringComparison.OrdinalIgnoreCase))
            {
                return dataPath.Substring("@Link.".Length);
            }
            return dataPath;
        }

        private (EntityType entityType, int index) GetLink(string dataPath)
        {
            dataPath = RemoveLinkPrefix(dataPath);

            var segments = dataPath.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            // Empty entries are dropped, so an empty path or one made only of dots gives no
            // segments.
            if (segments.Length < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(dataPath), $"数据路径[{dataPath}]中的链接无效。");
            }

            var entityTypeSegments = segments[0].Split(new[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
            EntityType entityType;
            if (entityTypeSegments.Length >= 1)
            {
                // The type name is parsed ignoring case, so "device" and "DEVICE" both match.
                if (!Enum.TryParse(entityTypeSegments[0], true, out entityType))
                {
                    throw new ArgumentOutOfRangeException(nameof(dataPath), $"数据路径[{dataPath}]中的链接无效。");
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(dataPath), $"数据路径[{dataPath}]中的链接无效。");
            }

            if (entityTypeSegments.Length == 1)
            {
                // Without a bracket index the first link, index 0, is used.
                return (entityType, 0);
            }

            if (entityTypeSegments.Length == 2)
            {
                if (!int.TryParse(entityTypeSegments[1], out var index))
                {
                    throw new ArgumentOutOfRangeException(nameof(dataPath), $"数据路径[{dataPath}]中的链接集合索引无效。");
                }

                // Indices in the path start at 1, so 0 and negative numbers are refused and the
                // value is shifted to 0-based.
                if (index < 1)
                {
                    throw new ArgumentOutOfRangeException(nameof(dataPath), $"数据路径[{dataPath}]中的链接集合索引无效。");
                }

                return (entityType, index - 1);
            }

            // More than two bracket pieces, as in "Device[1][2]", are refused.
            throw new ArgumentOutOfRangeException(nameof(dataPath), $"数据路径[{dataPath}]中的链接无效。");
        }

        private string GetDataPath(string dataPath)
        {
            dataPath = RemoveLinkPrefix(dataPath);

            var segments = dataPath.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            var result = new StringBuilder();

            for (int i = 1; i < segments.Length; i++)
            {
                result.Append(segments[i]);
                result.Append('.');
            }
            if (result.Length > 0)
            {
                // Removes the dot added after the last segment.
                result.Remove(result.Length - 1, 1);
            }

            return result.ToString();
        }
    }
}
