using System.Collections.Generic;
using PELDEBEX.ServerCluster.Permission;


namespace PELDEBEX.ServerCluster.Property
{
    /// <summary>
    /// Process-wide lists shared by every caller; all three stay null until they are assigned.
    /// </summary>
    public class PropertyGlobal
    {
        /// <summary>
        /// Gets or sets taxes.
        /// </summary>
        /// <value>
        /// The taxes.
        /// </value>
        public static IList<Tax> Taxes { get { return m_taxes; } set { m_taxes = value; } }
        private static IList<Tax> m_taxes;

        /// <summary>
        /// Gets or sets currencies.
        /// </summary>
        /// <value>
        /// The currencies.
        /// </value>
        public static IList<Currency> Currencies { get { return m_currencies; } set { m_currencies = value; } }
        private static IList<Currency> m_currencies;

        /// <summary>
        /// Gets or sets users groups.
        /// </summary>
        /// <value>
        /// The user groups.
        /// </value>
        public static IList<UserGroup> UserGroups { get { return m_userGroups; } set { m_userGroups = value; } }
        private static IList<UserGroup> m_userGroups;
    }
}
