namespace PELDEBEX.ServerCluster.Common {
	public enum BinaryFileTransferType {
		UploadFromClientToServer,
		DownloadFromServerToClient,
	}

	/// <summary>
	/// Values carry no explicit numbers, so reordering them changes any stored integer value.
	/// </summary>
	public enum ConversionFlag {
		New,
		Queued,
		Unsupported,
		InvalidFile,
		Failed,
		Succeeded
	}

	public enum MessageSource {
		Server,
		Client
	}

	public enum MSWordTemplateType {
		Memo,
		BulkEmail
	}

}
