/*
 * Checks, without any server, how the IMAP and POP3 clients group message numbers and sizes into
 * sets and batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace PELDEBEX.Utils.Mail.Tests
{
    /// <summary>How UIDs and message indexes are grouped into the sets and batches the downloads use.</summary>
    public class BatchRuleTests
    {
        private static MailHeader Header(long uid, long size) => new MailHeader(uid.ToString(), DateTime.UtcNow, size);

        [Fact]
        public void Imap_JoinsConsecutiveUidsIntoRangesAndSplitsDownloadsByCountAndSize()
        {
            var imap = new MailBeeImap();

            // Sorted, 1,2,3,5,7,8 gives the runs 1:3, 5 and 7:8.
            Assert.Equal("1:3,5,7:8", imap.GetMessageIndexSet(new List<long> { 8, 5, 1, 2, 3, 7 }));
            Assert.Equal("", imap.GetMessageIndexSet(new List<long>()));
            // At most two messages or 80 bytes: 40+30 fits, adding 50 would pass 80, 200 is over
            // alone but still forms a batch, and 1+1 fits.
            var batches = imap.GetBatchDownloadSet(new[] { Header(1, 40), Header(2, 30), Header(3, 50), Header(4, 200), Header(5, 1), Header(6, 1) }, 2, 80);
            Assert.Equal(new[] { "1,2", "3", "4", "5,6" }, batches.Select(b => string.Join(",", b)));
        }

        [Fact]
        public void Pop3_GroupsSortedIndexesIntoRunsOfAtMostMaxCountAndMaxSize()
        {
            var pop = new MailBeePop3();

            var runs = pop.GetBatchUidSet(new List<int> { 5, 1, 2, 3 }, 2);
            Assert.Equal(new[] { Tuple.Create(1, 2), Tuple.Create(3, 1), Tuple.Create(5, 1) }, runs);
            var sizes = new Dictionary<int, MailHeader> { [3] = Header(3, 50), [1] = Header(1, 40), [2] = Header(2, 30), [7] = Header(7, 10) };
            // Pairs are start and count. The keys sort to 1,2,3,7, adding 50 to 70 would pass 80,
            // and 7 is not next to 3.
            Assert.Equal(new[] { Tuple.Create(1, 2), Tuple.Create(3, 1), Tuple.Create(7, 1) }, pop.GetBatchDownloadSet(sizes, 5, 80));
        }
    }
}
