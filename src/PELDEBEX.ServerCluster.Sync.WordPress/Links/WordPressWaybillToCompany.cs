/*
 * Server-side record of a site waybill-to-company link, held as a JalneLixWordPressObject over
 * WordPressWaybillToCompany, with both long ids stored as fields under their own names.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Server-side record of a site waybill-to-company link.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressWaybillToCompany", false, new string[] { })]
	public class JalneLixWordPressWaybillToCompany : JalneLixWordPressObject<WordPressWaybillToCompany>
	{
		[Field("WaybillId")]
		[DataMember]
		public long WaybillId { get; set; }

		[Field("CompanyId")]
		[DataMember]
		public long CompanyId { get; set; }
	}
}
