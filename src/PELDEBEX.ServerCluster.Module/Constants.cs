/*
 * Shared integer constants, each set to 50, for phone, recording and voicemail header page sizes.
 */
namespace PELDEBEX.ServerCluster.Module
{
    internal class Constants
    {
        public const int PhoneHeaderPageSize = 50;

        public const int RecordingHeaderPageSize = 50;

        public const int VoicemailHeaderPageSize = 50;
    }
}
