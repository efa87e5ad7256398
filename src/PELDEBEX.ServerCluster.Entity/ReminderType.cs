/*
 * Serializable reminder kinds. Popup is listed first, so it is the zero default.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    public enum ReminderType
    {
         Popup,
         Email,
         SMS,
         Display,
    }
}
