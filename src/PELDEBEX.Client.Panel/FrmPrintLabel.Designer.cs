namespace PELDEBEX.Client.Panel
{
    partial class FrmPrintLabel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Language.LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrintLabel));
            this._richEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.commonBar1 = new DevExpress.XtraRichEdit.UI.CommonBar();
            this.fileSaveItem1 = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            this.printItem1 = new DevExpress.XtraRichEdit.UI.PrintItem();
            this.barSubItem_Settings = new DevExpress.XtraBars.BarSubItem();
            this.rbPrintPerson_1_3 = new DevExpress.XtraBars.BarCheckItem();
            this.rbPrintPerson_38_4 = new DevExpress.XtraBars.BarCheckItem();
            this.rbPrintPerson_6_8 = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.richEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).BeginInit();
            this.SuspendLayout();
            // 
            // _richEditControl
            // 
            this._richEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._richEditControl.Location = new System.Drawing.Point(0, 24);
            this._richEditControl.MenuManager = this.barManager1;
            this._richEditControl.Name = "_richEditControl";
            this._richEditControl.Options.Printing.PrintPreviewFormKind = DevExpress.XtraRichEdit.PrintPreviewFormKind.Bars;
            this._richEditControl.Size = new System.Drawing.Size(894, 658);
            this._richEditControl.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.commonBar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.fileSaveItem1,
            this.printItem1,
            this.barSubItem_Settings,
            this.rbPrintPerson_1_3,
            this.rbPrintPerson_38_4,
            this.rbPrintPerson_6_8});
            this.barManager1.MaxItemId = 14;
            // 
            // commonBar1
            // 
            this.commonBar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.commonBar1.Control = this._richEditControl;
            this.commonBar1.DockCol = 0;
            this.commonBar1.DockRow = 0;
            this.commonBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.commonBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.fileSaveItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.printItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barSubItem_Settings, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.commonBar1.OptionsBar.UseWholeRow = true;
            // 
            // fileSaveItem1
            // 
            this.fileSaveItem1.Caption = "Save";
            this.fileSaveItem1.Id = 6;
            this.fileSaveItem1.Name = "fileSaveItem1";
            // 
            // printItem1
            // 
            this.printItem1.Id = 8;
            this.printItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("printItem1.ImageOptions.Image")));
            this.printItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("printItem1.ImageOptions.LargeImage")));
            this.printItem1.Name = "printItem1";
            // 
            // barSubItem_Settings
            // 
            this.barSubItem_Settings.Caption = "Settings";
            this.barSubItem_Settings.Id = 9;
            this.barSubItem_Settings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.rbPrintPerson_1_3),
            new DevExpress.XtraBars.LinkPersistInfo(this.rbPrintPerson_38_4),
            new DevExpress.XtraBars.LinkPersistInfo(this.rbPrintPerson_6_8)});
            this.barSubItem_Settings.Name = "barSubItem_Settings";
            // 
            // rbPrintPerson_1_3
            // 
            this.rbPrintPerson_1_3.BindableChecked = true;
            this.rbPrintPerson_1_3.Caption = "1-3";
            this.rbPrintPerson_1_3.Checked = true;
            this.rbPrintPerson_1_3.GroupIndex = 1;
            this.rbPrintPerson_1_3.Id = 10;
            this.rbPrintPerson_1_3.Name = "rbPrintPerson_1_3";
            // 
            // rbPrintPerson_38_4
            // 
            this.rbPrintPerson_38_4.Caption = "38-4";
            this.rbPrintPerson_38_4.GroupIndex = 1;
            this.rbPrintPerson_38_4.Id = 11;
            this.rbPrintPerson_38_4.Name = "rbPrintPerson_38_4";
            // 
            // rbPrintPerson_6_8
            // 
            this.rbPrintPerson_6_8.Caption = "6-8";
            this.rbPrintPerson_6_8.GroupIndex = 1;
            this.rbPrintPerson_6_8.Id = 12;
            this.rbPrintPerson_6_8.Name = "rbPrintPerson_6_8";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(894, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 682);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(894, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 658);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(894, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 658);
            // 
            // richEditBarController1
            // 
            this.richEditBarController1.BarItems.Add(this.fileSaveItem1);
            this.richEditBarController1.BarItems.Add(this.printItem1);
            this.richEditBarController1.Control = this._richEditControl;
            // 
            // FrmPrintLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 682);
            this.Controls.Add(this._richEditControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmPrintLabel.IconOptions.Icon")));
            this.Name = "FrmPrintLabel";
            this.Text = "FrmPrintLabel";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richEditBarController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraRichEdit.RichEditControl _richEditControl;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraRichEdit.UI.CommonBar commonBar1;
        private DevExpress.XtraRichEdit.UI.FileSaveItem fileSaveItem1;
        private DevExpress.XtraRichEdit.UI.PrintItem printItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraRichEdit.UI.RichEditBarController richEditBarController1;
        private DevExpress.XtraBars.BarSubItem barSubItem_Settings;
        private DevExpress.XtraBars.BarCheckItem rbPrintPerson_1_3;
        private DevExpress.XtraBars.BarCheckItem rbPrintPerson_38_4;
        private DevExpress.XtraBars.BarCheckItem rbPrintPerson_6_8;
    }
}
