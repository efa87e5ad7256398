/*
 * Holds one QuickBooks session's realm id, access and refresh tokens, and each token's expiry time
 * as plain get/set properties over private fields. There are no checks, so nulls and past expiries
 * are stored as given.
 */
using System;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Sync
{
	/// <summary>
	/// Serializable lets the runtime's serializers copy every private field, tokens included.
	/// </summary>
	[Serializable]
	public class QuickBooksSessionDetails
	{
		private String realmId;

		private String accessToken;

		/// <summary>
		/// Stays DateTime.MinValue until set, as that is the DateTime default; the same holds for
		/// the refresh expiry.
		/// </summary>
		private DateTime accessTokenExpireDateTime;

		private String refreshToken;

		private DateTime refreshTokenExpireDateTime;

		public String RealmId
		{
			// NoInlining makes the JIT keep each accessor as a real method call instead of
			// inlining it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return realmId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				realmId = value;
			}
		}

		public String AccessToken
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return accessToken;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				accessToken = value;
			}
		}

		public DateTime AccessTokenExpireDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return accessTokenExpireDateTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				accessTokenExpireDateTime = value;
			}
		}

		public String RefreshToken
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return refreshToken;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				refreshToken = value;
			}
		}

		public DateTime RefreshTokenExpireDateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return refreshTokenExpireDateTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				refreshTokenExpireDateTime = value;
			}
		}
	}
}
