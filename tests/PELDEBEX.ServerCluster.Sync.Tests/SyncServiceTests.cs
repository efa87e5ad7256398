/*
 * Drives two-way note sync through the NoteLink harness, which holds a JalneLix store, an External
 * store, a pair repository, a config and the sync service. Each test seeds or edits one or both
 * stores, calls Run, then checks both stores and the pairs. The Result flag of what Run returns
 * reports success.
 */
using System.Linq;
using PELDEBEX.ServerCluster.Sync;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.Tests
{
    public class SyncServiceTests
    {
        [Fact]
        public void NewRecordOnEachSideIsCreatedOnTheOtherAndPaired()
        {
            var link = new NoteLink();
            var note = link.JalneLix.Save(new Note { Text = "call back" });
            var externalNote = link.External.Save(new ExternalNote { Text = "send quote" });

            var result = link.Run();

            Assert.True(result.Result);
            // Sorted, so the check does not depend on dictionary order.
            Assert.Equal(new[] { "call back", "send quote" }, link.External.Records.Values.Select(m => m.Text).OrderBy(m => m));
            Assert.Equal(new[] { "call back", "send quote" }, link.JalneLix.Records.Values.Select(m => m.Text).OrderBy(m => m));
            var pairs = link.PairRepository.Pairs.Values;
            Assert.Equal(2, pairs.Count);
            Assert.All(pairs, m => Assert.Equal(HeaderPairState.Sync, m.HeaderPairState));
            // Each original must be paired with the copy made on the other side: the original is
            // found by its own id and its partner is checked by text.
            Assert.Contains(pairs, m => m.JalneLixId == note.Id && link.External.Records[m.ExternalId].Text == "call back");
            Assert.Contains(pairs, m => m.ExternalId == externalNote.Id && link.JalneLix.Records[m.JalneLixId].Text == "send quote");

            // A second run finds nothing changed and writes nothing.
            var countBefore = link.External.Records.Count + link.JalneLix.Records.Count;
            Assert.True(link.Run().Result);
            // Comparing counts is enough here, since any repeated copy would add a record.
            Assert.Equal(countBefore, link.External.Records.Count + link.JalneLix.Records.Count);
        }

        [Fact]
        public void UnpairedRecordsWithTheSameDistinctionArePairedNotCopied()
        {
            var link = new NoteLink();
            link.JalneLix.Save(new Note { Text = "same" });
            link.External.Save(new ExternalNote { Text = "same" });

            // Matching text makes the run join the two records in a new pair instead of copying
            // each across.
            link.Run();

            Assert.Single(link.JalneLix.Records);
            Assert.Single(link.External.Records);
            Assert.Single(link.PairRepository.Pairs);
        }

        [Fact]
        public void WhenBothSidesChangedTheNewerEditWins()
        {
            var link = new NoteLink();
            var note = link.JalneLix.Save(new Note { Text = "v1" });
            link.Run();
            var externalNote = link.External.Records.Values.Single();

            note.Text = "crm edit";
            link.JalneLix.Update(note);
            externalNote.Text = "external edit";
            link.External.Update(externalNote);
            // Both sides changed after the first run, and the External edit came last, so its text
            // must win on both sides.
            link.Run();

            Assert.Equal("external edit", link.JalneLix.Records[note.Id].Text);
            Assert.Equal("external edit", link.External.Records[externalNote.Id].Text);
        }

        [Fact]
        public void DeleteIsCarriedOverAndThePairRemoved()
        {
            var link = new NoteLink();
            var note = link.JalneLix.Save(new Note { Text = "old" });
            link.Run();

            link.JalneLix.Delete(note.Id);
            // The delete must reach the paired External record and drop the pair as well.
            Assert.True(link.Run().Result);

            Assert.Empty(link.External.Records);
            Assert.Empty(link.PairRepository.Pairs);
        }

        [Fact]
        public void AnEditAfterTheLastSyncBeatsADeleteOnTheOtherSide()
        {
            var link = new NoteLink();
            var note = link.JalneLix.Save(new Note { Text = "keep me" });
            link.Run();
            var externalNote = link.External.Records.Values.Single();

            link.JalneLix.Delete(note.Id);
            externalNote.Text = "edited outside";
            link.External.Update(externalNote);
            // The External edit is newer than the last sync, so the run must restore a JalneLix
            // record from it and pair the two instead of carrying the delete over.
            link.Run();

            Assert.Equal("edited outside", link.External.Records[externalNote.Id].Text);
            var restored = Assert.Single(link.JalneLix.Records.Values);
            Assert.Equal("edited outside", restored.Text);
            Assert.Contains(link.PairRepository.Pairs.Values, m => m.JalneLixId == restored.Id && m.ExternalId == externalNote.Id);
        }

        [Fact]
        public void ADirectionTurnedOffLeavesTheOtherSideUntouched()
        {
            var link = new NoteLink();
            link.Config.SyncMode = SyncMode.ExternalToJalneLix;
            link.JalneLix.Save(new Note { Text = "stays here" });
            link.External.Save(new ExternalNote { Text = "comes in" });

            // With only External to JalneLix on, the JalneLix note is never sent out: External
            // keeps its one record and JalneLix gains the incoming one, giving two.
            Assert.True(link.Run().Result);

            Assert.Equal(new[] { "comes in" }, link.External.Records.Values.Select(m => m.Text));
            Assert.Equal(2, link.JalneLix.Records.Count);
        }

        [Fact]
        public void ADisabledLinkDoesNothingAndKeepsItsSyncTimes()
        {
            var link = new NoteLink();
            link.Config.IsEnabled = false;
            link.JalneLix.Save(new Note { Text = "waiting" });

            // Sync is called directly so its result can be read: failure, the JalneLix sync time
            // still at Constants.MinSyncDate, and nothing written to External.
            var result = link.SyncService.Sync(link.Config);

            Assert.False(result.Result);
            Assert.Equal(Constants.MinSyncDate, result.LastSyncedJalneLixDateTime);
            Assert.Empty(link.External.Records);
        }
    }
}
