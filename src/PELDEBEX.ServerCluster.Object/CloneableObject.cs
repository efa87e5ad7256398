/*
 * Base for self-typed objects that can deep-copy themselves and raise property-change
 * notifications. Clone round-trips the object graph through a BinaryFormatter in memory, so every
 * type reachable from its fields must be serializable. Subclass property setters call SetValue,
 * which assigns only on a real change and then raises PropertyChanged through a handler field that
 * serialization skips.
 */
namespace PELDEBEX.ServerCluster.Object {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using IO = System.IO;
    using Binary = System.Runtime.Serialization.Formatters.Binary;

    [Serializable]
    [DataContract]
    public abstract class CloneableObject<T> : ICloneable, INotifyPropertyChanged where T : CloneableObject<T> {
        #region ICloneable Members

        /// <summary>
        /// Marked NonSerialized so clones start with no subscribers and the formatter does not try
        /// to serialize the listening objects.
        /// </summary>
        [NonSerialized]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PropertyChangedEventHandler m_propertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        object ICloneable.Clone() {
            return Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Clone() {
            using (var stream = new IO.MemoryStream()) {
                var formatter = new Binary.BinaryFormatter();
                formatter.Serialize(stream, this);
                // Rewinding to 0 is required, since after Serialize the stream sits at its end and
                // Deserialize would read nothing.
                stream.Position = 0;
                var clone = (T)formatter.Deserialize(stream);
                return clone;
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add {
                PropertyChangedEventHandler handler = m_propertyChanged;
                PropertyChangedEventHandler entry;
                // Lock-free add: combines onto a snapshot and publishes only if the field still
                // holds that snapshot; otherwise it retries from the value another thread wrote.
                do {
                    entry = handler;
                    var result = (PropertyChangedEventHandler)Delegate.Combine(entry, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref m_propertyChanged, result, entry);
                } while (handler != entry);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove {
                PropertyChangedEventHandler handler = m_propertyChanged;
                PropertyChangedEventHandler entry;
                // Same compare-and-swap retry loop as add, using Delegate.Remove on the snapshot
                // instead.
                do {
                    entry = handler;
                    var result = (PropertyChangedEventHandler)Delegate.Remove(entry, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref m_propertyChanged, result, entry);
                } while (handler != entry);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            // Copies the field to a local so a concurrent remove cannot clear it between the null
            // check and the call.
            PropertyChangedEventHandler handler = m_propertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool SetValue<TProperty>(ref TProperty property, TProperty value, [CallerMemberName] string propertyName = null) {
            // Uses static object.Equals, so null equals null and value types are compared by
            // value; an unchanged value raises no event and returns false.
            if (Equals(property, value)) return false;
            property = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
