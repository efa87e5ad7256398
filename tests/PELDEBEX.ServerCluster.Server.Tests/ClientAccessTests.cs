using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>The desktop client's access objects, signed in to the server as the client signs in.</summary>
    [Collection("Server")]
    public class ClientAccessTests
    {
        private readonly ClientImpl _client;

        public ClientAccessTests(ServerFixture server)
        {
            var name = "cal" + Guid.NewGuid().ToString("N");
            server.Login(name);
            var connection = new ServerConnection(server.Client.BaseAddress);
            connection.Login(name, "pw");
            _client = new ClientImpl(connection);
        }

        private static readonly DateTime Yesterday = DateTime.UtcNow.AddDays(-1), Tomorrow = DateTime.UtcNow.AddDays(1);

        [Fact]
        public void NotesLinkedToAContact()
        {
            Assert.True(_client.NoteSettingsDB.Get().NewNoteOnTop);
            var contact = new Object.Entity(EntityType.Contact, _client.ContactDB.SaveOrUpdate(new Contact { FirstName = "Eve" }).Id);
            var notes = new[] { "fair", "call" }.Select(subject => _client.NoteDB.SaveOrUpdate(new Note { Subject = subject }).Id).ToList();
            _client.RelationDB.Save(contact, ItemType.Note, notes);

            Assert.Equal(notes.OrderBy(id => id), _client.NoteDB.LoadAllListView(contact, false, Yesterday, Tomorrow, 1).Data.Select(row => row.Id).OrderBy(id => id));
            Assert.Empty(_client.NoteDB.LoadAllListView(contact, false, Tomorrow, Tomorrow.AddDays(1), 1).Data);
            Assert.True(_client.NoteDB.HasRelation(contact, notes[0]));
            Assert.Equal(contact, _client.NoteDB.LoadAllRelatedEntities(notes[1]).Single());
            _client.RelationDB.Delete(contact, ItemType.Note, new[] { notes[0] });
            Assert.False(_client.NoteDB.HasRelation(contact, notes[0]));
            // Notes are listed by contact, company, project or opportunity: the server refuses a list by a note.
            Assert.Throws<InvalidOperationException>(() => _client.NoteDB.LoadAllListView(new Object.Entity(EntityType.Note, notes[0]), false, Yesterday, Tomorrow, 1));
        }
    }
}
