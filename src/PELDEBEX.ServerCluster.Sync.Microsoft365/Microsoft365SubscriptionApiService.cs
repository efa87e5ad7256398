/*
 * Manages Microsoft Graph change-notification subscriptions for a stored Microsoft365 token.
 * Create, Renew and Delete each get a GraphServiceClient through the base class and then post,
 * patch or delete on the Subscriptions endpoint. Create builds the client state from an encrypted
 * random prefix, a key separator and the JSON of a MicrosoftClientState, and it points
 * notifications at the URL from the JalneLix info service. Renew and Delete catch and log every
 * exception: Renew then returns null, while Delete returns normally. Microsoft365SyncApiResult<T>
 * pairs a list of delta-query items with the delta link that resumes from them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Microsoft 365 구독 API 서비스
    /// </summary>
    public class Microsoft365SubscriptionApiService : Microsoft365ApiService, IMicrosoft365SubscriptionApiService
    {
        /// <summary>
        /// Supplies the NotificationUrl, which is read again on every Create call.
        /// </summary>
        private IMicrosoft365JalneLixInfoService _microsoft365JalneLixInfoService;
        /// <summary>
        /// Encrypts the random prefix that starts each subscription's client state.
        /// </summary>
        private readonly IEncryptService _encryptService;
        /// <summary>
        /// A static logger, shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(typeof(Microsoft365SubscriptionApiService));
    /// <summary>
        /// Microsoft365SubscriptionApiService 생성자입니다.
        /// </summary>
        /// <param name="microsoft365AccountTokenProviderFactory">Microsoft 365 계정 토큰 프로바이더 팩토리</param>
        /// <param name="microsoft365TokenRefreshService">Microsoft 365 토큰 갱신 서비스</param>
        /// <param name="microsoft365JalneLixInfoService">Microsoft 365 JalneLix Info 서비스</param>
        /// <param name="encryptService">암호화 서비스</param>
        public Microsoft365SubscriptionApiService(
            IMicrosoft365AccountTokenProviderFactory microsoft365AccountTokenProviderFactory, 
            IMicrosoft365TokenRefreshService microsoft365TokenRefreshService,
            IMicrosoft365JalneLixInfoService microsoft365JalneLixInfoService,
            IEncryptService encryptService) : 
            base(microsoft365AccountTokenProviderFactory, microsoft365TokenRefreshService)
        {
            _microsoft365JalneLixInfoService = microsoft365JalneLixInfoService;
            _encryptService = encryptService;
        }
    /// <summary>
        /// Microsoft 365 구독을 생성합니다.
        /// </summary>
        /// <param name="microsoft365TokenId">Microsoft 365 토큰 ID</param>
        /// <param name="resource">리소스 경로</param>
        /// <param name="microsoftClientState">클라이언트 상태 정보</param>
        /// <param name="changeType">Microsoft 변경 유형</param>
        /// <returns>생성된 구독 정보</returns>
        public async Task<Subscription> Create(Guid microsoft365TokenId, string resource, MicrosoftClientState microsoftClientState, string changeType)
        {
            // Create has no try/catch, so failures in building the client or in the POST reach the
            // caller as exceptions.
            var graphServiceClient = await CreateGraphServiceClient(microsoft365TokenId);

            // The random value makes the client state vary between subscriptions, even for the
            // same email address and message type.
            string base64RandomString = _encryptService.Encrypt(RandomPassword.Generate(3));
            var notificationUrl = _microsoft365JalneLixInfoService.NotificationUrl;

            // The client state is the encrypted random value, then EncryptString.key as a
            // separator, then the JSON of the state object, so a longer email address gives a
            // longer string. The expiration is set one day ahead in UTC, and Renew extends it by
            // the same day.
            var subscription = new Subscription
            {
                ChangeType = changeType,
                NotificationUrl = notificationUrl,
                Resource = resource,

                // 클라이언트 상태(유효성 검증용 정보, 1~128자 이내)
                ClientState = $"{base64RandomString}{EncryptString.key}{JsonUtils.ToJson(microsoftClientState)}",
                ExpirationDateTime = DateTime.UtcNow.AddDays(1),
            };

            // Returns the created subscription as Graph reports it, including the id that Renew
            // and Delete later take.
            return await graphServiceClient.Subscriptions.PostAsync(subscription);
        }

        /// <summary>
        /// Microsoft 365 구독 갱신
        /// </summary>
        public async Task<Subscription> Renew(Guid microsoft365TokenId, string subscriptionId)
        {
            // The try also covers client creation, so a token failure gives null here too.
            try
            {
                var graphServiceClient = await CreateGraphServiceClient(microsoft365TokenId);

                // Only ExpirationDateTime is set, so the PATCH changes the expiry and leaves the
                // other subscription properties as they are.
                var subscription = new Subscription
                {
                    ExpirationDateTime = DateTime.UtcNow.AddDays(1),
                };

                return await graphServiceClient.Subscriptions[subscriptionId].PatchAsync(subscription);
            }
            catch(Exception ex)
            {
                _logger.LogError(ex, "The renewal failed. Check if another subscription was created. - {0}", subscriptionId);
                // Callers get null instead of an exception for any failure and must check the
                // result before using it.
                return null;
            }
        }

        /// <summary>
        /// Microsoft 365 구독 삭제
        /// </summary>
        public async Task Delete(Guid microsoft365TokenId, string subscriptionId)
        {
            // Failures are logged and swallowed, so the caller cannot tell whether the
            // subscription was removed.
            try
            {
                _logger.LogInformation("Delete Microsoft365Token Subscription, {0}", subscriptionId);

                var graphServiceClient = await CreateGraphServiceClient(microsoft365TokenId);

                await graphServiceClient.Subscriptions[subscriptionId].DeleteAsync();
            }
            catch(Exception ex)
            {
                _logger.LogError(ex, "Microsoft365Token Subscription deletion failed. {0}", subscriptionId);
            }
        }

        /// <summary>
        /// Microsoft 365 구독 삭제
        /// </summary>
        public async Task Delete(Microsoft365Token microsoft365Token, string subscriptionId)
        {
            // Same as the overload above, except that the client is built directly from the token
            // object with a synchronous base call instead of being resolved by id.
            try
            {
                _logger.LogInformation("Delete Microsoft365Token Subscription, {0}", subscriptionId);

                var graphServiceClient = CreateGraphServiceClient(microsoft365Token);

                await graphServiceClient.Subscriptions[subscriptionId].DeleteAsync();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Microsoft365Token Subscription deletion failed. {0}", subscriptionId);
            }
        }
    }

    /// <summary>
    /// Microsoft 365 동기화 API 결과
    /// </summary>
    public class Microsoft365SyncApiResult<T>
    {
        /// <summary>
        /// Both fields are readonly and set only in the constructor.
        /// </summary>
        private readonly IList<T> _data;
        private readonly string _deltaLink;
    /// <summary>
        /// Microsoft365SyncApiResult 생성자입니다.
        /// </summary>
        /// <param name="data">데이터</param>
        /// <param name="deltaLink">델타 링크</param>
        public Microsoft365SyncApiResult(IList<T> data, string deltaLink)
        {
            // The list reference is stored as passed, so later changes to that list show through
            // Data.
            _data = data;
            _deltaLink = deltaLink;
        }
    /// <summary>
        /// Microsoft 365 동기화 API 결과 데이터
        /// </summary>
        public IList<T> Data => _data;

        /// <summary>
        /// Delta 토큰
        /// 이전해서 이후의 변경 상황으로만 반환할 수 있는 토큰
        /// </summary>
        public string DeltaLink => _deltaLink;
    }

}
