using System;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
	#region Classes

	/// <summary>
	/// Postal address whose street, city, region, country and zip setters go through SetValue with
	/// the property name, while Label, FullAddress and IsDefault are plain auto-properties.
	/// </summary>
	[Item("PostAddress", true, new string[] { })]
    [DataContract, Serializable]
	public class PostAddress : ObjectBase, IEquatable<PostAddress>
	{

		/// <summary>A deep copy of the address.</summary>
		public new PostAddress Clone() => (PostAddress)((ICloneable)this).Clone();

		#region Construction

		/// <summary>
		///     Creates an instance of the <see cref="PostAddress" /> class.
		/// </summary>
		public PostAddress()
		{
			
		}

		/// <summary>
		///     Creates an instance of the <see cref="PostAddress" /> class.
		/// </summary>
		/// <param name="defaultType">If true address will be default</param>
		/// <param name="label">The label</param>
		/// <param name="street1">.</param>
		/// <param name="street2">.</param>
		/// <param name="street3">.</param>
		/// <param name="street4">.</param>
		/// <param name="city">.</param>
		/// <param name="region">.</param>
		/// <param name="country">.</param>
		/// <param name="zip">.</param>	
		public PostAddress(bool defaultType, string label, string street1, string street2, string street3, string street4,
		                   string city, string region, string country, string zip)
		{
			// Street, city, region, country and zip are written to the backing fields directly, so
			// SetValue is skipped while the object is being built.
			IsDefault = defaultType;
			Label = label;		
			this.m_street1 = street1;
			this.m_street2 = street2;
			this.m_street3 = street3;
			this.m_street4 = street4;
			this.m_city = city;
			this.m_region = region;
			this.m_country = country;
			this.m_zip = zip;
		}

		#endregion

		#region Properties

		/// <summary>
		///     Get or set the country
		/// </summary>
		[DataMember]
		[Field("Country")]
		public string Country
		{
			get { return this.m_country; }
			set { SetValue(ref this.m_country, value, "Country"); }
		}

		/// <summary>
		///     Get or set the region
		/// </summary>
		[Field("Region")]
		[DataMember]
		public string Region
		{
			get { return this.m_region; }
			set { SetValue(ref this.m_region, value, "Region"); }
		}

		/// <summary>
		///     Get or set the city
		/// </summary>
		[DataMember]
		[Field("City")]
		public string City
		{
			get { return this.m_city; }
			set { SetValue(ref this.m_city, value, "City"); }
		}

		/// <summary>
		///     Get or set the zip
		/// </summary>
		[DataMember]
		[Field("Zip")]
		public string Zip
		{
			get { return this.m_zip; }
			set { SetValue(ref this.m_zip, value, "Zip"); }
		}

		/// <summary>
		///     Get or set the street1
		/// </summary>
		[DataMember]
		[Field("Street1")]
		public string Street1
		{
			get { return this.m_street1; }
			set { SetValue(ref this.m_street1, value, "Street1"); }
		}

		/// <summary>
		///     Get or set the street2
		/// </summary>
		[DataMember]
		[Field("Street2")]
		public string Street2
		{
			get { return this.m_street2; }
			set { SetValue(ref this.m_street2, value, "Street2"); }
		}

		/// <summary>
		///     Get or set the street3
		/// </summary>
		[DataMember]
		[Field("Street3")]
		public string Street3
		{
			get { return this.m_street3; }
			set { SetValue(ref this.m_street3, value, "Street3"); }
		}

		/// <summary>
		///     Get or set the street4
		/// </summary>
		[DataMember]
		[Field("Street4")]
		public string Street4
		{
			get { return this.m_street4; }
			set { SetValue(ref this.m_street4, value, "Street4"); }
		}

        

		/// <summary>
		///     Get or set the label
		/// </summary>
		[DataMember]
		[Field("Label")]
		public string Label { get; set; }

		/// <summary>
		/// Gets or sets the full address.
		/// </summary>
		/// <value>The full address.</value>
		[Field("FullAddress")]
		[DataMember]
		public string FullAddress { get; set; }

		/// <summary>
		///     Get or set the IsDefault
		/// </summary>
		[DataMember]
		[Field("IsDefault")]
		public bool IsDefault { get; set; }

		#endregion

		#region Methods

		public override string ToString()
		{
            // The text comes from the address fields only; Label, FullAddress and IsDefault are
            // left out.
            return Format.FormatPostAddress(Street1, Street2, Street3, Street4, City, Region, Country, Zip);
		}

		public bool Equals(PostAddress other)
		{
			// Base fields are compared first; when other is null the base check decides the result
			// before the null check below runs.
			if (!base.Equals(other))
				return false;
			if (other == null)
				return false;

			// Each string is compared with EqualTo, and FullAddress counts as well, so two
			// addresses with the same parts but different stored full text are not equal.
			return
				(
					Country.EqualTo(other.Country) &&
					Region.EqualTo(other.Region) &&
					City.EqualTo(other.City) &&
					Zip.EqualTo(other.Zip) &&
					Street1.EqualTo(other.Street1) &&
					Label.EqualTo(other.Label) &&
					Street2.EqualTo(other.Street2) &&
					Street3.EqualTo(other.Street3) &&
					Street4.EqualTo(other.Street4) &&
					FullAddress.EqualTo(other.FullAddress) &&
					IsDefault.EqualTo(other.IsDefault)
				);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = base.GetHashCode();
				// Version and Timestamp take part in the hash but not in the comparison above, so
				// two equal addresses with different versions hash differently.
				hash = Version.GetObjectHashCode(hash);
				hash = Timestamp.GetObjectHashCode(hash);
				// Fields are folded in the same order as in Equals; changing the order changes
				// every stored hash.
				hash = Country.GetObjectHashCode(hash);
				hash = Region.GetObjectHashCode(hash);
				hash = City.GetObjectHashCode(hash);
				hash = Zip.GetObjectHashCode(hash);
				hash = Street1.GetObjectHashCode(hash);
				hash = Label.GetObjectHashCode(hash);
				hash = Street2.GetObjectHashCode(hash);
				hash = Street3.GetObjectHashCode(hash);
				hash = Street4.GetObjectHashCode(hash);
				hash = FullAddress.GetObjectHashCode(hash);
				hash = IsDefault.GetObjectHashCode(hash);
				return hash;
			}
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;
			if (ReferenceEquals(obj, null))
				return false;
			// The exact type check keeps a PostAddress from equalling a PostAddressHistory.
			if (obj.GetType() != GetType())
				return false;
			var o = obj as PostAddress;
			return Equals(o);
		}

		public static bool operator ==(PostAddress obj1, PostAddress obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(PostAddress obj1, PostAddress obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(PostAddress obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(PostAddress obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		// With a plain object on the left, the PostAddress side is the one that performs the
		// comparison.
		public static bool operator ==(object obj1, PostAddress obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, PostAddress obj2)
		{
			return !(obj1 == obj2);
		}

		#endregion Methods

		#region Members

		// Backing fields for the properties that notify on change through SetValue.
		private string m_country;
		private string m_region;
		private string m_city;
		private string m_zip;
		private string m_street1;
		private string m_street2;
		private string m_street3;
		private string m_street4;

		#endregion
	}

	#endregion
}
