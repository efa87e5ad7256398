using System;

namespace PELDEBEX.Utils.Common
{
    [Serializable]
    public class Token
    {
        /// <summary>
        /// 认可 服务授权 ，AccessToken
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 刷新令牌
        /// </summary>
        public string RefreshToken { get; set; }
    }
}
