/*
 * Data type tags for WordPress values; with no explicit values they number from None = 0 through
 * Currency = 10 in declaration order.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public enum WordPressDataType
    {
        /// <summary>
        /// Inserting or reordering members shifts the numbers of all later ones.
        /// </summary>
        None,
        DateTime,
        DateTimeWithoutSecond,
        Date,
        Time,
        TimeWithoutSecond12,
        TimeWithoutSecond24,
        NullableDateTime,
        NullableDate,
        NullableTimeWithoutSecond24,
        Currency
    }
}
