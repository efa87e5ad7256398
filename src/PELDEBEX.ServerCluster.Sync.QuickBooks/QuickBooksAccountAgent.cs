/*
 * Plain data holder for one account record: a string id, creation and modification times, an
 * active flag, a name and a description, each kept in an unchecked get/set property.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

    public class QuickBooksAccountAgent
    {
        #region Declaration

        private String id;
        private DateTime createdon;
        private DateTime modifiedon;
        private bool isactive;
        private String name;
        private String desc;

        #endregion

        #region Constructor

        public QuickBooksAccountAgent()
            : base()
        {
            // Records start active, because without this line the bool would default to false.
            // CreatedOn and ModifiedOn are not set here and read DateTime.MinValue until assigned.
            this.IsActive = true;
        }

        #endregion

        #region Public Properties

        public String Id
        {
            get { return id; }
            set { id = value; }
        }

        public DateTime CreatedOn
        {
            get { return createdon; }
            set { createdon = value; }
        }

        public DateTime ModifiedOn
        {
            get { return modifiedon; }
            set { modifiedon = value; }
        }

        public bool IsActive
        {
            get { return isactive; }
            set { isactive = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        public String Desc
        {
            get { return desc; }
            set { desc = value; }
        }

        #endregion

    }

}
