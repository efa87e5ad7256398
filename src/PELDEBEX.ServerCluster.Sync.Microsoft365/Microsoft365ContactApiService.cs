/*
 * Wraps Microsoft Graph requests on the signed-in user's contacts and their photos. Every method
 * first builds a Graph client for the given token id through the inherited
 * CreateGraphServiceClient, then sends one request through it. A stored transparent pixel stands
 * for "no photo": DeletePhoto uploads it and GetPhoto turns it back into null. Header loading runs
 * delta queries that select only the id, either from scratch or resumed from an earlier delta
 * link.
 */
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Kiota.Abstractions;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Microsoft365.Properties;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactApiService : Microsoft365ApiService, IMicrosoft365ContactApiService
    {
        public Microsoft365ContactApiService(IMicrosoft365AccountTokenProviderFactory microsoft365AccountTokenProviderFactory, IMicrosoft365TokenRefreshService microsoft365TokenRefreshService) : base(microsoft365AccountTokenProviderFactory, microsoft365TokenRefreshService)
        {
        }

        public async Task<Contact> Get(System.Guid tokenId, string id)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            return await graphServiceClient.Me.Contacts[id].GetAsync();
        }

        public async Task<Contact> Save(System.Guid tokenId, Contact contact)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            return await graphServiceClient.Me.Contacts.PostAsync(contact);
        }

        public async Task<Contact> Update(System.Guid tokenId, Contact contact)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            // The contact is addressed by its own Id, so the object passed in must already carry
            // the id of an existing contact.
            return await graphServiceClient.Me.Contacts[contact.Id].PatchAsync(contact);
        }

        public async Task Delete(System.Guid tokenId, string id)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            await graphServiceClient.Me.Contacts[id].DeleteAsync();
        }

        public async Task<byte[]> GetPhoto(System.Guid tokenId, string contactId)
        {
            try
            {
                var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

                using Stream stream = await graphServiceClient.Me.Contacts[contactId].Photo.Content.GetAsync();

                // The response stream is buffered into memory so its full bytes can be compared
                // and returned as an array.
                using var stremReader = new MemoryStream();

                await stream.CopyToAsync(stremReader);

                var bytes = stremReader.ToArray();
                // A photo written by DeletePhoto reads back as null here, so callers see no photo
                // rather than a one-pixel image.
                if (bytes.SequenceEqual(Resources.TransparentPixel))
                {
                    return null;
                }

                return bytes;
            }
            catch (ODataError oDataError)
            {
                // A missing item is reported as ErrorItemNotFound and treated as no photo; any
                // other Graph error is rethrown unchanged.
                if(oDataError.Error.Code.EqualsInvariant("ErrorItemNotFound"))
                {
                    return null;
                }
                else
                {
                    throw;
                }
            }
        }

        public async Task UpdatePhoto(System.Guid tokenId, string contactId, byte[] photoBytes)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            Stream stream = new MemoryStream(photoBytes);

            await graphServiceClient.Me.Contacts[contactId].Photo.Content.PutAsync(stream);
        }

        public async Task DeletePhoto(System.Guid tokenId, string contactId)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            // Removal is done by overwriting the photo with the transparent pixel rather than
            // sending a delete request, which is why GetPhoto checks for that exact byte sequence.
            Stream stream = new MemoryStream(Resources.TransparentPixel);

            await graphServiceClient.Me.Contacts[contactId].Photo.Content.PutAsync(stream);
        }

        public async Task<Microsoft365SyncApiResult<Contact>> LoadAllHeaders(System.Guid tokenId)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            var deltaResponse = await graphServiceClient.Me.Contacts.Delta.GetAsDeltaGetResponseAsync(config =>
            {
                // Requesting only the id keeps the pages small, since this call gathers contact
                // headers rather than full contacts.
                config.QueryParameters.Select = new[] { "id" };
                // The Prefer header asks the service to cap each page at MaxPageSize entries.
                config.Headers.Add("Prefer", $"odata.maxpagesize={MaxPageSize}");
            });

            return await graphServiceClient.LoadAll<Contact, Microsoft.Graph.Me.Contacts.Delta.DeltaGetResponse>(deltaResponse);
        }

        public async Task<Microsoft365SyncApiResult<Contact>> LoadChangedHeaders(System.Guid tokenId, string deltaLink)
        {
            var graphServiceClient = await this.CreateGraphServiceClient(tokenId);

            // Building the request from the stored delta link resumes the earlier delta query, so
            // only changes since that link was issued are returned.
            var deltaRequestBuilder = new Microsoft.Graph.Me.Contacts.Delta.DeltaRequestBuilder(deltaLink, graphServiceClient.RequestAdapter);
            var deltaResponse = await deltaRequestBuilder.GetAsDeltaGetResponseAsync();

            // As in LoadAllHeaders, the first delta page goes to LoadAll, which produces the sync
            // result.
            return await graphServiceClient.LoadAll<Contact, Microsoft.Graph.Me.Contacts.Delta.DeltaGetResponse>(deltaResponse);
        }
    }
}
