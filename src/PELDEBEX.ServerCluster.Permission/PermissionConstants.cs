using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
	/// <summary>
	/// Names of the request headers that carry a caller's identity to the server.
	/// </summary>
	public static class HttpHeaderKeys
	{
		public const string UserId = ContextHeader.UserIdHeaderName;
		public const string Token = ContextHeader.TokenHeaderName;
		public const string Signature = ContextHeader.COOKIE_SESSION;
		public const string SystemLanguageId = nameof(SystemLanguageId);
	}

	/// <summary>
	/// The token server's clients that the web user-account services log in as (the two clients
	/// that JalneLixClientStore knows).
	/// </summary>
	public static class PermissionConstants
	{
		public static readonly Guid JalneLixWebClientId = new Guid("C9CE5615-CE55-FE1C-1CA2-01D20A3E028A");
		public static readonly Guid HealthBabyWebClientId = new Guid("C862F5DC-6032-1048-B693-82A3BC4132B4");
	}

	/// <summary>
	/// A change that the caller may not make.
	/// </summary>
	[Serializable]
	public class AccessDeniedException : Exception
	{
		public AccessDeniedException(string message) : base(message)
		{
		}
	}
}
