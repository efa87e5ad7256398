/*
 * Holds a display name and email address pair with value equality over both fields, so instances
 * compare and hash by content. The operator overloads against object route through the same
 * Equals.
 */
using System;

namespace PELDEBEX.Utils.Common;

/// <summary>
/// 提供給email使用,內含name,email
/// </summary>
public class NameAddress : IEquatable<NameAddress>
{
    #region 屬性
    /// <summary>
    /// eMail address
    /// </summary>
    public string EmailAddress { get; set; }

    /// <summary>
    /// 用戶姓名
    /// </summary>
    public string Name { get; set; }
    #endregion

    public NameAddress() {}

    /// <summary>
    /// 建構式
    /// </summary>
    /// <param name="name">用戶姓名</param>
    /// <param name="emailAddress">eMail address</param>
    public NameAddress(string name, string emailAddress)
    {
        Name = name;
        EmailAddress = emailAddress;
    }

    /// <summary>
    /// 重寫ToString方法
    /// </summary>
    public override string ToString()
    {
        // Gives "Name <address>" when a name is set, else the bare address.
        if (!string.IsNullOrEmpty(Name))
            return Name + " <" + EmailAddress + ">";
        
        return EmailAddress;
    }
    
    public bool Equals(NameAddress? other)
    {
        if (ReferenceEquals(other, this)) return true;
        if (other == null) return false;
        // Both fields compare ordinally and case-sensitively, so addresses that differ only in
        // capitalisation are unequal.
        return Name == other.Name && EmailAddress == other.EmailAddress;
    }

    public override bool Equals(object? obj)
    {
        if (ReferenceEquals(obj, this)) return true;
        if (obj is null) return false;
        // An exact runtime type match is required, so an instance of a derived type never equals a
        // base instance here.
        if (obj.GetType() != GetType()) return false;
        var p = (NameAddress)obj;
        return Equals(p);
    }
    
    public static bool operator ==(NameAddress? obj1, NameAddress? obj2)
    {
        if(ReferenceEquals(obj1, obj2)) return true;
        if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
        return obj1.Equals(obj2);
    }
    
    public static bool operator !=(NameAddress? obj1, NameAddress? obj2) => !(obj1 == obj2);
    public static bool operator ==(NameAddress? obj1, object? obj2)
    {
        if(ReferenceEquals(obj1, obj2)) return true;
        if (ReferenceEquals(obj1, null) || obj2 is null) return false;
        // Dispatches to Equals(object), as the reversed operator below does, so a non-NameAddress
        // operand compares false through the type check.
        return obj1.Equals(obj2);
    }
            
    public static bool operator !=(NameAddress? obj1, object? obj2) => !(obj1 == obj2);

    public static bool operator ==(object? obj1, NameAddress? obj2)
    {
        if(ReferenceEquals(obj1, obj2)) return true;
        if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;
        return obj2.Equals(obj1);
    }
            
    public static bool operator !=(object? obj1, NameAddress? obj2) => !(obj1 == obj2);

    /// <summary>
    /// Multiplication binds before XOR: Name's hash times 397 is XORed with the address hash,
    /// covering the same two fields Equals compares.
    /// </summary>
    public override int GetHashCode() => EquatableUtils.GetObjectHashCode(Name) * 397 ^ EquatableUtils.GetObjectHashCode(EmailAddress);
}
