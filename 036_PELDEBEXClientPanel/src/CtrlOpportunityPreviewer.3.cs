using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Workers;
using PELDEBEX.Client.Framework.Interface;
using PELDEBEX.Client.Framework.CustomEventArgs;
using PELDEBEX.Client.Framework.Global;
using PELDEBEX.Client.Framework.Event;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel;
using DevExpress.XtraGrid.Columns;
using PELDEBEX.Win.Office.Activity.Base;
using PELDEBEX.Client.Config;
using PELDEBEX.Win.Office.Attachments;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Framework.Worker.Base;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// Form to preview an opportunity.
    /// </summary>
    public partial class CtrlOpportunityPreviewer : CtrlOpportunityPreviewerBase
    {
        /// <summary>
        /// Runs on every language change, so every caption is reassigned each time, not only once
        /// at construction.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            // The base class relabels its own parts first. The labels set below then take effect
            // over anything it assigned to the same controls.
            base.OnLanguageChanged();
            
            #region Main-Page
            #region Left Panel Part

            // Each label and its tooltip get the same configured field name. A label clipped by
            // its layout still shows the full text on hover. Renaming a field in
            // OpportunityFieldsConfig changes both the label and its tooltip.
            AfDIElWcu2.Text = AfDIElWcu2.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().NameField);
            CUDIOnie6t.Text = CUDIOnie6t.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().TypeField);
            RpII69Pr7K.Text = RpII69Pr7K.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().StageField);
            XKAIzVGvBI.Text = XKAIzVGvBI.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().SalesAmountField);
            t5if1PGgKh.Text = t5if1PGgKh.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().ProbabilityField);
            mulIeZXGBW.Text = mulIeZXGBW.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CloseDateField);
            om2fcNN3d7.Text = om2fcNN3d7.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().FollowUpDateField);
            CBQf2Ptqbx.Text = CBQf2Ptqbx.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField1Field);
            HuGfxgCfjP.Text = HuGfxgCfjP.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField2Field);
            aflfy1IELW.Text = aflfy1IELW.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField3Field);
            dRHfC5MHjD.Text = dRHfC5MHjD.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField4Field);
            JaUfU20sS6.Text = JaUfU20sS6.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField5Field);
            w44f8cxwwL.Text = w44f8cxwwL.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField6Field);
            WthfX6rUEr.Text = WthfX6rUEr.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField7Field);
            hBGfQrsX9I.Text = hBGfQrsX9I.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField8Field);
            nygIPwLeFh.Text = nygIPwLeFh.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().AttachmentField);
            FcdflcAVlQ.Text = FcdflcAVlQ.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().ViewHistoryField);

            #endregion

            #region Analyse Tab Part

            // The history grid headings come from the language resources, not the field
            // configuration, so they follow the display language and ignore field renames.
            o7IfAOOgFF.Caption = LanguageService.GetString(LanguageTag.LABEL_NAME);
            wD1fTlwGcI.Caption = LanguageService.GetString(LanguageTag.LABEL_DATE);
            pHAf9b0bk5.Caption = LanguageService.GetString(LanguageTag.LABEL_DESCRIPTION);
            #endregion

            #endregion
        }
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call. The null check
            // covers a control whose designer components were never created.
            if (disposing && (vtCIFfPg1R != null))
            {
                vtCIFfPg1R.Dispose();
            }
            // Base disposal runs last, after the owned components are released, so the base class
            // still exists while they shut down. It also runs when disposing is false, which is
            // the finalizer path where managed members must not be touched.
            base.Dispose(disposing);
        }
    }
}
