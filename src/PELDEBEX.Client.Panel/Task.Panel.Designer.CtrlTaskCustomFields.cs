/*
 * InitializeComponent brackets the setup of the view-model and entity binding sources with
 * BeginInit/EndInit while layout is suspended, and Dispose releases any component container.
 */
namespace PELDEBEX.Client.Panel
{
    partial class CtrlTaskCustomFields
    {
        
        /// <summary> 
        /// 设计器所需的变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Skipped when called from a finalizer or when no container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
            this.SuspendLayout();
            // 
            // CtrlTaskCustomFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CtrlTaskCustomFields";
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
