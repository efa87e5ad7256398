/*
 * Binds the generic data-access base classes to opportunity-related record types. Each record DAO
 * is paired with a DAO for its history type. Every class adds only a parameterless constructor, so
 * loading and saving come entirely from ObjectDao or ObjectHistoryDao. Nothing here links a
 * history DAO to its record DAO.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The type argument chooses which record type the inherited members work on. The interface
    /// lets services receive the DAO without naming this class.
    /// </summary>
    public class OpportunityToNoteDao : ObjectDao<OpportunityToNote>, IOpportunityToNoteDao
    {
        /// <summary>
        /// Takes no arguments, so the DAO can be created without dependencies. Any setup happens in
        /// the base constructor.
        /// </summary>
        public OpportunityToNoteDao() :
            base()
        {
        }
    }

    /// <summary>
    /// History counterpart of the DAO above. It is built on ObjectHistoryDao instead of ObjectDao
    /// and has the same empty constructor.
    /// </summary>
    public class OpportunityToNoteHistoryDao : ObjectHistoryDao<OpportunityToNoteHistory>, IOpportunityToNoteHistoryDao
    {
        public OpportunityToNoteHistoryDao() :
            base()
        {
        }
    }

    public class OpportunityToPhoneDao : ObjectDao<OpportunityToPhone>, IOpportunityToPhoneDao
    {
        public OpportunityToPhoneDao() :
            base()
        {
        }
    }

    public class OpportunityToPhoneHistoryDao : ObjectHistoryDao<OpportunityToPhoneHistory>, IOpportunityToPhoneHistoryDao
    {
        public OpportunityToPhoneHistoryDao() :
            base()
        {
        }
    }

    public class OpportunityToProjectDao : ObjectDao<OpportunityToProject>, IOpportunityToProjectDao
    {
        public OpportunityToProjectDao() :
            base()
        {
        }
    }

    public class OpportunityToProjectHistoryDao : ObjectHistoryDao<OpportunityToProjectHistory>, IOpportunityToProjectHistoryDao
    {
        public OpportunityToProjectHistoryDao() :
            base()
        {
        }
    }

    public class OpportunityToTaskDao : ObjectDao<OpportunityToTask>, IOpportunityToTaskDao
    {
        public OpportunityToTaskDao() :
            base()
        {
        }
    }

    public class OpportunityToTaskHistoryDao : ObjectHistoryDao<OpportunityToTaskHistory>, IOpportunityToTaskHistoryDao
    {
        public OpportunityToTaskHistoryDao() :
            base()
        {
        }
    }

    public class OpportunityTrackingDao : ObjectDao<OpportunityTracking>, IOpportunityTrackingDao
    {
        public OpportunityTrackingDao() :
            base()
        {
        }
    }

    public class OpportunityTrackingHistoryDao : ObjectHistoryDao<OpportunityTrackingHistory>, IOpportunityTrackingHistoryDao
    {
        public OpportunityTrackingHistoryDao() :
            base()
        {
        }
    }

    /// <summary>
    /// Adding a record type follows the same shape: one ObjectDao subclass and one ObjectHistoryDao
    /// subclass, each with its own interface.
    /// </summary>
    public class OpportunityTypeDao : ObjectDao<OpportunityType>, IOpportunityTypeDao
    {
        public OpportunityTypeDao() :
            base()
        {
        }
    }

    public class OpportunityTypeHistoryDao : ObjectHistoryDao<OpportunityTypeHistory>, IOpportunityTypeHistoryDao
    {
        public OpportunityTypeHistoryDao() :
            base()
        {
        }
    }
}
