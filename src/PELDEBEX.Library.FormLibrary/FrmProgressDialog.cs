/*
 * A borderless dialog built from four top-docked panels: message, progress bar, cancel button and
 * a bottom spacer. Its public setters can be called from any thread. Off the UI thread they queue
 * the matching private …Method through BeginInvoke and return before the change is shown. Progress
 * is held as a raw counter m_lTimerStep against m_lMax and converted to a 0–100 percentage for a
 * bar whose own range stays fixed. SetGui chooses which panels are visible, wires the button to
 * raise CancelButtonClicked and resizes the window to fit. The label and button texts come from
 * LanguageService and are refreshed on its LanguageChanged event until Dispose unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;
using FormEx=DevExpress.XtraEditors.XtraForm;

namespace PELDEBEX.Library.FormLibrary;

/// <summary>
///     进度条界面
/// </summary>
public class FrmProgressDialog : FormEx, IProgressDialog
{
    #region IProgressDialog成员
    /// <summary>
    /// Raised with null EventArgs, and only while SetGui has the cancel button shown, since the
    /// handler that raises it is attached only then.
    /// </summary>
    public event EventHandler CancelButtonClicked;
    /// <summary>
    /// Write-only; it goes through SetStatusMsg, so it follows the same thread and disposal rules.
    /// </summary>
    public string Status { set => SetStatusMsg( value ); }
    #endregion

    public void SetOwner( Form owner ) => Owner = owner;
    #region 构造与析构
    public FrmProgressDialog()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        //设置取消按钮文本
        m_btnCancel.Text = LanguageService.GetString( "Cancel" );

        //设置进度条基本信息
        m_pbProgress.Properties.Minimum = 0;
        // The bar itself always spans 0–100. The Maximum property changes m_lMax, the count that
        // is mapped onto this percentage.
        m_pbProgress.Properties.Maximum = 100;
        m_pbProgress.Properties.Step = 1;
        m_pbProgress.EditValue = 0;

        //设置计数时的基本信息
        m_lMax = 10;
        // With m_lMax starting at 10, StepProgress without a prior SetProgressMaximum advances the
        // bar by 10 each step.
        m_lTimerStep = 0;

        //设置图形界面
        SetGui( false,false );

        //设置委托
        SetGuiCallback = new SetGuiDelegation( SetGuiDelegationMethod );
        SetTextCallback = new SetTextDelegation( SetTextCallbackMethod );
        SetTimerCallback = new SetTimerDelegation( SetTimerCallbackMethod );
        SetMaximumCallback = new SetMaximumDelegation( SetMaximumCallbackMethod );
        SetValueCallback = new SetValueDelegation( SetValueCallbackMethod );
        CloseCallback = new CloseDelegation( Close );
        // Overwrites the designer label text and the Cancel text set above with LanguageService
        // lookups.
        SetLanguage();
        // Removed again in Dispose, so a language change no longer reaches a disposed form.
        LanguageService.LanguageChanged += OnLanguageChanged;
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            LanguageService.LanguageChanged -= OnLanguageChanged;

            components?.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager( typeof( FrmProgressDialog ) );
        this.m_pbProgress = new ProgressBarControl();
        this.m_lblText = new Label();
        this.pbMessage = new PictureBox();
        this.m_btnCancel = new SimpleButton();
        this.m_pnlMessage = new Panel();
        this.m_pnlProgressBar = new Panel();
        this.m_pnlCancelButton = new Panel();
        this.m_pnlBottom = new Panel();
        ( (System.ComponentModel.ISupportInitialize)( this.m_pbProgress.Properties ) ).BeginInit();
        ( (System.ComponentModel.ISupportInitialize)( this.pbMessage ) ).BeginInit();
        this.m_pnlMessage.SuspendLayout();
        this.m_pnlProgressBar.SuspendLayout();
        this.m_pnlCancelButton.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_pbProgress
        // 
        this.m_pbProgress.Location = new Point( 18,6 );
        this.m_pbProgress.Name = "progressPanel1";
        this.m_pbProgress.Properties.Appearance.Font = new Font( "Tahoma",8F );
        this.m_pbProgress.Size = new Size( 288, 23 );
        this.m_pbProgress.TabIndex = 0;
        // 
        // m_lblText
        // 
        this.m_lblText.Location = new Point( 15,21 );
        this.m_lblText.Name = "lbMessage";
        this.m_lblText.Size = new Size( 240, 13 );
        this.m_lblText.TabIndex = 1;
        this.m_lblText.Text = "正在处理...";
        // 
        // pbMessage
        // 
        this.pbMessage.Image = (Image)resources.GetObject( "pbMessage.Image" );
        this.pbMessage.Location = new Point( 290,18 );
        this.pbMessage.Name = "pbMessage";
        this.pbMessage.Size = new Size( 16, 16 );
        this.pbMessage.SizeMode = PictureBoxSizeMode.AutoSize;
        this.pbMessage.TabIndex = 3;
        this.pbMessage.TabStop = false;
        // 
        // m_btnCancel
        // 
        this.m_btnCancel.Location = new Point( 125,6 );
        this.m_btnCancel.Name = "m_btnCancel";
        this.m_btnCancel.Size = new Size( 75, 23 );
        this.m_btnCancel.TabIndex = 2;
        this.m_btnCancel.Text = "取消";
        // 
        // m_pnlMessage
        // 
        this.m_pnlMessage.Controls.Add( this.m_lblText );
        this.m_pnlMessage.Controls.Add( this.pbMessage );
        this.m_pnlMessage.Dock = DockStyle.Top;
        this.m_pnlMessage.Location = new Point( 0,0 );
        this.m_pnlMessage.Name = "m_pnlMessage";
        this.m_pnlMessage.Size = new Size( 324, 40 );
        this.m_pnlMessage.TabIndex = 4;
        // 
        // m_pnlProgressBar
        // 
        this.m_pnlProgressBar.Controls.Add( this.m_pbProgress );
        this.m_pnlProgressBar.Dock = DockStyle.Top;
        this.m_pnlProgressBar.Location = new Point( 0,40 );
        this.m_pnlProgressBar.Name = "pnlProgressBar";
        this.m_pnlProgressBar.Size = new Size( 324, 35 );
        this.m_pnlProgressBar.TabIndex = 5;
        // 
        // m_pnlCancelButton
        // 
        this.m_pnlCancelButton.Controls.Add( this.m_btnCancel );
        this.m_pnlCancelButton.Dock = DockStyle.Top;
        this.m_pnlCancelButton.Location = new Point( 0,75 );
        this.m_pnlCancelButton.Name = "pnlCancelButton";
        this.m_pnlCancelButton.Size = new Size( 324, 35 );
        this.m_pnlCancelButton.TabIndex = 6;
        // 
        // m_pnlBottom
        // 
        this.m_pnlBottom.Dock = DockStyle.Top;
        this.m_pnlBottom.Location = new Point( 0,110 );
        this.m_pnlBottom.Name = "pnlBottom";
        this.m_pnlBottom.Size = new Size( 324, 13 );
        this.m_pnlBottom.TabIndex = 3;
        // 
        // ProgressDialog
        // 
        this.Appearance.Font = new Font( "Tahoma",8F );
        this.Appearance.Options.UseFont = true;
        this.AutoScaleBaseSize = new Size( 5, 13 );
        this.ClientSize = new Size( 324, 322 );
        this.ControlBox = false;
        this.Controls.Add( this.m_pnlBottom );
        this.Controls.Add( this.m_pnlCancelButton );
        this.Controls.Add( this.m_pnlProgressBar );
        this.Controls.Add( this.m_pnlMessage );
        this.FormBorderStyle = FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProgressDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "ProgressDialog";
        ( (System.ComponentModel.ISupportInitialize)( this.m_pbProgress.Properties ) ).EndInit();
        ( (System.ComponentModel.ISupportInitialize)( this.pbMessage ) ).EndInit();
        this.m_pnlMessage.ResumeLayout( false );
        this.m_pnlMessage.PerformLayout();
        this.m_pnlProgressBar.ResumeLayout( false );
        this.m_pnlCancelButton.ResumeLayout( false );
        this.ResumeLayout( false );

    }

    /// <summary>
    /// The event may be raised on any thread; BeginInvoke queues SetLanguage without waiting.
    /// </summary>
    private void OnLanguageChanged( object sender,string content )
    {
        if( InvokeRequired )
            BeginInvoke( new Action( SetLanguage ) );
        else
            SetLanguage();
    }

    private void SetLanguage()
    {
        const string cLogin = "登录";
        const string cCancel = "Cancel";

        m_lblText.Text = LanguageService.GetString( cLogin );
        m_btnCancel.Text = LanguageService.GetString( cCancel );
    }
    #region 变量
    //界面图形
    private Label m_lblText;
    private ProgressBarControl m_pbProgress;
    private SimpleButton m_btnCancel;
    private PictureBox pbMessage;
    private Panel m_pnlMessage;
    private Panel m_pnlProgressBar;
    private Panel m_pnlCancelButton;
    private Panel m_pnlBottom;

    /// <summary>
    ///     Required designer variable.
    /// </summary>
    private readonly Container components;

    //委托
    private SetGuiDelegation SetGuiCallback;
    private SetTextDelegation SetTextCallback;
    private SetTimerDelegation SetTimerCallback;
    //委托调用方法中使用的参数
    private long m_lMax;
    private SetMaximumDelegation SetMaximumCallback;
    //委托调用方法中使用的参数
    private long m_lTimerStep;
    private SetValueDelegation SetValueCallback;
    private CloseDelegation CloseCallback;

    private delegate void SetTimerDelegation();
    private delegate void CloseDelegation();
    private delegate void SetMaximumDelegation( long val );
    private delegate void SetTextDelegation( string msg );
    private delegate void SetGuiDelegation( bool ifShowCancelButton,bool ifShowProgressBar );
    private delegate void SetValueDelegation( long val );
    #endregion

    #region 带有overload的函数
    /// <summary>
    ///     设置界面内容
    /// </summary>
    /// <param name="ifShowCancelButton">控制进度条界面上取消按钮是否显示的逻辑值，true则显示，false则隐藏</param>
    /// <param name="ifShowProgressBar">控制进度条界面上的进度条是否显示的逻辑值，true则显示，false则隐藏</param>
    public void SetGui( bool ifShowCancelButton,bool ifShowProgressBar )
    {
        if( InvokeRequired )
        {
            // Queued rather than run, so the caller does not wait. Unlike the setters below,
            // SetGui has no IsDisposed check.
            BeginInvoke( SetGuiCallback,ifShowCancelButton,ifShowProgressBar );
            return;
        }

        SetGuiDelegationMethod( ifShowCancelButton,ifShowProgressBar );
    }

    /// <summary>
    ///     设置当前状态消息
    /// </summary>
    /// <param name="msg">要设置的状态消息</param>
    public void SetStatusMsg( String msg )
    {
        // After the form is disposed, status updates are silently dropped instead of being queued.
        if( IsDisposed )
            return;

        if( InvokeRequired )
        {
            BeginInvoke( SetTextCallback,msg );
            return;
        }

        SetTextCallbackMethod( msg );
    }

    /// <summary>
    ///     设置进度条最大值
    /// </summary>
    /// <param name="val">要设置的最大值</param>
    public void SetProgressMaximum( long val )
    {
        if( IsDisposed )
            return;

        if( InvokeRequired )
        {
            BeginInvoke( SetMaximumCallback,val );
            return;
        }

        SetMaximumCallbackMethod( val );
    }

    /// <summary>
    ///     设置进度条控制值
    /// </summary>
    /// <param name="val">要设置的整型数值，可以是任意数值，但应该在最小值到最大值之间</param>
    public void SetProgressValue( long val )
    {
        if( IsDisposed )
            return;

        if( InvokeRequired )
        {
            BeginInvoke( SetValueCallback,val );
            return;
        }

        SetValueCallbackMethod( val );
    }
    #endregion

    #region 执行委托的方法
    /// <summary>
    ///     设置消息提示窗口中的信息
    /// </summary>
    /// <param name="ifShowCancelButton">控制进度条界面上取消按钮是否显示的逻辑值，true则显示，false则隐藏</param>
    /// <param name="ifShowProgressBar">控制进度条界面上的进度条是否显示的逻辑值，true则显示，false则隐藏</param>
    private void SetGuiDelegationMethod( bool ifShowCancelButton,bool ifShowProgressBar )
    {
        // Layout is suspended while visibility and height change, and resumed in finally even if a
        // step throws. The height adds up the visible panels: 40 + 35 + 35 + 13 = 123 with both
        // shown, and 40 + 13 = 53 with both hidden.
        SuspendLayout();
        try
        {
            //设置进度条、取消按钮是否显示
            m_pnlProgressBar.Visible = ifShowProgressBar;
            m_pnlCancelButton.Visible = ifShowCancelButton;
            //进度条出现时应该进行设置
            if( ifShowProgressBar == true )
                m_pbProgress.Visible = true;
            else
                m_pbProgress.Visible = false;
            //如果取消按钮显示，则还应该处理它的控制信息
            if( ifShowCancelButton == true )
            {
                // The handler is removed before it is added, so it is attached at most once.
                m_btnCancel.Visible = true;
                //设置取消按钮的回调方法
                m_btnCancel.Click -= pnlCancelButtonClickedMethod;
                // Removing the handler before adding it keeps repeated SetGui(true, …) calls from
                // attaching it more than once, so one click raises CancelButtonClicked once.
                m_btnCancel.Click += pnlCancelButtonClickedMethod;
            }
            else
            {
                m_btnCancel.Visible = false;
                //移除取消按钮的回调方法
                m_btnCancel.Click -= pnlCancelButtonClickedMethod;
            }
            //调整窗口大小
            this.Height = m_pnlMessage.Height + ( ifShowProgressBar ? m_pnlProgressBar.Height : 0 ) + ( ifShowCancelButton ? m_pnlCancelButton.Height : 0 ) + m_pnlBottom.Height;
        }
        finally
        {
            ResumeLayout();
        }
    }
    /// <summary>
    ///     消息框中的取消按钮点击事件处理方法
    /// </summary>
    private void pnlCancelButtonClickedMethod( object sender,EventArgs e )
    {
        //调用外界订阅的关注进度条窗口中用户点击的事件
        CancelButtonClicked?.Invoke( this,null );
    }

    /// <summary>
    ///     设置消息
    /// </summary>
    /// <param name="msg">要设置的消息</param>
    private void SetTextCallbackMethod( String msg )
    {
        m_lblText.Text = msg;

        // Forces a repaint of the form after the text change.
        Invalidate();
    }

    /// <summary>
    ///     设置进度
    /// </summary>
    private void SetTimerCallbackMethod()
    {
        //绝对计数器增加
        m_lTimerStep++;

        //如果当前已经达到最大值，则清零，去掉整倍数滚动的部分
        if( m_lTimerStep > m_lMax )
            m_lTimerStep -= m_lMax;

        //计算当前计数器相对最大值的比例：利用double型进行除法计算
        var dPosition = m_lMax > 0 ? ( (double)m_lTimerStep ) * 100.0f / ( (double)m_lMax ) : 100.0;

        //设置相应的位置
        var i_Pos = (int)Math.Round( dPosition );

        // StepProgress counting: with m_lMax 10, counter 10 shows 100 and the next step turns 11
        // into 1, showing 10. When m_lMax is 0 or less, the bar shows 100.
        m_pbProgress.EditValue = i_Pos;
    }

    /// <summary>
    ///     设置最大值
    /// </summary>
    private void SetMaximumCallbackMethod( long val ) => m_lMax = val;

    /// <summary>
    ///     设置进度值
    /// </summary>
    private void SetValueCallbackMethod( long val )
    {
        // A value above m_lMax is reduced by one m_lMax. With maximum 10, a value of 13 becomes 3
        // and shows 30. A value equal to the maximum is kept and shows 100.
        m_lTimerStep = val;

        //如果当前已经达到最大值，则清零，去掉整倍数滚动的部分
        if( m_lTimerStep > m_lMax )
            m_lTimerStep -= m_lMax;

        //计算当前计数器相对最大值的比例：利用double型进行除法计算
        var dPosition = m_lMax > 0 ? ( (double)m_lTimerStep ) * 100.0f / ( (double)m_lMax ) : 100.0;

        //设置相应的位置
        var i_Pos = (int)Math.Round( dPosition );

        // Rounded to the nearest whole percent: maximum 3 and value 1 gives 33.33…, shown as 33.
        m_pbProgress.EditValue = i_Pos;
    }
    #endregion 执行委托的方法
    /// <summary>
    ///     进度最大值
    /// </summary>
    public long Maximum
    {
        // The getter reads the field directly, while the setter may be queued. Reading right after
        // setting it from another thread can still return the old value.
        get => m_lMax;
        set => SetProgressMaximum( value );
    }
    /// <summary>
    ///     当前进度值
    /// </summary>
    public long Value
    {
        // The same applies here: the getter returns the counter after any wraparound, not
        // necessarily the value that was last set.
        get => m_lTimerStep;
        set => SetProgressValue( value );
    }
    /// <summary>
    ///     推进一步进度
    /// </summary>
    public void StepProgress()
    {
        if( InvokeRequired )
        {
            BeginInvoke( SetTimerCallback );
            return;
        }

        SetTimerCallbackMethod();
    }
    /// <summary>
    ///     增加进度条百分比
    /// </summary>
    /// <param name="msg">要设置的状态消息</param>
    public void Step( string msg )
    {
        // Both calls may be queued separately; BeginInvoke keeps them in order on the UI thread.
        StepProgress();
        SetStatusMsg( msg );
    }
    /// <summary>
    ///     结束进度
    /// </summary>
    public void stepFinish() => SetProgressValue( Maximum );

    /// <summary>
    ///     增加进度条百分比并设置状态消息
    /// </summary>
    /// <param name="msg">要设置的状态消息</param>
    public void stepFinish( string msg )
    {
        // Sets the counter to m_lMax, which is not wrapped and so shows 100 when m_lMax is above
        // zero.
        SetProgressValue( Maximum );
        SetStatusMsg( msg );
    }

    /// <summary>
    ///     关闭自身
    /// </summary>
    public void close()
    {
        if( InvokeRequired )
        {
            // Queues Close and returns, unlike FrmProgress.InvokeClose, which waits.
            BeginInvoke( CloseCallback );
            return;
        }

        Close();
    }
    #endregion
}
