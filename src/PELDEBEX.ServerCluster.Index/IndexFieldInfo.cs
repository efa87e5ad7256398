/*
 * Defines enums for how a field is indexed and what kind of value it holds.
 */
using System;

namespace PELDEBEX.ServerCluster.Index
{
    #region Enums

    /// <summary>
    /// Explicit values fix each member's number, so reordering members leaves those numbers
    /// unchanged.
    /// </summary>
    public enum IndexType
    {
        No = 0,
        Analyzed = 1,
        NotAnalyzed = 2
    }    

    public enum IndexFieldType
    {
        Int = 0,
        Long = 1,
        Float = 2,
        Double = 3,
        Date = 4,
        Time = 5,
        DateTime = 6,
        String = 7,
        Combo = 8
    }

    #endregion

}
