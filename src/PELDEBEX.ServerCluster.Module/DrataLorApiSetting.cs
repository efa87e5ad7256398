/*
 * Holds five text settings (referring URL, project type, tracking id prefix, referring location
 * and endpoint) that travel as a data contract. It has no base class, so equality rests purely on
 * these five values. The typed Equals compares each one through EquatableUtils.EqualTo, and
 * Equals(object) first insists on the exact runtime type. The == and != overloads handle
 * references and nulls before delegating, and GetHashCode chains the same five properties through
 * EquatableUtils.GetObjectHashCode.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Module
{
     /// <summary>                                                                  
     /// This class provides methods for data encapsulation whereby it can serve as an information carriers for DrataLorApiSetting
     /// </summary>                                                                     
    [DataContract]
    public class DrataLorApiSetting
    {
        #region Data Member properties
        
        
        /// <summary>
        /// Every property is a plain get/set string with no validation, so null or empty values are
        /// accepted as set.
        /// </summary>
        private string referringUrl;
        [DataMember]
        public string ReferringUrl
        {
            get
            {
                return this.referringUrl;
            }
            set
            {
                this.referringUrl = value;
            }
        }
        
        private string projectType;
        [DataMember]
        public string ProjectType
        {
            get
            {
                return this.projectType;
            }
            set
            {
                this.projectType = value;
            }
        }
        
        private string trackingIdPrefix;
        [DataMember]
        public string TrackingIdPrefix
        {
            get
            {
                return this.trackingIdPrefix;
            }
            set
            {
                this.trackingIdPrefix = value;
            }
        }
        
        private string referringLocation;
        [DataMember]
        public string ReferringLocation
        {
            get
            {
                return this.referringLocation;
            }
            set
            {
                this.referringLocation = value;
            }
        }
        
        private string endpoint;
        [DataMember]
        public string Endpoint
        {
            get
            {
                return this.endpoint;
            }
            set
            {
                this.endpoint = value;
            }
        }
        
        #endregion

        #region Business Methods

        #region Equality Methods


        /// <summary>
        /// Each GetObjectHashCode call receives the running hash as its second argument, folding in
        /// the same five properties that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            int objHash = 0;
            objHash = EquatableUtils.GetObjectHashCode(this.ReferringUrl);
            objHash = EquatableUtils.GetObjectHashCode(this.ProjectType, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.TrackingIdPrefix, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.ReferringLocation, objHash);
            objHash = EquatableUtils.GetObjectHashCode(this.Endpoint, objHash);
            return objHash;
        }
        
        /// <summary>
        /// Typed check used by Equals(object) and the operators. Unlike Equals(object), it does not
        /// compare runtime types, so a derived instance with matching values counts as equal here.
        /// </summary>
        public bool Equals(DrataLorApiSetting other)
        {
            // Both casts keep this a reference comparison instead of invoking the class's own ==
            // overloads.
            if ((object)other == (object)this)
            {
                return true;
            }

            if ((object)other == null)
            {
                return false;
            }

            // All five properties must match; && stops at the first difference.
            return (EquatableUtils.EqualTo(this.ReferringUrl, other.ReferringUrl)
             && EquatableUtils.EqualTo(this.ProjectType, other.ProjectType)
             && EquatableUtils.EqualTo(this.TrackingIdPrefix, other.TrackingIdPrefix)
             && EquatableUtils.EqualTo(this.ReferringLocation, other.ReferringLocation)
             && EquatableUtils.EqualTo(this.Endpoint, other.Endpoint));
        }

        public override bool Equals(object obj)
        {
        	if (ReferenceEquals(obj, this))
            {
                return true;
            }
			
			if (obj == null)
            {
                return false;
            }
			
			// Exact type match; different runtime types are unequal even with identical property
			// values.
			if (obj.GetType() != this.GetType())
            {
                return false;
            }

            DrataLorApiSetting obj1 = (DrataLorApiSetting)obj;

            return this.Equals(obj1);
        }


        #region Operator ==

        public static bool operator== (DrataLorApiSetting obj1, DrataLorApiSetting obj2)
        {
            // Reference test through object casts, which avoids a recursive call into this
            // operator; the same reference or two nulls are equal.
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(DrataLorApiSetting obj1, DrataLorApiSetting obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(DrataLorApiSetting obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }

            // Only one side can be null at this point, which yields false.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // obj2 is typed object, so this binds to the Equals(object) override and its type
            // filter.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(DrataLorApiSetting obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, DrataLorApiSetting obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            // Swapped so the DrataLorApiSetting operand decides equality through its own Equals.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, DrataLorApiSetting obj2)
        {
            // Negation of ==, keeping the two operators consistent.
            return !(obj1 == obj2);
        }


        #endregion


        #endregion

        #endregion

    }
}
