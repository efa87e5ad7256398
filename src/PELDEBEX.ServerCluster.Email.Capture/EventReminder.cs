/*
 * Carries one reminder setting, a ReminderMethod and an optional number of minutes, with no logic
 * beyond plain get and set.
 */
using System;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using System.Text.RegularExpressions;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    public class EventReminder
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ReminderMethod _method;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _minutes;
        public ReminderMethod Method 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _method; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _method = value; }
        }

        public Nullable<int> Minutes 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return _minutes; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { _minutes = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventReminder()
        {
        }
    }
}
