/*
 * Filter comparisons; None is 0, and the alias names share values, for example EqualTo and
 * EqualsTo are both 1 like Equal.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum FilterOperation
{
    None,
    Equal,
    NotEqual,
    LessThan,
    LessThanEqual,
    GreaterThan,
    GreaterThanEqual,
    StartsWith,
    EndsWith,
    Contains,
    IN,
    LT,
    /// <summary>
    /// Because aliases duplicate values, ToString on such a value may return either name.
    /// </summary>
    EqualTo = Equal,
    EqualsTo = Equal,
    NotEqualTo = NotEqual,
    GreaterThanOrEqualTo = GreaterThanEqual,
    LessThanOrEqualTo = LessThanEqual
}
