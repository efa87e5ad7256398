/*
 * Describes one custom field as three free-form strings: name, type and value. The type is never
 * checked against the value, so any conversion falls to whoever reads the field.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    public class QuickBooksCustomField
    {

        #region Private Declarations

        private string name;
        private string type;
        private string value;

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        #endregion

    }

}
