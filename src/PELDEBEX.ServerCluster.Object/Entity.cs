/*
 * Defines shared data types: an Entity key made of an EntityType and a Guid, the caller's
 * ExecutionContext, file-upload arguments, query filters, and a general ObjectException. Entity,
 * ExecutionContext, FileUploadArgs and Filter use the same equality pattern. The typed Equals
 * compares fields. Equals(object) first requires the exact same runtime type. The ==/!= overloads
 * settle reference and null cases before calling Equals. Entity and FileUploadArgs also write and
 * read themselves through CustomBinaryWriter and CustomBinaryReader, and the read order must match
 * the write order field for field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
	/// <summary>
	/// An entity is identified only by its (EntityType, Id) pair, and equality, ordering, hashing
	/// and the binary form all use that pair.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item]
	[BinaryClass]
	public class Entity : NotifiableObject, IComparable, ICustomBinarySerializable
	{
		public Entity()
		{
		}

		public Entity( EntityType type, Guid id )
		{
			EntityType = type;
			Id         = id;
		}

		/// <summary>
		///     The id of entity.
		/// </summary>
		[Field( Object.Constants.Entity.EntityId )]
		[DataMember]
		public Guid Id { get; set; }


		/// <summary>
		///     The entity type.
		/// </summary>
		[Field( Object.Constants.Entity.EntityType, Type = typeof( EntityType ) )]
		[DataMember]
		public EntityType EntityType { get; set; }

		/// <summary>
		/// Orders by EntityType, then by Id; 0 when Id and EntityType both match.
		/// </summary>
		public int CompareTo( object obj )
		{
			// An argument that is not an entity returns -1.
			if( !( obj is Entity entity ) )
				return -1;
			// Enum CompareTo compares the underlying numeric values, so entities are grouped by
			// the enum's numbers and not by its names.
			var result = EntityType.CompareTo( entity.EntityType );
			return result != 0 ? result : Id.CompareTo( entity.Id );
		}

		#region Operators

		public bool Equals( Entity other )
		{
			if( ReferenceEquals( other, this ) )
				return true;
			if( other == null )
				return false;
			// Because Equals(object) checks GetType first, an instance of a class derived from
			// Entity never equals a plain Entity, even with the same pair.
			return Id == other.Id && EntityType == other.EntityType;
		}

		public override bool Equals( object obj )
		{
			if( ReferenceEquals( obj, this ) )
				return true;
			if( obj == null )
				return false;
			if( obj.GetType() != GetType() )
				return false;
			var other = (Entity)obj;
			return Equals( other );
		}

		/// <summary>
		/// Equal entities produce the same text, the enum name followed by the Guid, so they get
		/// the same hash, which keeps the hash consistent with Equals.
		/// </summary>
		public override int GetHashCode() =>
			// ReSharper disable NonReadonlyMemberInGetHashCode
			// ReSharper disable PossibleNullReferenceException
			$"{EntityType}{Id}".GetHashCode();
		// ReSharper restore PossibleNullReferenceException
		// ReSharper restore NonReadonlyMemberInGetHashCode

		public static bool operator ==( Entity obj1, Entity obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			// A null on either side returns here, so Equals is never called on a null instance;
			// two nulls are already handled by ReferenceEquals.
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( Entity obj1, Entity obj2 )
		{
			return !( obj1 == obj2 );
		}

		/// <summary>
		/// This overload goes to Equals(object), so comparing an Entity with any object that is not
		/// exactly an Entity gives false.
		/// </summary>
		public static bool operator ==( Entity obj1, object obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( Entity obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( object obj1, Entity obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj2.Equals( obj1 );
		}

		public static bool operator !=( object obj1, Entity obj2 )
		{
			return !( obj1 == obj2 );
		}

		#endregion

		public void WriteDataTo( CustomBinaryWriter writer )
		{
			// The layout is the Guid followed by one byte for the type, so the round trip keeps
			// the type only for values from 0 to 255.
			writer.Write( Id );
			writer.Write( (byte)EntityType );
		}

		public void SetDataFrom( CustomBinaryReader reader )
		{
			// The reads must stay in the same order as the writes in WriteDataTo, Guid first and
			// then the type byte.
			Id         = reader.ReadGuid();
			EntityType = (EntityType)reader.ReadByte();
		}
	}

	[Serializable]
	public class ObjectException : ApplicationException
	{
		public ObjectException()
		{
		}

		public ObjectException( string message )
			: base( message )
		{
		}

		public ObjectException( string message, Exception inner )
			: base( message, inner )
		{
		}

		/// <summary>
		/// This constructor lets a serialization formatter rebuild the exception from
		/// SerializationInfo.
		/// </summary>
		protected ObjectException(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context )
			: base( info, context )
		{
		}
	}

	/// <summary>
	///     The execution context. Containing client id and user id, along with their role ids.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ExecutionContext : IEquatable<ExecutionContext>
	{
		[DataMember] public Guid ClientId { get; set; }

		[DataMember] public Guid UserId { get; set; }

		//IList<T> so it can serialized via SOAP.
		[DataMember] public IList<Guid> ClientRoleIds { get; set; }

		//IList<T> so it can serialized via SOAP.
		[DataMember] public IList<Guid> UserRoleIds { get; set; }

		// ReSharper disable NonReadonlyMemberInGetHashCode
		public override int GetHashCode()
		{
			// Each GetObjectHashCode call receives the previous result as its seed, so all four
			// members are folded in turn into one hash.
			var seed = ClientId.GetObjectHashCode();
			seed = UserId.GetObjectHashCode( seed );
			seed = ClientRoleIds.GetObjectHashCode( seed );
			seed = UserRoleIds.GetObjectHashCode( seed );
			return seed;
		}
		// ReSharper restore NonReadonlyMemberInGetHashCode

		#region Operators

		public bool Equals( ExecutionContext other )
		{
			if( ReferenceEquals( other, this ) )
				return true;
			if( other == null )
				return false;
			// The role lists are compared with EqualTo, like the ids, and not with ==, which would
			// only compare references.
			return ClientId.EqualTo( other.ClientId ) &&
			       UserId.EqualTo( other.UserId ) &&
			       ClientRoleIds.EqualTo( other.ClientRoleIds ) &&
			       UserRoleIds.EqualTo( other.UserRoleIds );
		}

		public override bool Equals( object obj )
		{
			if( ReferenceEquals( obj, this ) )
				return true;
			if( obj == null )
				return false;
			if( obj.GetType() != GetType() )
				return false;
			var other = (ExecutionContext)obj;
			return Equals( other );
		}

		public static bool operator ==( ExecutionContext obj1, ExecutionContext obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( ExecutionContext obj1, ExecutionContext obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( ExecutionContext obj1, object obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( ExecutionContext obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( object obj1, ExecutionContext obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj2.Equals( obj1 );
		}

		public static bool operator !=( object obj1, ExecutionContext obj2 )
		{
			return !( obj1 == obj2 );
		}

		#endregion
	}

	[Serializable]
	[BinaryClass]
	[DataContract]
	public class FileUploadArgs : NotifiableObject, ICustomBinarySerializable
	{
		public FileUploadArgs( Entity authorEntity, BinaryFileUploadType fileUploadItemType, string filename )
		{
			AuthorEntity         = authorEntity;
			BinaryFileUploadType = fileUploadItemType;
			Filename             = filename;
		}

		public FileUploadArgs()
		{
		}

		[DataMember] public Entity AuthorEntity { get; set; }

		[DataMember] public BinaryFileUploadType BinaryFileUploadType { get; set; }

		[DataMember] public string Filename { get; set; }

		#region Operators

		public bool Equals( FileUploadArgs other )
		{
			if( ReferenceEquals( other, this ) )
				return true;
			if( other == null )
				return false;
			// AuthorEntity uses Entity's == operator, so two different Entity instances with the
			// same type and Id match; Filename is compared as string value.
			return AuthorEntity == other.AuthorEntity &&
			       BinaryFileUploadType == other.BinaryFileUploadType &&
			       Filename == other.Filename;
		}

		public override bool Equals( object obj )
		{
			if( ReferenceEquals( obj, this ) )
				return true;
			if( obj == null )
				return false;
			if( obj.GetType() != GetType() )
				return false;
			var other = (FileUploadArgs)obj;
			return Equals( other );
		}

		// ReSharper disable NonReadonlyMemberInGetHashCode
		public override int GetHashCode() =>
			AuthorEntity.GetObjectHashCode()
			^ BinaryFileUploadType.GetHashCode()
			^ Filename.GetObjectHashCode();

		// ReSharper restore NonReadonlyMemberInGetHashCode

		public static bool operator ==( FileUploadArgs obj1, FileUploadArgs obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( FileUploadArgs obj1, FileUploadArgs obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( FileUploadArgs obj1, object obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( FileUploadArgs obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( object obj1, FileUploadArgs obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj2.Equals( obj1 );
		}

		public static bool operator !=( object obj1, FileUploadArgs obj2 )
		{
			return !( obj1 == obj2 );
		}

		#endregion

		public void WriteDataTo( CustomBinaryWriter writer )
		{
			// WriteObject is used for the author, and the matching ReadObject returns an object
			// that SetDataFrom casts back to Entity.
			writer.WriteObject( AuthorEntity );
			writer.Write( (byte)BinaryFileUploadType );
			writer.Write( Filename );
		}

		public void SetDataFrom( CustomBinaryReader reader )
		{
			// Read order mirrors WriteDataTo: author, then the type byte, then the filename.
			AuthorEntity         = (Entity)reader.ReadObject();
			BinaryFileUploadType = (BinaryFileUploadType)reader.ReadByte();
			Filename             = reader.ReadString();
		}
	}

	[Serializable]
	[DataContract]
	public class Filter
	{
		public Filter()
		{
			// Without arguments a filter defaults to an equality test, matching the constructor's
			// default parameter.
			Operation = FilterOperation.Equal;
		}

		public Filter( string property, string value, FilterOperation operation = FilterOperation.Equal )
		{
			Property  = property;
			Value     = value;
			Operation = operation;
		}

		[DataMember] public string Property { get; set; }

		[DataMember] public string Value { get; set; }

		[DataMember] public FilterOperation Operation { get; set; }

		/// <summary>
		/// Derived from Operation, and an assigned value is ignored; any value not listed falls back to "=".
		/// </summary>
		[DataMember]
		public string Operator
		{
			// The empty private setter gives the data-member property a setter for
			// deserialization, and any incoming value is discarded. For example, a filter with
			// Operation LessThanEqual reports "<=".
			get => Operation switch
		{
			FilterOperation.Equal            => "=",
			FilterOperation.NotEqual         => "!=",
			FilterOperation.LessThan         => "<",
			FilterOperation.LessThanEqual    => "<=",
			FilterOperation.GreaterThan      => ">",
			FilterOperation.GreaterThanEqual => ">=",
			FilterOperation.Contains         => "like(all){1}",
			FilterOperation.StartsWith       => "like(begin){1}",
			FilterOperation.EndsWith         => "like(end){1}",
			_                                => "="
		};
			// ReSharper disable once ValueParameterNotUsed
			private set { }
		}

		#region Operators

		public bool Equals( Filter other )
		{
			if( ReferenceEquals( other, this ) )
				return true;
			if( other == null )
				return false;
			// Operator is left out of the comparison, since it is derived from Operation.
			return Property == other.Property &&
			       Value == other.Value &&
			       Operation == other.Operation;
		}

		public override bool Equals( object obj )
		{
			if( ReferenceEquals( obj, this ) )
				return true;
			if( obj == null )
				return false;
			if( obj.GetType() != GetType() )
				return false;
			var other = (Filter)obj;
			return Equals( other );
		}

		public override int GetHashCode()
		{
			// ReSharper disable NonReadonlyMemberInGetHashCode
			var hashCode = Property.GetObjectHashCode();
			// Each step multiplies by 397 before the XOR, so Property, Value and Operation land at
			// different weights in the hash.
			hashCode = ( hashCode * 397 ) ^ Value.GetObjectHashCode();
			hashCode = ( hashCode * 397 ) ^ Operation.GetHashCode();
			return hashCode;
		}

		public static bool operator ==( Filter obj1, Filter obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( Filter obj1, Filter obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( Filter obj1, object obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj1.Equals( obj2 );
		}

		public static bool operator !=( Filter obj1, object obj2 )
		{
			return !( obj1 == obj2 );
		}

		public static bool operator ==( object obj1, Filter obj2 )
		{
			if( ReferenceEquals( obj1, obj2 ) )
				return true;
			if( obj1 is null || obj2 is null )
				return false;
			return obj2.Equals( obj1 );
		}

		public static bool operator !=( object obj1, Filter obj2 )
		{
			return !( obj1 == obj2 );
		}

		#endregion
	}
}
