/*
 * Finds sharing rows through the inherited query, either one row by its full key or all rows for
 * one entity and principal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
	/// <summary>
	/// Data access for the sharing of one record with one principal.
	/// </summary>
	public class PrincipalObjectSharingDao : ObjectDao<PrincipalObjectSharing>, IPrincipalObjectSharingDao
	{
		public PrincipalObjectSharing Get(Guid ownerId, Guid relationInfoId, string entityType, Guid entityId, string principalType, Guid principalId)
		{
			// SingleOrDefault gives null when no row matches and throws when several do, so these
			// six fields must identify a single row.
			return GetQuery().SingleOrDefault(e => e.OwnerId == ownerId && e.RelationInfoId == relationInfoId
				&& e.EntityType == entityType && e.EntityId == entityId && e.PrincipalType == principalType && e.PrincipalId == principalId);
		}

		public IList<PrincipalObjectSharing> LoadAll(string entityType, Guid entityId, string principalType, Guid principalId)
		{
			// OwnerId and RelationInfoId are not filtered, so rows of every owner and relation
			// come back; no match gives an empty list.
			return GetQuery().Where(e => e.EntityType == entityType && e.EntityId == entityId
				&& e.PrincipalType == principalType && e.PrincipalId == principalId).ToList();
		}
	}
}
