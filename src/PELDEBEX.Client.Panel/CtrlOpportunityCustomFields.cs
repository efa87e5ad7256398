/*
 * Shows an opportunity's custom fields by wrapping the opportunity metadata and the entity's
 * extension for the generic base, then copying the edited extension back after parsing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Extension;


namespace PELDEBEX.Client.Panel
{
    public partial class CtrlOpportunityCustomFields : CtrlCustomFields<OpportunityViewModel, Opportunity>
    {
        public CtrlOpportunityCustomFields()
        {

            InitializeComponent();

        }


        public override void Bind(OpportunityViewModel viewModel)
        {
            List<IEntityMeta> entityMeta = OpportunityGlobal.OpportunityMetas?.Cast<IEntityMeta>().ToList();
            // Data is set before base.Bind so the base binds this opportunity's fields; a null
            // OpportunityMetas leaves Metadatas null.
            Data = new CustomFieldsData
            {
                Extension = viewModel.Entity.Extension,
                Metadatas = entityMeta,
            };
            base.Bind(viewModel);
        }

        public override void Parse()
        {
            base.Parse();
            // Runs after base.Parse; a null Data writes null, and an extension of another type
            // throws on the cast.
            ViewModel.Entity.Extension = (OpportunityExtension)Data?.Extension;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
