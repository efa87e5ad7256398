/*
 * Process-wide static store for the current message template list and user SMS numbers. Assigning
 * MessageTemplates stores the list and then raises MessageTemplatesChangedEvent, so handlers
 * already see the new value; assigning UserSMSNumbers raises nothing.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSGlobal
    {
        private static IList<MessageTemplate> _messageTemplates;

        public static event System.Action MessageTemplatesChangedEvent;

        private static IList<UserSMSNumber> _userSMSNumbers;

        public static IList<UserSMSNumber> UserSMSNumbers
        {
            get => _userSMSNumbers;
            set => _userSMSNumbers = value;
        }

        public static IList<MessageTemplate> MessageTemplates
        {
            get => _messageTemplates;
            set
            {
                _messageTemplates = value;
                // Fires on every assignment, including null or the same list, but not when items
                // inside the list change.
                MessageTemplatesChangedEvent?.Invoke();
            }
        }
    }
}
