/*
 * Wraps Microsoft Graph mail calls for the mailbox behind a stored token: fetching one message
 * with its content stream, paging through a folder's message delta, and sending mail. Each public
 * method first builds a GraphServiceClient from the token id through the base class, so every
 * request runs as that token's user. Both header loaders only differ in how the first delta page
 * is obtained; each passes that page to LoadAll, which gathers the remaining pages into a
 * Microsoft365SyncApiResult.
 */
using Microsoft.Graph;
using Microsoft.Graph.Me.MailFolders.Item.Messages.Delta;
using Microsoft.Graph.Me.Messages.Item;
using Microsoft.Graph.Me.SendMail;
using Microsoft.Graph.Models;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Abstractions.Serialization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailApiService : Microsoft365ApiService, IMicrosoft365EmailApiService
    {
        #region Konstruktoren

        public Microsoft365EmailApiService(IMicrosoft365AccountTokenProviderFactory microsoft365AccountTokenProviderFactory, IMicrosoft365TokenRefreshService microsoft365TokenRefreshService) : base(microsoft365AccountTokenProviderFactory, microsoft365TokenRefreshService)
        {

        }

        #endregion

        #region Public-Methoden

        /// <summary>
        /// Makes two requests for the same id: one for four selected metadata fields and one for
        /// the message content, which is returned as a Stream attached to the metadata object under
        /// the "stream" key rather than as a separate return value.
        /// </summary>
        public async Task<Microsoft.Graph.Models.Message> Get(Guid tokenId, string id)
        {
            // GraphServiceClient laden
            GraphServiceClient graphClient = await this.CreateGraphServiceClient(tokenId);

            // Metadaten der E-Mail holen
            Microsoft.Graph.Models.Message message = await graphClient
                .Me
                .Messages[id]
                .GetAsync(configuration => configuration.QueryParameters.Select = new[] { "id", "lastModifiedDateTime", "publicationFacet", "file" });

            // AdditionalData can be null after deserialization, so an empty dictionary is created
            // before the stream is added.
            message.AdditionalData ??= new Dictionary<string, object>();

            // E-Mail-Inhalt als Stream laden
            Stream stream = await graphClient
                .Me
                .Messages[id]
                .Content
                .GetAsync();

            // Add throws if the response already carried a "stream" entry in AdditionalData.
            message.AdditionalData.Add("stream", stream);

            return message;
        }

        /// <summary>
        /// Alle E-Mail-Kopfdaten anhand des angegebenen Ordners laden.
        /// </summary>
        public async Task<Microsoft365SyncApiResult<Microsoft.Graph.Models.Message>> LoadAllHeaders(Guid tokenId, string? folderId, DateTime syncAfter)
        {
            // GraphServiceClient laden
            GraphServiceClient graphClient = await this.CreateGraphServiceClient(tokenId);

            // Anforderung erzeugen
            RequestInformation requestInformation = graphClient
                .Me
                .MailFolders[folderId]
                .Messages
                .Delta
                .ToGetRequestInformation(configuration =>
                {
                    // Only publicationFacet is selected, so the returned headers carry few
                    // properties beyond it.
                    configuration.QueryParameters.Select = new[] { "publicationFacet" };
                    // syncAfter is inserted as an ISO 8601 UTC timestamp, independent of the
                    // current culture's date format.
                    configuration.QueryParameters.Filter = $"receivedDateTime ge {syncAfter.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)}";
                    // The Prefer header caps each page at MaxPageSize items; a smaller value means
                    // more page requests inside LoadAll.
                    configuration.Headers.Add("Prefer", new[] { $"odata.maxpagesize={this.MaxPageSize}" });
                    configuration.QueryParameters.ChangeType = "delta";
                });

            // The request is sent through the adapter directly because it was built as
            // RequestInformation; 4XX and 5XX responses are mapped to ODataError, which the
            // adapter throws as an exception. The null-forgiving operator below only silences the
            // warning, so a null first page reaches LoadAll unchanged.
            DeltaGetResponse? responseFirstPage = await graphClient
                .RequestAdapter
                .SendAsync(requestInformation, value => DeltaGetResponse.CreateFromDiscriminatorValue(value), new Dictionary<string, ParsableFactory<IParsable>>
                {
                    { "4XX", ODataError.CreateFromDiscriminatorValue },
                    { "5XX", ODataError.CreateFromDiscriminatorValue },
                })
                .ConfigureAwait(false);

            return await graphClient
                .LoadAll<Microsoft.Graph.Models.Message, DeltaGetResponse>(responseFirstPage!);

        }

        /// <summary>
        /// Alle E-Mails anhand der hinterlegten DeltaLink holen.
        /// </summary>
        public async Task<Microsoft365SyncApiResult<Microsoft.Graph.Models.Message>> LoadAllChangedHeaders(Guid tokenId, string deltaLink)
        {
            // GraphServiceClient laden
            GraphServiceClient graphClient = await this.CreateGraphServiceClient(tokenId);

            // The builder takes the stored delta link as a raw URL and reuses the client's
            // adapter, so the token's authentication applies to it.
            DeltaGetResponse? responseFirstPage = await new DeltaRequestBuilder(deltaLink, graphClient.RequestAdapter)
                .GetAsDeltaGetResponseAsync();

            return await graphClient
                .LoadAll<Microsoft.Graph.Models.Message, DeltaGetResponse>(responseFirstPage!);
        }

        /// <summary>
        /// E-Mail über das Microsoft365-Konto versenden.
        /// </summary>
        public async Task SendEmail(Guid microsoft365TokenId, Microsoft.Graph.Models.Message message)
        {
            GraphServiceClient graphClient = await this.CreateGraphServiceClient(microsoft365TokenId);

            // Only Message is set on the body, so SaveToSentItems keeps the Graph default.
            SendMailPostRequestBody sendMailPostRequestBody = new SendMailPostRequestBody()
            {
                Message = message,
            };

            await graphClient
                .Me
                .SendMail
                .PostAsync(sendMailPostRequestBody);
        }

        #endregion
    }
}
