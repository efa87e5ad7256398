using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{

    /// <summary>
    /// 마이크로소프트 클라이언트 상태 정보
    /// </summary>
    public class MicrosoftClientState
    {
        /// <summary>
        /// The email address defaults to empty only until the constructor runs, which always
        /// replaces it with the argument, including null.
        /// </summary>
        private string _emailAddress = string.Empty;
        private MessageType _messageType;
    /// <summary>
        /// MicrosoftClientState 생성자입니다.
        /// </summary>
        /// <param name="emailAddress">이메일 주소</param>
        /// <param name="messageType">메시지 유형</param>
        public MicrosoftClientState(string emailAddress, MessageType messageType)
        {
            // This object is serialized to JSON into the subscription client state, so renaming
            // these properties changes the JSON stored with subscriptions.
            _emailAddress = emailAddress;
            _messageType = messageType;
        }
    /// <summary>
        /// 이메일 주소
        /// </summary>
        public string EmailAddress { get => _emailAddress; set => _emailAddress = value; }

        /// <summary>
        /// 메시지 유형
        /// </summary>
        public MessageType MessageType { get => _messageType; set => _messageType = value; }
    }

}
