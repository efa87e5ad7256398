/*
 * Copies saved invoice contact values from two temp tables back to Invoice and InvoiceDelivery.
 * Cached location files are cleared before this and cached invoice forms after it. Each temp table
 * is read in full into a list of small row classes. Then, for each row, an UPDATE applies the
 * value and a DELETE removes the row from its temp table, so the rows still left there are ones
 * that have not been applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData172 : IUpdateData
	{
		public void Run( Access access )
		{
			ClearCachedLocationFiles();

			FixInvoiceContact( access );

			ClearCachedInvoiceForms();
		}

		private static void ClearCachedInvoiceForms()
		{
			if ( Directory.Exists( Constant.BaseUserFormInvoice ) )
			{
				Disk.DeleteAllFiles( Constant.BaseUserFormInvoice, true );
			}
		}

		private static void ClearCachedLocationFiles()
		{
			if ( Directory.Exists( Constant.BaseLocationFiles ) )
			{
				Disk.DeleteAllFiles( Constant.BaseLocationFiles, true );
			}
		}

		private void FixInvoiceContact( Access e )
		{
			// The whole temp table is read, and its reader disposed, before any UPDATE or DELETE
			// runs on the same Access.
			foreach ( var item in GetVoucherContacts( e ) )
			{
				FixInvoiceContact( e, item );
			}

			foreach ( var invoiceDelivery in GetDeliveryAttention( e ) )
			{
				FixDeliveryAttention( e, invoiceDelivery );
			}
		}

		private void FixDeliveryAttention( Access e, InvoiceDeliveryAttention invoiceDelivery )
		{
			// Every delivery row of the invoice is updated, and AttentionContactId takes the
			// CompanyId from the temp row.
			var sql = "UPDATE InvoiceDelivery SET AttentionContactId = @CompanyId WHERE InvoiceId = @InvoiceId";
			var param = new Parameters();
			param.Add( "@InvoiceId", invoiceDelivery.InvoiceId, null );
			param.Add( "@CompanyId", invoiceDelivery.CompanyId, null );
			e.ExecuteCommand( sql, param, 30 );

			var tempSql = "DELETE FROM InvoiceDeliveryAttentionTemp WHERE Id = @Id";
			// The same Parameters instance is reused, so @Id is added next to @InvoiceId and
			// @CompanyId; the DELETE reads only @Id.
			param.Add( "@Id", invoiceDelivery.OriginalId, null );
			e.ExecuteCommand( tempSql, param, 30 );
		}

		private void FixInvoiceContact( Access e, InvoiceSoldTo item )
		{
			var sql = "UPDATE Invoice SET SoldToContactId = @ContactId WHERE Id = @InvoiceId";
			var param = new Parameters();
			param.Add( "@InvoiceId", item.InvoiceId, null );
			param.Add( "@ContactId", item.ContactId, null );
			e.ExecuteCommand( sql, param, 30 );

			var tempSql = "DELETE FROM InvoiceSoldToTemp WHERE Id = @Id";
			param.Add( "@Id", item.OriginalId, null );
			e.ExecuteCommand( tempSql, param, 30 );
		}

		private IList<InvoiceSoldTo> GetVoucherContacts( Access e )
		{
			var sql = "SELECT * FROM InvoiceSoldToTemp";
			e.Query( sql, null, 30 );
			IList<InvoiceSoldTo> result = new List<InvoiceSoldTo>();
			using ( var rd = e.Connection.ADOReader )
			{
				while ( rd.Read() )
				{
					// The Id, InvoiceId and SoldToContactId columns are cast straight to Guid, so
					// a NULL in any of them throws here.
					var item = new InvoiceSoldTo {OriginalId = (Guid) rd["Id"], InvoiceId = (Guid) rd["InvoiceId"], ContactId = (Guid) rd["SoldToContactId"]};
					result.Add( item );
				}
			}

			return result;
		}

		private IList<InvoiceDeliveryAttention> GetDeliveryAttention( Access e )
		{
			var sql = "SELECT * FROM InvoiceDeliveryAttentionTemp";
			e.Query( sql, null, 30 );
			IList<InvoiceDeliveryAttention> result = new List<InvoiceDeliveryAttention>();
			using ( var rd = e.Connection.ADOReader )
			{
				while ( rd.Read() )
				{
					var item = new InvoiceDeliveryAttention {OriginalId = (Guid) rd["Id"], InvoiceId = (Guid) rd["InvoiceId"], CompanyId = (Guid) rd["CompanyId"]};
					result.Add( item );
				}
			}

			return result;
		}

		/// <summary>
		/// Holds one InvoiceSoldToTemp row; OriginalId is that row's Id, used to delete it once it
		/// has been applied.
		/// </summary>
		private class InvoiceSoldTo
		{
			public Guid OriginalId { get; set; }
			public Guid InvoiceId { get; set; }
			public Guid ContactId { get; set; }
		}

		private class InvoiceDeliveryAttention
		{
			public Guid OriginalId { get; set; }
			public Guid InvoiceId { get; set; }
			public Guid CompanyId { get; set; }
		}
	}
}
