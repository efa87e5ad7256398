/*
 * Lists the kinds of data a metadata column can hold, from storage types such as Int32 or Guid to
 * field kinds such as Combo or ListMultiItem.
 */
using System;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// No member sets a value, so each one takes its position from zero. Inserting or reordering
    /// members changes the numbers of the members after it.
    /// </summary>
    public enum DataType
    {
        Int16,
        Int32,
        Int64,
        Single,
        Double,
        Decimal,
        Boolean,
        Guid,
        String,
        AnsiString,
        Date,
        Time,
        DateTime,
        UtcDateTime,
        Binary,
        Combo,
        Long,
        Bool,
        File,
        SingleSelect,
        ListSingleItem,
        ListMultiItem,
        Text,
        TextLong,
        TextArea,
        Reference,
        Currency,
        MultipleSelect,
        MultiSelectDropDown,
        Birthday,
        ScheduledDate,
        Common,
        MultiUser,
        ComboMultiAdv,
        ListMultiOption,
        Lookup_Multiple,
        Short,
        Integer,
        Float,
        XmlString,
        YesNo,
        GeneralDateTime,
        ApplicationTime,
        /// <summary>
        /// As the last member, List is 43, counting from Int16 at 0.
        /// </summary>
        List
    }
}
