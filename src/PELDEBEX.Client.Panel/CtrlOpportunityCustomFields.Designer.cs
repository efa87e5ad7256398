namespace PELDEBEX.Client.Panel
{
    partial class CtrlOpportunityCustomFields
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
            this.SuspendLayout();
            // 
            // CtrlOpportunityCustomFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlOpportunityCustomFields";
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
