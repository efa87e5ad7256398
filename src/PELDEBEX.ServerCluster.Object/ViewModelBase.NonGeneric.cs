/*
 * Tracks whether a view model or any nested view model has been edited. Subclass setters call
 * SetValue, which raises PropertyChanged, and the handler attached in the constructor then marks
 * IsChanged true. Each change of IsChanged raises Changed. SetValue subscribes the owner's
 * ViewModel_Changed to any nested ViewModelBase it stores, so a child's flag is copied upward.
 * ResetChanged clears the flag through the whole nested tree.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// View model base
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class ViewModelBase : NotifiableObject
    {
        #region Private Data Member

        private bool m_isChanged;
        private PropertyInfo[] m_propertyInfos;
        private object m_lockObj;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase"/> class.
        /// </summary>
        protected ViewModelBase()
        {
            m_lockObj = new object();
            PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// Deserialization skips the constructor, so the lock object would otherwise be null when
        /// ResetChanged first locks on it.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializingLock(StreamingContext context)
        {
            m_lockObj = new object();
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Setting IsChanged raises PropertyChanged for itself, so without this check setting
            // it to false would immediately set it back to true.
            if (!e.PropertyName.EqualsInvariant(nameof(IsChanged)))
            {
                IsChanged = true;
            }
        }

        #endregion

        #region Public Event

        /// <summary>
        /// Occurs when [changed].
        /// </summary>
        public event EventHandler<ViewModelChangedEventArgs> Changed;

        #endregion

        #region IsChanged

        /// <summary>
        /// Gets or sets a value indicating whether Is Changed.
        /// </summary>
        /// <value>
        /// <c>True</c> if Is Changed; otherwise, <c>False</c>.
        /// </value>
        [DataMember]
        public virtual bool IsChanged
        {
            get { return m_isChanged; }
            set
            {
                if (SetValue(ref m_isChanged, value))
                {
                    Changed?.Invoke(this, new ViewModelChangedEventArgs(value));
                }
            }
        }

        #endregion

        #region public method

        /// <summary>
        /// Copies a nested child's flag onto this object, so a child becoming false also makes the
        /// parent false.
        /// </summary>
        public void ViewModel_Changed(object sender, ViewModelChangedEventArgs args)
        {
            IsChanged = args.IsChanged;
        }

        public void ResetChanged()
        {
            // Double-checked lazy cache: the lock is taken only until the property list has been
            // built once per instance.
            if (m_propertyInfos == null)
            {
                using (TimedLock tl = TimedLock.Lock(m_lockObj))
                {
                    if (m_propertyInfos == null)
                    {
                        m_propertyInfos = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    }
                }
            }
            foreach (PropertyInfo pro in m_propertyInfos)
            {
                // Only properties typed as ViewModelBase or a subclass are reset, and null values
                // are skipped.
                if (typeof(ViewModelBase).IsAssignableFrom(pro.PropertyType))
                {
                    (pro.GetValue(this) as ViewModelBase)?.ResetChanged();
                }
            }
            IsChanged = false;
        }

        #endregion

        #region protected  method

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <typeparam name="TProperty">The type of the property.</typeparam>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected override bool SetValue<TProperty>(ref TProperty property, TProperty value, [global::System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Equal values (object.Equals) leave the field untouched and raise no events, so
            // IsChanged stays as it was.
            if (Equals(property, value))
            {
                return false;
            }
            // Moves the Changed subscription from the old nested view model to the new one, so
            // only the currently held child reports upward.
            if (property is ViewModelBase viewModel)
            {
                viewModel.Changed -= ViewModel_Changed;
            }
            if (value is ViewModelBase viewModelBase)
            {
                viewModelBase.Changed += ViewModel_Changed;
            }
            property = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
