/*
 * Holds one instant as a UTC DateTime together with a TimeZoneInfo, and is built only through the
 * two static factories. Wall-clock views are computed on demand from the stored UTC value.
 * Equality requires both the instant and the zone to match, and every ==/!= overload settles
 * reference and null cases before calling Equals.
 */
namespace PELDEBEX.Utils.Common;

using System;
using System.Globalization;

[Serializable]
public class ZonedDateTime : IEquatable<ZonedDateTime>
{
    private ZonedDateTime() { }

    /// <summary>
    /// Kind is relabelled, not converted: a Local 10:00 is stored as 10:00 Utc.
    /// </summary>
    public static ZonedDateTime BuildFromUtcDateTime(DateTime utcDateTime, TimeZoneInfo timeZoneInfo) => new ()
    {
        UtcDateTime = utcDateTime.Kind == DateTimeKind.Utc ? utcDateTime : DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc),
        TimeZoneInfo = timeZoneInfo
    };

    public static ZonedDateTime BuildFromLocalZonedDateTime(DateTime dateTime, TimeZoneInfo timeZoneInfo)
    {
        if ((dateTime.Kind != DateTimeKind.Unspecified) || (dateTime.Kind != DateTimeKind.Local))
        {
            dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified);
        }
        // By this point Kind is Unspecified, so the clock value is read as wall time in
        // timeZoneInfo. For example, 09:00 in a UTC+2 zone is stored as 07:00 UTC. A time skipped
        // by a daylight-saving jump throws.
        return BuildFromUtcDateTime(TimeZoneInfo.ConvertTimeToUtc(dateTime, timeZoneInfo), timeZoneInfo);
    }

    public TimeZoneInfo TimeZoneInfo { get; private set; }

    /// <summary>
    /// Uses the machine's zone, not TimeZoneInfo.
    /// </summary>
    public DateTime LocalSystemDateTime => UtcDateTime.ToLocalTime();

    public DateTime LocalZonedDateTime => TimeZoneInfo.ConvertTimeFromUtc(UtcDateTime, TimeZoneInfo);

    public DateTime UtcDateTime { get; private set; }

    /// <summary>
    /// Looks the zone up again by Id, so an Id the system cannot resolve throws. The text uses the
    /// current culture's format.
    /// </summary>
    public override string ToString() => TimeZoneInfo.ConvertTimeBySystemTimeZoneId(UtcDateTime, "UTC", TimeZoneInfo.Id).ToString(CultureInfo.CurrentCulture);

    public bool Equals(ZonedDateTime other)
    {
        if ((object)other == (object)this)
        {
            return true;
        }

        if (other == null)
        {
            return false;
        }

        // The same instant in two different zones is not equal.
        return EquatableUtils.EqualTo(UtcDateTime, other.UtcDateTime) && EquatableUtils.EqualTo(TimeZoneInfo, other.TimeZoneInfo);
    }

    public override bool Equals(object obj)
    {
        if (obj == (object)this)
        {
            return true;
        }

        if (obj is null)
        {
            return false;
        }

        // An exact type check, so a subclass instance never equals a base instance.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        var pos2 = (ZonedDateTime)obj;
        return Equals(pos2);
    }

    /// <summary>
    /// Hashes the same two fields Equals compares, keeping equal objects' hashes equal.
    /// </summary>
    public override int GetHashCode()
    {
        var code = EquatableUtils.GetObjectHashCode(UtcDateTime);
        code = EquatableUtils.GetObjectHashCode(TimeZoneInfo, code);
        return code;
    }

    // cf. http://stackoverflow.com/questions/1065234/operator-and-object-type-equality-operators-and-types

    public static bool operator ==(ZonedDateTime obj1, ZonedDateTime obj2)
    {
        if ((object)obj1 == (object)obj2)
        {
            return true;
        }

        if ((obj1 is null) || (obj2 is null))
        {
            return false;
        }

        return obj1.Equals(obj2);
    }

    public static bool operator !=(ZonedDateTime obj1, ZonedDateTime obj2)
    {
        return !(obj1 == obj2);
    }

    /// <summary>
    /// Casting to object keeps these checks from recursing into the overloads. An operand that is
    /// not a ZonedDateTime reaches Equals(object) and fails its type check.
    /// </summary>
    public static bool operator ==(ZonedDateTime obj1, object obj2)
    {
        if ((object)obj1 == obj2)
        {
            return true;
        }

        if ((obj1 is null) || (obj2 is null))
        {
            return false;
        }

        return obj1.Equals(obj2);
    }

    public static bool operator !=(ZonedDateTime obj1, object obj2)
    {
        return !(obj1 == obj2);
    }

    public static bool operator ==(object obj1, ZonedDateTime obj2)
    {
        if (obj1 == (object)obj2)
        {
            return true;
        }

        if ((obj1 is null) || (obj2 is null))
        {
            return false;
        }

        return obj2.Equals(obj1);
    }

    public static bool operator !=(object obj1, ZonedDateTime obj2)
    {
        return !(obj1 == obj2);
    }
}
