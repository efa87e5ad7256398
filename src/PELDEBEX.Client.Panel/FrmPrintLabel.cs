/*
 * Builds a printable document of mailing labels from a roster in a DevExpress rich edit control
 * and lets the user print or save it. SetData supplies the roster, and Load then picks a layout
 * from the Settings menu (restored from a per-user setting when that menu is shown) and calls
 * refreshPrintType. That method rebuilds the whole document with either the Letter-sized
 * three-across sheet in generateAddress_1_3 or the one-label-per-page generateAddress overload.
 * Both layouts use the static generateAddress to turn one member and one postal address into label
 * text. Changing the layout regenerates the document and stores the choice, and language changes
 * update the captions.
 */
using System;
using System.Text;
using System.Linq;
using DevExpress.XtraEditors;

using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Panel
{
    public partial class FrmPrintLabel : XtraForm
    {
        /// <summary>
        /// Key of the stored user setting whose value "1", "2" or "3" selects the 1-3, 38-4 or 6-8
        /// layout.
        /// </summary>
        private const string PrintLabelSettingKey = "PrintLabelType";

        /// <summary>
        /// Set by SetData, which must run before the form loads, since Load builds the document
        /// from this roster's Members and their PostAddresses.
        /// </summary>
        private ServerCluster.Module.Roster _roster;

        public FrmPrintLabel()
        {
            InitializeComponent();

            // The caption refresh needs the designer controls, so it runs after
            // InitializeComponent.
            InitializeUI();

            InitializeEvents();
        }

        void InitializeUI()
        {
            // The Settings sub-item's ImageIndex refers to this shared list, so the list is
            // assigned first.
            this.barManager1.Images = Client.Icon.ControlIconList.ImageList;
            barSubItem_Settings.ImageIndex = Client.Icon.ControlIconList.Settings;

            refreshLanguage();
        }

        void InitializeEvents()
        {
            // Removed again in Dispose, so the static event does not keep a closed form alive.
            Language.LanguageService.LanguageChanged += LanguageService_LanguageChanged;
            this.Load += FrmPrintLabel_Load;
            // All three check items share GroupIndex 1, so checking one unchecks the others and
            // this handler may run for both items.
            rbPrintPerson_1_3.CheckedChanged += rbPrintPerson_CheckedChanged;
            rbPrintPerson_38_4.CheckedChanged += rbPrintPerson_CheckedChanged;
            rbPrintPerson_6_8.CheckedChanged += rbPrintPerson_CheckedChanged;
        }

        public void SetData(ServerCluster.Module.Roster roster)
        {
            this._roster = roster;
        }

        /// <summary>
        /// Lays labels out on Letter paper as a borderless table of 10 rows by 5 columns per page.
        /// Columns 0, 2 and 4 hold labels 2.63 in wide with 1 in fixed row height, columns 1 and 3
        /// are 0.13 in gaps, which gives 30 labels per page.
        /// </summary>
        void generateAddress_1_3()
        {
            var document = this._richEditControl.Document;

            // Clearing the RTF discards the previous layout, so each call starts from an empty
            // document.
            this._richEditControl.Document.RtfText = string.Empty;
            var section = document.Sections[0];
            section.Page.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Letter;
			section.Margins.Top = DevExpress.Office.Utils.Units.InchesToDocumentsF(0.5f);
			section.Margins.Bottom = DevExpress.Office.Utils.Units.InchesToDocumentsF(0f);
			section.Margins.Left = DevExpress.Office.Utils.Units.InchesToDocumentsF(0.21975f);
			section.Margins.Right = DevExpress.Office.Utils.Units.InchesToDocumentsF(0.21975f);
            document.DefaultCharacterProperties.FontName = "Arial";
            document.DefaultCharacterProperties.FontSize = 10;

            int count = 0;
            DevExpress.XtraRichEdit.API.Native.Table table = null;
            foreach (var member in this._roster.Members)
            {
                foreach (var address in member.PostAddresses)
                {
                    // A new table starts at every 30th label, and a page break comes first for
                    // every table but the first.
                    if (count % 30 == 0)
                    {
                        if (count != 0)
                        {
                            DevExpress.XtraRichEdit.Commands.InsertPageBreakCommand command = new DevExpress.XtraRichEdit.Commands.InsertPageBreakCommand(this._richEditControl);
                            command.Execute();
                        }

                        table = document.Tables.Create(document.CaretPosition, 10, 5);
                        table.TableLayout = DevExpress.XtraRichEdit.API.Native.TableLayoutType.Fixed;
                        table.PreferredWidthType = DevExpress.XtraRichEdit.API.Native.WidthType.Auto;
                        table.Borders.Top.LineStyle = DevExpress.XtraRichEdit.API.Native.BorderLineStyle.None;
                        table.Borders.Left.LineStyle = DevExpress.XtraRichEdit.API.Native.BorderLineStyle.None;
                        table.Borders.Right.LineStyle = DevExpress.XtraRichEdit.API.Native.BorderLineStyle.None;
                        table.Borders.Bottom.LineStyle = DevExpress.XtraRichEdit.API.Native.BorderLineStyle.None;
                        table.Borders.InsideHorizontalBorder.LineStyle = DevExpress.XtraRichEdit.API.Native.BorderLineStyle.None;
                        table.Borders.InsideVerticalBorder.LineStyle = DevExpress.XtraRichEdit.API.Native.BorderLineStyle.None;
                        table.Style.LeftIndent = 30;
                        foreach (var row in table.Rows)
                        {
                            for (int i = 0; i < row.Cells.Count; i++)
                            {
                                var cell = row.Cells[i];
                                cell.Height = DevExpress.Office.Utils.Units.InchesToDocumentsF(1);
                                cell.HeightType = DevExpress.XtraRichEdit.API.Native.HeightType.Exact;
                                // Even indexes are the label columns 0, 2 and 4; odd ones are the
                                // narrow spacer columns.
                                if (i % 2 == 0)
                                {
                                    cell.BottomPadding = 0;
                                    cell.TopPadding = 0;
                                    cell.LeftPadding = 25;
                                    cell.RightPadding = 25;
                                    cell.PreferredWidthType = DevExpress.XtraRichEdit.API.Native.WidthType.Fixed;
                                    cell.PreferredWidth = DevExpress.Office.Utils.Units.InchesToDocumentsF(2.63f);
                                }
                                else
                                {
                                    cell.PreferredWidthType = DevExpress.XtraRichEdit.API.Native.WidthType.Fixed;
                                    cell.PreferredWidth = DevExpress.Office.Utils.Units.InchesToDocumentsF(0.13f);
                                }
                            }
                        }
                    }

                    if (table == null)
                    {
                        break;
                    }
                    var text = generateAddress(member, address);
                    // Maps the running label number to a cell, filling rows left to right: label
                    // 17 gives 17 % 30 = 17, row 17 / 3 = 5, cell (17 % 3) * 2 = 4, the third
                    // label column of the sixth row.
                    var row_index = (count % 30) / 3;
                    var cell_index = ((count % 30) % 3) * 2;
                    document.InsertText(table[row_index, cell_index].Range.Start, text);
                    count = count + 1;
                }
            }

            // The header is added after all tables, so the NUMPAGES field is updated against the
            // finished document. It holds fixed text plus the current page and total page fields.
            var header = section.BeginUpdateHeader(DevExpress.XtraRichEdit.API.Native.HeaderFooterType.Odd);
            var range = header.InsertText(header.CreatePosition(0), "У¶аТЋЄ№╝џУ┐љУљЦ-");
            header.Fields.Create(range.End, "PAGE");
            header.InsertText(range.End, "/");
            header.Fields.Create(range.End, "NUMPAGES");
            header.Fields.Update();
            section.EndUpdateHeader(header);
            section.DifferentFirstPage = false;
        }

        /// <summary>
        /// Puts one label per page on a custom paper size given in inches. The top and left
        /// arguments are the offset of the printable box, while right and bottom are its width and
        /// height, since each far margin is the page size minus offset minus box size. For 38-4
        /// that is a 9.5 by 5.75 page with a 4 by 1.75 box at 3.5, 2.5, so the right margin is 2 in
        /// and the bottom margin 1.5 in.
        /// </summary>
        void generateAddress(float width, float height, float left, float top, float right, float bottom, int fontSize)
        {
            var document = this._richEditControl.Document;

            this._richEditControl.Document.RtfText = string.Empty;
            var section = document.Sections[0];
            section.Page.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.Custom;
            section.Page.Width = DevExpress.Office.Utils.Units.InchesToDocumentsF(width);
            section.Page.Height = DevExpress.Office.Utils.Units.InchesToDocumentsF(height);
            section.Margins.Top = DevExpress.Office.Utils.Units.InchesToDocumentsF(top);
            section.Margins.Bottom = DevExpress.Office.Utils.Units.InchesToDocumentsF(height - top - bottom);
            section.Margins.Left = DevExpress.Office.Utils.Units.InchesToDocumentsF(left);
            section.Margins.Right = DevExpress.Office.Utils.Units.InchesToDocumentsF(width - left - right);
            document.DefaultCharacterProperties.FontName = "ТЦЄth";
            document.DefaultCharacterProperties.Bold = true;
            document.DefaultCharacterProperties.FontSize = fontSize;

            for (var i = 0; i < this._roster.Members.Count; i++)
            {
                var member = this._roster.Members[i];

                for (var j = 0; j < member.PostAddresses.Count; j++)
                {
                    var address = member.PostAddresses[j];

                    var text = generateAddress(member, address);

                    document.InsertText(document.CaretPosition, text);

                    // A page break follows every label except the last address of the last member,
                    // so no blank page is left at the end.
                    if ((i != this._roster.Members.Count -1) ||
                        (j != member.PostAddresses.Count -1))
                    {
                        DevExpress.XtraRichEdit.Commands.InsertPageBreakCommand command = new DevExpress.XtraRichEdit.Commands.InsertPageBreakCommand(this._richEditControl);
                        command.Execute();
                    }
                }
            }
        }

        /// <summary>
        /// When the Settings menu is hidden the stored setting is neither read here nor written by
        /// the handler, and the layout is always 1-3.
        /// </summary>
        void FrmPrintLabel_Load(object sender, EventArgs e)
        {
            barSubItem_Settings.Visibility = Global.Global.ShowRosterPrintSettings ?
                DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            if (barSubItem_Settings.Visibility != DevExpress.XtraBars.BarItemVisibility.Never)
            {
                var userSetting = Access.Proxy.ServerProvider.Server.UserSettingDB.Get(PrintLabelSettingKey);
                if (userSetting != null)
                {
                    // Values other than "2" or "3", like a missing setting, fall back to 1-3.
                    if (userSetting.Value == "2")
                    {
                        rbPrintPerson_38_4.Checked = true;
                    }
                    else if (userSetting.Value == "3")
                    {
                        rbPrintPerson_6_8.Checked = true;
                    }
                    else
                    {
                        rbPrintPerson_1_3.Checked = true;
                    }
                }
                else
                {
                    rbPrintPerson_1_3.Checked = true;
                }
            }
            else
            {
                rbPrintPerson_1_3.Checked = true;
            }

            // Builds the document once for the chosen layout.
            refreshPrintType();
        }

        void rbPrintPerson_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Inside the group, unchecking the previous item also raises this event; only the
            // newly checked item goes on to save and rebuild.
            if ((e.Item == rbPrintPerson_1_3 && !rbPrintPerson_1_3.Checked) ||
                (e.Item == rbPrintPerson_38_4 && !rbPrintPerson_38_4.Checked) ||
                (e.Item == rbPrintPerson_6_8 && !rbPrintPerson_6_8.Checked))
            {
                return;
            }
            // Codes match the ones Load reads back: 1-3 is "1", 38-4 is "2", 6-8 is "3".
            var value = string.Empty;
            if (e.Item == rbPrintPerson_38_4)
            {
                value = "2";
            }
            else if (e.Item == rbPrintPerson_6_8)
            {
                value = "3";
            }
            else
            {
                value = "1";
            }
            if (barSubItem_Settings.Visibility != DevExpress.XtraBars.BarItemVisibility.Never)
            Access.Proxy.ServerProvider.Server.UserSettingDB.SaveOrUpdate(new ServerCluster.Server.UserSetting() {
				UserId = Global.Global.LoginUserId,
				Key = PrintLabelSettingKey,
				Value = value
			});

            refreshPrintType();
        }

        /// <summary>
        /// Exactly one item is normally checked. The second and third calls differ only in page
        /// size, box position and font size.
        /// </summary>
        void refreshPrintType()
        {
            if (rbPrintPerson_1_3.Checked)
            {
                generateAddress_1_3();
            }
            else if (rbPrintPerson_38_4.Checked)
            {
                generateAddress(9.5f, 5.75f, 3.5f, 2.5f, 4f, 1.75f, 12);
            }
            else if (rbPrintPerson_6_8.Checked)
            {
                generateAddress(12, 9f, 4.5f, 3.75f, 4f, 2.5f, 13);
            }
        }

        /// <summary>
        /// Produces the label text: the full name, the company name for company entities that opt
        /// in, each non-empty street line, then city, region and zip on one line, and the country
        /// on its own line. For City "Springfield", Region "IL" and Zip "62701" the line reads
        /// "Springfield IL 62701". The final line has no trailing newline.
        /// </summary>
        static string generateAddress(ServerCluster.Module.RosterMember member, PostAddress address)
        {
            var builder = new StringBuilder();

            builder.AppendLine(member.FullName);

            if ((member.EntityType == ServerCluster.Object.EntityType.Company) &&
                member.ShowCompanyInPrintLabel &&
                (!string.IsNullOrEmpty(member.CompanyName)))
            {
                builder.AppendLine(member.CompanyName);
            }

            if (!string.IsNullOrEmpty(address.Street1))
            {
                builder.AppendLine(address.Street1 ?? "");
            }

            if (!string.IsNullOrEmpty(address.Street2))
            {
                builder.AppendLine(address.Street2);
            }

            if (!string.IsNullOrEmpty(address.Street3))
            {
                builder.AppendLine(address.Street3);
            }

            if (!string.IsNullOrEmpty(address.Street4))
            {
                builder.AppendLine(address.Street4);
            }

            // City and region carry a trailing space so the next part stays separated. With an
            // empty zip the line ends in that space.
            if (!string.IsNullOrEmpty(address.City))
            {
                builder.Append(address.City + " ");
            }

            if (!string.IsNullOrEmpty(address.Region))
            {
                builder.Append(address.Region + " ");
            }
            
            if (!string.IsNullOrEmpty(address.Zip))
            {
                builder.Append(address.Zip ?? "");
            }
            
            // Countries listed under "ACS" in Constants.CountryDictionary, compared
            // case-insensitively, are left off the label.
            if (!string.IsNullOrEmpty(address.Country) &&
                (!Constants.CountryDictionary["ACS"].Contains(address.Country, StringComparer.OrdinalIgnoreCase)))
            {
                builder.AppendLine();
                builder.Append(address.Country ?? "");
            }

            return builder.ToString();
        }

        /// <summary>
        /// The event can be raised off the UI thread, so the caption update is queued to the form's
        /// thread with BeginInvoke.
        /// </summary>
        void LanguageService_LanguageChanged(object sender, string language)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(refreshLanguage));
                return;
            }
            refreshLanguage();
        }

        /// <summary>
        /// Only the title and the Save and Print captions come from the language service. The
        /// Settings menu and the layout items keep their designer captions.
        /// </summary>
        void refreshLanguage()
        {
            this.Text = Language.LanguageService.GetString("FrmPrintLabel.Title");
            fileSaveItem1.Caption = Language.LanguageService.GetString("FrmPrintLabel.Save");
            printItem1.Caption = Language.LanguageService.GetString("FrmPrintLabel.Print");
        }
    }
}
