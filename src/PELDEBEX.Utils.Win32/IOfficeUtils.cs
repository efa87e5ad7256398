/*
 * Declares Excel and Outlook presence checks plus an Outlook version lookup.
 */
namespace PELDEBEX.Utils.Win32
{
    public interface IOfficeUtils
    {
        bool IsExcelInstalled();

        bool IsOutlookInstalled();

        OutlookVersion GetOutlookVersion();
    }
}
