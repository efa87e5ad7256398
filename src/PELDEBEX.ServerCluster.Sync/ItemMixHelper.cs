/*
 * Holds delegates through which an object's two ids are read and cleared, new objects are created
 * and one object is refreshed from another.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    public static partial class ItemMixHelper<TObject, TId1, TId2> where TObject : class, IObjectBase
    {
        public class ItemMixHelperConfig
        {
            public System.Func<TObject, TId1> GetId1Func { get; set; }
            public System.Func<TObject, TId2> GetId2Func { get; set; }

            public System.Action<TObject> ClearId1Func { get; set; }
            public System.Action<TObject> ClearId2Func { get; set; }
            public System.Func<TObject> CreateNewObjFunc { get; set; }
            /// <summary>
            /// Takes two objects and returns a bool; what the bool means is left to the supplied
            /// delegate.
            /// </summary>
            public System.Func<TObject, TObject, bool> RefreshObjFunc { get; set; }
        }
    }
}
