/*
 * Turns server tickets and ticket-to-contact links into sync headers, keyed by their Guid Id. Each
 * class applies its projection inside the query, and selects either records stamped at or after
 * the last sync time or records whose ids are in a given list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// The server's ticket headers that the WordPress ticket sync reads (ITicketSyncHeaderService): the tickets
	/// changed since a time, or by id, with their number, as OwnedContactSyncHeaderService reads contacts.
	/// </summary>
	public class TicketSyncHeaderService : ITicketSyncHeaderService
	{
		private readonly ITicketDao ticketDao;

		public TicketSyncHeaderService(ITicketDao ticketDao)
		{
			this.ticketDao = ticketDao;
		}

		/// <summary>
		/// Kept as an Expression so the query provider can translate the projection. LastUpdate is
		/// taken from the record's Timestamp.
		/// </summary>
		protected Expression<Func<Ticket, TicketSyncHeader>> ObjectToSyncHeader =>
			e => new TicketSyncHeader { Id = e.Id, TicketId = e.TicketId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, TicketSyncHeader> LoadAll(DateTime lastSyncedDateTime)
		{
			// Uses >= so that a record stamped exactly at the last sync time is loaded again.
			return ticketDao.GetQuery().Where(e => e.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(e => e.Id);
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, TicketSyncHeader> LoadAll(IList<Guid> idList)
		{
			var result = new Dictionary<Guid, TicketSyncHeader>();
			// Runs one query for each part that idList.Split(2000) returns, instead of one query
			// for the whole list.
			foreach (var tempIdList in idList.Split(2000))
			{
				foreach (var header in ticketDao.GetQuery().Where(e => tempIdList.Contains(e.Id)).Select(ObjectToSyncHeader))
				{
					// Assigning through the indexer makes a header that comes back twice overwrite
					// the first one instead of throwing.
					result[header.Id] = header;
				}
			}
			return result;
		}
	}

	/// <summary>The server's ticket-to-contact links changed since a time, or by id, for the WordPress link step.</summary>
	public class TicketToContactSyncHeaderService : ITicketToContactSyncHeaderService
	{
		private readonly ITicketToContactDao ticketToContactDao;

		public TicketToContactSyncHeaderService(ITicketToContactDao ticketToContactDao)
		{
			this.ticketToContactDao = ticketToContactDao;
		}

		protected Expression<Func<TicketToContact, TicketToContactSyncHeader>> ObjectToSyncHeader =>
			e => new TicketToContactSyncHeader { Id = e.Id, TicketId = e.TicketId, ContactId = e.ContactId, IsRemoved = e.IsRemoved, LastUpdate = e.Timestamp };

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, TicketToContactSyncHeader> LoadAll(DateTime lastSyncedDateTime)
		{
			return ticketToContactDao.GetQuery().Where(e => e.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(e => e.Id);
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, TicketToContactSyncHeader> LoadAll(IList<Guid> idList)
		{
			// Unlike the ticket service, sends the whole id list in a single query, and
			// ToDictionary throws on a repeated id.
			return ticketToContactDao.GetQuery().Where(e => idList.Contains(e.Id)).Select(ObjectToSyncHeader).ToDictionary(e => e.Id);
		}
	}
}
