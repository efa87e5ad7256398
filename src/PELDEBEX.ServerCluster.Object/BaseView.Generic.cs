/*
 * Generic view base that adds no members of its own and inherits binary deep cloning and
 * property-change notification from CloneableObject.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Object {
    [Serializable]
    public class BaseView<T> : CloneableObject<T>, INotifyPropertyChanged where T : BaseView<T> {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseView() {
            // default constructor for serialization
        }

    }
}
