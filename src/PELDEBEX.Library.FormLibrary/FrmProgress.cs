/*
 * Shows a borderless, topmost progress window that receives AsyncRequestProgress values through
 * IProgress.Report. Each ordinary report draws Current out of Total on the bar and shows Message
 * below it. A report with Success, Failed or Canceled status ends the display. Calls made off the
 * UI thread are marshalled with Invoke. The cancel button cancels the shared
 * CancellationTokenSource and then ends the display too. The flag given to the constructor
 * decides, on every ending path, between Close and Hide, which keeps the instance for later Show
 * calls. On load the window centres itself over its owner, if it has one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>
    /// 表示一个显示子任务执行进度的表单
    /// </summary>
    public class FrmProgress : XtraForm, IProgress<AsyncRequestProgress>
    {
        private ProgressPanel progressPanel1;
        private ProgressBarControl progressBarControl1;
        private SimpleButton m_btnCancel;
        private IContainer components;
        /// <summary>
        /// Kept as a delegate so Report can pass WriteDown to Control.Invoke with the progress
        /// packed into an object array.
        /// </summary>
        private readonly Action<AsyncRequestProgress> WriteDownAction;
        /// <summary>
        /// May be null. Then the cancel button only ends the display, and WriteDown never skips a
        /// report. It can be replaced later through SetCancelTokenSource.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// True makes every ending path call Close; false makes it call Hide.
        /// </summary>
        private readonly bool isCloseFormAfterFinish;

        /// <summary>
        /// 表示一个显示子任务执行进度的表单
        /// </summary>
        public FrmProgress(CancellationTokenSource tokenSource,bool isCloseAfterFinish=true)
        {
            InitializeComponent();
            this.WriteDownAction=WriteDown;
            this.cancellationTokenSource=tokenSource;
            this.isCloseFormAfterFinish=isCloseAfterFinish;
            InitEvent();
        }

        private void InitEvent()
        {
            this.Load+=OnLoad;
        }

        private void OnLoad(object e,EventArgs o)
        {
            if(this.Owner != null)
            {
                // Centres on the owner. For example, owner X=100 with width 800 and form width 300
                // gives X = 100 + 400 − 150 = 350; Y is worked out the same way.
                Location=new Point(Owner.Location.X + (Owner.Width / 2) - (Width / 2),Owner.Location.Y + (Owner.Height / 2) - (Height / 2));
            }
        }
        
        private void m_btnCancel_Click(object e,EventArgs o)
        {
            //点击关闭按键意味着取消
            m_btnCancel.Enabled=false;
            if(this.cancellationTokenSource!=null)
            {
                if(this.cancellationTokenSource.Token.CanBeCanceled)
                {
                    // Cancel runs callbacks registered on the token before this method goes on to
                    // Close or Hide, so a registered callback such as
                    // FrmProgressWithWaitingViewModel's InvokeClose runs first.
                    cancellationTokenSource.Cancel();
                }
            }

            if(this.isCloseFormAfterFinish)
            {
                this.Close();
            }
            else
            {
                this.Hide();
            }
        }

        /// <summary>
        /// 关闭自身
        /// </summary>
        public void InvokeClose()
        {
            if(this.isCloseFormAfterFinish)
            {
                // Invoke blocks the calling thread until the UI thread has run Close or Hide, so
                // this can be called from any thread.
                this.Invoke(new Action(Close));
            }
            else
            {
                this.Invoke(new Action(Hide));
            }
        }

        /// <summary>
        /// 设置取消令牌
        /// </summary>
        /// <param name="cancellationTokenSource"></param>
        public void SetCancelTokenSource(CancellationTokenSource cancellationTokenSource)
        {
            this.cancellationTokenSource=cancellationTokenSource;
        }

        /// <summary>
        /// 朝绑定的进度条控件异步输出进度
        /// </summary>
        /// <param name="progress"></param>
        public void Report(AsyncRequestProgress progress)
        {
            // Terminal statuses end the display; the Current, Total and Message they carry are
            // never drawn.
            if(progress.Status==AsyncRequestStatus.Success||progress.Status==AsyncRequestStatus.Failed||progress.Status==AsyncRequestStatus.Canceled)
            {
                // Off the UI thread, Close and Hide are marshalled through InvokeClose.
                if(this.InvokeRequired)
                {
                    InvokeClose();
                }
                else if(this.isCloseFormAfterFinish)
                {
                    this.Close();
                }
                else
                {
                    this.Hide();
                }
                return;
            }

            // Non-terminal reports are drawn on the UI thread, and a worker thread waits here
            // until the drawing is done.
            if(this.InvokeRequired)
            {
                this.Invoke(WriteDownAction,new object[] { progress });
            }
            else
            {
                WriteDown(progress);
            }
        }

        private void WriteDown(AsyncRequestProgress e)
        {
            // Once cancellation is requested, late reports leave the bar and text unchanged.
            if(cancellationTokenSource!=null&&cancellationTokenSource.IsCancellationRequested)
            {
                return;
            }

            progressBarControl1.Properties.Minimum=0;
            // The range is reset on every report. Total 200 with Current 50 fills a quarter of the
            // bar.
            progressBarControl1.Properties.Maximum=e.Total;
            progressBarControl1.EditValue=e.Current;
            progressPanel1.Description=e.Message;
        }

        /// <summary>
        /// 释放相关对象资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if(disposing&&(components!=null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager( typeof( FrmProgress ) );
            this.progressPanel1 = new ProgressPanel();
            this.progressBarControl1 = new ProgressBarControl();
            this.m_btnCancel = new SimpleButton();
            ( (System.ComponentModel.ISupportInitialize)( this.progressBarControl1.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new Font( "Tahoma",9F );
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new Font( "Tahoma",8.25F );
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.BarAnimationElementThickness = 2;
            this.progressPanel1.Caption = "";
            this.progressPanel1.Location = new Point( 28,47 );
            this.progressPanel1.Name = "m_pnlMessage";
            this.progressPanel1.Size = new Size( 246, 26 );
            this.progressPanel1.TabIndex = 4;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new Point( 28,23 );
            this.progressBarControl1.Name = "progressPanel1";
            this.progressBarControl1.Size = new Size( 246,18 );
            this.progressBarControl1.TabIndex = 3;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ( (AnchorStyles)( ( ( AnchorStyles.Bottom | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.m_btnCancel.Location = new Point( 112,81 );
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size( 75, 23 );
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "取消";
            this.m_btnCancel.Click += new EventHandler(m_btnCancel_Click);
            // 
            // FrmProgress
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size( 300, 117 );
            this.Controls.Add( this.m_btnCancel );
            this.Controls.Add( this.progressPanel1 );
            this.Controls.Add( this.progressBarControl1 );
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ( (Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "FrmProgress";
            this.Text = "FrmProgress";
            this.TopMost = true;
            ( (System.ComponentModel.ISupportInitialize)( this.progressBarControl1.Properties ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion
    }
}
