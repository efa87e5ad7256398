/*
 * Builds two calls with the same window and numbers that differ in owner and direction, plus one
 * addition that matches no call. It checks that the existence test also needs the owner and
 * direction, while loading additions matches on window and numbers alone.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Xunit;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    /// <summary>
    /// The PBX capture finds a call again by its time window and numbers: per owner and direction
    /// for duplicates, and across owners for the recordings it attaches.
    /// </summary>
    public class PhoneCaptureTests
    {
        [Fact]
        public void CallsAreMatchedByWindowNumbersOwnerAndDirection()
        {
            var start = new DateTime(2026, 12, 15, 9, 0, 0);
            var owner = Guid.NewGuid();
            var phones = new MemoryPhoneDao();
            var additions = new MemoryPhoneAdditionDao();
            // Outgoing for the owner; the incoming copy below belongs to someone else.
            var outgoing = new Phone { Id = Guid.NewGuid(), OwnerId = owner, StartTime = start, EndTime = start.AddMinutes(3), SourceNumber = "201", DestinationNumber = "5550100", Direction = ItemDirection.Outgoing };
            var incoming = new Phone { Id = Guid.NewGuid(), OwnerId = Guid.NewGuid(), StartTime = start, EndTime = start.AddMinutes(3), SourceNumber = "201", DestinationNumber = "5550100", Direction = ItemDirection.Incoming };
            phones.Rows.AddRange(new[] { outgoing, incoming });
            // The third addition's id matches no call, so it is never loaded.
            additions.Rows.AddRange(new[] { new PhoneAddition { Id = outgoing.Id }, new PhoneAddition { Id = incoming.Id }, new PhoneAddition { Id = Guid.NewGuid() } });
            var service = new PhoneServiceProxy(Memory.Create<PhoneService>(phones, additions), null);

            Assert.True(service.Exists(start, start.AddMinutes(3), "201", "5550100", owner, ItemDirection.Outgoing));
            // Same owner and window, but the direction is wrong.
            Assert.False(service.Exists(start, start.AddMinutes(3), "201", "5550100", owner, ItemDirection.Incoming));
            // Ending a minute later no longer matches the stored window.
            Assert.False(service.Exists(start, start.AddMinutes(4), "201", "5550100", owner, ItemDirection.Outgoing));
            // Both calls' additions come back, whoever owns the calls.
            Assert.Equal(2, service.LoadPhoneAdditions(start, start.AddMinutes(3), "201", "5550100").Count);
        }
    }
}
