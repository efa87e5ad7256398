/*
 * Drives the index services with mocked data access. For gatherings, LoadAll builds entries with
 * attendance totals for gatherings that have a non-empty permission string. A gathering whose
 * permission is empty is instead updated as Ready through the index DAO. Roster members get the
 * address label and address text under separate fields. Project index fields map custom meta data
 * types to index and field types, and refuse a custom field named like a static one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using Xunit;
using AppConstants = PELDEBEX.ServerCluster.Index.GatheringIndexService.AppConstants;

namespace PELDEBEX.ServerCluster.Index.Tests
{
    public class IndexFieldTests
    {
        [Fact]
        public void GatheringEntriesCarryAttendanceFiguresAndOnlyPermittedGatheringsAreIndexed()
        {
            var shown = new Gathering { Id = Guid.NewGuid(), Name = "Gala", Venue = "Town hall", OwnerId = Guid.NewGuid() };
            // The attendees give the expected figures: one RSVP received, 2+3 = 5 adults invited,
            // and 10.5+4 = 14.5 pledged.
            shown.Attendees.Add(new GatheringAttendee { RSVPReceived = true, AdultsInvited = 2, PledgedAmount = 10.5m });
            shown.Attendees.Add(new GatheringAttendee { AdultsInvited = 3, PledgedAmount = 4m });
            var hidden = new Gathering { Id = Guid.NewGuid(), Name = "Board" };
            var gatherings = new Mock<IGatheringDao>();
            // The third gathering is already IndexStatus.Ready and has no permission setup, and it
            // must not appear in the result.
            gatherings.Setup(d => d.GetQuery()).Returns(new[] { shown, hidden, new Gathering { IndexStatus = IndexStatus.Ready } }.AsQueryable());
            gatherings.Setup(d => d.Exists(hidden.Id)).Returns(true);
            // The shown gathering's permission is looked up by its id and its owner. The hidden
            // one returns "" for any owner.
            var permissions = Mock.Of<IPermissionDao>(p => p.GetPermission<Gathering>(shown.Id, shown.OwnerId) == "u1 u2"
                && p.GetPermission<Gathering>(hidden.Id, It.IsAny<Guid>()) == "");
            var indexDao = new Mock<IIndexDao>();

            // The same index DAO mock fills both DAO parameters, so the Update check below covers
            // either of them.
            var infos = new GatheringIndexService(gatherings.Object, indexDao.Object, indexDao.Object, permissions, new GatheringIndexFieldService())
                .LoadAll(DBIndexUpdateMethod.Add);

            var fields = Assert.Single(infos).Fields.ToDictionary(f => f.IndexFieldInfo.FieldName, f => f.Value);
            Assert.Equal(shown.Id, infos[0].Id);
            // The sortable name field holds the name lower-cased: "Gala" becomes "gala".
            Assert.Equal("gala", fields[Constants.NAME_SORTABLE]);
            Assert.Equal(1, fields[AppConstants.AttendeesRSVPReceived]);
            Assert.Equal(5, fields[AppConstants.AdultsInvited]);
            // The pledged total is compared as the double 14.5, not as a decimal.
            Assert.Equal(14.5, fields[AppConstants.PledgedAmount]);
            Assert.Equal("u1 u2", fields[Constants.FIELD_PERMISSION]);
            indexDao.Verify(d => d.Update(It.Is<GatheringIndex>(i => i.Id == hidden.Id && i.IndexStatus == IndexStatus.Ready)));
        }

        [Fact]
        public void RosterMemberAddressLabelsAndTextsAreIndexedUnderTheirOwnFields()
        {
            var member = new RosterMember { Id = Guid.NewGuid(), RosterId = Guid.NewGuid(), OwnerId = Guid.NewGuid() };
            member.PostAddresses.Add(new PostAddress { Label = "Home", Street1 = "1 Main St", City = "Springfield" });
            var members = new Mock<IRosterMemberDao>();
            members.Setup(d => d.GetQuery()).Returns(new[] { member }.AsQueryable());
            // A member's permission comes from its roster, looked up by RosterId and the member's
            // OwnerId.
            var permissions = Mock.Of<IPermissionDao>(p => p.GetPermission<Roster>(member.RosterId, member.OwnerId) == "u1");
            var indexDao = Mock.Of<IIndexDao>();

            var infos = new RosterMemberIndexService(members.Object, indexDao, indexDao, permissions, new RosterMemberIndexFieldService())
                .LoadAll(DBIndexUpdateMethod.Add);

            var fields = Assert.Single(infos).Fields.ToDictionary(f => f.IndexFieldInfo.FieldName, f => f.Value);
            Assert.Equal("Home", fields[IndexFieldNames.POST_ADDRESS_LABEL]);
            // The address field holds the address's ToString text, and the label is indexed
            // separately.
            Assert.Equal(member.PostAddresses[0].ToString(), fields[IndexFieldNames.POST_ADDRESS]);
        }

        [Fact]
        public void CustomFieldsAreIndexedByTheirDataTypeAndMayNotRepeatAStaticField()
        {
            ProjectMeta Meta(string name, DataType type) => new ProjectMeta { Name = name, DataType = type };
            var metas = new List<ProjectMeta> { Meta("Budget", DataType.Decimal), Meta("Goal", DataType.String), Meta("Stage", DataType.Combo) };
            var service = new ProjectIndexFieldService(Mock.Of<IProjectMetaService>(m => m.LoadAll() == metas));

            var fields = service.GetIndexFieldInfos();

            // Decimal maps to NotAnalyzed Double, String to Analyzed String, and Combo to
            // NotAnalyzed Combo.
            Assert.Equal((IndexType.NotAnalyzed, IndexFieldType.Double), (fields["Budget"].IndexType, fields["Budget"].FieldType));
            Assert.Equal((IndexType.Analyzed, IndexFieldType.String), (fields["Goal"].IndexType, fields["Goal"].FieldType));
            Assert.Equal((IndexType.NotAnalyzed, IndexFieldType.Combo), (fields["Stage"].IndexType, fields["Stage"].FieldType));
            // "Title" is already a static field. Adding a custom meta with that name to the list
            // the mock returns makes the next call throw ArgumentException.
            Assert.True(fields.ContainsKey("Title"));
            metas.Add(Meta("Title", DataType.String));
            Assert.Throws<ArgumentException>(() => service.GetIndexFieldInfos());
        }
    }
}
