/*
 * Declares the capture DAO used by JalneLixSMSCaptureService, the provider integration contract
 * and the received-event service typed to JalneLixSMSMessageReceivedEventArgs.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSCaptureDao : IObjectDao<JalneLixSMSCapture>
    {
    }

    public interface IJalneLixSMSIntegrationService : ISMSIntegrationService
    {
        System.Threading.Tasks.Task Init();
        Task<SMSLoadAllPhoneNumbersResponse> LoadAllPhoneNumbers();
        Task<SMSSendResponse> Send(SMSSendRequest smsSendRequest);
        System.Threading.Tasks.Task AddReceiveMessageMonitor(ISMSReceiveMessageMonitor smsReceiveMessageMonitor);
    }

    /// <summary>
    /// JalneLixSMSInitService adds its Handle as a listener here. It also registers this service's
    /// Handle with the message event service under this service's EventType.
    /// </summary>
    public interface IJalneLixSMSMessageReceivedEventService : IJalneLixSMSCommonMessageEventService<JalneLixSMSMessageReceivedEventArgs>
    {
    }
}
