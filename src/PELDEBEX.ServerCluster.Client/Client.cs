/*
 * Declares enumerations for client save and delete actions, target systems, background download
 * kinds, connection types, message-handling outcomes, workstation kinds, and company, contact,
 * category and project message kinds.
 */
namespace PELDEBEX.ServerCluster.Client
{




    public enum ClientAction
    {
        /// <summary>
        /// Numbers are set explicitly, so reordering members keeps each one's value; a new member
        /// without a number takes the previous value plus one.
        /// </summary>
        Save = 0,
        Delete = 1
    }





    public enum ClientSystem
    {
        FileServer = 0,
        SharePoint = 1
    }





    public enum BackgroundFileDownloadType
    {
        Emails = 0,
        FileTransfer = 1,
        Scan = 2
    }





    public enum ConectionType
    {
        LocalNetwork = 0,
        Internet = 1
    }





    public enum MessageServerMessageHandleType
    {
        Normal = 0,
        FailedToClient = 1,
        FailedToAppServer = 2,
        FailedToMsgServer = 3
    }
    
    





    public enum CompanyMessageType
    {
        New = 0,
        Delete = 1,
        Update = 2,
        AddEntity = 3,
        RemoveEntity = 4
    }





    public enum ContactMessageType
    {
        New = 0,
        Delete = 1,
        Update = 2
    }

    public enum CategoryMessageType
    {
        New = 0,
        Delete = 1,
        /// <summary>
        /// Move has no number, so it takes 2, one more than Delete.
        /// </summary>
        Move,
        RemoveUsers = 3,
        AddUsers = 4,
        Update = 5,
        /// <summary>
        /// AddEntity has no number, so it takes 6, following Update = 5.
        /// </summary>
        AddEntity,
        RemoveEntity = 7,
        RemoveEntityCheckShare = 8,
        /// <summary>
        /// MoveEntity has no number, so it takes 9, following RemoveEntityCheckShare = 8.
        /// </summary>
        MoveEntity
    }
    
    





    public enum WorkstationType
    {
        TwainScan = 0,
        /// <summary>
        /// BusinessCardScan has no number, so it takes 1, between TwainScan and Map.
        /// </summary>
        BusinessCardScan,
        Map = 2
    }







    public enum ProjectMessageType
    {
        New = 0,
        Delete = 1,
        Suspend = 2,
        Completed = 3,
        Restore = 4,
        AddParticipant = 5,
        RemoveParticipant = 6,
        MoveParticipant = 7,
        Update = 8,
        /// <summary>
        /// MoveProject has no number, so it takes 9, following Update = 8.
        /// </summary>
        MoveProject
    }
    
}
