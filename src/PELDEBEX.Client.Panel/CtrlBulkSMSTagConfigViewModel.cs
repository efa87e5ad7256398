/*
 * Carries the recipient side of a bulk SMS: a tag-selection view model and a list of
 * EntityPhoneInfo entries, each pairing one entity with the phone number picked for it. Both are
 * set once in the constructor and only read afterwards. The list is kept by reference, so
 * DeleteEntityPhoneInfo changes the very list the caller passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    [Serializable]
    public class CtrlBulkSMSTagConfigViewModel : ViewModelBase
    {
        private readonly CtrlSMSTagViewModel ctrlSMSTagViewModel;
        private readonly IList<EntityPhoneInfo> entityPhoneInfos;

        public CtrlBulkSMSTagConfigViewModel(
            CtrlSMSTagViewModel ctrlSMSTagViewModel,
            IList<EntityPhoneInfo> entityPhoneInfos)
        {
            this.ctrlSMSTagViewModel = ctrlSMSTagViewModel;
            this.entityPhoneInfos = entityPhoneInfos;
        }

        public CtrlSMSTagViewModel CtrlSMSTagViewModel
        {
            get { return ctrlSMSTagViewModel; }
        }

        public IList<EntityPhoneInfo> EntityPhoneInfos
        {
            get { return entityPhoneInfos; }
        }

        /// <summary>
        /// Finds the entry by EntityName rather than by reference and removes only the first match.
        /// With two entities of the same name, the earlier one is removed even if the argument was
        /// the later one. When nothing matches, the list is left unchanged.
        /// </summary>
        public void DeleteEntityPhoneInfo(EntityPhoneInfo entityPhoneInfo)
        {
            var res = this.EntityPhoneInfos.FirstOrDefault(m=>(m.EntityName==
                 entityPhoneInfo.EntityName));
            if (res != null)
            {
                EntityPhoneInfos.Remove(res);
            }
        }

        [Serializable]
        public class EntityPhoneInfo
        {
            private IEntityItem entityItem;

            public IEntityItem EntityItem
            {
                get { return entityItem; }
                set { entityItem = value; }
            }

            private string selectedPhone;

            public string SelectedPhone
            {
                get { return selectedPhone; }
                set { selectedPhone = value; }
            }

            public string EntityName
            {
                // Null while EntityItem is unset, so such entries all match one another in
                // DeleteEntityPhoneInfo.
                get { return EntityItem?.Name; }
            }
        }


    }
}
