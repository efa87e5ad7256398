/*
 * Asks for a name and creates a roster from a set of entities that the caller hands in beforehand.
 * The caller must call LoadCreateRoster before the user confirms, because the save handler reads
 * the stored arguments and entity type. Saving, by the button or by Enter in the name box, runs
 * the company or contact creation on a worker task while a cancellable progress window is shown.
 * It then announces the new roster id through Actions and closes the form. Captions come from
 * LanguageService and are refreshed on each language change until the form is disposed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    public class FrmNewRoster : XtraForm
    {
        /// <summary>组成新组织结构封装</summary>
        private ComposeNewRosterArgs composeNewRosterArgs;

        /// <summary>实体类型</summary>
        private EntityType entityType;

        private System.ComponentModel.IContainer components;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LabelControl lblName;
        private TextEdit txtName;

        private IClientImpl Server => ServerProvider.Server;

        /// <summary>
        /// RefreshContent must run after InitializeComponent, because it writes to controls that
        /// exist only once the layout code has built them. RegisterEvent then subscribes to the
        /// static language event, which Dispose removes again.
        /// </summary>
        public FrmNewRoster()
        {
            InitializeComponent();

            InitializeForm();

            this.RefreshContent();

            RegisterEvent();
        }

        #region 资源化页面语言

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitializeForm()
        {
            // The window icon is a copy made from the shared roster image, so its GDI icon handle is released.
            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Roster]);
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterEvent()
        {
            btnCancel.Click += BtnCancel_Click;
            btnOK.Click += btnOK_Click;
            LanguageService.LanguageChanged += HandleLanguageChanged;
        }

        /// <summary>
        /// 保存新建组织结构
        /// </summary>
        private async void btnOK_Click(object sender, EventArgs e)
        {
            #region 取输入信息

            string fRoserName = txtName.Text;
            // A name made only of spaces trims to empty and stops here with a warning. A name that
            // passes is sent on untrimmed, so " A " reaches the server as " A ".
            if (fRoserName?.Trim() == string.Empty)
            {
                // 当前输入信息不完整。
                PELDEBEXMessageBox.Show(this, LanguageService.GetString("msg_can_input", LanguageService.GetString("uc_Roster_node_Roster")), LanguageService.GetString("global_note"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            #endregion 取输入信息

            #region 构造数据

            var tokenSource = new System.Threading.CancellationTokenSource();
            var token = tokenSource.Token;
            var progress = new FrmProgress(tokenSource, true);
            PELDEBEX.Library.FormLibrary.Common.CenterFormStartPosition(progress, PELDEBEX.Client.Global.Global.FrmMain);
            // Cancelling from the progress window closes that window through this callback. The
            // same token also goes to StartNew and to the creation call.
            token.Register(progress.InvokeClose);
            progress.Show();

            //获取id列表
            var entitysId = composeNewRosterArgs.Entities.Select(entityBase => entityBase.Id).ToList();

            Roster roster;
            // The branch follows the type stored by LoadCreateRoster. For example, a list whose
            // first entity is a company calls CreateCompanyRoster. An empty list was stored as
            // Contact, so it calls CreateContactRoster with an empty id list.
            if (entityType == EntityType.Company)
            {
                roster = await System.Threading.Tasks.Task.Factory.StartNew(() => Server.RosterDB.CreateCompanyRoster(fRoserName, entitysId, progress, token), token);
            }
            else
            {
                roster = await System.Threading.Tasks.Task.Factory.StartNew(() => Server.RosterDB.CreateContactRoster(fRoserName, entitysId, progress, token), token);
            }
            // A null roster sends no RosterCreated notification, but the dialog still closes.
            if (roster != null)
            {
                Actions.PerformAction("NewRoster", "RosterCreated", this, new IdEventArgs(roster.Id));
            }
            
            this.Close();
            #endregion 构造数据
        }

        /// <summary>
        /// 按下回车键建新组织结构
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Enter reuses the save handler, so it goes through the same validation and
                // progress flow as the button.
                btnOK_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 执行取消
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 创建组织结构
        /// </summary>
        /// <param name="args">EventArgs</param>
        public void LoadCreateRoster(ComposeNewRosterArgs args)
        {
            // 判断给定实体类型
            entityType = args.Entities.Count == 0 ? EntityType.Contact : args.Entities[0].EntityType;
            // The arguments are kept for the save handler. The entity type was taken from the
            // first entity only, so a mixed list is created according to that first entity's kind.
            composeNewRosterArgs = args;
        }

        /// <summary>
        /// 语言切换
        /// </summary>
        /// <param name="sender">触发对象</param>
        /// <param name="e">结点信息</param>
        private void HandleLanguageChanged(object sender, String e)
        {
            // LanguageChanged may be raised off the UI thread. BeginInvoke queues the refresh on
            // the form's thread without waiting for it to finish.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Action(this.RefreshContent));
                return;
            }
            this.RefreshContent();
        }

        /// <summary>
        /// 根据语言文件刷新界面
        /// </summary>
        private void RefreshContent()
        {
            //保存
            btnOK.Text = LanguageService.GetString("lbl_save");

            //Cancel
            btnCancel.Text = LanguageService.GetString("lbl_exit");

            //名称
            lblName.Text = LanguageService.GetString("lbl_name");

            //新建组织结构
            this.Text = LanguageService.GetString("title_create_roster", LanguageService.GetString("uc_Roster_node_Roster"));
        }

        /// <summary>
        /// 关闭窗体时解除语言切换绑定
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Without this line, the static event would keep a reference to this form after it
                // is closed and would keep calling its handler.
                LanguageService.LanguageChanged -= HandleLanguageChanged;

                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion 资源化页面语言

        private void InitializeComponent()
        {
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.lblName = new LabelControl();
            this.txtName = new TextEdit();
            ((System.ComponentModel.ISupportInitialize)this.txtName.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(158, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(239, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            // 
            // lblName
            // 
            this.lblName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblName.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblName.Location = new Point(-21, 28);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(91, 13);
            this.lblName.TabIndex = 5;
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtName.Location = new Point(76, 25);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(237, 20);
            this.txtName.TabIndex = 4;
            this.txtName.KeyDown += new KeyEventHandler(this.txtName_KeyDown);
            // 
            // FrmNewRoster
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(326, 99);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmNewRoster";
            ((System.ComponentModel.ISupportInitialize)this.txtName.Properties).EndInit();
            this.ResumeLayout(false);
        }
    }
}
