using System.Threading;

namespace PELDEBEX.Library.FormLibrary
{
    public partial class FrmLoading
    {
        /// <summary>A waiting window for work that cannot be cancelled from it.</summary>
        public FrmLoading(bool showCancelButton) : this(new CancellationTokenSource(), showCancelButton)
        {
        }
    }
}
