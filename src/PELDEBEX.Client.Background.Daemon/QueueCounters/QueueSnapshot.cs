/*
 * Pairs the queued and in-flight counts that a TypedQueue reports at one moment.
 */
namespace QueueCounters
{
    struct QueueSnapshot
    {
        public int Queued;
        public int InFlight;

        public QueueSnapshot(int c, int r)
        {
            this.Queued = c;
            this.InFlight = r;
        }
    }
}
