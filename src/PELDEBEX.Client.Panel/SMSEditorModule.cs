/*
 * Registers four SMS actions and builds the forms behind them: showing a stored message, composing
 * a message, and composing a bulk message either from chosen entities or from categories. Handlers
 * check permissions through PermissionDB, build view models from server data, bind them to forms
 * and turn most exceptions into warning boxes. Bulk sending runs in two stages: a modal FrmBulkSMS
 * collects the recipients, their numbers and the tags, then its view model feeds a modeless
 * new-SMS form with a linked tag window. The category path asks for member or company, expands the
 * categories into entities and hands them to the bulk handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.DefaultActions;
using PELDEBEX.Client.Framework.Forms;
using PELDEBEX.Client.Global;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.ComponentModel;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.SMS;
using PELDEBEX.Client.Framework.SubmitData.Message;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Utils;
using PELDEBEX.Client;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using Constants = PELDEBEX.Client.Framework.SMS.Constants;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// 短信模块
    /// </summary>
    [Module("SMS.Modules.Editor")]
    public class SMSEditorModule : BaseClass
    {
        /// <summary>
        /// Used only by the second catch in NewBulkSMS; the other handlers show their errors
        /// without logging them.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Supplies the TopMost flag that is copied into each form view model built here.
        /// </summary>
        private ItemListConfig ItemListConfig
        {
            get
            {
                return ItemList.SMS;
            }
        }
        /// <summary>
        /// Created once in the constructor and reused, so every ShowSms call goes through the same
        /// ShowSMS instance.
        /// </summary>
        readonly ShowSMS showSmsForm;

        public override void Initialize()
        {
            base.Initialize();
            RegisterHandlers();
        }

        /// <summary>
        /// Maps each action constant to its handler. NewBulkSMSFromCategory opens no editor itself
        /// but ends by calling NewBulkSMS.
        /// </summary>
        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            //编辑短信窗口
            base.AddSupportedAction(Constants.NewSMS, new ActionModuleHandler(NewSMS), true);
            base.AddSupportedAction(Constants.NewBulkSMS, new ActionModuleHandler(NewBulkSMS), true);

            base.AddSupportedAction(Constants.NewBulkSMSFromCategory, new ActionModuleHandler(NewBulkSMSFromCategory), true);

            //显示短信
            base.AddSupportedAction(Constants.ShowSMS, new ActionModuleHandler(ShowSms), true);
        }

        
        public SMSEditorModule()
        {
            showSmsForm = new ShowSMS();

        }

        #region 显示短信息

        /// <summary>
        /// Does nothing visible when the args are not IdEventArgs or when the id finds no message.
        /// It first checks whether the login user may read SMS items at all, and every path returns
        /// EventArgs.Empty.
        /// </summary>
        private System.EventArgs ShowSms(string id, object sender, System.EventArgs e)
        {
            var smsMainEventArgs = e as IdEventArgs;
            if (smsMainEventArgs == null)
            {
                return System.EventArgs.Empty;
            }

            //检查权限
            if (!PermissionDB.IsAuthorized(new OwnerItem(ItemType.SMS, Global.Global.LoginUserId), AccessRight.Read))
            {
                var message = LanguageService.GetString(Constants.NoPermissionViewSMS);
                var caption = LanguageService.ProductName;
                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return System.EventArgs.Empty;
            }
            try
            {
                // Only the first page of 100 details is fetched, so a message with more detail
                // rows shows just those 100.
                int pageIndex = 1;
                int pageSize = 100;

                SMSMain sms=ServerProvider.Server.SMSMainDB.Get((smsMainEventArgs).Id);
                if (sms != null)
                {
                    // This second check is against the message's owner: the earlier one asked
                    // whether the user may read SMS at all, this one whether they may read this
                    // owner's messages.
                    if (!PermissionDB.IsAuthorized(
                        new OwnerItem(ItemType.SMS, sms.OwnerId),
                      AccessRight.Read))
                    {
                        var message = LanguageService.GetString(Constants.NoPermissionViewSMS);
                        var caption = LanguageService.ProductName;
                        PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return System.EventArgs.Empty;
                    }
                    //加载短信
                    ListResponse<SMSDetail> detail = ServerProvider
                        .Server
                        .SMSDetailDB.LoadAll(sms.Id, pageIndex, pageSize);

                    SMSMainViewModel model = new SMSMainViewModel(sms, detail.Data);
                    // Marks the freshly loaded message as unedited before it is shown.
                    model.IsChanged = false;
                    model.TopMost = ItemListConfig.TopMost;
                    showSmsForm.Show(model);
                }
                return System.EventArgs.Empty;
            }
            catch (System.Exception ex)
            {
                var caption= LanguageService.GetString(Constants.OperationFailure); 
                PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return System.EventArgs.Empty;
            }
        }
         
        #endregion
   

        #region 发短信
         
        /// <summary>
        /// Needs the Create right on the user's own SMS items. Anything thrown while the view model
        /// is built, for instance when the user has no sender number, lands in the catch and is
        /// shown as a warning. The editor opens modeless, so this returns at once.
        /// </summary>
        private System.EventArgs NewSMS(string id, object sender, System.EventArgs e)
        {
            //检查权限
            if (!PermissionDB.IsAuthorized(new OwnerItem(ItemType.SMS, Global.Global.LoginUserId), AccessRight.Create))
            {
                string message = LanguageService.GetString(Constants.NoPermissionViewSMS);
                var caption = LanguageService.ProductName;
                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return System.EventArgs.Empty;
            }
            
            //新建短信
            try
            {  
                    FrmNewSMSViewModel viewModel = CreateFrmNewSMSEditorViewModel(e as NewSMSEventArgs);
                    // The form is constructed with the Source chosen in
                    // SetCtrlSmsToFromXXXViewModel and then bound to the whole view model.
                    var editor = new FrmNewSMS(viewModel.Source);
                    editor.Bind(viewModel);
                    Common.CenterFormStartPosition(editor, Global.Global.FrmMain);
                    editor.Show();
                  
                return System.EventArgs.Empty;
            }
            catch (Exception ex)
            {
                var caption = LanguageService.GetString(Constants.OperationFailure); 
                PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return System.EventArgs.Empty;
            }
        }

        #endregion

        #region 发送批量短信
         
        private System.EventArgs NewBulkSMS(string id, object sender, System.EventArgs e)
        {
            //检查权限
            if (!PermissionDB.IsAuthorized(new OwnerItem(ItemType.SMS, Global.Global.LoginUserId), AccessRight.Create))
            {
                string message = LanguageService.GetString(Constants.NoPermissionViewSMS);
                string caption = LanguageService.ProductName;
                PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return System.EventArgs.Empty;
            }

            // Any args other than NewBulkSMSEventArgs end here with a warning whose text and
            // caption are both the failure message.
            NewBulkSMSEventArgs? newBulkSMSEventArgs = e as NewBulkSMSEventArgs;
            if (newBulkSMSEventArgs == null)
            {
                var caption = LanguageService.GetString(Constants.OperationFailure);
                PELDEBEXMessageBox.Show(caption, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return System.EventArgs.Empty;
            }
            else
            {
                FrmBulkSMSViewModel viewModel;
                try
                {
                    viewModel = CreateFrmBulkSMSViewModel(newBulkSMSEventArgs!);
                    // The dialog is disposed when this try block ends, but viewModel outlives it
                    // and carries the user's choices into the second stage. Any dialog result
                    // other than OK stops the flow.
                    using var editor = new FrmBulkSMS();
                    editor.Bind(viewModel);
                    Common.CenterFormStartPosition(editor, Global.Global.FrmMain);
                    if (editor.ShowDialog() != DialogResult.OK)
                    {
                        return System.EventArgs.Empty;
                    }
                }
                catch (Exception ex)
                {
                    var caption = LanguageService.GetString(Constants.OperationFailure); 
                    PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return System.EventArgs.Empty;
                }


                try
                {
                    // Only the tags left selected in the dialog go to the tag window; when none
                    // are selected, no tag window opens.
                    IList<BulkSMSTagInfo> bulkSMSTagInfos = viewModel.CtrlBulkSMSTagConfigViewModel.CtrlSMSTagViewModel.TagInfos;
                    bulkSMSTagInfos = bulkSMSTagInfos.Where(m => m.IsSelected).ToList();

                    // The same event args are passed on: their EventSource picks the recipient
                    // panel, and the bulk view model supplies the recipients and value data.
                    FrmNewSMSViewModel frmNewSMSViewModel1 = CreateNewSMSViewModel(e as NewSMSEventArgs, viewModel);
                    var frmNewSMS = new FrmNewSMS(frmNewSMSViewModel1.Source);
                    frmNewSMS.Bind(frmNewSMSViewModel1);
                    Common.CenterFormStartPosition(frmNewSMS, Global.Global.FrmMain);

                    if (bulkSMSTagInfos.Count > 0)
                    {
                        var frmBulkSMSTagViewModel = CreateFrmBulkSMSTagViewModel(bulkSMSTagInfos);
                        var frmBulkSMSTag = new FrmBulkSMSTag();
                        frmBulkSMSTag.Bind(frmBulkSMSTagViewModel);
                        // Closing the editor also closes the tag window, so the tag window never
                        // outlives the message it serves.
                        frmNewSMS.Closed += (o, args) => frmBulkSMSTag.Close();
                        frmBulkSMSTag.Show();
                    }

                    frmNewSMS.Show();
                    return System.EventArgs.Empty;
                }
                catch (Exception ex)
                {
                    // Errors from this second stage are logged as well as shown, while those from
                    // the dialog stage are only shown.
                    logger.LogError(ex, "NewBulkSMS ");
                    var caption = LanguageService.GetString(Constants.OperationFailure); 
                    PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return System.EventArgs.Empty;
                }
            }

        }

        /// <summary>
        /// Unlike the other handlers, this returns null when the user cancels the type choice, when
        /// neither type is picked, or when the expansion yields no entity. The create-permission
        /// check happens only inside NewBulkSMS, after the type dialog and the server expansion.
        /// </summary>
        private System.EventArgs NewBulkSMSFromCategory(string id, object sender, System.EventArgs e)
        {

            NewBulkSMSFromCategoryEventArgs? newBulkSMSFromCategoryEventArgs = e as NewBulkSMSFromCategoryEventArgs;
            if (newBulkSMSFromCategoryEventArgs == null)
            {
                var caption = LanguageService.GetString(Constants.OperationFailure);
                PELDEBEXMessageBox.Show(caption, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return System.EventArgs.Empty;
            }

            EntityType? entityType = null;
            {
                using (var frmType = new FrmBulkType())
                {
                    if (frmType.ShowDialog() == DialogResult.Cancel)
                    {
                        return null;
                    }

                    var bulkSMSType = frmType.BulkSMSType;

                    // Member maps to Contact and Company to Group. The chosen type both filters
                    // the expanded entities and selects the tag set later built in
                    // CreateCtrlSMSTagViewModel.
                    if (bulkSMSType == BulkSMSType.Member)
                    {
                        entityType = EntityType.Contact;
                    }
                    else if (bulkSMSType == BulkSMSType.Company)
                    {
                        entityType = EntityType.Group;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            // entityType has a value here, because every branch that leaves it null has already
            // returned.
            var entityItems = ProcessEntityItems(newBulkSMSFromCategoryEventArgs.EntityItems, entityType!.Value);

            if (entityItems.Count == 0)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(Constants.NoOtherOptionsAvailable),
                    LanguageService.GetString(Constants.OperationFailure),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;            
            }
            else
            {
                // Wrapping the entities in NewBulkSMSEventArgs lets NewBulkSMS treat them as if
                // the bulk action had been invoked directly, and its result is returned.
                NewBulkSMSEventArgs args = new NewBulkSMSEventArgs(entityItems);
                return NewBulkSMS(id, sender, args);
            }
        }

        /// <summary>
        /// Asks the server for the entities behind each input item and keeps those of the requested
        /// type. The set drops repeats reached through several items, as judged by the items' own
        /// equality: categories giving {x, y} and {y, z} yield x, y and z. The returned order
        /// follows the set's enumeration, not the input order.
        /// </summary>
        private IList<IEntityItem> ProcessEntityItems(IList<IEntityItem>entityItems, 
            EntityType entityType)
        {
            ISet<IEntityItem> bulkEntities = new HashSet<IEntityItem>();

            for (int i =0;i< entityItems.Count;i++)
            { 
                IList<IEntityItem> currentEntities = CommonDB.GetBulkEntityItems(entityItems[i], entityType);
                foreach (var item in currentEntities)
                {
                    if (item.EntityType == entityType &&
                        !bulkEntities.Contains(item))
                    {
                        bulkEntities.Add(item);
                    }
                }
            }

            return bulkEntities.ToList();
        }

             
        private FrmBulkSMSTagViewModel CreateFrmBulkSMSTagViewModel(IList<BulkSMSTagInfo> bulkSMSTagInfos)
        {
            return new FrmBulkSMSTagViewModel(bulkSMSTagInfos);
        }

        #region Helper Methods

        /// <summary>
        /// Builds the tag set from the args' EntityType and the recipient entries from their
        /// EntityItems, then wraps both for the bulk dialog.
        /// </summary>
        private FrmBulkSMSViewModel CreateFrmBulkSMSViewModel(NewBulkSMSEventArgs newBulkSMSEventArgs)
        {
            return new FrmBulkSMSViewModel(
                CreateCtrlBulkSMSTagConfigViewModel(newBulkSMSEventArgs));
        }

        private CtrlBulkSMSTagConfigViewModel CreateCtrlBulkSMSTagConfigViewModel(
            NewBulkSMSEventArgs newBulkSMSEventArgs)
        {
            CtrlSMSTagViewModel ctrlSMSTagViewModel
              = CreateCtrlSMSTagViewModel(newBulkSMSEventArgs.EntityType);

            IList<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo> entityPhoneInfos
               = CreateEntityPhoneInfos(newBulkSMSEventArgs.EntityItems);

            return new CtrlBulkSMSTagConfigViewModel(
                ctrlSMSTagViewModel, entityPhoneInfos);
        }

        /// <summary>
        /// Adds one entry per entity that has a usable number and skips the rest, so the list can
        /// be shorter than the input. An entity is kept only if a number is chosen and a country
        /// code is known for it. The chosen number is stored in E.164 form.
        /// </summary>
        private IList<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo> CreateEntityPhoneInfos(
                IList<IEntityItem>entityItems)
        {
            IList<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo> entityPhoneInfos
                = new List<CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo>();

            string optionCode = Global.Global.CurrentCountryCode;

            foreach (IEntityItem item in entityItems)
            {
                var entityPhoneInfo = new CtrlBulkSMSTagConfigViewModel.EntityPhoneInfo();
                entityPhoneInfo.EntityItem = item;
                entityPhoneInfo.SelectedPhone = "";

                IList<PhoneNumber> phoneNumbers = ServerProvider.Instance.Server.PhoneNumberDB.ReadAll(
                    new Entity(item.EntityType, item.Id));

                ServerCluster.Property.PhoneNumber? defaultPhoneNumber = null;
                // Takes the first SMS-capable number, but an SMS-capable default replaces it and
                // stops the search. Example: for [A default without SMS, B with SMS, C default
                // with SMS], B is taken first, then C replaces it and the loop breaks, so C is
                // used.
                foreach (var PhoneNumber in phoneNumbers)
                {
                    if (!PhoneNumber.IsSupportSMS)
                    {
                        continue;
                    }
                    if (defaultPhoneNumber == null)
                    {
                        defaultPhoneNumber = PhoneNumber;
                    }
                    if (PhoneNumber.IsDefault)
                    {
                        defaultPhoneNumber = PhoneNumber;
                        break;
                    }
                }

                // When no number supports SMS, the AllowSendSMSToAllPhoneNumbers setting falls
                // back to the default number even though it lacks SMS support. For [A default
                // without SMS], A is then used.
                if(defaultPhoneNumber==null && Global.Global.AllowSendSMSToAllPhoneNumbers)
                {
                    defaultPhoneNumber=phoneNumbers.FirstOrDefault(m=>m.IsDefault);
                }
                if (defaultPhoneNumber == null)
                {
                    continue;
                }

                // Uses the number's own country code, or else the current country code. When both
                // are blank the entity is dropped, because the E.164 form needs a country code.
                string? areaCode = defaultPhoneNumber.CountryCode;
                if (string.IsNullOrWhiteSpace(areaCode))
                {
                    areaCode = optionCode;
                }

                if (string.IsNullOrWhiteSpace(areaCode))
                {
                    continue;
                }

                var defaultPhoneValue = PhoneNumberUtil.ToE164Format(areaCode, defaultPhoneNumber.AreaCode,
                    defaultPhoneNumber.LocalNumber);
                entityPhoneInfo.SelectedPhone = defaultPhoneValue;

                entityPhoneInfos.Add(entityPhoneInfo);

            }

            return entityPhoneInfos;
        }

        /// <summary>
        /// Contact gets two preselected tags, member name and mobile, and Group gets one, group
        /// name. Any other type throws, and NewBulkSMS catches that before the dialog opens.
        /// </summary>
        private CtrlSMSTagViewModel CreateCtrlSMSTagViewModel(EntityType entityType)
        {
            IList<BulkSMSTagInfo> bulkSMSTagInfos;
            if (entityType == EntityType.Contact)
            {
                bulkSMSTagInfos
                    = new List<BulkSMSTagInfo>
                    {
                        new BulkSMSTagInfo()
                        {
                            TagName = LanguageService.GetString(Constants.SmsTagMemberName),
                            TagValue = BulkSMSTag.MemberName,
                            IsSelected = true
                        },
                        new BulkSMSTagInfo()
                        {
                            TagName = LanguageService.GetString(Constants.SmsTagMemberMobile),
                            TagValue = BulkSMSTag.MemberMobile,
                            IsSelected = true
                        }
                    };
            }
            else if(entityType == EntityType.Group)
            {
                bulkSMSTagInfos
                    = new List<BulkSMSTagInfo>()
                    { 
                        new BulkSMSTagInfo()
                        {
                            TagName = LanguageService.GetString(Constants.SmsTagGroupName),
                            TagValue = BulkSMSTag.GroupName,
                            IsSelected = true
                        }
                    };
            }
            else
            {
                throw new System.ApplicationException(string.Format(Constants.UnamedErrorMessage, entityType));
            }

            return new CtrlSMSTagViewModel(bulkSMSTagInfos);
        }

        #endregion

        /// <summary>
        /// Used by NewSMS. It passes no bulk view model, so it serves the empty and entity-item
        /// sources, whose branches never read that argument.
        /// </summary>
        private FrmNewSMSViewModel CreateFrmNewSMSEditorViewModel(NewSMSEventArgs? e)
        {
            FrmNewSMSViewModel model = new FrmNewSMSViewModel();


            model.IsChanged = true;
            model.TopMost = ItemListConfig.TopMost;

            SetCtrlSmsFromViewModel(model);
            SetCtrlSmsToFromXXXViewModel(model, e, null);
            model.CtrlSMSTemplateViewModel = new CtrlSMSTemplateViewModel(SMSGlobal.MessageTemplates);

            return model;
        }

        /// <summary>
        /// Builds the same model as CreateFrmNewSMSEditorViewModel, but also takes the bulk
        /// dialog's view model, which the FromBulkSMS branch reads.
        /// </summary>
        public FrmNewSMSViewModel CreateNewSMSViewModel(
            NewSMSEventArgs? newSMSEventArgs, FrmBulkSMSViewModel? frmBulkSMSViewModel)
        {
            FrmNewSMSViewModel viewModel = new FrmNewSMSViewModel();

            viewModel.IsChanged = true;
            viewModel.TopMost = ItemListConfig.TopMost;

            SetCtrlSmsFromViewModel(viewModel);
            SetCtrlSmsToFromXXXViewModel(viewModel, newSMSEventArgs, frmBulkSMSViewModel);
            viewModel.CtrlSMSTemplateViewModel = new CtrlSMSTemplateViewModel(SMSGlobal.MessageTemplates);

            return viewModel;
        }

        /// <summary>
        /// Throws when the login user has no sender number, which aborts the form build; the
        /// caller's catch shows the message.
        /// </summary>
        private void SetCtrlSmsFromViewModel(FrmNewSMSViewModel frmNewSMSViewModel)
        {
            IList<UserSMSNumber> userSMSNumbers = ServerProvider.Server.UserSMSNumberDB.Read(Global.Global.LoginUserId);

            if (userSMSNumbers == null || userSMSNumbers.Count == 0)
            {
                throw new System.ApplicationException(LanguageService.GetString(Constants.WithoutAnySMSNumberToSend));
            }

            frmNewSMSViewModel.CtrlSMSFromViewModel = new CtrlSMSFromViewModel(userSMSNumbers);

        }

        /// <summary>
        /// Dispatches on args.EventSource and casts args to the matching subtype. Each branch sets
        /// both the recipient panel and the model's Source, which the form constructor reads. An
        /// unknown source throws.
        /// </summary>
        private void SetCtrlSmsToFromXXXViewModel(FrmNewSMSViewModel frmNewSMSViewModel, NewSMSEventArgs? args,
            FrmBulkSMSViewModel? frmBulkSMSViewModel)
        {
            switch (args.EventSource)
            {
                case NewSMSEventSource.FromEmpty:
                    SetCtrlSmsToFromEmptyViewModel(frmNewSMSViewModel, args as NewSMSFromEmptyEventArgs);
                    break;
                case NewSMSEventSource.FromEntityItem:
                    SetCtrlSmsToFromEntityItemViewModel(frmNewSMSViewModel, args as NewSMSFromEntityItemEventArgs);
                    break;
                case NewSMSEventSource.FromBulkSMS:
                    SetCtrlSmsToFromBulkSMSViewModel(
                        frmNewSMSViewModel, args as NewBulkSMSEventArgs, frmBulkSMSViewModel);
                    break;
                default:
                    throw new System.ApplicationException(string.Format(Constants.UnamedErrorMessage, args.EventSource));
            }

        }

        private void SetCtrlSmsToFromEmptyViewModel(FrmNewSMSViewModel frmNewSMSViewModel,
            NewSMSFromEmptyEventArgs? args)
        {
            frmNewSMSViewModel.Source = args.EventSource;
            frmNewSMSViewModel.CtrlSMSToFromEmptyViewModel = new CtrlSMSToFromEmptyViewModel();
        }

        private void SetCtrlSmsToFromEntityItemViewModel(FrmNewSMSViewModel frmNewSMSViewModel,
            NewSMSFromEntityItemEventArgs? args)
        {
            frmNewSMSViewModel.Source = args.EventSource;

            frmNewSMSViewModel.CtrlSMSToFromEntityItemViewModel
               = new CtrlSMSToFromEntityItemViewModel(args);
        }

        /// <summary>
        /// Recipients are the same EntityPhoneInfos list the bulk dialog worked on, paired with the
        /// DataList of its CtrlBulkSMSValueConfigViewModel.
        /// </summary>
        private void SetCtrlSmsToFromBulkSMSViewModel(FrmNewSMSViewModel frmNewSMSViewModel,
            NewBulkSMSEventArgs? args, FrmBulkSMSViewModel frmBulkSMSViewModel)
        {
            frmNewSMSViewModel.Source = args.EventSource;

            frmNewSMSViewModel.CtrlSMSToFromBulkSMSViewModel
               = new CtrlSMSToFromBulkSMSViewModel(
                   frmBulkSMSViewModel.CtrlBulkSMSTagConfigViewModel.EntityPhoneInfos,
                   frmBulkSMSViewModel.CtrlBulkSMSValueConfigViewModel.DataList);
        }
        #endregion

    }
  
}
