using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Property
{
	/// <summary>
	/// Foto all information in one file
	/// </summary>
    [DataContract, Serializable]
    public class PhotoLong : NotifiableObject
    {
		#region Fields

		/// <summary>
		/// The Foto object
		/// </summary>
		[DataMember]
        public Photo Photo;

		/// <summary>
		/// The byte of picture
		/// </summary>
		[DataMember]
        public  byte[] PictureStream;

        /// <summary>
        /// ChangeType of binary file
        /// </summary>
		[DataMember]
        public ChangeType PictureChangeType;

        /// <summary>
        /// Path to temporary location of binary file
        /// </summary>
        [DataMember]
		public string TempLoc;

        #endregion
    }
}
