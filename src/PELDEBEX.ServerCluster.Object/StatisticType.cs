namespace PELDEBEX.ServerCluster.Object;

/// <summary>
/// Two statistic kinds; the default value is Count.
/// </summary>
public enum StatisticType
{
    Count,
    Sum
}
