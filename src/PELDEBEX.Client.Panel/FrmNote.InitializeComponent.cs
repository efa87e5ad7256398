/*
 * Places a note-details control and a note-sharing control, each filling its own tab page, under
 * suspended layout.
 */
namespace PELDEBEX.Client.Panel {
	partial class FrmNote {
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Disposes the designer container only on explicit disposal, then defers to the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			m_ctrlNoteDetails = new CtrlNoteDetails();
			m_ctrlNoteSharing = new CtrlNoteSharing();
			((System.ComponentModel.ISupportInitialize)m_chkTopMost.Properties).BeginInit();
			m_tpgSharing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_tabMain).BeginInit();
			m_tabMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_imgHeader).BeginInit();
			m_tpgDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)m_bdsViewModel).BeginInit();
			SuspendLayout();
			// 
			// m_tpgSharing
			// 
			m_tpgSharing.Controls.Add(m_ctrlNoteSharing);
			// 
			// m_tpgDetails
			// 
			m_tpgDetails.Controls.Add(m_ctrlNoteDetails);
			// 
			// m_ctrlNoteDetails
			// 
			m_ctrlNoteDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			m_ctrlNoteDetails.Location = new System.Drawing.Point(0, 0);
			m_ctrlNoteDetails.Name = "m_ctrlNoteDetails";
			m_ctrlNoteDetails.NoteEditorVisible = true;
			m_ctrlNoteDetails.NoteViewerVisible = true;
			m_ctrlNoteDetails.Padding = new System.Windows.Forms.Padding(10);
			m_ctrlNoteDetails.Size = new System.Drawing.Size(666, 462);
			m_ctrlNoteDetails.TabIndex = 0;
			// 
			// m_ctrlNoteSharing
			// 
			m_ctrlNoteSharing.Dock = System.Windows.Forms.DockStyle.Fill;
			m_ctrlNoteSharing.Location = new System.Drawing.Point(0, 0);
			m_ctrlNoteSharing.Name = "m_ctrlNoteSharing";
			m_ctrlNoteSharing.Size = new System.Drawing.Size(666, 462);
			m_ctrlNoteSharing.TabIndex = 0;
			// 
			// FrmNote
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(694, 608);
			Name = "FrmNote";
			Text = "FrmNote";
			((System.ComponentModel.ISupportInitialize)m_chkTopMost.Properties).EndInit();
			m_tpgSharing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)m_tabMain).EndInit();
			m_tabMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)m_imgHeader).EndInit();
			m_tpgDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)m_bdsViewModel).EndInit();
			ResumeLayout(false);
		}

		#endregion

		private CtrlNoteDetails m_ctrlNoteDetails;
		private CtrlNoteSharing m_ctrlNoteSharing;
	}
}
