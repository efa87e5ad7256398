/*
 * Shows one waybill as a read-only rich-text preview and lets the user print it, save it as a PDF
 * or attach it as a PDF to a new e-mail. OnLoaded builds the preview from an outer HTML template,
 * taken from configuration or from resources, by inserting section fragments for pickup, delivery,
 * an optional third party, parcel details, instructions, totals and tracking. Each fragment is
 * made by replacing bracketed placeholders with localized labels and with waybill values, most of
 * them HTML-encoded. The label strings are private fields that OnLanguageChanged refreshes and
 * OnLoaded reads. The three toolbar buttons share one click handler that dispatches by item, and
 * every action exports the rendered preview control rather than the entity.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Office;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel.Properties;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
#pragma warning disable PELDEBEX101
#pragma warning disable PELDEBEX0001

#endregion

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// Registered as a module that may be opened several times at once, so each open preview keeps
    /// its own entity, label strings and controls.
    /// </summary>
    [Framework.Attributes.Module("Waybill.Modules.Previewer", AllowMultipleInstances = true)]
    public sealed class CtrlWaybillPreview : CtrlWaybillPreviewerBase
    {
        #region Class Member Declarations

        /// <summary>
        /// One logger for the declaring type, shared by all instances; only the export failures in
        /// save-as and e-mail write to it.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Localized caption strings for the HTML templates, set by OnLanguageChanged from the
        /// field-config singletons and read by OnLoaded. The same company, contact, city, postal
        /// code, phone and price-code labels are reused in all three party sections. Until they are
        /// set they are null, and String.Replace with a null value removes the placeholder instead
        /// of failing.
        /// </summary>
        private String _waybillNumber, _pickupAt, _deliverTo, _thirdParty, _parcelDetails,_specialInstructions, _waybillCompany, _waybillContact, _waybillAddress, _waybillCity, _waybillPostalCode, _waybillPhone, _waybillPriceCode, _waybillAddressSuite,_serviceType, _packageType, _numberOfPieces, _totalWeight, _callTime, _availableDate, _availableTime, _deliveryAvailable, _deliveryTime,_created, _discount, _taxes, _weightCharges, _surchargeRate,_subTotal, _tax, _total;
        /// <summary>
        /// Waybill data access, taken once in the constructor and handed to the base class through
        /// the EntityDB property.
        /// </summary>
        private readonly IEntityDB<Waybill, WaybillListView> _waybillDB;
        #endregion

        #region Construction

        public CtrlWaybillPreview()
            : base()
        {
            // InitializeComponent must run first, because the handler hookup and SetupControls
            // both use the designer-created bar items.
            InitializeComponent();
            _waybillDB = ServerProvider.Server.WaybillDB;
            AttachToolbarEventHandler();
            SetupControls();
        }

        private void SetupControls()
        {
            // Layout stays suspended while icons and captions change, so the control is laid out
            // once at ResumeLayout and PerformLayout.
            SuspendLayout();

            // The buttons pick their pictures by index, so the bar manager must get the shared
            // image list before the indexes mean anything.
            _barManager.Images = ControlIconList.ImageList;
            _printWaybillItem.ImageIndex = ControlIconList.Print;
            _emailWaybillItem.ImageIndex = ControlIconList.Email;
            _saveasWaybillItem.ImageIndex = ControlIconList.Save;

            // Runs after the icons are assigned and before layout resumes, so any caption changes
            // are folded into the single relayout.
            ChangeUILanguage();
            ResumeLayout();
            PerformLayout();
        }

        private void AttachToolbarEventHandler()
        {
            // All three buttons go to the same handler, which tells them apart by the clicked
            // item.
            _printWaybillItem.ItemClick += ItemClick;
            _emailWaybillItem.ItemClick += ItemClick;
            _saveasWaybillItem.ItemClick += ItemClick;
        }

        /// <summary>
        /// Shows the wait cursor for the whole action and restores the saved cursor in finally, so
        /// an exception in an action does not leave the wait cursor on.
        /// </summary>
        private void ItemClick(object sender, ItemClickEventArgs e)
        {
            var currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Compares item references; a click from any other item does nothing except the
                // cursor swap.
                if (e.Item == _printWaybillItem)
                {
                    OnPrintWaybillClick();
                }
                else if (e.Item == _emailWaybillItem)
                {
                    OnEmailWaybillClick();
                }
                else if (e.Item == _saveasWaybillItem)
                {
                    OnSaveasWaybillClick();
                }
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Exports the current preview to a PDF file the user picks; without a waybill it returns
        /// at once, matching the disabled buttons set in OnLoaded.
        /// </summary>
        private void OnSaveasWaybillClick()
        {
            if (Entity == null)
            {
                return;
            }

            const string previewName = "Waybill";
            // Suggests a name built from the waybill number, for example Waybill_12345.pdf for
            // number 12345; the dialog's filter and default extension keep it a PDF.
            _saveFileDialog.FileName = String.Format("{0}_{1}.pdf", previewName, Entity.WaybillNumber);

            // A cancelled dialog writes nothing.
            if (_saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Export errors are logged and shown to the user.
                try
                {
                    // The rendered preview control is exported, not the entity, so the file holds
                    // exactly what is on screen.
                    _waybillPreview.ExportToPdf(_saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Error email waybill.");
                    // The exception text goes to the user with an error icon, after the full
                    // exception is logged.
                    PELDEBEXMessageBox.Show(ex.Message, LanguageService.GetString(LanguageConstants.Information), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Exports the preview to a temp PDF and opens a background compose window with that file
        /// attached and the related entity's address as recipient. Each check that fails stops
        /// before anything is written.
        /// </summary>
        private void OnEmailWaybillClick()
        {
            if (Entity == null)
            {
                return;
            }

            // The e-mail goes to the first entity that the waybill is linked to, a contact before a company.
            var entity = EntityDB.LoadAllRelatedEntities(Entity.Id).FirstOrDefault() ?? new ServerCluster.Object.Entity();
            // An empty Id means the related-entity query returned nothing and the blank entity
            // from ?? was used. The user is warned and no file is exported.
            if (entity.Id == Guid.Empty)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString("MessageWaybillEntityMissing"), LanguageService.GetString(LanguageConstants.Information), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Turns the related entity into an item with name, type and e-mail. A null result
            // stops with a warning before the export.
            var entityItem = CommonDB.GetEntityItem(entity);
            if (entityItem == null)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstants.MessageInvalidItemObjectPrintWithoutItemInfo), LanguageService.GetString(LanguageConstants.Information), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            const string WaybillName = "Waybill";
            // The temp folder is created if needed so ExportToPdf has a directory to write into.
            var TempPath = Disk.GetTempFolder(Global.Global.TempPath);
            Disk.SafeCreateDirectory(TempPath);
            // Uses the same name pattern as save-as, for example Waybill_12345.pdf inside the temp
            // folder, so repeated e-mails of one waybill use the same path.
            String pdfPath = Path.Combine(TempPath, String.Format("{0}_{1}.pdf", WaybillName, Entity.WaybillNumber));

            try
            {
                // On failure the error is only logged and no e-mail is composed; the user sees no
                // message here, unlike in save-as.
                _waybillPreview.ExportToPdf(pdfPath);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error email waybill.");
                return;
            }

            // May stay empty; the compose action below runs with or without a recipient.
            IList<EmailRecipient> recipients = new List<EmailRecipient>();

            // When IfOwnEntity is false for the item, the address comes from the item built for
            // the item's own Entity instead. A null from that lookup leaves emailAddress null.
            string emailAddress = entityItem.EmailAddress;
            if (!EntityRelationDB.IfOwnEntity(entityItem.EntityType, entityItem.Id))
                emailAddress = CommonDB.GetEntityItem(entityItem.Entity)?.EmailAddress;

            // Only a non-empty address becomes a recipient, and it keeps the first item's Name
            // even when the address came from its Entity.
            if (!String.IsNullOrEmpty(emailAddress))
            {
                var recipient = new EmailRecipient
                {
                    Name = entityItem.Name,
                    Address = emailAddress
                };

                recipients.Add(recipient);
            }

            // The localized subject string is formatted with the waybill number as its only
            // argument.
            var subject = string.Format(LanguageService.GetString(LanguageConstants.LabelWaybillNumberHasBeenStatusAt), Entity.WaybillNumber);

            // Hands recipients, subject and the temp PDF path to the e-mail component's background
            // compose action on the main form; the temp file is not deleted here.
            Framework.Actions.PerformAction(FMConstants.ActionComposeNewEmailInBackground, FMConstants.ComponentEmail, Global.Global.FrmMain, new ComposeNewEmailEventArgs(recipients, subject, new[] { pdfPath }));
        }

        /// <summary>
        /// Opens a ribbon print preview of the rendered waybill built by a new printing system on
        /// each click; without a waybill it does nothing.
        /// </summary>
        private void OnPrintWaybillClick()
        {
            if (Entity == null)
            {
                return;
            }

            PrintingSystem printingSystem = new PrintingSystem();
            // When the printing system raises EndPrint, the handler runs the Gallery command on
            // the sender.
            printingSystem.EndPrint += delegate (object sender, EventArgs args)
            {
                ((PrintingSystem)sender).ExecCommand(PrintingSystemCommand.Gallery);
            };

            // These four commands are hidden in the preview ribbon. The Gallery command is still
            // run from code by the EndPrint handler above.
            printingSystem.SetCommandVisibility(PrintingSystemCommand.Gallery, CommandVisibility.None);
            printingSystem.SetCommandVisibility(PrintingSystemCommand.StopPageBuilding, CommandVisibility.None);
            printingSystem.SetCommandVisibility(PrintingSystemCommand.ClosePreview, CommandVisibility.None);
            printingSystem.SetCommandVisibility(PrintingSystemCommand.Print, CommandVisibility.None);

            // The link prints the RichEditControl itself, so the preview shows the same document
            // that is on screen.
            PrintableComponentLink link = new PrintableComponentLink(printingSystem)
            {
                Component = _waybillPreview
            };
            // The pages must be built before ShowRibbonPreview, or the preview would have nothing
            // to show.
            link.CreateDocument();

            // The preview window uses the rich-edit control's look and feel.
            link.ShowRibbonPreview(_waybillPreview.LookAndFeel);
        }

        #endregion

        #region Class Property Declarations

        /// <summary>
        /// Base-class hook backed by the DB from the constructor; OnEmailWaybillClick also uses it
        /// to load the waybill's related entities.
        /// </summary>
        protected override IEntityDB<Waybill, WaybillListView> EntityDB => _waybillDB;

        protected override string EntityName => ItemName.Waybill;

        protected override string EntityNamePlural => ItemName.WaybillPlural;
        #endregion

        #region Event Handling

        #endregion

        #region Methods

        /// <summary>
        /// The preview never creates a waybill of its own; null is returned to the base class.
        /// </summary>
        protected override Waybill CreateEntity()
        {
            return null;
        }

        /// <summary>
        /// Renders the current waybill into the preview control, or clears it and disables the
        /// buttons when there is no waybill. The base runs first, and every section fragment is
        /// built and placed into the outer template before the finished HTML is assigned once at
        /// the end.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // With no waybill the preview is emptied and all three buttons are disabled, so no
            // action can run against a null entity.
            if (Entity == null)
            {
                _waybillPreview.Text = "";
                _printWaybillItem.Enabled = _emailWaybillItem.Enabled = _saveasWaybillItem.Enabled = false;

                return;
            }
            else
            {
                _printWaybillItem.Enabled = _emailWaybillItem.Enabled = _saveasWaybillItem.Enabled = true;
            }

            String previewItemHtml;

            // A blank or whitespace-only configured template falls back to the built-in resource
            // template.
            if (string.IsNullOrWhiteSpace(WaybillGlobal.WaybillPreviewString))
            {
                previewItemHtml = Resources.Template;
            }
            else
            {
                previewItemHtml = WaybillGlobal.WaybillPreviewString;
            }

            // Sections are placed by StringBuilder.Replace, which replaces every occurrence of a
            // placeholder, and a missing placeholder leaves the text unchanged.
            var previewItemBuilder = new System.Text.StringBuilder(previewItemHtml);

            // Encoding keeps names and addresses with characters such as < or & from breaking the
            // markup. A null value stays null and later removes its placeholder.
            var waybillCompany = System.Net.WebUtility.HtmlEncode(Entity?.PickupAtCompanyName);
            var waybillContact = System.Net.WebUtility.HtmlEncode(Entity?.PickupAtContactName);
            var waybillAddress = System.Net.WebUtility.HtmlEncode(Entity?.PickupAtAddress?.Street1);
            var waybillCity = System.Net.WebUtility.HtmlEncode(Entity?.PickupAtAddress?.City);
            var waybillPostalCode = System.Net.WebUtility.HtmlEncode(Entity?.PickupAtAddress?.Zip);
            var waybillPhone = System.Net.WebUtility.HtmlEncode(Entity?.PickupAtPhoneNumber);
            // The price code is not HTML-encoded; it is the ToString of the entity value.
            var waybillPriceCode = Entity?.PriceCodePickUp.ToString();

            var waybillCompanyDeliverTo = System.Net.WebUtility.HtmlEncode(Entity?.DeliverToCompanyName);
            var waybillContactDeliverTo = System.Net.WebUtility.HtmlEncode(Entity?.DeliverToContactName);
            var waybillAddressDeliverTo = System.Net.WebUtility.HtmlEncode(Entity?.DeliverToAddress?.Street1);
            var waybillCityDeliverTo = System.Net.WebUtility.HtmlEncode(Entity?.DeliverToAddress?.City);
            var waybillPostalCodeDeliverTo = System.Net.WebUtility.HtmlEncode(Entity?.DeliverToAddress?.Zip);
            var waybillPhoneDeliverTo = System.Net.WebUtility.HtmlEncode(Entity?.DeliverToPhoneNumber);
            var 
            waybillPriceCodeDeliverTo = Entity?.PriceCodeDeliverTo.ToString();

            var waybillCompanyThirdParty = System.Net.WebUtility.HtmlEncode(Entity?.ThirdPartyCompanyName);
            var waybillContactThirdParty = System.Net.WebUtility.HtmlEncode(Entity?.ThirdPartyContactName);
            var waybillAddressThirdParty = System.Net.WebUtility.HtmlEncode(Entity?.ThirdPartyAddress?.Street1);
            var waybillCityThirdParty = System.Net.WebUtility.HtmlEncode(Entity?.ThirdPartyAddress?.City);
            var waybillPostalCodeThirdParty = System.Net.WebUtility.HtmlEncode(Entity?.ThirdPartyAddress?.Zip);
            var waybillPhoneThirdParty = System.Net.WebUtility.HtmlEncode(Entity?.ThirdPartyPhoneNumber);
            var 
            waybillPriceCodeThirdParty = Entity?.PriceCodeThirdParty.ToString();

            // At most one of these gets an "X", chosen by AccountCharged; the empty ones remove
            // their pay-account placeholders. For a waybill charged to DeliverTo only
            // DelPayAccount is "X".
            String PickPayAccount = string.Empty;
            String DelPayAccount = string.Empty;
            String ThiPayAccount = string.Empty;


            // Entity is non-null here because of the early return above, so this block always runs
            // for a loaded waybill.
            if (Entity != null)
            {
                if (Entity.AccountCharged == AccountCharged.PickupAt)
                { PickPayAccount = "X"; }
                else if (Entity.AccountCharged == AccountCharged.DeliverTo)
                { DelPayAccount = "X"; }
                else if (Entity.AccountCharged == AccountCharged.ThirdParty)
                { ThiPayAccount = "X"; }




                // Each party fragment fills its label placeholders first and its value
                // placeholders second. Each Replace returns a new string, so the order only
                // matters if a substituted value itself contains a later placeholder.
                String temp = Resources.TemplatePickupAt;
                String waybillItemsPickupAt = temp
                    .Replace("[TitlePickupAt]", _pickupAt)
                    .Replace("[LabelCompany]", _waybillCompany)
                    .Replace("[LabelContact]", _waybillContact)
                    .Replace("[LabelStreetAddress]", _waybillAddress)
                    .Replace("[LabelCity]", _waybillCity)
                    .Replace("[LabelPostalCode]", _waybillPostalCode)
                    .Replace("[LabelPhone]", _waybillPhone)
                    .Replace("[LabelPriceCode]", _waybillPriceCode)
                    .Replace("[PayAccount]", PickPayAccount)
                    .Replace("[StaticCompany]", waybillCompany)
                    .Replace("[StaticContact]", waybillContact)
                    .Replace("[StaticStreetAddress]", waybillAddress)
                    .Replace("[StaticCity]", waybillCity)
                    .Replace("[StaticPostalCode]", waybillPostalCode)
                    .Replace("[StaticPhone]", waybillPhone)
                    .Replace("[StaticAddressSuite]", waybillPriceCode);

                // The finished pickup fragment goes into the outer template at
                // [WaybillItemsPickupAt].
                previewItemBuilder.Replace("[WaybillItemsPickupAt]", waybillItemsPickupAt);




                // Same shape as the pickup fragment, with its own title, pay-account placeholder
                // and price-code placeholder.
                temp = Resources.TemplateDeliverTo;
                String waybillItemsDeliverTo = temp
                    .Replace("[TitleDeliverTo]", _deliverTo)
                    .Replace("[LabelCompany]", _waybillCompany)
                    .Replace("[LabelContact]", _waybillContact)
                    .Replace("[LabelStreetAddress]", _waybillAddress)
                    .Replace("[LabelCity]", _waybillCity)
                    .Replace("[LabelPostalCode]", _waybillPostalCode)
                    .Replace("[LabelPhone]", _waybillPhone)
                    .Replace("[LabelPriceCode]", _waybillPriceCode)
                    .Replace("[DeliverToPayAccount]", DelPayAccount)
                    .Replace("[StaticCompany]", waybillCompanyDeliverTo)
                    .Replace("[StaticContact]", waybillContactDeliverTo)
                    .Replace("[StaticStreetAddress]", waybillAddressDeliverTo)
                    .Replace("[StaticCity]", waybillCityDeliverTo)
                    .Replace("[StaticPostalCode]", waybillPostalCodeDeliverTo)
                    .Replace("[StaticPhone]", waybillPhoneDeliverTo)
                    .Replace("[StaticDeliverToPriceCode]", waybillPriceCodeDeliverTo);

                previewItemBuilder.Replace("[WaybillItemsDeliverTo]", waybillItemsDeliverTo);


                // The third-party section appears only when that party is charged, and in that
                // case ThiPayAccount is always "X". Otherwise its placeholder is replaced with an
                // empty string so no empty section is left.
                if (Entity.AccountCharged == AccountCharged.ThirdParty)
                {
                    temp = Resources.TemplateThirdParty;
                    String waybillItemsThirdParty = temp
                        .Replace("[TitleThirdParty]", _thirdParty)
                        .Replace("[LabelCompany]", _waybillCompany)
                        .Replace("[LabelContact]", _waybillContact)
                        .Replace("[LabelAddressSuite]", _waybillAddressSuite)
                        .Replace("[LabelCity]", _waybillCity)
                        .Replace("[LabelPostalCode]", _waybillPostalCode)
                        .Replace("[LabelPhone]", _waybillPhone)
                        .Replace("[LabelPriceCode]", _waybillPriceCode)
                        .Replace("[ThirdPartyPayAccount]", ThiPayAccount)
                        .Replace("[StaticCompany]", waybillCompanyThirdParty)
                        .Replace("[StaticContact]", waybillContactThirdParty)
                        .Replace("[StaticStreetAddress]", waybillAddressThirdParty)
                        .Replace("[StaticCity]", waybillCityThirdParty)
                        .Replace("[StaticPostalCode]", waybillPostalCodeThirdParty)
                        .Replace("[StaticPhone]", waybillPhoneThirdParty)
                        .Replace("[StaticThirdPartyPriceCode]", waybillPriceCodeThirdParty);

                    previewItemBuilder.Replace("[WaybillItemsThirdParty]", waybillItemsThirdParty);
                }
                else
                {
                    previewItemBuilder.Replace("[WaybillItemsThirdParty]", String.Empty);
                }

                // Parcel values are not HTML-encoded here. Weight uses "F", so 12.5 shows as 12.50
                // in the current culture. Pickup and delivery times are converted to local time
                // and each split into a short date and a short time for two placeholders, and
                // [WindowsCallTimeStart] gets the time of day of the waybill's Date.
                temp = Resources.TemplateParcelDetails;
                String waybillDetailsParcel = temp
                    .Replace("[TitleParcelDetails]", _parcelDetails)
                    .Replace("[LabelServiceType]", _serviceType)
                    .Replace("[LabelPackageType]", _packageType)
                    .Replace("[LabelNumberOfPieces]", _numberOfPieces)
                    .Replace("[LabelTotalWeight]", _totalWeight)
                    .Replace("[LabelCallTime]", _callTime)
                    .Replace("[LabelAvailableDate]", _availableDate)
                    .Replace("[LabelAvailableTime]", _availableTime)
                    .Replace("[LabelDeliveryAvailable]", _deliveryAvailable)
                    .Replace("[LabelDeliveryTime]", _deliveryTime)
                    .Replace("[StaticServiceType]", Entity?.ServiceType?.Name)
                    .Replace("[StaticPackageType]", Entity?.PackageType?.Name)
                    .Replace("[StaticPieces]", Entity?.NumberOfPiece.ToString())
                    .Replace("[StaticTotalWeight]", Entity?.TotalWeight.ToString("F"))
                    .Replace("[WindowsCallTimeStart]", Entity?.Date.ToLocalTime().ToShortTimeString())
                    .Replace("[StaticCallTimeFinish]", Entity?.PickupAtTime.ToLocalTime().ToShortDateString())
                    .Replace("[StaticCallTimeStart]", Entity?.PickupAtTime.ToLocalTime().ToShortTimeString())
                    .Replace("[StaticDeliveryTimeFinish]", Entity?.DeliverToTime.ToLocalTime().ToShortDateString())
                    .Replace("[StaticDeliveryTimeStart]", Entity?.DeliverToTime.ToLocalTime().ToShortTimeString());

                previewItemBuilder.Replace("[WaybillDetailsParcel]", waybillDetailsParcel);

                // Only the free-text instruction value is encoded; the title label is inserted as
                // is.
                temp = Resources.TemplateSpecialInstructions;
                String waybillSpecialInstructions = temp
                    .Replace("[TitleSpecialInstructions]", _specialInstructions)
                    .Replace("[StaticSpecialInstructions]", System.Net.WebUtility.HtmlEncode(Entity?.SpecialInstruction));

                previewItemBuilder.Replace("[WaybillSpeicalInstructions]",waybillSpecialInstructions);

                // The header discount row is added only for a nonzero discount and shows the raw
                // discount value with two decimals. A 10 percent discount and a fixed 10.00
                // discount both show as 10.00 here.
                var discount = new System.Text.StringBuilder();
                if (Entity.Discount != null && Entity.Discount.Value != 0.0m)
                {
                    discount.Append(Environment.NewLine);
                    discount.Append("<tr>");
                    discount.Append(_discount);
                    discount.Append("<td class=\"num\">");
                    discount.Append(" ");
                    discount.Append(Entity?.Discount.Value.ToString("F"));
                    discount.Append("</td>");
                    discount.Append("</tr>");
                }

                var taxes = new System.Text.StringBuilder();
                // Only the first tax entry is checked and shown; its rate is printed with two
                // decimals, for example 13 as 13.00. A null or empty tax list, or a zero first
                // rate, leaves the row out.
                if (Entity.Taxes != null && Entity.Taxes.Count != 0 && Entity.Taxes[0].Tax.Rate != 0.0m)
                {
                    taxes.Append(Environment.NewLine);
                    taxes.Append("<tr>");
                    taxes.Append(_taxes);
                    taxes.Append("<td class=\"num\">");
                    taxes.Append(" ");
                    taxes.Append(Entity.Taxes[0].Tax.Rate.ToString("F"));
                    taxes.Append("</td>");
                    taxes.Append("</tr>");
                }

                // The header fragment gets the waybill number, the local creation time in general
                // short format, and the two optional rows built above, which may be empty strings.
                temp = Resources.TemplateWaybillNumber;
                var waybillnumber = temp.Replace("[TitleWaybillNumber]", _waybillNumber)
                                        .Replace("[LabelCreated]", _created)
                                        .Replace("[LabelTaxes]", _taxes)
                                        .Replace("[StaticWaybillNumber]", Entity?.WaybillNumber.ToString())
                                        .Replace("[StaticCreated]", Entity?.Date.ToLocalTime().ToString("g"))
                                        .Replace("[WaybillDiscount]", discount.ToString())
                                        .Replace("[WaybillTaxes]", taxes.ToString());

                previewItemBuilder.Replace("[WaybillWaybillNumber]", waybillnumber);


                // The summary discount row shows the amount, not the rate. For a Percentage
                // discount the amount is SubTotal times Value over 100, so a 200.00 subtotal with
                // 10 gives 20.00. For a Value discount it is the value itself. Any other type
                // leaves the amount empty, but the row is still added.
                var discounts = new System.Text.StringBuilder();

                var discountAmount = string.Empty;

                if (Entity.Discount != null && Entity.Discount.Value != 0.0m)
                {
                    if (Entity.Discount.Type == WaybillDiscountType.Percentage)
                    {
                        discountAmount = (Entity.SubTotal * Entity.Discount.Value / 100).ToString("F");
                    }
                    else if (Entity.Discount.Type == WaybillDiscountType.Value)
                    {
                        discountAmount = Entity.Discount.Value.ToString("F");
                    }

                    discounts.Append(Environment.NewLine);
                    discounts.Append("<tr>");
                    discounts.Append(_discount);
                    discounts.Append("<td class=\"num\">");
                    discounts.Append(" <del>");
                    discounts.Append(discountAmount);
                    discounts.Append("</del></td>");
                    discounts.Append("</tr>");
                }


                var newTaxes = new System.Text.StringBuilder();
                // Added only when the waybill's Tax amount is nonzero. AppendLine puts a line
                // break after the opening cell tag, and inside an HTML cell that break is rendered
                // as white space.
                if (Entity.Tax != 0.0m)
                {
                    var taxRate = Entity.Tax.ToString("F");
                    newTaxes.Append(Environment.NewLine);
                    newTaxes.Append("<tr>");
                    newTaxes.Append(_tax);
                    newTaxes.AppendLine("<td class=\"num\">");
                    newTaxes.Append(" <del>");
                    newTaxes.Append(taxRate);
                    newTaxes.Append("</del></td>");
                    newTaxes.Append("</tr>");
                }

                // Totals are printed as stored on the entity with two decimals; nothing is
                // recomputed here, so the discount and tax rows do not change the Total shown.
                temp = Resources.TemplateWaybillSummary;
                var waybillSummary = temp.Replace("[LabelWeightCharges]", _weightCharges)
                                .Replace("[LabelSurchargeRate]", _surchargeRate)
                                .Replace("[LabelSubTotal]", _subTotal)
                                .Replace("[LabelTax]", _tax)
                                .Replace("[LabelTotal]", _total)
                                .Replace("[StaticWeightCharges]", Entity.WeightSurcharge.ToString("F"))
                                .Replace("[StaticSurchargeRate]", Entity.GasSurcharge.ToString("F"))
                                .Replace("[StaticSubTotal]", Entity.SubTotal.ToString("F"))
                                .Replace("[WaybillDiscount]", discounts.ToString())
                                .Replace("[WaybillTax]", newTaxes.ToString())
                                .Replace("[StaticTotal]", Entity.Total.ToString("F"));

                previewItemBuilder.Replace("[WaybillSummary]", waybillSummary);

                // Tracking rows alternate between two templates by position: the first, third and
                // later odd-numbered rows use TemplateTracking, and the rest use
                // TemplateTracking2. The date is printed without local-time conversion. With no
                // tracking entries the whole history section is replaced by an empty string.
                var waybillTrackingHistoryHTML = string.Empty;
                var index = 0;
                var waybillTrackingHistoryListHTML = new System.Text.StringBuilder();
                if (Entity.Trackings.Count > 0)
                {
                    foreach (var item in Entity.Trackings)
                    {
                        var waybillTrackingListHtml = index++ % 2 == 0 ? Resources.TemplateTracking : Resources.TemplateTracking2;
                        var waybillTrackingListEntry = waybillTrackingListHtml.Replace("[StaticDate]", item.TrackingTime.ToShortDateString())
                            .Replace("[StaticTrackingId]", item.Status.ToString())
                            .Replace("[StaticEmployeeId]", item.UserId.ToString());
                        waybillTrackingHistoryListHTML.AppendLine(waybillTrackingListEntry);
                    }
                    waybillTrackingHistoryHTML = Resources.TemplateTrackingHistory.Replace("[WaybillTrackingList]", waybillTrackingHistoryListHTML.ToString());
                }

                previewItemBuilder.Replace("[WaybillTrackingHistory]", waybillTrackingHistoryHTML);



                // Assigning HtmlText parses the finished markup into the rich-edit document. The
                // margins are set afterwards because they belong to the document that this
                // assignment loads.
                _waybillPreview.HtmlText = previewItemBuilder.ToString();
                // The unit must be inches before the margins are set, since the float values below
                // are read in the document's current unit.
                _waybillPreview.Document.Unit = DocumentUnit.Inch;
                // set Document Left & Right margin to 0.9 inch
                _waybillPreview.Document.Sections[0].Margins.Left = 0.9f;
                _waybillPreview.Document.Sections[0].Margins.Right = 0.9f;


            }
        }

        /// <summary>
        /// Runs the base handling first, then sets the button captions and reloads every template
        /// label from the three field-config singletons. New labels only appear in the preview
        /// after the next OnLoaded render, because OnLoaded is the only reader of these fields.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            _emailWaybillItem.Caption = LanguageService.GetString(LanguageConstants.LabelEmailWaybill);
            _printWaybillItem.Caption = LanguageService.GetString(LanguageConstants.LabelPrintWaybill);
            _saveasWaybillItem.Caption = LanguageService.GetString(LanguageConstants.LabelSaveAsWaybill);


            // Each config field is turned into text with ToString, and that text is what replaces
            // the label placeholders.
            _waybillNumber = WaybillFieldsConfig.InstanceOf().WaybillNumber.ToString();
            _pickupAt = WaybillTitleFieldsConfig.InstanceOf().PickupAt.ToString();
            _deliverTo = WaybillTitleFieldsConfig.InstanceOf().DeliverTo.ToString();
            _thirdParty = WaybillTitleFieldsConfig.InstanceOf().ThirdParty.ToString();
            _parcelDetails = WaybillTitleFieldsConfig.InstanceOf().ParcelDetails.ToString();
            _specialInstructions = WaybillTitleFieldsConfig.InstanceOf().SpecialInstructions.ToString();
            _waybillCompany = WaybillItemFieldsConfig.InstanceOf().Company.ToString();
            _waybillContact = WaybillItemFieldsConfig.InstanceOf().Contact.ToString();
            _waybillAddress = WaybillItemFieldsConfig.InstanceOf().Address.ToString();
            _waybillCity = WaybillItemFieldsConfig.InstanceOf().City.ToString();
            _waybillPostalCode = WaybillItemFieldsConfig.InstanceOf().PostalCode.ToString();
            _waybillPhone = WaybillItemFieldsConfig.InstanceOf().Phone.ToString();
            _waybillPriceCode = WaybillItemFieldsConfig.InstanceOf().PriceCode.ToString();
            _waybillAddressSuite = WaybillItemFieldsConfig.InstanceOf().AddressSuite.ToString();
            _serviceType = WaybillItemFieldsConfig.InstanceOf().ServiceType.ToString();
            _packageType = WaybillItemFieldsConfig.InstanceOf().PackageType.ToString();
            _numberOfPieces = WaybillItemFieldsConfig.InstanceOf().NumberOfPieces.ToString();
            _totalWeight = WaybillItemFieldsConfig.InstanceOf().TotalWeight.ToString();
            _callTime = WaybillItemFieldsConfig.InstanceOf().CallTime.ToString();
            _availableDate = WaybillItemFieldsConfig.InstanceOf().AvailableDate.ToString();
            _availableTime = WaybillItemFieldsConfig.InstanceOf().AvailableTime.ToString();
            _deliveryAvailable = WaybillItemFieldsConfig.InstanceOf().DeliveryAvailable.ToString();
            _deliveryTime = WaybillItemFieldsConfig.InstanceOf().DeliveryTime.ToString();
            _created = WaybillItemFieldsConfig.InstanceOf().Created.ToString();
            _discount = WaybillItemFieldsConfig.InstanceOf().Discount.ToString();
            _taxes = WaybillItemFieldsConfig.InstanceOf().Taxes.ToString();
            _weightCharges = WaybillItemFieldsConfig.InstanceOf().WeightCharges.ToString();
            _surchargeRate = WaybillItemFieldsConfig.InstanceOf().SurchargeRate.ToString();
            _subTotal = WaybillItemFieldsConfig.InstanceOf().SubTotal.ToString();
            _tax = WaybillItemFieldsConfig.InstanceOf().Tax.ToString();
            _total = WaybillItemFieldsConfig.InstanceOf().Total.ToString();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The container stays null because InitializeComponent creates no components that need it.
        /// </summary>
        private IContainer components = null;
        private BarManager _barManager;
        private Bar _toolsBar;
        private BarDockControl _barDockControlTop;
        private BarDockControl _barDockControlBottom;
        private BarDockControl _barDockControlLeft;
        private BarDockControl _barDockControlRight;
        private RichEditControl _waybillPreview;
        private BarButtonItem _emailWaybillItem;
        private BarButtonItem _printWaybillItem;
        private BarButtonItem _saveasWaybillItem;
        private System.Windows.Forms.SaveFileDialog _saveFileDialog;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose. base.Dispose runs in both
        /// cases and disposes the child controls added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed top toolbar with the e-mail, print and save-as buttons, which
        /// OnLanguageChanged later re-captions, and a fill-docked, read-only RichEditControl in
        /// simple view with bookmarks and headers disabled. MaxItemId 3 matches the item Ids 0 to
        /// 2, and the save dialog is set up for PDF files only.
        /// </summary>
        private void InitializeComponent()
        {
            this._barManager = new DevExpress.XtraBars.BarManager();
            this._toolsBar = new DevExpress.XtraBars.Bar();
            this._emailWaybillItem = new DevExpress.XtraBars.BarButtonItem();
            this._printWaybillItem = new DevExpress.XtraBars.BarButtonItem();
            this._saveasWaybillItem = new DevExpress.XtraBars.BarButtonItem();
            this._barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this._barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this._barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this._barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this._waybillPreview = new DevExpress.XtraRichEdit.RichEditControl();
            this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this._barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // _barManager
            // 
            this._barManager.AllowCustomization = false;
            this._barManager.AllowMoveBarOnToolbar = false;
            this._barManager.AllowQuickCustomization = false;
            this._barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._toolsBar});
            this._barManager.DockControls.Add(this._barDockControlTop);
            this._barManager.DockControls.Add(this._barDockControlBottom);
            this._barManager.DockControls.Add(this._barDockControlLeft);
            this._barManager.DockControls.Add(this._barDockControlRight);
            this._barManager.Form = this;
            this._barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._emailWaybillItem,
            this._printWaybillItem,
            this._saveasWaybillItem});
            this._barManager.MaxItemId = 3;
            // 
            // _toolsBar
            // 
            this._toolsBar.BarName = "Tools";
            this._toolsBar.DockCol = 0;
            this._toolsBar.DockRow = 0;
            this._toolsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._toolsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._emailWaybillItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._printWaybillItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this._saveasWaybillItem, true)});
            this._toolsBar.OptionsBar.AllowQuickCustomization = false;
            this._toolsBar.OptionsBar.UseWholeRow = true;
            this._toolsBar.Text = "Tools";
            // 
            // _emailWaybillItem
            // 
            this._emailWaybillItem.Caption = "Email";
            this._emailWaybillItem.Id = 0;
            this._emailWaybillItem.Name = "_emailWaybillItem";
            // 
            // _printWaybillItem
            // 
            this._printWaybillItem.Caption = "Print";
            this._printWaybillItem.Id = 1;
            this._printWaybillItem.Name = "_printWaybillItem";
            // 
            // _saveasWaybillItem
            // 
            this._saveasWaybillItem.Caption = "Save As";
            this._saveasWaybillItem.Id = 2;
            this._saveasWaybillItem.Name = "_saveasWaybillItem";
            // 
            // _barDockControlTop
            // 
            this._barDockControlTop.CausesValidation = false;
            this._barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this._barDockControlTop.Size = new System.Drawing.Size(614, 29);
            // 
            // _barDockControlBottom
            // 
            this._barDockControlBottom.CausesValidation = false;
            this._barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._barDockControlBottom.Location = new System.Drawing.Point(0, 750);
            this._barDockControlBottom.Size = new System.Drawing.Size(614, 0);
            // 
            // _barDockControlLeft
            // 
            this._barDockControlLeft.CausesValidation = false;
            this._barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this._barDockControlLeft.Size = new System.Drawing.Size(0, 721);
            // 
            // _barDockControlRight
            // 
            this._barDockControlRight.CausesValidation = false;
            this._barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._barDockControlRight.Location = new System.Drawing.Point(614, 29);
            this._barDockControlRight.Size = new System.Drawing.Size(0, 721);
            // 
            // _waybillPreview
            // 
            this._waybillPreview.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this._waybillPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this._waybillPreview.EnableToolTips = true;
            this._waybillPreview.Location = new System.Drawing.Point(0, 29);
            this._waybillPreview.MenuManager = this._barManager;
            this._waybillPreview.Name = "_waybillPreview";
            this._waybillPreview.Options.DocumentCapabilities.Bookmarks = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this._waybillPreview.Options.DocumentCapabilities.HeadersFooters = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this._waybillPreview.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
            this._waybillPreview.Options.DocumentSaveOptions.DefaultFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
            this._waybillPreview.Options.Export.Html.EmbedImages = true;
            this._waybillPreview.Options.Import.FallbackFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
            this._waybillPreview.ReadOnly = true;
            this._waybillPreview.ShowCaretInReadOnly = false;
            this._waybillPreview.Size = new System.Drawing.Size(614, 721);
            this._waybillPreview.TabIndex = 5;
            // 
            // _saveFileDialog
            // 
            this._saveFileDialog.DefaultExt = "pdf";
            this._saveFileDialog.FileName = "Waybill.pdf";
            this._saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
            // 
            // CtrlWaybillPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this._waybillPreview);
            this.Controls.Add(this._barDockControlLeft);
            this.Controls.Add(this._barDockControlRight);
            this.Controls.Add(this._barDockControlBottom);
            this.Controls.Add(this._barDockControlTop);
            this.Name = "CtrlWaybillPreview";
            this.Size = new System.Drawing.Size(614, 750);
            ((System.ComponentModel.ISupportInitialize)(this._barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
