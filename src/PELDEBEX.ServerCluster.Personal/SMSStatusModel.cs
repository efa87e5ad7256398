/*
 * A plain record of one SMS message's status: its id, direction, send time and a free-text status
 * string, stored through get/set properties with no validation.
 */
namespace PELDEBEX.ServerCluster.Personal
{
	public class SMSStatusModel
	{
		private System.Guid id;
		private bool isIncoming;
		private System.DateTime sentOn;
		private string status;
		public System.Guid Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}
		public bool IsIncoming
		{
			get
			{
				return this.isIncoming;
			}
			set
			{
				this.isIncoming = value;
			}
		}
		public System.DateTime SentOn
		{
			get
			{
				return this.sentOn;
			}
			set
			{
				this.sentOn = value;
			}
		}
		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}
		public SMSStatusModel()
		{
		}
	}
}
