#region

using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

#endregion

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

/// <summary>
///     向 Microsoft Graph 要求變更通知的訂閱。它執行下列工作：
///     為聯絡人、行事曆事件與郵件資料夾建立訂閱。
///     續訂現有的訂閱，若續訂後的訂閱在一小時內過期，則視為已過期。
///     刪除現有的訂閱。
/// </summary>
public class Microsoft365SubscriptionService : IMicrosoft365SubscriptionService
{
    private readonly IMicrosoft365SubscriptionApiService Microsoft365SubscriptionApiService;

    public Microsoft365SubscriptionService(IMicrosoft365SubscriptionApiService microsoft365SubscriptionApiService)
    {
        Microsoft365SubscriptionApiService = microsoft365SubscriptionApiService;
    }

    /// <summary>訂閱 新增的聯絡人</summary>
    /// <param name="microsoft365TokenId">Microsoft三六五令牌標誌</param>
    /// <param name="emailAddress">email位址</param>
    /// <returns>
    ///     <see cref="Subscription" />
    ///     已訂閱的訂閱
    /// </returns>
    public async Task<Subscription> SubscribeContact(Guid microsoft365TokenId, string emailAddress)
    {
        MicrosoftClientState state = new(emailAddress, MessageType.Contact);

        // Only creation is watched, so edits and deletions of existing contacts send no
        // notification.
        var subscription = await SubscribeMicrosoftService(microsoft365TokenId, "me/contacts", state, "created");

        return subscription;
    }

    /// <summary>訂閱 行事曆或新的事件</summary>
    /// <param name="microsoft365TokenId">Microsoft三六五令牌標誌</param>
    /// <param name="emailAddress">email位址</param>
    /// <param name="calendarId">日曆標誌</param>
    /// <returns>
    ///     <see cref="Subscription" />
    ///     已訂閱的訂閱
    /// </returns>
    public async Task<Subscription> SubscribeCalendar(Guid microsoft365TokenId, string emailAddress, string calendarId)
    {
        MicrosoftClientState state = new(emailAddress, MessageType.Event);

        // The calendarId is placed into the resource path as given, so it must already be in a
        // form Graph accepts inside a URL path.
        var subscription =
            await SubscribeMicrosoftService(microsoft365TokenId, $"me/calendars/{calendarId}/events", state,
                                            "created");

        return subscription;
    }

    /// <summary>訂閱 email資料夾 的新郵件</summary>
    /// <param name="microsoft365TokenId">Microsoft三六五令牌標誌</param>
    /// <param name="emailAddress">email位址</param>
    /// <param name="mailFolderId">郵件資料夾標誌</param>
    /// <returns>
    ///     <see cref="Subscription" />
    ///     已訂閱的訂閱
    /// </returns>
    public async Task<Subscription> SubscribeEmail(Guid microsoft365TokenId, string emailAddress, string mailFolderId)
    {
        MicrosoftClientState state = new(emailAddress, MessageType.Message);

        // Mail folder subscriptions get the default change types (created, updated and deleted),
        // unlike contacts and calendars, which watch only "created".
        var subscription = await SubscribeMicrosoftService(microsoft365TokenId, $"me/mailFolders/{mailFolderId}/messages", state);

        return subscription;
    }

    /// <summary>
    ///     續訂訂閱端點的變更通知。
    /// </summary>
    /// <param name="microsoft365TokenId">Microsoft365令牌編號</param>
    /// <param name="subscriptionId">訂閱編號</param>
    /// <returns>已延續的訂閱；若到期時間不足一小時則為 null</returns>
    public async Task<Subscription?> RenewSubscription(Guid microsoft365TokenId, string subscriptionId)
    {
        var subscription =
            await Microsoft365SubscriptionApiService.Renew(microsoft365TokenId, subscriptionId);

        // A null here means the caller should treat the subscription as gone and create a new one,
        // not keep relying on it.
        if (CheckSubscriptionExpired(subscription)) return null;

        return subscription;
    }

    /// <summary>
    ///     刪除變更通知的現有訂閱。
    /// </summary>
    /// <param name="microsoft365TokenId">Microsoft三六五令牌標誌</param>
    /// <param name="subscriptionId">需要停用的訂閱標誌號 </param>
    public Task DeleteSubscription(Guid microsoft365TokenId, string subscriptionId)
    {
        return Microsoft365SubscriptionApiService.Delete(microsoft365TokenId, subscriptionId);
    }

    /// <summary>
    ///     刪除變更通知的現有訂閱。
    /// </summary>
    /// <param name="microsoft365Token"> Microsoft三六五令牌 </param>
    /// <param name="subscriptionId">需要停用的訂閱標誌號</param>
    public Task DeleteSubscription(Microsoft365Token microsoft365Token, string subscriptionId)
    {
        return Microsoft365SubscriptionApiService.Delete(microsoft365Token, subscriptionId);
    }

    /// <summary>要求用戶端到 Microsoft Graph 的變更通知訂閱。</summary>
    /// <param name="microsoft365TokenId">Microsoft三六五令牌標誌</param>
    /// <param name="resource">要監聽的資源路徑</param>
    /// <param name="state">客戶端訂閱狀態</param>
    /// <param name="changeType">要監視的變更類型。</param>
    /// <returns>
    ///     <see cref="Subscription" />
    ///     已訂閱的訂閱
    /// </returns>
    private Task<Subscription> SubscribeMicrosoftService
    (Guid microsoft365TokenId, string resource, MicrosoftClientState state,
     string changeType = "created,updated,deleted")
    {
        return Microsoft365SubscriptionApiService.Create(microsoft365TokenId, resource, state, changeType);
    }

    /// <summary>檢查訂閱是否過期</summary>
    /// <param name="subscription">要檢查的訂閱</param>
    /// <returns>沒有到期時間或一小時內到期時為 true</returns>
    private bool CheckSubscriptionExpired(Subscription? subscription)
    {
        // A null subscription or one with no expiry time counts as expired. This lets
        // RenewSubscription return null instead of a subscription whose lifetime is unknown.
        if (subscription?.ExpirationDateTime == null) return true;

        // Renewal counts as lapsed when the new expiry is under one hour from now. For example, an
        // expiry of 10:50 UTC checked at 10:00 UTC is before the 11:00 cutoff, so the caller gets
        // null. Both sides are compared in UTC, so the server's local zone has no effect.
        return subscription.ExpirationDateTime.Value.UtcDateTime < DateTime.UtcNow.AddHours(1);
    }
}
