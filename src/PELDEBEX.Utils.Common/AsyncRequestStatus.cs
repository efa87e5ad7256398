/*
 * Names the stages of a long request as AsyncRequestProgress.Status carries them. Each alias below
 * compares equal to the state it renames.
 */
namespace PELDEBEX.Utils.Common
{
    public enum AsyncRequestStatus
    {
        Unknown = 0,
        Initializing,
        InProgress,
        Canceling,
        Canceled,
        Done,
        Error,

        // The callers name the same states in other words.
        Running = InProgress,
        Processing = InProgress,
        Loading = InProgress,
        Cancel = Canceled,
        Cancelled = Canceled,
        Cancled = Canceled,
        Complete = Done,
        Completed = Done,
        Finished = Done,
        Succeed = Done,
        Success = Done,
        Okay = Done,
        Failed = Error,
    }
}
