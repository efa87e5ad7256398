/*
 * Plain carrier for one invoice line item: an id and a line number kept as strings, a name and
 * description, a decimal Price and Quantity, a tax code by both name and id, and a LineType.
 * Nothing multiplies Price by Quantity or checks the two tax code values against each other; a new
 * instance has null strings, zero amounts and LineType at its zero value.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    using System;

    public class QuickBooksLineAgent
    {
        #region Fields

        private String id;
        private String lineNum;
        private String name;
        private String description;
        private decimal price;
        private decimal quantity;
        private String taxCodeName;
        private String taxCodeId;
        private LineType lineType;

        #endregion

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// A string, not a number, so ordering by it is textual: "10" sorts before "2".
        /// </summary>
        public string LineNum
        {
            get { return lineNum; }
            set { lineNum = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        public decimal Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public string TaxCodeName
        {
            get { return taxCodeName; }
            set { taxCodeName = value; }
        }

        public string TaxCodeId
        {
            get { return taxCodeId; }
            set { taxCodeId = value; }
        }

        public LineType LineType
        {
            get { return lineType; }
            set { lineType = value; }
        }

        public QuickBooksLineAgent()
        {
        }
    }
}
