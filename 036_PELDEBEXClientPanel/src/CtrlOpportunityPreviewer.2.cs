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
    private void ApplyFieldVisibility()
    {
        // The label column starts at 100 pixels and grows to the right edge of the widest visible
        // label, capped at 250 below.
        int width = 100;
        width = Math.Max(width, AfDIElWcu2.Right);
        m_pnlType.Visible = OpportunityFieldsConfig.InstanceOf().TypeField.IsVisible;
        if (m_pnlType.Visible)
        {
            width = Math.Max(width, CUDIOnie6t.Right);
        }
        m_pnlStage.Visible = OpportunityFieldsConfig.InstanceOf().StageField.IsVisible;
        if (m_pnlStage.Visible)
        {
            width = Math.Max(width, RpII69Pr7K.Right);
        }
        m_pnlSalesAmount.Visible = OpportunityFieldsConfig.InstanceOf().SalesAmountField.IsVisible;
        if (m_pnlSalesAmount.Visible)
        {
            width = Math.Max(width, XKAIzVGvBI.Right);
        }
        m_pnlProbability.Visible = OpportunityFieldsConfig.InstanceOf().ProbabilityField.IsVisible;
        if (m_pnlProbability.Visible)
        {
            width = Math.Max(width, t5if1PGgKh.Right);
        }
        m_pnlCloseDate.Visible = OpportunityFieldsConfig.InstanceOf().CloseDateField.IsVisible;
        if (m_pnlCloseDate.Visible)
        {
            width = Math.Max(width, mulIeZXGBW.Right);
        }
        Gp6f3InRKB.Visible = OpportunityFieldsConfig.InstanceOf().FollowUpDateField.IsVisible;
        if (Gp6f3InRKB.Visible)
        {
            width = Math.Max(width, om2fcNN3d7.Right);
        }
        RK0fBwUCmG.Visible = OpportunityFieldsConfig.InstanceOf().CustomField1Field.IsVisible;
        if (RK0fBwUCmG.Visible)
        {
            width = Math.Max(width, CBQf2Ptqbx.Right);
        }
        KmNfHXXnBR.Visible = OpportunityFieldsConfig.InstanceOf().CustomField2Field.IsVisible;
        if (KmNfHXXnBR.Visible)
        {
            width = Math.Max(width, HuGfxgCfjP.Right);
        }
        blNf50RapG.Visible = OpportunityFieldsConfig.InstanceOf().CustomField3Field.IsVisible;
        if (blNf50RapG.Visible)
        {
            width = Math.Max(width, aflfy1IELW.Right);
        }
        DQTfvZAQ86.Visible = OpportunityFieldsConfig.InstanceOf().CustomField4Field.IsVisible;
        if (DQTfvZAQ86.Visible)
        {
            width = Math.Max(width, dRHfC5MHjD.Right);
        }
        WXdfD0LRj6.Visible = OpportunityFieldsConfig.InstanceOf().CustomField5Field.IsVisible;
        if (WXdfD0LRj6.Visible)
        {
            width = Math.Max(width, JaUfU20sS6.Right);
        }
        mJxfgU4u5J.Visible = OpportunityFieldsConfig.InstanceOf().CustomField6Field.IsVisible;
        if (mJxfgU4u5J.Visible)
        {
            width = Math.Max(width, w44f8cxwwL.Right);
        }
        iJPfqVjNgv.Visible = OpportunityFieldsConfig.InstanceOf().CustomField7Field.IsVisible;
        if (iJPfqVjNgv.Visible)
        {
            width = Math.Max(width, WthfX6rUEr.Right);
        }
        HT9foWk5qE.Visible = OpportunityFieldsConfig.InstanceOf().CustomField8Field.IsVisible;
        if (HT9foWk5qE.Visible)
        {
            width = Math.Max(width, hBGfQrsX9I.Right);
        }
        // Above 250, every label loses auto-size and is cut to the same width, so the value boxes
        // can line up at one left edge.
        if (width > 250)
        {
            width = 250;
            AjsffIl6Sa.AutoSizeMode = f2qfngeoDF.AutoSizeMode = LabelAutoSizeMode.None;
            hBGfQrsX9I.AutoSizeMode = WthfX6rUEr.AutoSizeMode = w44f8cxwwL.AutoSizeMode = JaUfU20sS6.AutoSizeMode = dRHfC5MHjD.AutoSizeMode = aflfy1IELW.AutoSizeMode = HuGfxgCfjP.AutoSizeMode = CBQf2Ptqbx.AutoSizeMode = t5if1PGgKh.AutoSizeMode = XKAIzVGvBI.AutoSizeMode = om2fcNN3d7.AutoSizeMode = mulIeZXGBW.AutoSizeMode = RpII69Pr7K.AutoSizeMode = CUDIOnie6t.AutoSizeMode = AfDIElWcu2.AutoSizeMode = LabelAutoSizeMode.None;
            AjsffIl6Sa.Width = f2qfngeoDF.Width = hBGfQrsX9I.Width = WthfX6rUEr.Width = w44f8cxwwL.Width = JaUfU20sS6.Width = dRHfC5MHjD.Width = aflfy1IELW.Width = HuGfxgCfjP.Width = CBQf2Ptqbx.Width = t5if1PGgKh.Width = XKAIzVGvBI.Width = om2fcNN3d7.Width = mulIeZXGBW.Width = RpII69Pr7K.Width = CUDIOnie6t.Width = AfDIElWcu2.Width = width - AfDIElWcu2.Left;
        }
        // A 6 pixel gap separates the label column from the value boxes; the boxes take the rest
        // of the row, less 6 on the right, using the probability panel's width as the row width.
        width += 6;
        XaSfR6NRhX.Left = VgafI36pkv.Left = RVxfkJWvY8.Left = AO7fbnsCfT.Left = p2CfMXMdLX.Left = RIOfi2JSrS.Left = l35faEUUU0.Left = J5WfWaoTPE.Left = BG3fwDJnSl.Left = xKFfsZQKCE.Left = zqTISZHILB.Left = CAGf0kbfTJ.Left = GD9fjmQw00.Left = ijkIuhl9pp.Left = qBeItWX9t3.Left = LiCINaJM5P.Left = NL1ImAe01F.Left = width;
        NL1ImAe01F.Width = LiCINaJM5P.Width = qBeItWX9t3.Width = ijkIuhl9pp.Width = GD9fjmQw00.Width = zqTISZHILB.Width = CAGf0kbfTJ.Width = XaSfR6NRhX.Width = xKFfsZQKCE.Width = BG3fwDJnSl.Width = J5WfWaoTPE.Width = l35faEUUU0.Width = RIOfi2JSrS.Width = p2CfMXMdLX.Width = AO7fbnsCfT.Width = RVxfkJWvY8.Width = VgafI36pkv.Width = m_pnlProbability.Width - width - 6;
        // The shared links/assigned-to panel shows if either of its two parts is enabled; each
        // part then follows its own setting.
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
    /// Runs after ApplyFieldVisibility and LoadCustomFields, since it reads the Visible flags and
    /// the custom field panel height they set.
    /// </summary>
    private void ArrangePanels()
    {
        // Each standard field row takes 23 pixels plus 4 of spacing; three rows are always counted
        // before the optional ones.
        int height = 23 + 4;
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

        if (Gp6f3InRKB.Visible)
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

        if (RK0fBwUCmG.Visible)
        {
            buildInY += height;
        }

        if (KmNfHXXnBR.Visible)
        {
            buildInY += height;
        }

        if (blNf50RapG.Visible)
        {
            buildInY += height;
        }

        if (DQTfvZAQ86.Visible)
        {
            buildInY += height;
        }

        if (WXdfD0LRj6.Visible)
        {
            buildInY += height;
        }

        if (mJxfgU4u5J.Visible)
        {
            buildInY += height;
        }

        if (iJPfqVjNgv.Visible)
        {
            buildInY += height;
        }

        if (HT9foWk5qE.Visible)
        {
            buildInY += height;
        }

        m_pnlBuildInFields.Height = buildInY + 3;
        // Sections stack in a fixed order with 6 pixels between them; hidden ones take no space.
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
            // Links take half of the height left below y, less a 10 pixel margin, and never less
            // than 134. With 600 high and y at 300, that gives (600 - 300 - 10) / 2 = 145.
            m_pnlLinksItems.Height = Math.Max(134, (Size.Height - y - 10) / 2);
            y = m_pnlLinksItems.Top + m_pnlLinksItems.Height + 6;
        }

        m_pnlTracking.Top = y;
        // Tracking fills whatever height remains after the sections above it, again with a 134
        // pixel floor, so the control can grow taller than its own Size.
        m_pnlTracking.Height = Math.Max(134, Size.Height - m_pnlTracking.Top - 10);
    }

    private void LoadCustomFields()
    {

        bool isAppear = false;
        List<OpportunityMeta> opportunityMetas = OpportunityGlobal.OpportunityMetas;

        OpportunityExtension extension = Entity.Extension;
        EntityMetaComparer entityMetaComparer = new EntityMetaComparer();
        // Sorting here reorders the shared list in place; the loop below orders by Position
        // anyway.
        opportunityMetas.Sort(entityMetaComparer);

        int newY = 0;
        int labelRight = 100;
        MemoEdit memoEdit = null;
        int y = 5;

        var labels = new List<LabelControl>();
        var texts = new List<MemoEdit>();

        // Labels and boxes are rebuilt from scratch on every load.
        m_pnlCustomField.Controls.Clear();

        foreach (IEntityMeta opportunityMeta in opportunityMetas.OrderBy(_metadata => _metadata.Position))
        {
            int lines;
            // Only fields that have a non-null value on this entity get a row; the rest are
            // skipped.
            if (extension.Extensions.TryGetValue(opportunityMeta.Name, out var value) && value != null)
            {
                if (value is string && string.IsNullOrWhiteSpace((string)value))
                    continue;
                if (value is IList<string>)
                {
                    if (((IList<string>)value).All(string.IsNullOrWhiteSpace))
                        continue;
                    // A list value gets one text line per item, so the box height follows the item
                    // count.
                    lines = ((IList<string>)value).Count;
                }
                else
                {
                    lines = 1;
                }

                // A DateTime equal to SqlDateTime.MinValue is treated as unset and skipped, like
                // blank strings and all-blank lists.
                if (value is DateTime && (DateTime)value == SqlDateTime.MinValue.Value)
                    continue;

                string caption = opportunityMeta.Description + l3rIkXdjST;
                string valueText = CustomField.GetValue(opportunityMeta, value);

                LabelControl label = CreateLabel();
                labels.Add(label);
                label.Text = label.ToolTip = caption;
                label.Visible = true;
                m_pnlCustomField.Controls.Add(label);
                // labelRight tracks the widest label, starting at 100, and is capped at 250 below
                // like the standard fields.
                labelRight = Math.Max(labelRight, label.Right);
                memoEdit = CreateTextEdit(lines);
                memoEdit.Top = y;
                label.Top = y;
                y += (memoEdit.Height + 5);
                texts.Add(memoEdit);
                memoEdit.Text = valueText;
                memoEdit.Visible = true;
                m_pnlCustomField.Controls.Add(memoEdit);
                isAppear = true;
                newY++;
            }
        }

        if (memoEdit != null)
        {
            // The panel height ends 5 pixels under the last box; if no field is shown, the height
            // stays as it was and the panel is hidden.
            m_pnlCustomField.Height = memoEdit.Top + memoEdit.Height + 5;
        }
        m_pnlCustomField.Visible = isAppear;

        if (labelRight > 250)
        {
            labelRight = 250;
        }

        labelRight += 6;

        // newY counts the rows added, so it always equals labels.Count here and the hiding loops
        // below do nothing.
        for (int i = 0; i < newY; i++)
        {
            // Labels wider than the cap are cut with an ellipsis; the full caption stays in the
            // tooltip.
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
        if (e.Column == o7IfAOOgFF)
        {
            // Tracking dates are taken as UTC and shown in local time with the localized format.
            var date = (DateTime)e.Value;
            e.DisplayText = date.ToLocalTime().ToString(LangResx.q8);
        }
        else if (e.Column == pHAf9b0bk5 && e.Value != null)
        {
            var contactId = (Guid)e.Value;
            e.DisplayText = GetUsername(contactId);
        }
    }
}
