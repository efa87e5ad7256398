/*
 * Presents a phone call as an EntityView. The display Name is built on each read from the caller
 * or callee fields, chosen by Direction, and Type always reports EntityType.Phone. Both overridden
 * setters discard what is assigned, so these two values change only through the fields behind
 * them. The five remaining properties are plain serialized storage.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class PhoneView : EntityView
    {
        #region Implement EntityView

        public override string Name
        {
            // Null parts concatenate as empty strings, so a callee name of Ann with a null number
            // gives "Ann ()".
            get
            {
                // An outbound call shows the callee's name and number, for example "Ann (555
                // 0100)".
                if (this.Direction == ItemDirection.Outgoing)
                    return this.CalleeName + " (" + this.CalleeNumber + ")";

                // An inbound call shows the caller, so the name and number used are the reverse of
                // the outbound case.
                if (this.Direction == ItemDirection.Incoming)
                    return this.CallerName + " (" + this.CallerNumber + ")";

                // Any Direction other than Outgoing or Incoming ends here with a null name.
                return null;
            }
            // Assignments are dropped, so Name always reflects the direction and party fields.
            set { }
        }

        public override EntityType Type
        {
            get { return EntityType.Phone; }
            // Ignores the value, so Type stays Phone for every instance.
            set
            {
            }
        }

        #endregion Implement EntityView

        /// <summary>
        /// Person
        /// </summary>
        private string callername;
        /// <summary>
        /// Person
        /// </summary>
        [DataMember]
        public string CallerName
        {
            get { return this.callername; }
            set { this.callername = value; }
        }

        private string callernumber;
        [DataMember]
        public string CallerNumber
        {
            get { return this.callernumber; }
            set { this.callernumber = value; }
        }

        /// <summary>
        /// Person
        /// </summary>
        private string calleename;
        /// <summary>
        /// Person
        /// </summary>
        [DataMember]
        public string CalleeName
        {
            get { return this.calleename; }
            set { this.calleename = value; }
        }

        private string calleenumber;
        [DataMember]
        public string CalleeNumber
        {
            get { return this.calleenumber; }
            set { this.calleenumber = value; }
        }

        /// <summary>
        /// Decides which pair of fields, callee or caller, the Name getter reads.
        /// </summary>
        private ItemDirection direction;
        [DataMember]
        public ItemDirection Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }
    }
}
