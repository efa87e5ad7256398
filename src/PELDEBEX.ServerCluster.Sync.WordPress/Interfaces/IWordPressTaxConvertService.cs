using System;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaxConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaxConvertService : ISyncEntityConvertService<long, Tax, WordPressTax>
    {
        WordPressTax ConvertTaxToWordPressTax(Tax tax, WordPressTax wordPressTax = null);
        Tax ConvertWordPressToJalneLix(WordPressTax wordPressTax, Tax tax = null);
    }
}
