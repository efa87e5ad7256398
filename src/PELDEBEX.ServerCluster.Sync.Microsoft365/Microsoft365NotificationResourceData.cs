/*
 * Carries the resource data block of a notification. JsonProperty attributes map the
 * "@odata."-prefixed JSON names, which cannot be C# identifiers, onto OdataEtag, OdataId and
 * OdataType, while Id binds by its plain name.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
	public class Microsoft365NotificationResourceData
    {
		private string _id;
		public string Id
        {
			get { return _id; }
			set { _id = value; }
		}
		private string _odataEtag;
		[Newtonsoft.Json.JsonProperty("@odata.etag")]
		public string OdataEtag
		{
			get { return _odataEtag; }
			set { _odataEtag = value; }
		}
		private string _odataId;
		[Newtonsoft.Json.JsonProperty("@odata.id")]
		public string OdataId
        {
			get { return _odataId; }
			set { _odataId = value; }
		}
		private string _odataType;
		[Newtonsoft.Json.JsonProperty("@odata.type")]
		public string OdataType
        {
			get { return _odataType; }
			set { _odataType = value; }
		}
    }
}
