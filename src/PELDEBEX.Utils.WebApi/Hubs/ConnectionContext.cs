/*
 * Holds what is known about one hub connection: its connection id plus a nested user context
 * carrying user, business unit and client ids. Every member is a plain get/set property with no
 * checks, so any value, null included, is stored as given. The constructor creates an empty user
 * context, so a new instance can have its user ids filled in without creating one first.
 */
namespace PELDEBEX.Utils.WebApi.Hubs
{
    public class ConnectionContext
    {
        /// <summary>
        /// Groups the three ids that belong to the connected user; each property stays null until
        /// it is set.
        /// </summary>
        public class ConnectionUserContext
        {
            private string userId;

            public string UserId
            {
                get
                {
                    return userId;
                }
                set
                {
                    userId = value;
                }
            }

            private string businessUnitId;

            public string BusinessUnitId
            {
                get
                {
                    return businessUnitId;
                }
                set
                {
                    businessUnitId = value;
                }
            }

            private string clientId;

            public string ClientId
            {
                get
                {
                    return clientId;
                }
                set
                {
                    clientId = value;
                }
            }
        }

        private ConnectionUserContext userContext;

        private string connectionId;

        public ConnectionUserContext UserContext
        {
            get
            {
                return userContext;
            }
            set
            {
                userContext = value;
            }
        }

        public string ConnectionId
        {
            get
            {
                return connectionId;
            }
            set
            {
                connectionId = value;
            }
        }

        /// <summary>
        /// UserContext starts non-null here, though its setter can still replace it with null
        /// later.
        /// </summary>
        public ConnectionContext()
        {
            UserContext = new ConnectionUserContext();
        }
    }
}
