/*
 * Hosts an embedded web browser that opens the WordPress site set in
 * WordPressGlobal.WordPressConfig and signs into it with the client's stored login. Loading starts
 * when the module framework reports this control as created, or when the Refresh toolbar button is
 * clicked. The steps are chained through one-shot DocumentCompleted handlers. First the base page
 * loads. Then the credentials are posted to wp-login.php while the browser is hidden. When that
 * response completes, the browser is shown again and the wait form is closed.
 */
using System;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.WordPressSite.Panel;

[Module("WordPressSite.Modules.CtrlMain")]
public class CtrlMain : BaseUserControl
{
    /// <summary>
    /// Logger named after the declaring type; it is used only when the login URL cannot be parsed
    /// into a Uri.
    /// </summary>
    private static readonly ILogger Logger = AppLogger.CreateLogger(
        MethodBase.GetCurrentMethod()?.DeclaringType
    );

    private System.ComponentModel.IContainer components;
    private WebBrowser webBrowser1;
    private BarManager barManager1;
    private Bar bar1;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarButtonItem barButtonItem1;

    public CtrlMain()
    {
        // Order matters: InitializeComponent creates the controls, InitializeComponent2 then sets
        // images, browser options and localized text on them, and InitializeComponent3 wires
        // events only after everything exists.
        InitializeComponent();
        InitializeComponent2();
        InitializeComponent3();
    }

    /// <summary>
    /// Lays out an 845x585 control with a 29-pixel top toolbar holding one button, and the browser
    /// filling the rest; the hard-coded "Refresh" caption is later replaced by UpdateLanguage.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        webBrowser1 = new WebBrowser();
        barManager1 = new BarManager(components);
        barDockControlTop = new BarDockControl();
        barDockControlBottom = new BarDockControl();
        barDockControlLeft = new BarDockControl();
        barDockControlRight = new BarDockControl();
        bar1 = new Bar();
        barButtonItem1 = new BarButtonItem();
        ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
        SuspendLayout();

        webBrowser1.Dock = DockStyle.Fill;
        webBrowser1.Location = new Point(0, 29);
        webBrowser1.MinimumSize = new Size(20, 20);
        webBrowser1.Name = "webBrowser1";
        webBrowser1.Size = new Size(845, 556);
        webBrowser1.TabIndex = 0;

        barManager1.Bars.AddRange(new[] { bar1 });
        barManager1.DockControls.Add(barDockControlTop);
        barManager1.DockControls.Add(barDockControlBottom);
        barManager1.DockControls.Add(barDockControlLeft);
        barManager1.DockControls.Add(barDockControlRight);
        barManager1.Form = this;
        barManager1.Items.AddRange(new BarItem[] { barButtonItem1 });
        barManager1.MaxItemId = 1;

        barDockControlTop.CausesValidation = false;
        barDockControlTop.Dock = DockStyle.Top;
        barDockControlTop.Location = new Point(0, 0);
        barDockControlTop.Manager = barManager1;
        barDockControlTop.Size = new Size(845, 29);

        barDockControlBottom.CausesValidation = false;
        barDockControlBottom.Dock = DockStyle.Bottom;
        barDockControlBottom.Location = new Point(0, 585);
        barDockControlBottom.Manager = barManager1;
        barDockControlBottom.Size = new Size(845, 0);

        barDockControlLeft.CausesValidation = false;
        barDockControlLeft.Dock = DockStyle.Left;
        barDockControlLeft.Location = new Point(0, 29);
        barDockControlLeft.Manager = barManager1;
        barDockControlLeft.Size = new Size(0, 556);

        barDockControlRight.CausesValidation = false;
        barDockControlRight.Dock = DockStyle.Right;
        barDockControlRight.Location = new Point(845, 29);
        barDockControlRight.Manager = barManager1;
        barDockControlRight.Size = new Size(0, 556);

        bar1.BarName = "Tools";
        bar1.DockCol = 0;
        bar1.DockStyle = BarDockStyle.Top;
        bar1.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(barButtonItem1) });
        bar1.OptionsBar.AllowQuickCustomization = false;
        bar1.OptionsBar.DisableClose = true;
        bar1.OptionsBar.DisableCustomization = true;
        bar1.Text = "Tools";

        barButtonItem1.Caption = "Refresh";
        barButtonItem1.Id = 0;
        barButtonItem1.Name = "barButtonItem1";

        Appearance.BackColor = SystemColors.Control;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(webBrowser1);
        Controls.Add(barDockControlLeft);
        Controls.Add(barDockControlRight);
        Controls.Add(barDockControlBottom);
        Controls.Add(barDockControlTop);
        Name = "CtrlMain";
        Size = new Size(845, 585);
        SizeChanged += CtrlMain_SizeChanged;
        ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private void InitializeComponent2()
    {
        SuspendLayout();

        // The button's ImageIndex below indexes into this shared icon list.
        barManager1.Images = ControlIconList.ImageList;
        barManager1.AllowCustomization = false;

        barButtonItem1.ImageIndex = ControlIconList.Refresh;

        // Keeps script error dialogs raised by the site's pages from interrupting the user.
        webBrowser1.ScriptErrorsSuppressed = true;

        UpdateLanguage();
        ResumeLayout();
        PerformLayout();
    }

    private void InitializeComponent3()
    {
        barButtonItem1.ItemClick += barButtonItem1_ItemClick;
        // LanguageService.LanguageChanged is static, so Dispose removes this handler; otherwise
        // the static event would keep referencing this control after disposal.
        LanguageService.LanguageChanged += LanguageChanged;
    }

    public override void RegisterHandlers()
    {
        base.RegisterHandlers();
        // Subscribes to module-created notifications; DisposeModule removes the same handler.
        ModuleInfoCollection.DefaultModule.AddSupportedEvent(
            ModuleInfoCollection.EventNames_ModuleCreated,
            Module_OnModuleCreated,
            false
        );
    }

    protected override void DisposeModule()
    {
        base.DisposeModule();

        ModuleInfoCollection.DefaultModule.RemoveSupportedEvent(
            ModuleInfoCollection.EventNames_ModuleCreated,
            Module_OnModuleCreated
        );
    }

    private EventArgs Module_OnModuleCreated(string a, object b, EventArgs e)
    {
        // The notification is broadcast for every module, so only the creation of this exact
        // instance triggers a page load.
        if (e is not ModuleCreatedEventArgs eventArgs || eventArgs.Module != this)
        {
            return EventArgs.Empty;
        }

        LoadWebPage();

        return EventArgs.Empty;
    }

    public override void Initialize()
    {
        base.Initialize();
        // Registers the handlers after base initialization, so the module-created subscription is
        // in place once initialization finishes.
        RegisterHandlers();
    }

    private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
    {
        LoadWebPage();
    }

    /// <summary>
    /// Reads the synced configuration rather than querying; yields null while no config has been
    /// loaded.
    /// </summary>
    private string GetWordPressBaseUrl()
    {
        // 使用 WordPressGlobal 的同步配置属性而不是数据库查询
        return WordPressGlobal.WordPressConfig?.BaseUrl;
    }

    /// <summary>
    /// 打开 WordPress 控制台
    /// </summary>
    private void LoadWebPage()
    {
        string baseUrl = GetWordPressBaseUrl();
        // With no URL configured nothing happens, and no wait form is shown.
        if (string.IsNullOrEmpty(baseUrl))
        {
            return;
        }

        // The wait form opened here is closed either in WebBrowser1_DocumentCompleted2 or in
        // LogInAccount's UriFormatException handler.
        SplashScreenManager.ShowDefaultWaitForm(ParentForm, true, true);

        webBrowser1.Navigate(baseUrl);
        // The handler is attached after Navigate; it still catches this load because
        // DocumentCompleted is raised later, through the message loop.
        webBrowser1.DocumentCompleted += WebBrowser1_DocumentCompleted;
    }

    /// <summary>
    /// 登录 WordPress 账号
    /// </summary>
    private void LogInAccount()
    {
        try
        {
            string baseUrl = GetWordPressBaseUrl();
            if (string.IsNullOrEmpty(baseUrl))
            {
                return;
            }

            // The endpoint is the base URL with "/wp-login.php" appended unchanged.
            string loginUrl = $"{baseUrl}/wp-login.php";

            // Compose the POST data
            string postData =
                $"log={WebUtility.UrlEncode(Global.Global.LoginUserName)}&pwd={WebUtility.UrlEncode(Global.Global.LoginUserPassword)}&wp-submit={WebUtility.UrlEncode("Log In")}&interim-login={WebUtility.UrlEncode("1")}&redirect_to=" +
                WebUtility.UrlEncode(baseUrl);

            // Convert the POST data to a byte array
            byte[] postDataBytes = Encoding.UTF8.GetBytes(postData);

            // Navigate to the login page with POST data
            webBrowser1.Navigate(
                new Uri(loginUrl),
                string.Empty,
                postDataBytes,
                "Content-Type: application/x-www-form-urlencoded");
            // Hidden so the login response is not shown while it loads;
            // WebBrowser1_DocumentCompleted2 makes the browser visible again.
            webBrowser1.Visible = false;

            // Attach an event handler to navigate to the webpage after logging in
            webBrowser1.DocumentCompleted += WebBrowser1_DocumentCompleted2;
        }
        catch (UriFormatException ex)
        {
            // Only a malformed login URL is caught here; the wait form must be closed here because
            // no completion handler was attached.
            Logger.LogError(ex, "Specified Uri isn't valid");
            SplashScreenManager.CloseDefaultWaitForm();
        }
    }

    private void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        // Unsubscribes first so that the login POST's own completion does not start another login,
        // which would loop.
        webBrowser1.DocumentCompleted -= WebBrowser1_DocumentCompleted;
        LogInAccount();
    }

    private void WebBrowser1_DocumentCompleted2(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        // One-shot again: later page loads inside the browser leave visibility and the wait form
        // untouched.
        webBrowser1.DocumentCompleted -= WebBrowser1_DocumentCompleted2;
        webBrowser1.Visible = true;
        SplashScreenManager.CloseDefaultWaitForm();
    }

    private void LanguageChanged(object sender, string e)
    {
        // LanguageChanged may be raised off the UI thread; BeginInvoke queues UpdateLanguage on
        // the control's thread without waiting.
        if (InvokeRequired)
        {
            BeginInvoke(new System.Action(UpdateLanguage));
            return;
        }

        UpdateLanguage();
    }

    private void UpdateLanguage()
    {
        // Text and the button caption are looked up by key, so a language switch refreshes both.
        Text = LanguageService.GetString("WordPressSite.Modules.CtrlMain");
        barButtonItem1.Caption = LanguageService.GetString("CtrlMain_Refresh");
    }

    private void CtrlMain_SizeChanged(object sender, EventArgs e)
    {
        // Keeps the browser sized to the whole control whenever the control is resized.
        webBrowser1.Size = Size;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Tells the framework this module is being disposed, passing a localized message built
            // from the module and dispose event keys.
            ModuleInfoCollection.OnModuleDisposing(this,
                LanguageService.GetString(
                    $"{ModuleInfoCollection.Modules_WordPressSiteCtrlMain}.{ModuleInfoCollection.Event_ModuleDispose}"));

            LanguageService.LanguageChanged -= LanguageChanged;

            components?.Dispose();

            // Reports completed disposal only after the event handler and the designer components
            // have been released.
            ModuleInfoCollection.OnModuleDisposed(this, null);
        }

        base.Dispose(disposing);
    }
}
