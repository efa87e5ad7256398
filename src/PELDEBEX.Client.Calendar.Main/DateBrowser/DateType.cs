/*
 * Defines five date levels, numbered 0 for Root through 4 for Day.
 */
namespace PELDEBEX.Client.DateBrowser;

public enum DateType
{
    Root,
    Year,
    Month,
    Week,
    Day
}
