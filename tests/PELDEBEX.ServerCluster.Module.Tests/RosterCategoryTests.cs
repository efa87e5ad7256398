/*
 * Adds rosters to a category and removes them through the proxy on an in-memory link table. It
 * shows that repeated ids add one link and that unknown ids are ignored on removal, and it checks
 * which empty arguments are refused.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    public class RosterCategoryTests
    {
        [Fact]
        public void RostersJoinACategoryOnceAndLeaveIt()
        {
            var links = new MemoryRosterToCategoryDao();
            var rosters = new RosterServiceProxy(Memory.Create<RosterService>(links), null);
            var category = Guid.NewGuid();
            var first = Guid.NewGuid();
            var second = Guid.NewGuid();

            // The duplicate gives one link; the next call adds only the second roster, for two
            // links in all.
            rosters.AddRostersToCategory(category, new List<Guid> { first, first });
            rosters.AddRostersToCategory(category, new List<Guid> { first, second });
            Assert.Equal(2, links.Rows.Count);

            // The unknown id is ignored and only the first roster's link goes.
            rosters.RemoveRostersFromCategory(category, new List<Guid> { first, Guid.NewGuid() });
            Assert.Equal(second, Assert.Single(links.Rows).RosterId);
            // An empty list is refused, as is an empty category id on add.
            Assert.Throws<ArgumentOutOfRangeException>(() => rosters.RemoveRostersFromCategory(category, new List<Guid>()));
            Assert.Throws<ArgumentOutOfRangeException>(() => rosters.AddRostersToCategory(Guid.Empty, new List<Guid> { second }));
        }
    }
}
