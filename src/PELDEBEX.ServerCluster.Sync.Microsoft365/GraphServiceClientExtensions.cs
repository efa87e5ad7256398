/*
 * Gathers every item of a paged Graph collection response into one list by driving PageIterator
 * across all pages. It returns the items together with the iterator's delta link.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Graph;
using Microsoft.Kiota.Abstractions.Serialization;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class GraphServiceClientExtensions
    {
        public static async Task<Microsoft365SyncApiResult<T>> LoadAll<T, TCollectionPage>(
            this GraphServiceClient graphServiceClient, TCollectionPage collectionPage) where TCollectionPage : IParsable, IAdditionalDataHolder, new()
        {
            var list = new List<T>();
            PageIterator<T, TCollectionPage>? pageIterator = PageIterator<T, TCollectionPage>
                .CreatePageIterator(graphServiceClient, collectionPage, m =>
                {
                    list.Add(m);
                    // Returning true tells the iterator to continue, so every page is read.
                    return true;
                });
            await pageIterator.IterateAsync();
            return new Microsoft365SyncApiResult<T>(list, pageIterator.Deltalink);
        }
    }
}
