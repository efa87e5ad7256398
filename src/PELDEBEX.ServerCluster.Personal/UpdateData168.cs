/*
 * Removes stored procedures from the database. For three procedure names it renames the procedure
 * to the name plus _OLD, drops that, then drops the name plus _TEMP, so nothing is left under the
 * plain name. usp_GetVoucherTaxByTaxElement is handled a second time with OBJECT_ID checks, so
 * that pass acts only when the procedure still exists.
 */
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData168 : IUpdateData
	{
		public void Run( Access access )
		{
			FixPFMStoredProcMacroTaxToWebTax( access );

			FixWebStoredProcVoucherTaxWebToPFM( access );

			FixDescriptionOnWebStoreProc( access );

            Fix_DB_AddMaterialInformationDB( access );
        }

        private void Fix_DB_AddMaterialInformationDB(Access e)
        {
            var sqlFilename = "usp_AddMaterialInformationDB";
            var oldFilename = sqlFilename + "_OLD";
            var tempFilename = sqlFilename + "_TEMP";
            // The rename comes first so the drop that follows targets the _OLD name.
            Rename( e, oldFilename, sqlFilename );
            Drop( e, oldFilename );
            Drop( e, tempFilename );
        }

        private void FixPFMStoredProcMacroTaxToWebTax( Access e )
		{
			var sqlFilename = "usp_GetTaxOfTaxes";
			var oldFilename = sqlFilename + "_OLD";
			var tempFilename = sqlFilename + "_TEMP";
			Rename( e, oldFilename, sqlFilename );
			Drop( e, oldFilename );
			Drop( e, tempFilename );
		}

		private void FixWebStoredProcVoucherTaxWebToPFM( Access e )
		{
			var sqlFilename = "usp_GetVoucherTaxByTaxElement";
			var oldFilename = sqlFilename + "_OLD";
			var tempFilename = sqlFilename + "_TEMP";
			Rename( e, oldFilename, sqlFilename );
			Drop( e, oldFilename );
			Drop( e, tempFilename );
		}

		private void FixDescriptionOnWebStoreProc( Access e )
		{
			var sqlFilename = "usp_GetVoucherTaxByTaxElement";
			var oldFilename = sqlFilename + "_OLD";
			var tempFilename = sqlFilename + "_TEMP";
			// OBJECT_ID with type 'P' returns NULL unless a procedure of that name exists, so this
			// batch does nothing once the earlier step has removed the procedure.
			e.ExecuteCommand( "IF OBJECT_ID('" + sqlFilename + "', 'P') IS NOT NULL BEGIN exec sp_rename '" + sqlFilename + "', '" + oldFilename + "'; DROP PROCEDURE [" + oldFilename + "] END; "
				+ "IF OBJECT_ID('" + tempFilename + "', 'P') IS NOT NULL DROP PROCEDURE [" + tempFilename + "]" );
		}

		/// <summary>
		/// The new name comes first and the current name second; callers pass the _OLD name, then
		/// the plain one.
		/// </summary>
		private void Rename( Access e, string newName, string name )
		{
			var sql = "exec sp_rename '" + name + "', '" + newName + "'";
			e.ExecuteCommand( sql );
		}

		private void Drop( Access e, string name )
		{
			var sql = "DROP PROCEDURE [" + name + "]";
			e.ExecuteCommand( sql );
		}
	}
}
