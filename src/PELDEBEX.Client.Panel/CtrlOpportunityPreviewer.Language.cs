/*
 * Refreshes the previewer's visible text and releases its designer components on disposal. On a
 * language change, each left-panel label takes both its text and tooltip from the label configured
 * for a matching opportunity field through ConfigUtils.GetLabelText. The tracking grid's column
 * captions come from LanguageService strings instead. Dispose frees the component container before
 * handing off to the base class.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Workers;
using PELDEBEX.Client.Framework.Interface;
using PELDEBEX.Client.Framework.CustomEventArgs;
using PELDEBEX.Client.Framework.Global;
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
        /// Calls the base implementation first, then overwrites only the labels and columns below,
        /// so running it again simply reassigns the same captions.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            
            #region Main-Page
            #region Left Panel Part

            // The chained assignment sets ToolTip first and then gives Text the same string, so a
            // label's text and tooltip always match.
            m_lblName.Text = m_lblName.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().NameField);
            m_lblType.Text = m_lblType.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().TypeField);
            m_lblStage.Text = m_lblStage.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().StageField);
            m_lblSalesAmount.Text = m_lblSalesAmount.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().SalesAmountField);
            m_lblProbability.Text = m_lblProbability.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().ProbabilityField);
            m_lblCloseDate.Text = m_lblCloseDate.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CloseDateField);
            // m_lblExtra shows the follow-up date field's label, and m_lblField1 to m_lblField8
            // map in order to CustomField1Field to CustomField8Field.
            m_lblExtra.Text = m_lblExtra.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().FollowUpDateField);
            m_lblField1.Text = m_lblField1.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField1Field);
            m_lblField2.Text = m_lblField2.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField2Field);
            m_lblField3.Text = m_lblField3.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField3Field);
            m_lblField4.Text = m_lblField4.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField4Field);
            m_lblField5.Text = m_lblField5.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField5Field);
            m_lblField6.Text = m_lblField6.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField6Field);
            m_lblField7.Text = m_lblField7.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField7Field);
            m_lblField8.Text = m_lblField8.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField8Field);
            m_lblAttachment.Text = m_lblAttachment.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().AttachmentField);
            // m_lblTracking takes the label of the view-history field, not of a field named after
            // tracking.
            m_lblTracking.Text = m_lblTracking.ToolTip = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().ViewHistoryField);

            #endregion

            #region Analyse Tab Part

            // Column numbers do not follow caption order: column 3 gets the name, column 1 the
            // date and column 2 the description.
            m_colTracking3.Caption = LanguageService.GetString(LanguageTag.LABEL_NAME);
            m_colTracking1.Caption = LanguageService.GetString(LanguageTag.LABEL_DATE);
            m_colTracking2.Caption = LanguageService.GetString(LanguageTag.LABEL_DESCRIPTION);
            #endregion

            #endregion
        }
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true; the null check covers a
            // container that was never created.
            if (disposing && (m_components != null))
            {
                m_components.Dispose();
            }
            // Runs on both paths, so the base class can clean up whether or not disposing is true.
            base.Dispose(disposing);
        }
    }
}
