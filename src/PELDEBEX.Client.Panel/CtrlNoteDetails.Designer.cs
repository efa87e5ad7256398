using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel 
{
	partial class CtrlNoteDetails 
	{
		private System.ComponentModel.IContainer components;
        private TextEdit txtSubject;
        private LabelControl lblSubject;
        private SimpleEditor editorComment;
        private SimpleEditor editorSummary;
        private PopupControlContainer pnlControlContainerComment;
        private PopupControlContainer pnlControlContainerSummary;
        private LabelControl lblType;
        private TableLayoutPanel wpHead;
        private LabelControl lblTime;
        private FlowLayoutPanel wpHeadStatus;
        private ImageComboBoxEdit cmbType;
        private TextEdit txtTime;
        private SplitContainerControl m_splBody;


        override protected void Dispose(bool disposing)
		{
			if(disposing)
				components?.Dispose();

			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
		private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlNoteDetails));
            this.txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.lblSubject = new DevExpress.XtraEditors.LabelControl();
            this.editorComment = new PELDEBEX.Library.FormLibrary.SimpleEditor();
            this.editorSummary = new PELDEBEX.Library.FormLibrary.SimpleEditor();
            this.pnlControlContainerComment = new DevExpress.XtraBars.PopupControlContainer();
            this.pnlControlContainerSummary = new DevExpress.XtraBars.PopupControlContainer();
            this.wpHeadStatus = new System.Windows.Forms.FlowLayoutPanel();
            this.lblTime = new DevExpress.XtraEditors.LabelControl();
            this.txtTime = new DevExpress.XtraEditors.TextEdit();
            this.lblType = new DevExpress.XtraEditors.LabelControl();
            this.wpHead = new System.Windows.Forms.TableLayoutPanel();
            this.cmbType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_splBody = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).BeginInit();
            this.editorSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControlContainerComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControlContainerSummary)).BeginInit();
            this.wpHeadStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).BeginInit();
            this.wpHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splBody)).BeginInit();
            this.m_splBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtSubject.Location = new System.Drawing.Point(49, 3);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(524, 20);
            this.txtSubject.TabIndex = 0;
            // 
            // lblSubject
            // 
            this.lblSubject.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSubject.Location = new System.Drawing.Point(3, 6);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(40, 13);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "Betreff:";
            // 
            // editorComment
            // 
            this.editorComment.AllowDrop = true;
            this.editorComment.BackColor = System.Drawing.Color.Transparent;
            this.editorComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorComment.Html = resources.GetString("editorComment.Html");
            this.editorComment.Location = new System.Drawing.Point(0, 0);
            this.editorComment.Name = "editorComment";
            this.editorComment.ReadOnly = false;
            this.editorComment.Size = new System.Drawing.Size(576, 347);
            this.editorComment.TabIndex = 0;
            // 
            // editorSummary
            // 
            this.editorSummary.AllowDrop = true;
            this.editorSummary.BackColor = System.Drawing.Color.Transparent;
            this.editorSummary.Controls.Add(this.pnlControlContainerComment);
            this.editorSummary.Controls.Add(this.pnlControlContainerSummary);
            this.editorSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorSummary.Html = resources.GetString("editorSummary.Html");
            this.editorSummary.Location = new System.Drawing.Point(0, 0);
            this.editorSummary.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.editorSummary.Name = "editorSummary";
            this.editorSummary.ReadOnly = true;
            this.editorSummary.Size = new System.Drawing.Size(576, 150);
            this.editorSummary.TabIndex = 0;
            // 
            // pnlControlContainerComment
            // 
            this.pnlControlContainerComment.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControlContainerComment.Location = new System.Drawing.Point(381, 245);
            this.pnlControlContainerComment.Name = "pnlControlContainerComment";
            this.pnlControlContainerComment.Size = new System.Drawing.Size(44, 40);
            this.pnlControlContainerComment.TabIndex = 1;
            this.pnlControlContainerComment.Visible = false;
            // 
            // pnlControlContainerSummary
            // 
            this.pnlControlContainerSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControlContainerSummary.Location = new System.Drawing.Point(373, 237);
            this.pnlControlContainerSummary.Name = "pnlControlContainerSummary";
            this.pnlControlContainerSummary.Size = new System.Drawing.Size(44, 40);
            this.pnlControlContainerSummary.TabIndex = 0;
            this.pnlControlContainerSummary.Visible = false;
            // 
            // wpHeadStatus
            // 
            this.wpHeadStatus.Controls.Add(this.lblTime);
            this.wpHeadStatus.Controls.Add(this.txtTime);
            this.wpHeadStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wpHeadStatus.Location = new System.Drawing.Point(10, 568);
            this.wpHeadStatus.Margin = new System.Windows.Forms.Padding(0);
            this.wpHeadStatus.Name = "wpHeadStatus";
            this.wpHeadStatus.Size = new System.Drawing.Size(576, 19);
            this.wpHeadStatus.TabIndex = 3;
            // 
            // lblTime
            // 
            this.lblTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTime.Location = new System.Drawing.Point(3, 5);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(57, 13);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "Zeitpunkt:";
            // 
            // txtTime
            // 
            this.txtTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTime.Location = new System.Drawing.Point(66, 3);
            this.txtTime.Name = "txtTime";
            this.txtTime.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtTime.Properties.Appearance.Options.UseBackColor = true;
            this.txtTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtTime.Properties.ReadOnly = true;
            this.txtTime.Properties.ShowNullValuePromptWhenFocused = true;
            this.txtTime.Size = new System.Drawing.Size(206, 18);
            this.txtTime.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblType.Location = new System.Drawing.Point(3, 34);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(28, 13);
            this.lblType.TabIndex = 1;
            this.lblType.Text = "Typ:";
            // 
            // wpHead
            // 
            this.wpHead.ColumnCount = 2;
            this.wpHead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.wpHead.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.wpHead.Controls.Add(this.lblSubject, 0, 0);
            this.wpHead.Controls.Add(this.txtSubject, 1, 0);
            this.wpHead.Controls.Add(this.lblType, 0, 1);
            this.wpHead.Controls.Add(this.cmbType, 1, 1);
            this.wpHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.wpHead.Location = new System.Drawing.Point(10, 10);
            this.wpHead.Name = "wpHead";
            this.wpHead.RowCount = 2;
            this.wpHead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.wpHead.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.wpHead.Size = new System.Drawing.Size(576, 56);
            this.wpHead.TabIndex = 0;
            // 
            // cmbType
            // 
            this.cmbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbType.Location = new System.Drawing.Point(49, 29);
            this.cmbType.Name = "cmbType";
            this.cmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbType.Size = new System.Drawing.Size(524, 20);
            this.cmbType.TabIndex = 2;
            // 
            // m_splBody
            // 
            this.m_splBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splBody.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.m_splBody.Horizontal = false;
            this.m_splBody.Location = new System.Drawing.Point(10, 66);
            this.m_splBody.Name = "m_splBody";
            // 
            // m_splBody.Panel1
            // 
            this.m_splBody.Panel1.Controls.Add(this.editorSummary);
            this.m_splBody.Panel1.Text = "Panel1";
            // 
            // m_splBody.Panel2
            // 
            this.m_splBody.Panel2.Controls.Add(this.editorComment);
            this.m_splBody.Panel2.Text = "Panel2";
            this.m_splBody.Size = new System.Drawing.Size(576, 502);
            this.m_splBody.SplitterPosition = 150;
            this.m_splBody.TabIndex = 2;
            this.m_splBody.Text = "splitContainerControl1";
            // 
            // CtrlNoteDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splBody);
            this.Controls.Add(this.wpHeadStatus);
            this.Controls.Add(this.wpHead);
            this.Name = "CtrlNoteDetails";
            this.Padding = new System.Windows.Forms.Padding(10);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubject.Properties)).EndInit();
            this.editorSummary.ResumeLayout(false);
            this.editorSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControlContainerComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControlContainerSummary)).EndInit();
            this.wpHeadStatus.ResumeLayout(false);
            this.wpHeadStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).EndInit();
            this.wpHead.ResumeLayout(false);
            this.wpHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splBody)).EndInit();
            this.m_splBody.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}

    public class CtrlNoteDetailsBase : CtrlBindable<NoteViewModel, Note>
    {
        public CtrlNoteDetailsBase()
        {
        }
    }
}
