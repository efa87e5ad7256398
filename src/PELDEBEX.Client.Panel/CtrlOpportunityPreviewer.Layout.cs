/*
 * Lays out the opportunity preview control. Each built-in field row is shown or hidden from
 * OpportunityFieldsConfig, and all value editors are aligned to one column just right of the
 * widest visible label, capped at 250 pixels. The custom-field panel is rebuilt from the entity's
 * extension values, and the panels are then stacked vertically. ApplyFieldVisibility and
 * LoadCustomFields set the Visible flags and heights that ArrangePanels reads, so both must run
 * before ArrangePanels for the stacking to match. The tracking grid's display text is also
 * formatted here, for a date column and a user-id column.
 */
namespace PELDEBEX.Client.Panel;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using ServerCluster.Extension;
using ServerCluster.Module;
using ServerCluster.MetaData;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Config;
using Language.Support;
using Library.ClientLibrary;

public partial class CtrlOpportunityPreviewer : CtrlOpportunityPreviewerBase
{
    /// <summary>
    /// Finds the label column's right edge as the largest of 100, the name label's right edge and
    /// the right edge of each visible row's label. It then places every editor after that edge.
    /// Rows hidden by configuration do not widen the column.
    /// </summary>
    private void ApplyFieldVisibility()
    {
        int width = 100;
        width = Math.Max(width, m_lblName.Right);
        m_pnlType.Visible = OpportunityFieldsConfig.InstanceOf().TypeField.IsVisible;
        if (m_pnlType.Visible)
        {
            width = Math.Max(width, m_lblType.Right);
        }
        m_pnlStage.Visible = OpportunityFieldsConfig.InstanceOf().StageField.IsVisible;
        if (m_pnlStage.Visible)
        {
            width = Math.Max(width, m_lblStage.Right);
        }
        m_pnlSalesAmount.Visible = OpportunityFieldsConfig.InstanceOf().SalesAmountField.IsVisible;
        if (m_pnlSalesAmount.Visible)
        {
            width = Math.Max(width, m_lblSalesAmount.Right);
        }
        m_pnlProbability.Visible = OpportunityFieldsConfig.InstanceOf().ProbabilityField.IsVisible;
        if (m_pnlProbability.Visible)
        {
            width = Math.Max(width, m_lblProbability.Right);
        }
        m_pnlCloseDate.Visible = OpportunityFieldsConfig.InstanceOf().CloseDateField.IsVisible;
        if (m_pnlCloseDate.Visible)
        {
            width = Math.Max(width, m_lblCloseDate.Right);
        }
        m_pnlExtra.Visible = OpportunityFieldsConfig.InstanceOf().FollowUpDateField.IsVisible;
        if (m_pnlExtra.Visible)
        {
            width = Math.Max(width, m_lblExtra.Right);
        }
        m_pnlField1.Visible = OpportunityFieldsConfig.InstanceOf().CustomField1Field.IsVisible;
        if (m_pnlField1.Visible)
        {
            width = Math.Max(width, m_lblField1.Right);
        }
        m_pnlField2.Visible = OpportunityFieldsConfig.InstanceOf().CustomField2Field.IsVisible;
        if (m_pnlField2.Visible)
        {
            width = Math.Max(width, m_lblField2.Right);
        }
        m_pnlField3.Visible = OpportunityFieldsConfig.InstanceOf().CustomField3Field.IsVisible;
        if (m_pnlField3.Visible)
        {
            width = Math.Max(width, m_lblField3.Right);
        }
        m_pnlField4.Visible = OpportunityFieldsConfig.InstanceOf().CustomField4Field.IsVisible;
        if (m_pnlField4.Visible)
        {
            width = Math.Max(width, m_lblField4.Right);
        }
        m_pnlField5.Visible = OpportunityFieldsConfig.InstanceOf().CustomField5Field.IsVisible;
        if (m_pnlField5.Visible)
        {
            width = Math.Max(width, m_lblField5.Right);
        }
        m_pnlField6.Visible = OpportunityFieldsConfig.InstanceOf().CustomField6Field.IsVisible;
        if (m_pnlField6.Visible)
        {
            width = Math.Max(width, m_lblField6.Right);
        }
        m_pnlField7.Visible = OpportunityFieldsConfig.InstanceOf().CustomField7Field.IsVisible;
        if (m_pnlField7.Visible)
        {
            width = Math.Max(width, m_lblField7.Right);
        }
        m_pnlField8.Visible = OpportunityFieldsConfig.InstanceOf().CustomField8Field.IsVisible;
        if (m_pnlField8.Visible)
        {
            width = Math.Max(width, m_lblField8.Right);
        }
        // When the widest label passes 250, labels stop auto-sizing and are all given width 250
        // minus the name label's left edge. For example, with left 10 and widest right 320, every
        // label becomes 240 wide and longer captions are clipped.
        if (width > 250)
        {
            width = 250;
            m_lblCreatedBy.AutoSizeMode = m_lblCreatedOn.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblField8.AutoSizeMode = m_lblField7.AutoSizeMode = m_lblField6.AutoSizeMode = m_lblField5.AutoSizeMode = m_lblField4.AutoSizeMode = m_lblField3.AutoSizeMode = m_lblField2.AutoSizeMode = m_lblField1.AutoSizeMode = m_lblProbability.AutoSizeMode = m_lblSalesAmount.AutoSizeMode = m_lblExtra.AutoSizeMode = m_lblCloseDate.AutoSizeMode = m_lblStage.AutoSizeMode = m_lblType.AutoSizeMode = m_lblName.AutoSizeMode = LabelAutoSizeMode.None;
            m_lblCreatedBy.Width = m_lblCreatedOn.Width = m_lblField8.Width = m_lblField7.Width = m_lblField6.Width = m_lblField5.Width = m_lblField4.Width = m_lblField3.Width = m_lblField2.Width = m_lblField1.Width = m_lblProbability.Width = m_lblSalesAmount.Width = m_lblExtra.Width = m_lblCloseDate.Width = m_lblStage.Width = m_lblType.Width = m_lblName.Width = width - m_lblName.Left;
        }
        // Leaves a 6-pixel gap between the label column and the editors, so the editors never
        // start left of 106.
        width += 6;
        m_txtName.Left = m_txtType.Left = m_txtStage.Left = m_txtCloseDate.Left = m_txtExtra.Left = m_txtSalesAmount.Left = m_pbProbability.Left = m_txtField1.Left = m_txtField2.Left = m_txtField3.Left = m_txtField4.Left = m_txtField5.Left = m_txtField6.Left = m_txtField7.Left = m_txtField8.Left = m_txtCreatedBy.Left = m_txtCreatedOn.Left = width;
        // Every editor's width is measured against m_pnlProbability's width, less the editor left
        // and a 6-pixel right margin. For a 500-pixel panel and left 106, the width is 388. This
        // assumes all row panels share that width.
        m_txtCreatedOn.Width = m_txtCreatedBy.Width = m_txtField8.Width = m_txtField7.Width = m_txtField6.Width = m_txtField4.Width = m_txtField5.Width = m_txtName.Width = m_txtField3.Width = m_txtField2.Width = m_txtField1.Width = m_pbProbability.Width = m_txtSalesAmount.Width = m_txtExtra.Width = m_txtCloseDate.Width = m_txtStage.Width = m_txtType.Width = m_pnlProbability.Width - width - 6;
        // The combined links and assigned-to panel is shown when either sub-field is configured
        // visible, and each sub-panel follows its own flag.
        if (OpportunityFieldsConfig.InstanceOf().LinkedToField.IsVisible || OpportunityFieldsConfig.InstanceOf().AssignToField.IsVisible)
        {
            m_pnlLinksAndAssignedTo.Visible = true;
            m_pnlLinkedTo.Visible = OpportunityFieldsConfig.InstanceOf().LinkedToField.IsVisible;
            m_pnlAssignedTo.Visible = OpportunityFieldsConfig.InstanceOf().AssignToField.IsVisible;
        }
        else
        {
            m_pnlLinksAndAssignedTo.Visible = false;
        }
    }

    /// <summary>
    /// Sizes the built-in field panel from the rows counted visible, then stacks the optional
    /// panels below it in a fixed order. The tracking panel always goes at the bottom.
    /// </summary>
    private void ArrangePanels()
    {
        // Each row takes 23 pixels plus 4 of spacing, so 27 per row.
        int height = 23 + 4;
        // Three rows are always counted, whatever the configuration. For example, with only type
        // and stage also visible, the total is 27 × 5 = 135, and the panel height becomes 138.
        int buildInY = height * 3;
        if (m_pnlType.Visible)
        {
            buildInY += height;
        }

        if (m_pnlStage.Visible)
        {
            buildInY += height;
        }

        if (m_pnlCloseDate.Visible)
        {
            buildInY += height;
        }

        if (m_pnlExtra.Visible)
        {
            buildInY += height;
        }

        if (m_pnlSalesAmount.Visible)
        {
            buildInY += height;
        }

        if (m_pnlProbability.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField1.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField2.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField3.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField4.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField5.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField6.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField7.Visible)
        {
            buildInY += height;
        }

        if (m_pnlField8.Visible)
        {
            buildInY += height;
        }

        m_pnlBuildInFields.Height = buildInY + 3;
        // Each visible optional panel is placed at y, and y then moves past it plus a 6-pixel gap.
        // Hidden panels keep their old Top and take no space.
        int y = m_pnlBuildInFields.Top + m_pnlBuildInFields.Height + 6;
        if (m_pnlCustomField.Visible)
        {
            m_pnlCustomField.Top = y;
            y = m_pnlCustomField.Top + m_pnlCustomField.Height + 6;
        }

        if (m_pnlComments.Visible)
        {
            m_pnlComments.Top = y;
            y = m_pnlComments.Top + m_pnlComments.Height + 6;
        }

        if (m_pnlLinksAndAssignedTo.Visible)
        {
            m_pnlLinksAndAssignedTo.Top = y;
            y = m_pnlLinksAndAssignedTo.Top + m_pnlLinksAndAssignedTo.Height + 6;
        }

        if (m_pnlAttachment.Visible)
        {
            m_pnlAttachment.Top = y;
            y = m_pnlAttachment.Top + m_pnlAttachment.Height + 6;
        }

        if (m_pnlLinksItems.Visible)
        {
            m_pnlLinksItems.Top = y;
            // The linked-items panel takes half of the height left below y, after a 10-pixel
            // bottom margin, but never less than 134. For a height of 800 and y of 300, that is
            // (800 − 300 − 10) / 2 = 245.
            m_pnlLinksItems.Height = Math.Max(134, (Size.Height - y - 10) / 2);
            y = m_pnlLinksItems.Top + m_pnlLinksItems.Height + 6;
        }

        m_pnlTracking.Top = y;
        // The tracking panel fills whatever remains but keeps at least 134 pixels, so it can
        // extend past the control's bottom when space is short.
        m_pnlTracking.Height = Math.Max(134, Size.Height - m_pnlTracking.Top - 10);
    }

    /// <summary>
    /// Rebuilds the custom-field panel with one label and memo editor per extension value that has
    /// content. Captions are aligned to a shared column, and the panel's height and visibility are
    /// set for ArrangePanels to use.
    /// </summary>
    private void LoadCustomFields()
    {

        bool isAppear = false;
        List<OpportunityMeta> opportunityMetas = OpportunityGlobal.OpportunityMetas;

        OpportunityExtension extension = Entity.Extension;
        EntityMetaComparer entityMetaComparer = new EntityMetaComparer();
        // Sorts the shared metadata list in place, which other users of
        // OpportunityGlobal.OpportunityMetas will see. OrderBy below is stable, so this comparer
        // order breaks ties between equal OrderIndex values.
        opportunityMetas.Sort(entityMetaComparer);

        int newY = 0;
        int labelRight = 100;
        MemoEdit memoEdit = null;
        int y = 5;

        var labels = new List<LabelControl>();
        var texts = new List<MemoEdit>();

        // The controls are copied to an array before Clear, because removing controls does not
        // dispose them. Each old control is disposed explicitly after the collection is emptied.
        var oldControls = m_pnlCustomField.Controls.Cast<System.Windows.Forms.Control>().ToArray();
        m_pnlCustomField.Controls.Clear();
        foreach (var oldControl in oldControls)
        {
            oldControl.Dispose();
        }

        foreach (IEntityMeta opportunityMeta in opportunityMetas.OrderBy(_metadata => _metadata.OrderIndex))
        {
            int lines;
            // A field is skipped when it has no entry or a null value. Blank strings, lists whose
            // strings are all blank, and dates equal to SqlDateTime.MinValue are also treated as
            // empty.
            if (extension.Extensions.TryGetValue(opportunityMeta.Name, out var value) && value != null)
            {
                if (value is string && string.IsNullOrWhiteSpace((string)value))
                    continue;
                if (value is IList<string>)
                {
                    if (((IList<string>)value).All(string.IsNullOrWhiteSpace))
                        continue;
                    // A list value gets one editor line per element, so three strings pass 3 to
                    // CreateTextEdit. Every other kind of value uses one line.
                    lines = ((IList<string>)value).Count;
                }
                else
                {
                    lines = 1;
                }

                if (value is DateTime && (DateTime)value == SqlDateTime.MinValue.Value)
                    continue;

                string caption = opportunityMeta.Description + LabelSuffix;
                string valueText = CustomField.GetValue(opportunityMeta, value);

                LabelControl label = CreateLabel();
                labels.Add(label);
                label.Text = label.ToolTip = caption;
                label.Visible = true;
                m_pnlCustomField.Controls.Add(label);
                // labelRight keeps the widest label's right edge seen so far, starting from 100
                // like the built-in column.
                labelRight = Math.Max(labelRight, label.Right);
                memoEdit = CreateTextEdit(lines);
                memoEdit.Top = y;
                label.Top = y;
                // The label shares the editor's top, and the next row starts 5 pixels below this
                // editor.
                y += (memoEdit.Height + 5);
                texts.Add(memoEdit);
                memoEdit.Text = valueText;
                memoEdit.Visible = true;
                m_pnlCustomField.Controls.Add(memoEdit);
                isAppear = true;
                newY++;
            }
        }

        // The panel height ends 5 pixels below the last editor added. When nothing was added, the
        // height is left unchanged and the panel is hidden.
        if (memoEdit != null)
        {
            m_pnlCustomField.Height = memoEdit.Top + memoEdit.Height + 5;
        }
        m_pnlCustomField.Visible = isAppear;

        // The column is capped at 250 and then given a 6-pixel gap, the same rule the built-in
        // fields follow.
        if (labelRight > 250)
        {
            labelRight = 250;
        }

        labelRight += 6;

        for (int i = 0; i < newY; i++)
        {
            // Labels wider than the cap are shrunk to end at the column and show an ellipsis.
            // Narrower labels go back to auto-sizing. Each editor starts at the column and fills
            // the panel width less a 6-pixel margin.
            if (labels[i].Right > 250)
            {
                labels[i].AutoEllipsis = true;
                labels[i].AutoSizeMode = LabelAutoSizeMode.None;
                labels[i].Width = labelRight - labels[i].Left;
            }
            else
            {
                labels[i].AutoEllipsis = false;
                labels[i].AutoSizeMode = LabelAutoSizeMode.Default;
            }

            texts[i].Left = labelRight;
            texts[i].Width = m_pnlCustomField.Width - labelRight - 6;
        }

        for (int i = newY; i < labels.Count; i++)
        {
            labels[i].Visible = false;
        }

        for (int i = newY; i < texts.Count; i++)
        {
            texts[i].Visible = false;
        }
    }

    private void OnTrackingCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        // The timestamp column is converted to local time and formatted with the LangResx.q8
        // pattern. The value is cast directly to DateTime.
        if (e.Column == m_colTracking3)
        {
            var date = (DateTime)e.Value;
            e.DisplayText = date.ToLocalTime().ToString(LangResx.q8);
        }
        else if (e.Column == m_colTracking2 && e.Value != null)
        {
            // A non-null Guid in this column is shown through GetUsername. A null value keeps the
            // grid's default text.
            var contactId = (Guid)e.Value;
            e.DisplayText = GetUsername(contactId);
        }
    }
}
