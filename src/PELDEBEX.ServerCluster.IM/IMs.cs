/*
 * Defines enumerations for instant-messaging account kinds, media kinds, session lifecycle and
 * presence; Description attributes carry display text for the first two.
 */
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.IM
{
    public enum IMAccountType
    {
        [Description("Office Communicator")]
        LcsSip,
        [Description("MSN Messenger")]
        Msn,
        [Description("ICQ")]
        Icq,
        [Description("Yahoo")]
        Yahoo,
        [Description("Skype")]
        Skype,
    }

    public enum MediaType
    {
        [Description("Instant Message")]
        Message,
        [Description("Audio Call")]
        Audio,
        [Description("Audio/Video Call")]
        Video
    }

    public enum SessionState : int
    {
        /// <summary>
        /// Unknown is fixed at 0, so a default SessionState reads as Unknown; the others follow as
        /// 1, 2 and 3.
        /// </summary>
        Unknown = 0, Initializing, Established, TearedDown
    }

    public enum PresenceStatus : int
    {
        /// <summary>
        /// OffLine is 0, so an unset PresenceStatus means offline.
        /// </summary>
        OffLine,
        OnLine,
        Away, 
        Idle,
        Busy,
        BeRightBack,
        OnThePhone,
        OutToLunch
    }
}
