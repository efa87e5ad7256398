/*
 * Shared settings: a temp folder name and a flag IndexBuilder.Start sets.
 */
namespace PELDEBEX.ServerCluster.Index
{
    using System;

    public partial class Constants
    {
        public const string TempFolder = "Temp";
        public static bool ShowOwnedEmailOnly;
    }
}
