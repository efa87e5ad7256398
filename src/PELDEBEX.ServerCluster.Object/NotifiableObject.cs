/*
 * Base for objects that raise PropertyChanged only when a property's value really changes:
 * subclasses route their setters through SetValue, which compares, assigns and then calls
 * OnPropertyChanged. Subscriptions live in a field that is excluded from serialization, so
 * serialized copies start with no listeners.
 */
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Threading;

    [Serializable, DataContract]
    public abstract partial class NotifiableObject : INotifyPropertyChanged
    {
        [NonSerialized]
        private PropertyChangedEventHandler m_propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Subscribes without a lock: it builds a combined delegate from the current value
                // and publishes it only if the field still holds that value, and if another thread
                // changed the field meanwhile it retries with the newer value, so no subscription
                // is lost.
                PropertyChangedEventHandler oldHandler,
                    assignedHandler = m_propertyChanged;
                do
                {
                    oldHandler = assignedHandler;
                    var newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    assignedHandler = Interlocked.CompareExchange(ref m_propertyChanged, newHandler, oldHandler);
                } while (assignedHandler != oldHandler);
            }
            remove
            {
                PropertyChangedEventHandler oldHandler,
                    assignedHandler = m_propertyChanged;
                do
                {
                    oldHandler = assignedHandler;
                    var newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    assignedHandler = Interlocked.CompareExchange(ref m_propertyChanged, newHandler, oldHandler);
                } while (assignedHandler != oldHandler);
            }
        }
        
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            m_propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual bool SetValue<TProperty>(ref TProperty property, TProperty value,
            [CallerMemberName] string propertyName = null)
        {
            // Static object.Equals treats two nulls as equal and otherwise uses the value's
            // Equals. Example: setting Version from 3 to 3 returns false with no event; setting it
            // to 4 assigns, raises for "Version" and returns true.
            if (Equals(property, value))
            {
                return false;
            }

            // The field is assigned before the event is raised so that handlers reading the
            // property see the new value.
            property = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
