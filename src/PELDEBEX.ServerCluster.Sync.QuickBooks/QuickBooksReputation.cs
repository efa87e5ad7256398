/*
 * Serializable holder for one sales rep record: a name, initials and a SalesRepType, each a plain
 * get/set with no checks.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Serializable makes the private fields the serialized state, so renaming _name, _initials or
    /// _salesRepType changes the serialized form.
    /// </summary>
    [Serializable]
    public class QuickBooksReputation
    {
        private string _name;
        private string _initials;
        private SalesRepType _salesRepType;

        /// <summary>
        /// Reputation's name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Reputation's initial
        /// </summary>
        public string Initials
        {
            get { return _initials; }
            set { _initials = value; }
        }
        /// <summary>
        /// Reputation's sales rep type
        /// </summary>
        public SalesRepType Type
        {
            get { return _salesRepType; }
            set { _salesRepType = value; }
        }
    }
}
