/*
 * Defines the waybill editor module by filling the generic BaseEditor with the waybill form, view
 * model, entity and create-arguments types. Its entity name, item type and list config overrides
 * all return their waybill values.
 */
namespace PELDEBEX.Client.Panel
{
    using PELDEBEX.Client.Framework.Attributes;
    using PELDEBEX.Client.Framework.Default.EventArgs;
    using PELDEBEX.Client.Framework.Waybill;
    using PELDEBEX.Client.Config;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Client.Win.UserControls;
    using PELDEBEX.Client.Framework;
    using PELDEBEX.ServerCluster.Events;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Module.Events;

    [ModuleAttribute("Waybill.Modules.Editor")]
    public class WaybillEditor : BaseEditor<ShowWaybill, FrmWaybill, WaybillViewModel, Waybill, CreateWaybillEventArgs>
    {
        public override string EntityName
        {
            get { return ItemName.Waybill; }
        }

        public override ItemType ItemType
        {
            get { return ItemType.Waybill; }
        }

        #region Override Methods
        /// <summary>
        /// Returns the same ItemList.Waybill value as CtrlWaybillList, which ties the editor to the
        /// waybill list settings.
        /// </summary>
        protected override ItemListConfig ItemListConfig
        {
            get { return ItemList.Waybill; }
        }

        public override WaybillViewModel OnCreatingViewModel(CreateWaybillEventArgs createEventArgs)
        {
            return null;
        }

        public override WaybillViewModel OnEditViewModel(IdEventArgs idEventArgs)
        {
            return null;
        }
        #endregion
    }
}
