using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Access.Proxy
{
    public partial interface IClientImpl
    {
        IObjectDB<PhoneStage> PhoneStageDB { get; }
    }

    public partial class ClientImpl
    {
        /// <summary>Call stages: the server's REST API offers no call for them.</summary>
        public IObjectDB<PhoneStage> PhoneStageDB { get; } = new PhoneStagesNotOffered();

        private sealed class PhoneStagesNotOffered : IObjectDB<PhoneStage>
        {
            private static NotSupportedException Fail(string call) => new NotSupportedException($"The server's REST API offers no call to {call}.");
            public PhoneStage Get(Guid id) => throw Fail("read a call stage");
            public IList<PhoneStage> LoadAll() => throw Fail("list the call stages");
            public PhoneStage SaveOrUpdate(PhoneStage obj) => throw Fail("save a call stage");
            public PhoneStage Update(PhoneStage obj) => throw Fail("update a call stage");
        }
    }
}
