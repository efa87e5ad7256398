using System;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Ticket.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

[Module("Ticket.Modules.ReplyEditor")]
public class TicketReplyEditor : BaseEditor<ShowTicketReply, FrmTicketReply, TicketReplyViewModel, TicketReply, CreateTicketReplyEventArgs>
{
	public override ItemType ItemType => ItemType.TicketReply;

	protected override ItemListConfig ItemListConfig => ItemList.Ticket;

	/// <summary>
	///  Create a new ticket reply for the ticket of the event arguments
	/// </summary>
	/// <returns>view model of the ticket reply</returns>
	public override TicketReplyViewModel OnCreatingViewModel(CreateTicketReplyEventArgs createEventArgs)
	{
		// The reply starts tied to the selected ticket and posted by the current user.
		return new TicketReplyViewModel(new TicketReply()
		{
			TicketId = createEventArgs.TicketListView.Id,
			PostBy = UserDB.CurrentUser().Name
		})
		{
			// The close box starts checked when the ticket's current status is already a closed
			// one.
			Subject = createEventArgs.TicketListView.Subject,
			IsClosed = createEventArgs.TicketListView.Status.IsClose
		};
	}

	/// <summary>
	/// Gets friendly name of module
	/// </summary>
	public override string EntityName => LanguageService.GetString("Ticket Reply");

	/// <summary>
	/// Editing an existing ticket reply is not supported
	/// </summary>
	/// <param name="idEventArgs"></param>
	/// <returns></returns>
	public override TicketReplyViewModel OnEditViewModel(IdEventArgs idEventArgs)
	{
		// Replies can only be created, never reopened for editing.
		throw new NotSupportedException();
	}
}
