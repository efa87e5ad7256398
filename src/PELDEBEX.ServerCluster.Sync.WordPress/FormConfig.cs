using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// One enquiry or payment form on a site: where it is, its keys, and what an entry turns into.
	/// </summary>
	[Serializable]
	[DataContract]
	public class FormConfig
	{
		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public string SiteName { get; set; }

		[DataMember]
		public string Url { get; set; }

		[DataMember]
		public int FormId { get; set; }

		[DataMember]
		public string PublicKey { get; set; }

		[DataMember]
		public string PrivateKey { get; set; }

		[DataMember]
		public string AdminUsername { get; set; }

		[DataMember]
		public string AdminPassword { get; set; }

		[DataMember]
		public bool DownloadPdf { get; set; }

		[DataMember]
		public string PdfPath { get; set; }

		[DataMember]
		public string PdfTemplate { get; set; }

		[DataMember]
		public Guid UserId { get; set; }

		[DataMember]
		public Guid CategoryId { get; set; }
	}
}
