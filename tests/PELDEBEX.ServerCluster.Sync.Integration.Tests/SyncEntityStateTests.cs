/*
 * Runs DefaultSyncEngineEntityStateService through a subclass over an ISyncEntityStateService kept
 * in a dictionary, so every save lands in StateStore.Rows, where the test can inspect it. Each
 * PairState links one platform record, keyed by Guid, with one outside record, keyed by string.
 * The test seeds two pairs, calls Init once, then calls SaveOrUpdate. It checks both the service's
 * lookups by either id and the stored rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace PELDEBEX.ServerCluster.Sync.Integration.Tests
{
    /// <summary>
    /// The import engine's pair states (Sync.Import's DefaultSyncEngineEntityStateService) over a state store held in memory.
    /// </summary>
    public class SyncEntityStateTests
    {
        /// <summary>
        /// Closes the generic state type over Guid platform ids and string outside ids and adds no
        /// members.
        /// </summary>
        [Serializable]
        public class PairState : DefaultSyncEntityState<Guid, DefaultEntityHeaderBase<Guid>, string, DefaultEntityHeaderBase<string>> { }

        public class PairSyncInfo : DefaultSyncInfo<object, object> { }

        /// <summary>
        /// Rows are keyed by RealId, so a pair keeps one row however its headers change.
        /// </summary>
        private class StateStore : ISyncEntityStateService<PairState>
        {
            public readonly Dictionary<Guid, PairState> Rows = new Dictionary<Guid, PairState>();

            public System.Threading.Tasks.Task<IList<PairState>> LoadAll(AccountBase account) =>
                System.Threading.Tasks.Task.FromResult<IList<PairState>>(Rows.Values.ToList());

            /// <summary>
            /// Compiles the expression and filters the stored rows in memory.
            /// </summary>
            public System.Threading.Tasks.Task<IList<PairState>> LoadAll(AccountBase account, Expression<Func<PairState, bool>> whereClause) =>
                System.Threading.Tasks.Task.FromResult<IList<PairState>>(Rows.Values.Where(whereClause.Compile()).ToList());

            public System.Threading.Tasks.Task<IList<PairState>> Update(AccountBase account, IList<PairState> updateList, IList<Guid> deleteList)
            {
                // Deletes run before writes, so an id that is in both lists ends up stored.
                foreach (var id in deleteList) Rows.Remove(id);
                foreach (var state in updateList) Rows[state.RealId] = state;
                return System.Threading.Tasks.Task.FromResult(updateList);
            }
        }

        /// <summary>
        /// Only fixes the type arguments and hands the store to the base constructor.
        /// </summary>
        private class PairStates : DefaultSyncEngineEntityStateService<Guid, DefaultEntityHeaderBase<Guid>, string, DefaultEntityHeaderBase<string>,
            PairState, object, object, PairSyncInfo>
        {
            public PairStates(ISyncEntityStateService<PairState> store) : base(store) { }
        }

        /// <summary>
        /// Every call gets a new RealId; the outside header is marked removed exactly when
        /// externalId is null.
        /// </summary>
        private static PairState Pair(Guid platformId, string externalId, bool platformRemoved = false) => new PairState
        {
            RealId = Guid.NewGuid(),
            CurrentJalneLixHeader = new DefaultEntityHeaderBase<Guid> { Id = platformId, IsRemoved = platformRemoved },
            CurrentExternalHeader = new DefaultEntityHeaderBase<string> { Id = externalId, IsRemoved = externalId == null },
        };

        [Fact]
        public async Task APairMovesToTheNewPartnerAndAPairLeftWithNeitherRecordIsDeleted()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            var store = new StateStore();
            var ax = Pair(a, "x");
            var by = Pair(b, "y");
            store.Rows[ax.RealId] = ax;
            store.Rows[by.RealId] = by;
            var states = new PairStates(store);
            // Init runs once, over the two seeded rows, before any SaveOrUpdate.
            await states.Init(new AccountBase(), new PairSyncInfo { IsAccountChanged = true });

            // The platform record a is now paired with the outside record y.
            await states.SaveOrUpdate(Pair(a, "y"), true, true);

            // The saved Pair(a, "y") has its own new RealId, yet the pair found under y keeps ax's
            // RealId, so the save went into the existing row for a rather than adding a row.
            Assert.Equal(ax.RealId, (await states.GetByExternalId("y")).RealId);
            Assert.Null(await states.GetByExternalId("x"));
            Assert.Equal("y", store.Rows[ax.RealId].CurrentExternalHeader.Id);
            // b lost y and keeps only its own side.
            Assert.True(store.Rows[by.RealId].CurrentExternalHeader.IsRemoved);
            // Although b's outside side is removed, the pair can still be found by its platform
            // id.
            Assert.Equal(by.RealId, (await states.GetByJalneLixId(b)).RealId);

            // b is removed on the platform too: its pair is gone from the store.
            await states.SaveOrUpdate(Pair(b, null, platformRemoved: true), false, false);
            // Pair(b, null, platformRemoved: true) has both sides removed, and the test expects
            // the row to be gone from Rows and the lookup to return null.
            Assert.False(store.Rows.ContainsKey(by.RealId));
            Assert.Null(await states.GetByJalneLixId(b));
        }
    }
}
