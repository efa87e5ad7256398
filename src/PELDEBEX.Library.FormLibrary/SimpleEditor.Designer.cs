using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Design;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraSpellChecker;
#pragma warning disable CA1416

namespace PELDEBEX.Library.FormLibrary;

public partial class SimpleEditor : System.Windows.Forms.UserControl
{
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DevExpress.XtraSpellChecker.OptionsSpelling optionsSpelling1 = new DevExpress.XtraSpellChecker.OptionsSpelling();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleEditor));
        this.FastRTE = new DevExpress.XtraRichEdit.RichEditControl();
        this.richEditBarManager1 = new DevExpress.XtraBars.BarManager(this.components);
        this.commonBar1 = new DevExpress.XtraRichEdit.UI.CommonBar();
        this.barButtonItem2 = new DevExpress.XtraRichEdit.UI.FileOpenItem();
        this.barButtonItem3 = new DevExpress.XtraRichEdit.UI.CutItem();
        this.barButtonItem4 = new DevExpress.XtraRichEdit.UI.CopyItem();
        this.barButtonItem5 = new DevExpress.XtraRichEdit.UI.PasteItem();
        this.barButtonItem36 = new DevExpress.XtraRichEdit.UI.PasteSpecialItem();
        this.barButtonItem6 = new DevExpress.XtraRichEdit.UI.UndoItem();
        this.barButtonItem7 = new DevExpress.XtraRichEdit.UI.RedoItem();
        this.barButtonItem45 = new DevExpress.XtraRichEdit.UI.FindItem();
        this.barButtonItem46 = new DevExpress.XtraRichEdit.UI.ReplaceItem();
        this.FontName = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
        this.repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
        this.FontSize = new DevExpress.XtraRichEdit.UI.ChangeFontSizeItem();
        this.repositoryItemRichEditFontSizeEdit1 = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit();
        this.FontForeColor = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
        this.FontBackColor = new DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem();
        this.FontBold = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
        this.barButtonItem17 = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
        this.barButtonItem18 = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
        this.barButtonItem26 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem();
        this.barButtonItem27 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem();
        this.barButtonItem28 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem();
        this.barButtonItem38 = new DevExpress.XtraRichEdit.UI.ToggleBulletedListItem();
        this.barButtonItem39 = new DevExpress.XtraRichEdit.UI.ToggleNumberingListItem();
        this.barButtonItem41 = new DevExpress.XtraRichEdit.UI.DecreaseIndentItem();
        this.barButtonItem42 = new DevExpress.XtraRichEdit.UI.IncreaseIndentItem();
        this.hyperlinkItem = new DevExpress.XtraRichEdit.UI.InsertHyperlinkItem();
        this.barButtonItem50 = new DevExpress.XtraRichEdit.UI.InsertPictureItem();
        this.barButtonItem48 = new DevExpress.XtraRichEdit.UI.InsertTableItem();
        this.checkSpelling = new DevExpress.XtraRichEdit.UI.CheckSpellingItem();
        this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
        this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
        this.barButtonItem12 = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
        this.barButtonItem14 = new DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem();
        this.barButtonItem15 = new DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem();
        this.barButtonItem17b = new DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem();
        this.barButtonItem18b = new DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem();
        this.barButtonItem19 = new DevExpress.XtraRichEdit.UI.ToggleTextCaseItem();
        this.barButtonItem24 = new DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem();
        this.barButtonItem29 = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
        this.barButtonItem30 = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
        this.barButtonItem31 = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
        this.barButtonItem32 = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
        this.barButtonItem33 = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
        this.barButtonItem34 = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
        this.barButtonItem35 = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
        this.barButtonItem36b = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
        this.barButtonItem39b = new DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem();
        this.barButtonItem42b = new DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem();
        this.barButtonItem47 = new DevExpress.XtraRichEdit.UI.InsertPageBreakItem();
        this.barButtonItem52 = new DevExpress.XtraRichEdit.UI.EditPageHeaderItem();
        this.barButtonItem53 = new DevExpress.XtraRichEdit.UI.EditPageFooterItem();
        this.barButtonItem54 = new DevExpress.XtraRichEdit.UI.InsertPageNumberItem();
        this.insertPageCountItem = new DevExpress.XtraRichEdit.UI.InsertPageCountItem();
        this.barButtonItem56 = new DevExpress.XtraRichEdit.UI.InsertSymbolItem();
        this.barButtonItem57 = new DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem();
        this.barButtonItem58 = new DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem();
        this.barButtonItem59 = new DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem();
        this.barButtonItem60 = new DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem();
        this.barButtonItem61 = new DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem();
        this.barButtonItem62 = new DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem();
        this.sectionPortraitPageOrientationItem = new DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem();
        this.barButtonItem64 = new DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem();
        this.barButtonItem65 = new DevExpress.XtraRichEdit.UI.ChangeSectionPaperKindItem();
        this.barButtonItem66 = new DevExpress.XtraRichEdit.UI.ChangeSectionColumnsItem();
        this.barButtonItem67 = new DevExpress.XtraRichEdit.UI.SetSectionOneColumnItem();
        this.barButtonItem68 = new DevExpress.XtraRichEdit.UI.SetSectionTwoColumnsItem();
        this.barButtonItem69 = new DevExpress.XtraRichEdit.UI.SetSectionThreeColumnsItem();
        this.barButtonItem70 = new DevExpress.XtraRichEdit.UI.ShowColumnsSetupFormItem();
        this.barButtonItem71 = new DevExpress.XtraRichEdit.UI.InsertBreakItem();
        this.barButtonItem72 = new DevExpress.XtraRichEdit.UI.InsertPageBreakItem();
        this.barButtonItem73 = new DevExpress.XtraRichEdit.UI.InsertColumnBreakItem();
        this.barButtonItem74 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakNextPageItem();
        this.barButtonItem75 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakEvenPageItem();
        this.barButtonItem76 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakOddPageItem();
        this.barButtonItem77 = new DevExpress.XtraRichEdit.UI.ChangeSectionLineNumberingItem();
        this.barButtonItem78 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingNoneItem();
        this.barButtonItem79 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingContinuousItem();
        this.barButtonItem80 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewPageItem();
        this.barButtonItem81 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewSectionItem();
        this.barButtonItem82 = new DevExpress.XtraRichEdit.UI.ToggleParagraphSuppressLineNumbersItem();
        this.barButtonItem83 = new DevExpress.XtraRichEdit.UI.ShowLineNumberingFormItem();
        this.barButtonItem84 = new DevExpress.XtraRichEdit.UI.InsertMergeFieldItem();
        this.barButtonItem85 = new DevExpress.XtraRichEdit.UI.ShowAllFieldCodesItem();
        this.barButtonItem86 = new DevExpress.XtraRichEdit.UI.ShowAllFieldResultsItem();
        this.barButtonItem87 = new DevExpress.XtraRichEdit.UI.ToggleViewMergedDataItem();
        this.barButtonItem88 = new DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem();
        this.barButtonItem89 = new DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem();
        this.barButtonItem90 = new DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem();
        this.barButtonItem91 = new DevExpress.XtraRichEdit.UI.ToggleShowHorizontalRulerItem();
        this.barButtonItem92 = new DevExpress.XtraRichEdit.UI.ToggleShowVerticalRulerItem();
        this.barButtonItem93 = new DevExpress.XtraRichEdit.UI.ZoomOutItem();
        this.barButtonItem94 = new DevExpress.XtraRichEdit.UI.ZoomInItem();
        this.barButtonItem95 = new DevExpress.XtraRichEdit.UI.GoToPageHeaderItem();
        this.barButtonItem96 = new DevExpress.XtraRichEdit.UI.GoToPageFooterItem();
        this.barButtonItem97 = new DevExpress.XtraRichEdit.UI.GoToNextHeaderFooterItem();
        this.barButtonItem98 = new DevExpress.XtraRichEdit.UI.GoToPreviousHeaderFooterItem();
        this.barButtonItem99 = new DevExpress.XtraRichEdit.UI.ToggleLinkToPreviousItem();
        this.barButtonItem100 = new DevExpress.XtraRichEdit.UI.ToggleDifferentFirstPageItem();
        this.barButtonItem101 = new DevExpress.XtraRichEdit.UI.ToggleDifferentOddAndEvenPagesItem();
        this.barButtonItem102 = new DevExpress.XtraRichEdit.UI.ClosePageHeaderFooterItem();
        this.barButtonItem105 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomBorderItem();
        this.barButtonItem106 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopBorderItem();
        this.barButtonItem107 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsLeftBorderItem();
        this.barButtonItem108 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsRightBorderItem();
        this.barButtonItem109 = new DevExpress.XtraRichEdit.UI.ResetTableCellsAllBordersItem();
        this.barButtonItem110 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsAllBordersItem();
        this.barButtonItem111 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsOutsideBorderItem();
        this.barButtonItem112 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideBorderItem();
        this.barButtonItem113 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideHorizontalBorderItem();
        this.barButtonItem114 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideVerticalBorderItem();
        this.barButtonItem115 = new DevExpress.XtraRichEdit.UI.ToggleShowTableGridLinesItem();
        this.barButtonItem118 = new DevExpress.XtraRichEdit.UI.ChangeTableBorderColorItem();
        this.barButtonItem119 = new DevExpress.XtraRichEdit.UI.SelectTableElementsItem();
        this.barButtonItem120 = new DevExpress.XtraRichEdit.UI.SelectTableCellItem();
        this.barButtonItem121 = new DevExpress.XtraRichEdit.UI.SelectTableColumnItem();
        this.barButtonItem122 = new DevExpress.XtraRichEdit.UI.SelectTableRowItem();
        this.barButtonItem123 = new DevExpress.XtraRichEdit.UI.SelectTableItem();
        this.barButtonItem124 = new DevExpress.XtraRichEdit.UI.ShowTablePropertiesFormItem();
        this.barButtonItem125 = new DevExpress.XtraRichEdit.UI.DeleteTableElementsItem();
        this.barButtonItem126 = new DevExpress.XtraRichEdit.UI.ShowDeleteTableCellsFormItem();
        this.barButtonItem127 = new DevExpress.XtraRichEdit.UI.DeleteTableColumnsItem();
        this.barButtonItem128 = new DevExpress.XtraRichEdit.UI.DeleteTableRowsItem();
        this.barButtonItem129 = new DevExpress.XtraRichEdit.UI.DeleteTableItem();
        this.barButtonItem130 = new DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem();
        this.barButtonItem131 = new DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem();
        this.barButtonItem132 = new DevExpress.XtraRichEdit.UI.InsertTableColumnToLeftItem();
        this.barButtonItem133 = new DevExpress.XtraRichEdit.UI.InsertTableColumnToRightItem();
        this.barButtonItem134 = new DevExpress.XtraRichEdit.UI.ShowInsertTableCellsFormItem();
        this.barButtonItem135 = new DevExpress.XtraRichEdit.UI.MergeTableCellsItem();
        this.barButtonItem136 = new DevExpress.XtraRichEdit.UI.ShowSplitTableCellsForm();
        this.barButtonItem137 = new DevExpress.XtraRichEdit.UI.SplitTableItem();
        this.barButtonItem138 = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitItem();
        this.barButtonItem139 = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitContentsItem();
        this.barButtonItem140 = new DevExpress.XtraRichEdit.UI.ToggleTableAutoFitWindowItem();
        this.barButtonItem141 = new DevExpress.XtraRichEdit.UI.ToggleTableFixedColumnWidthItem();
        this.barButtonItem142 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopLeftAlignmentItem();
        this.barButtonItem143 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopCenterAlignmentItem();
        this.barButtonItem144 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsTopRightAlignmentItem();
        this.barButtonItem145 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleLeftAlignmentItem();
        this.barButtonItem146 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleCenterAlignmentItem();
        this.barButtonItem147 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleRightAlignmentItem();
        this.barButtonItem148 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomLeftAlignmentItem();
        this.barButtonItem149 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomCenterAlignmentItem();
        this.barButtonItem150 = new DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomRightAlignmentItem();
        this.barButtonItem151 = new DevExpress.XtraRichEdit.UI.ProtectDocumentItem();
        this.barButtonItem152 = new DevExpress.XtraRichEdit.UI.ChangeRangeEditingPermissionsItem();
        this.barButtonItem153 = new DevExpress.XtraRichEdit.UI.UnprotectDocumentItem();
        this.barButtonItem154 = new DevExpress.XtraRichEdit.UI.InsertTableOfContentsItem();
        this.barButtonItem155 = new DevExpress.XtraRichEdit.UI.UpdateTableOfContentsItem();
        this.btnAddTableOfContentsLevel = new DevExpress.XtraRichEdit.UI.AddParagraphsToTableOfContentItem();
        this.barButtonItem157 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem158 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem159 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem160 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem161 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem162 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem163 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem164 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem165 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem166 = new DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem();
        this.barButtonItem167 = new DevExpress.XtraRichEdit.UI.InsertCaptionPlaceholderItem();
        this.barButtonItem169 = new DevExpress.XtraRichEdit.UI.InsertFiguresCaptionItems();
        this.barButtonItem170 = new DevExpress.XtraRichEdit.UI.InsertTablesCaptionItems();
        this.barButtonItem171 = new DevExpress.XtraRichEdit.UI.InsertEquationsCaptionItems();
        this.barButtonItem172 = new DevExpress.XtraRichEdit.UI.InsertTableOfFiguresPlaceholderItem();
        this.barButtonItem173 = new DevExpress.XtraRichEdit.UI.InsertTableOfFiguresItems();
        this.barButtonItem174 = new DevExpress.XtraRichEdit.UI.InsertTableOfTablesItems();
        this.barButtonItem175 = new DevExpress.XtraRichEdit.UI.InsertTableOfEquationsItems();
        this.barButtonItem11 = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem();
        this.barButtonItem13 = new DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem();
        this.barButtonItem16 = new DevExpress.XtraRichEdit.UI.ChangeTextCaseItem();
        this.barButtonItem17a = new DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem();
        this.barButtonItem18a = new DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem();
        this.barButtonItem19a = new DevExpress.XtraRichEdit.UI.ToggleTextCaseItem();
        this.barButtonItem20 = new DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem();
        this.barButtonItem21 = new DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem();
        this.barButtonItem22 = new DevExpress.XtraRichEdit.UI.ClearFormattingItem();
        this.barButtonItem23 = new DevExpress.XtraRichEdit.UI.ShowFontFormItem();
        this.alignParagraphLeft = new DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem();
        this.barButtonItem29a = new DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem();
        this.barButtonItem30a = new DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem();
        this.barButtonItem31a = new DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem();
        this.barButtonItem32a = new DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem();
        this.barButtonItem33a = new DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem();
        this.barButtonItem34a = new DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem();
        this.barButtonItem35a = new DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem();
        this.barButtonItem36a = new DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem();
        this.barButtonItem40 = new DevExpress.XtraRichEdit.UI.ShowParagraphFormItem();
        this.richEditStyleEdit = new DevExpress.XtraRichEdit.UI.ChangeStyleItem();
        this.repositoryItemRichEditStyleEdit2 = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit();
        this.repositoryItemRichEditStyleEdit1 = new DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit();
        this.repositoryItemBorderLineStyle1 = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle();
        this.repositoryItemBorderLineWeight1 = new DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight();
        this.spellChecker = new DevExpress.XtraSpellChecker.SpellChecker(this.components);
        this.RichEditBarController = new DevExpress.XtraRichEdit.UI.RichEditBarController();
        this.clipboardBar = new DevExpress.XtraRichEdit.UI.ClipboardBar();
        this.tableCellSizeBar = new DevExpress.XtraRichEdit.UI.TableCellSizeBar();
        ((System.ComponentModel.ISupportInitialize)(this.richEditBarManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditFontSizeEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditStyleEdit2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditStyleEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineStyle1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineWeight1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RichEditBarController)).BeginInit();
        this.SuspendLayout();
        // 
        // FastRTE
        // 
        this.FastRTE.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
        this.FastRTE.Dock = System.Windows.Forms.DockStyle.Fill;
        this.FastRTE.Location = new System.Drawing.Point(0, 31);
        this.FastRTE.MenuManager = this.richEditBarManager1;
        this.FastRTE.Name = "FastRTE";
        this.FastRTE.Options.DocumentCapabilities.Bookmarks = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
        this.FastRTE.Options.DocumentCapabilities.HeadersFooters = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
        this.FastRTE.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
        this.FastRTE.Options.DocumentSaveOptions.DefaultFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
        this.FastRTE.Options.Export.Html.EmbedImages = true;
        this.FastRTE.Options.Import.FallbackFormat = DevExpress.XtraRichEdit.DocumentFormat.Mht;
        this.FastRTE.Size = new System.Drawing.Size(1024, 737);
        this.FastRTE.SpellChecker = this.spellChecker;
        this.spellChecker.SetSpellCheckerOptions(this.FastRTE, optionsSpelling1);
        this.FastRTE.TabIndex = 0;
        // 
        // richEditBarManager1
        // 
        this.richEditBarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.commonBar1});
        this.richEditBarManager1.DockControls.Add(this.barDockControl1);
        this.richEditBarManager1.DockControls.Add(this.barDockControl2);
        this.richEditBarManager1.DockControls.Add(this.barDockControl3);
        this.richEditBarManager1.DockControls.Add(this.barDockControl4);
        this.richEditBarManager1.Form = this;
        this.richEditBarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.FontName,
            this.FontSize,
            this.FontForeColor,
            this.FontBackColor,
            this.FontBold,
            this.barButtonItem17,
            this.barButtonItem18,
            this.barButtonItem12,
            this.barButtonItem14,
            this.barButtonItem15,
            this.barButtonItem17b,
            this.barButtonItem18b,
            this.barButtonItem19,
            this.barButtonItem24,
            this.barButtonItem26,
            this.barButtonItem27,
            this.barButtonItem28,
            this.barButtonItem29,
            this.barButtonItem30,
            this.barButtonItem31,
            this.barButtonItem32,
            this.barButtonItem33,
            this.barButtonItem34,
            this.barButtonItem35,
            this.barButtonItem36b,
            this.barButtonItem38,
            this.barButtonItem39,
            this.barButtonItem39b,
            this.barButtonItem41,
            this.barButtonItem42,
            this.barButtonItem42b,
            this.barButtonItem45,
            this.barButtonItem46,
            this.barButtonItem47,
            this.barButtonItem48,
            this.barButtonItem50,
            this.hyperlinkItem,
            this.barButtonItem52,
            this.barButtonItem53,
            this.barButtonItem54,
            this.insertPageCountItem,
            this.barButtonItem56,
            this.barButtonItem57,
            this.barButtonItem58,
            this.barButtonItem59,
            this.barButtonItem60,
            this.barButtonItem61,
            this.barButtonItem62,
            this.sectionPortraitPageOrientationItem,
            this.barButtonItem64,
            this.barButtonItem65,
            this.barButtonItem66,
            this.barButtonItem67,
            this.barButtonItem68,
            this.barButtonItem69,
            this.barButtonItem70,
            this.barButtonItem71,
            this.barButtonItem72,
            this.barButtonItem73,
            this.barButtonItem74,
            this.barButtonItem75,
            this.barButtonItem76,
            this.barButtonItem77,
            this.barButtonItem78,
            this.barButtonItem79,
            this.barButtonItem80,
            this.barButtonItem81,
            this.barButtonItem82,
            this.barButtonItem83,
            this.barButtonItem84,
            this.barButtonItem85,
            this.barButtonItem86,
            this.barButtonItem87,
            this.barButtonItem88,
            this.barButtonItem89,
            this.barButtonItem90,
            this.barButtonItem91,
            this.barButtonItem92,
            this.barButtonItem93,
            this.barButtonItem94,
            this.barButtonItem95,
            this.barButtonItem96,
            this.barButtonItem97,
            this.barButtonItem98,
            this.barButtonItem99,
            this.barButtonItem100,
            this.barButtonItem101,
            this.barButtonItem102,
            this.barButtonItem105,
            this.barButtonItem106,
            this.barButtonItem107,
            this.barButtonItem108,
            this.barButtonItem109,
            this.barButtonItem110,
            this.barButtonItem111,
            this.barButtonItem112,
            this.barButtonItem113,
            this.barButtonItem114,
            this.barButtonItem115,
            this.barButtonItem118,
            this.barButtonItem119,
            this.barButtonItem120,
            this.barButtonItem121,
            this.barButtonItem122,
            this.barButtonItem123,
            this.barButtonItem124,
            this.barButtonItem125,
            this.barButtonItem126,
            this.barButtonItem127,
            this.barButtonItem128,
            this.barButtonItem129,
            this.barButtonItem130,
            this.barButtonItem131,
            this.barButtonItem132,
            this.barButtonItem133,
            this.barButtonItem134,
            this.barButtonItem135,
            this.barButtonItem136,
            this.barButtonItem137,
            this.barButtonItem138,
            this.barButtonItem139,
            this.barButtonItem140,
            this.barButtonItem141,
            this.barButtonItem142,
            this.barButtonItem143,
            this.barButtonItem144,
            this.barButtonItem145,
            this.barButtonItem146,
            this.barButtonItem147,
            this.barButtonItem148,
            this.barButtonItem149,
            this.barButtonItem150,
            this.checkSpelling,
            this.barButtonItem151,
            this.barButtonItem152,
            this.barButtonItem153,
            this.barButtonItem154,
            this.barButtonItem155,
            this.btnAddTableOfContentsLevel,
            this.barButtonItem157,
            this.barButtonItem158,
            this.barButtonItem159,
            this.barButtonItem160,
            this.barButtonItem161,
            this.barButtonItem162,
            this.barButtonItem163,
            this.barButtonItem164,
            this.barButtonItem165,
            this.barButtonItem166,
            this.barButtonItem167,
            this.barButtonItem169,
            this.barButtonItem170,
            this.barButtonItem171,
            this.barButtonItem172,
            this.barButtonItem173,
            this.barButtonItem174,
            this.barButtonItem175,
            this.barButtonItem2,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem36,
            this.barButtonItem11,
            this.barButtonItem13,
            this.barButtonItem16,
            this.barButtonItem17a,
            this.barButtonItem18a,
            this.barButtonItem19a,
            this.barButtonItem20,
            this.barButtonItem21,
            this.barButtonItem22,
            this.barButtonItem23,
            this.alignParagraphLeft,
            this.barButtonItem29a,
            this.barButtonItem30a,
            this.barButtonItem31a,
            this.barButtonItem32a,
            this.barButtonItem33a,
            this.barButtonItem34a,
            this.barButtonItem35a,
            this.barButtonItem36a,
            this.barButtonItem40,
            this.richEditStyleEdit});
        this.richEditBarManager1.MaxItemId = 208;
        this.richEditBarManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemFontEdit1,
            this.repositoryItemRichEditFontSizeEdit1,
            this.repositoryItemRichEditStyleEdit1,
            this.repositoryItemBorderLineStyle1,
            this.repositoryItemBorderLineWeight1,
            this.repositoryItemRichEditStyleEdit2});
        // 
        // commonBar1
        // 
        this.commonBar1.Control = this.FastRTE;
        this.commonBar1.DockCol = 0;
        this.commonBar1.DockRow = 0;
        this.commonBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.commonBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem36),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem45, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem46),
            new DevExpress.XtraBars.LinkPersistInfo(this.FontName, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.FontSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.FontForeColor),
            new DevExpress.XtraBars.LinkPersistInfo(this.FontBackColor),
            new DevExpress.XtraBars.LinkPersistInfo(this.FontBold),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem17),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem18),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem26, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem27),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem28),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem38, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem39),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem41),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem42),
            new DevExpress.XtraBars.LinkPersistInfo(this.hyperlinkItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem50),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem48),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkSpelling, true)});
        this.commonBar1.OptionsBar.AllowQuickCustomization = false;
        this.commonBar1.OptionsBar.DisableClose = true;
        this.commonBar1.OptionsBar.DisableCustomization = true;
        this.commonBar1.OptionsBar.DrawDragBorder = false;
        this.commonBar1.OptionsBar.MultiLine = true;
        this.commonBar1.OptionsBar.UseWholeRow = true;
        // 
        // barButtonItem2
        // 
        this.barButtonItem2.Id = 177;
        this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
        this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
        this.barButtonItem2.Name = "barButtonItem2";
        // 
        // barButtonItem3
        // 
        this.barButtonItem3.Id = 0;
        this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
        this.barButtonItem3.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.LargeImage")));
        this.barButtonItem3.Name = "barButtonItem3";
        // 
        // barButtonItem4
        // 
        this.barButtonItem4.Id = 1;
        this.barButtonItem4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.Image")));
        this.barButtonItem4.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.ImageOptions.LargeImage")));
        this.barButtonItem4.Name = "barButtonItem4";
        // 
        // barButtonItem5
        // 
        this.barButtonItem5.Id = 2;
        this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
        this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
        this.barButtonItem5.Name = "barButtonItem5";
        // 
        // barButtonItem36
        // 
        this.barButtonItem36.Id = 186;
        this.barButtonItem36.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem36.ImageOptions.Image")));
        this.barButtonItem36.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem36.ImageOptions.LargeImage")));
        this.barButtonItem36.Name = "barButtonItem36";
        // 
        // barButtonItem6
        // 
        this.barButtonItem6.Id = 183;
        this.barButtonItem6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.Image")));
        this.barButtonItem6.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.LargeImage")));
        this.barButtonItem6.Name = "barButtonItem6";
        // 
        // barButtonItem7
        // 
        this.barButtonItem7.Id = 184;
        this.barButtonItem7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.Image")));
        this.barButtonItem7.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.LargeImage")));
        this.barButtonItem7.Name = "barButtonItem7";
        // 
        // barButtonItem45
        // 
        this.barButtonItem45.Id = 45;
        this.barButtonItem45.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem45.ImageOptions.Image")));
        this.barButtonItem45.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem45.ImageOptions.LargeImage")));
        this.barButtonItem45.Name = "barButtonItem45";
        // 
        // barButtonItem46
        // 
        this.barButtonItem46.Id = 46;
        this.barButtonItem46.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem46.ImageOptions.Image")));
        this.barButtonItem46.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem46.ImageOptions.LargeImage")));
        this.barButtonItem46.Name = "barButtonItem46";
        // 
        // FontName
        // 
        this.FontName.Edit = this.repositoryItemFontEdit1;
        this.FontName.Id = 4;
        this.FontName.Name = "FontName";
        // 
        // repositoryItemFontEdit1
        // 
        this.repositoryItemFontEdit1.AutoHeight = false;
        this.repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
        // 
        // FontSize
        // 
        this.FontSize.Edit = this.repositoryItemRichEditFontSizeEdit1;
        this.FontSize.Id = 5;
        this.FontSize.Name = "FontSize";
        // 
        // repositoryItemRichEditFontSizeEdit1
        // 
        this.repositoryItemRichEditFontSizeEdit1.AutoHeight = false;
        this.repositoryItemRichEditFontSizeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemRichEditFontSizeEdit1.Control = this.FastRTE;
        this.repositoryItemRichEditFontSizeEdit1.Name = "repositoryItemRichEditFontSizeEdit1";
        // 
        // FontForeColor
        // 
        this.FontForeColor.Id = 6;
        this.FontForeColor.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("FontForeColor.ImageOptions.Image")));
        this.FontForeColor.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("FontForeColor.ImageOptions.LargeImage")));
        this.FontForeColor.Name = "FontForeColor";
        // 
        // FontBackColor
        // 
        this.FontBackColor.Id = 7;
        this.FontBackColor.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("FontBackColor.ImageOptions.Image")));
        this.FontBackColor.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("FontBackColor.ImageOptions.LargeImage")));
        this.FontBackColor.Name = "FontBackColor";
        // 
        // FontBold
        // 
        this.FontBold.Id = 8;
        this.FontBold.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("FontBold.ImageOptions.Image")));
        this.FontBold.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("FontBold.ImageOptions.LargeImage")));
        this.FontBold.Name = "FontBold";
        // 
        // barButtonItem17
        // 
        this.barButtonItem17.Id = 9;
        this.barButtonItem17.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem17.ImageOptions.Image")));
        this.barButtonItem17.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem17.ImageOptions.LargeImage")));
        this.barButtonItem17.Name = "barButtonItem17";
        // 
        // barButtonItem18
        // 
        this.barButtonItem18.Id = 10;
        this.barButtonItem18.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem18.ImageOptions.Image")));
        this.barButtonItem18.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem18.ImageOptions.LargeImage")));
        this.barButtonItem18.Name = "barButtonItem18";
        // 
        // barButtonItem26
        // 
        this.barButtonItem26.Id = 25;
        this.barButtonItem26.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem26.ImageOptions.Image")));
        this.barButtonItem26.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem26.ImageOptions.LargeImage")));
        this.barButtonItem26.Name = "barButtonItem26";
        // 
        // barButtonItem27
        // 
        this.barButtonItem27.Id = 26;
        this.barButtonItem27.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem27.ImageOptions.Image")));
        this.barButtonItem27.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem27.ImageOptions.LargeImage")));
        this.barButtonItem27.Name = "barButtonItem27";
        // 
        // barButtonItem28
        // 
        this.barButtonItem28.Id = 27;
        this.barButtonItem28.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem28.ImageOptions.Image")));
        this.barButtonItem28.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem28.ImageOptions.LargeImage")));
        this.barButtonItem28.Name = "barButtonItem28";
        // 
        // barButtonItem38
        // 
        this.barButtonItem38.Id = 37;
        this.barButtonItem38.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem38.ImageOptions.Image")));
        this.barButtonItem38.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem38.ImageOptions.LargeImage")));
        this.barButtonItem38.Name = "barButtonItem38";
        // 
        // barButtonItem39
        // 
        this.barButtonItem39.Id = 38;
        this.barButtonItem39.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem39.ImageOptions.Image")));
        this.barButtonItem39.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem39.ImageOptions.LargeImage")));
        this.barButtonItem39.Name = "barButtonItem39";
        // 
        // barButtonItem41
        // 
        this.barButtonItem41.Id = 40;
        this.barButtonItem41.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem41.ImageOptions.Image")));
        this.barButtonItem41.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem41.ImageOptions.LargeImage")));
        this.barButtonItem41.Name = "barButtonItem41";
        // 
        // barButtonItem42
        // 
        this.barButtonItem42.Id = 41;
        this.barButtonItem42.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem42.ImageOptions.Image")));
        this.barButtonItem42.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem42.ImageOptions.LargeImage")));
        this.barButtonItem42.Name = "barButtonItem42";
        // 
        // hyperlinkItem
        // 
        this.hyperlinkItem.Id = 51;
        this.hyperlinkItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("hyperlinkItem.ImageOptions.Image")));
        this.hyperlinkItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("hyperlinkItem.ImageOptions.LargeImage")));
        this.hyperlinkItem.Name = "hyperlinkItem";
        // 
        // barButtonItem50
        // 
        this.barButtonItem50.Id = 49;
        this.barButtonItem50.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem50.ImageOptions.Image")));
        this.barButtonItem50.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem50.ImageOptions.LargeImage")));
        this.barButtonItem50.Name = "barButtonItem50";
        // 
        // barButtonItem48
        // 
        this.barButtonItem48.Id = 48;
        this.barButtonItem48.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem48.ImageOptions.Image")));
        this.barButtonItem48.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem48.ImageOptions.LargeImage")));
        this.barButtonItem48.Name = "barButtonItem48";
        // 
        // checkSpelling
        // 
        this.checkSpelling.Id = 151;
        this.checkSpelling.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("checkSpelling.ImageOptions.Image")));
        this.checkSpelling.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("checkSpelling.ImageOptions.LargeImage")));
        this.checkSpelling.Name = "checkSpelling";
        // 
        // barDockControl1
        // 
        this.barDockControl1.CausesValidation = false;
        this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControl1.Location = new System.Drawing.Point(0, 0);
        this.barDockControl1.Manager = this.richEditBarManager1;
        this.barDockControl1.Size = new System.Drawing.Size(1024, 31);
        // 
        // barDockControl2
        // 
        this.barDockControl2.CausesValidation = false;
        this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControl2.Location = new System.Drawing.Point(0, 768);
        this.barDockControl2.Manager = this.richEditBarManager1;
        this.barDockControl2.Size = new System.Drawing.Size(1024, 0);
        // 
        // barDockControl3
        // 
        this.barDockControl3.CausesValidation = false;
        this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControl3.Location = new System.Drawing.Point(0, 31);
        this.barDockControl3.Manager = this.richEditBarManager1;
        this.barDockControl3.Size = new System.Drawing.Size(0, 737);
        // 
        // barDockControl4
        // 
        this.barDockControl4.CausesValidation = false;
        this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControl4.Location = new System.Drawing.Point(1024, 31);
        this.barDockControl4.Manager = this.richEditBarManager1;
        this.barDockControl4.Size = new System.Drawing.Size(0, 737);
        // 
        // barButtonItem12
        // 
        this.barButtonItem12.Id = 12;
        this.barButtonItem12.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.ImageOptions.Image")));
        this.barButtonItem12.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem12.ImageOptions.LargeImage")));
        this.barButtonItem12.Name = "barButtonItem12";
        // 
        // barButtonItem14
        // 
        this.barButtonItem14.Id = 14;
        this.barButtonItem14.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem14.ImageOptions.Image")));
        this.barButtonItem14.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem14.ImageOptions.LargeImage")));
        this.barButtonItem14.Name = "barButtonItem14";
        // 
        // barButtonItem15
        // 
        this.barButtonItem15.Id = 15;
        this.barButtonItem15.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem15.ImageOptions.Image")));
        this.barButtonItem15.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem15.ImageOptions.LargeImage")));
        this.barButtonItem15.Name = "barButtonItem15";
        // 
        // barButtonItem17b
        // 
        this.barButtonItem17b.Id = 17;
        this.barButtonItem17b.Name = "barButtonItem17b";
        // 
        // barButtonItem18b
        // 
        this.barButtonItem18b.Id = 18;
        this.barButtonItem18b.Name = "barButtonItem18b";
        // 
        // barButtonItem19
        // 
        this.barButtonItem19.Id = 19;
        this.barButtonItem19.Name = "barButtonItem19";
        // 
        // barButtonItem24
        // 
        this.barButtonItem24.Id = 24;
        this.barButtonItem24.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem24.ImageOptions.Image")));
        this.barButtonItem24.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem24.ImageOptions.LargeImage")));
        this.barButtonItem24.Name = "barButtonItem24";
        // 
        // barButtonItem29
        // 
        this.barButtonItem29.Id = 29;
        this.barButtonItem29.Name = "barButtonItem29";
        // 
        // barButtonItem30
        // 
        this.barButtonItem30.Id = 30;
        this.barButtonItem30.Name = "barButtonItem30";
        // 
        // barButtonItem31
        // 
        this.barButtonItem31.Id = 31;
        this.barButtonItem31.Name = "barButtonItem31";
        // 
        // barButtonItem32
        // 
        this.barButtonItem32.Id = 32;
        this.barButtonItem32.Name = "barButtonItem32";
        // 
        // barButtonItem33
        // 
        this.barButtonItem33.Id = 33;
        this.barButtonItem33.Name = "barButtonItem33";
        // 
        // barButtonItem34
        // 
        this.barButtonItem34.Id = 34;
        this.barButtonItem34.Name = "barButtonItem34";
        // 
        // barButtonItem35
        // 
        this.barButtonItem35.Id = 35;
        this.barButtonItem35.Name = "barButtonItem35";
        // 
        // barButtonItem36b
        // 
        this.barButtonItem36b.Id = 36;
        this.barButtonItem36b.Name = "barButtonItem36b";
        // 
        // barButtonItem39b
        // 
        this.barButtonItem39b.Id = 39;
        this.barButtonItem39b.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem39b.ImageOptions.Image")));
        this.barButtonItem39b.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem39b.ImageOptions.LargeImage")));
        this.barButtonItem39b.Name = "barButtonItem39b";
        // 
        // barButtonItem42b
        // 
        this.barButtonItem42b.Id = 42;
        this.barButtonItem42b.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem42b.ImageOptions.Image")));
        this.barButtonItem42b.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem42b.ImageOptions.LargeImage")));
        this.barButtonItem42b.Name = "barButtonItem42b";
        // 
        // barButtonItem47
        // 
        this.barButtonItem47.Id = 47;
        this.barButtonItem47.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem47.ImageOptions.Image")));
        this.barButtonItem47.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem47.ImageOptions.LargeImage")));
        this.barButtonItem47.Name = "barButtonItem47";
        // 
        // barButtonItem52
        // 
        this.barButtonItem52.Id = 52;
        this.barButtonItem52.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem52.ImageOptions.Image")));
        this.barButtonItem52.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem52.ImageOptions.LargeImage")));
        this.barButtonItem52.Name = "barButtonItem52";
        // 
        // barButtonItem53
        // 
        this.barButtonItem53.Id = 53;
        this.barButtonItem53.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem53.ImageOptions.Image")));
        this.barButtonItem53.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem53.ImageOptions.LargeImage")));
        this.barButtonItem53.Name = "barButtonItem53";
        // 
        // barButtonItem54
        // 
        this.barButtonItem54.Id = 54;
        this.barButtonItem54.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem54.ImageOptions.Image")));
        this.barButtonItem54.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem54.ImageOptions.LargeImage")));
        this.barButtonItem54.Name = "barButtonItem54";
        // 
        // insertPageCountItem
        // 
        this.insertPageCountItem.Id = 55;
        this.insertPageCountItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("insertPageCountItem.ImageOptions.Image")));
        this.insertPageCountItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("insertPageCountItem.ImageOptions.LargeImage")));
        this.insertPageCountItem.Name = "insertPageCountItem";
        // 
        // barButtonItem56
        // 
        this.barButtonItem56.Id = 56;
        this.barButtonItem56.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem56.ImageOptions.Image")));
        this.barButtonItem56.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem56.ImageOptions.LargeImage")));
        this.barButtonItem56.Name = "barButtonItem56";
        // 
        // barButtonItem57
        // 
        this.barButtonItem57.Id = 57;
        this.barButtonItem57.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem57.ImageOptions.Image")));
        this.barButtonItem57.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem57.ImageOptions.LargeImage")));
        this.barButtonItem57.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem58),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem59),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem60),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem61)});
        this.barButtonItem57.Name = "barButtonItem57";
        // 
        // barButtonItem58
        // 
        this.barButtonItem58.Id = 58;
        this.barButtonItem58.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem58.ImageOptions.Image")));
        this.barButtonItem58.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem58.ImageOptions.LargeImage")));
        this.barButtonItem58.Name = "barButtonItem58";
        // 
        // barButtonItem59
        // 
        this.barButtonItem59.Id = 59;
        this.barButtonItem59.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem59.ImageOptions.Image")));
        this.barButtonItem59.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem59.ImageOptions.LargeImage")));
        this.barButtonItem59.Name = "barButtonItem59";
        // 
        // barButtonItem60
        // 
        this.barButtonItem60.Id = 60;
        this.barButtonItem60.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.ImageOptions.Image")));
        this.barButtonItem60.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.ImageOptions.LargeImage")));
        this.barButtonItem60.Name = "barButtonItem60";
        // 
        // barButtonItem61
        // 
        this.barButtonItem61.Id = 61;
        this.barButtonItem61.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem61.ImageOptions.Image")));
        this.barButtonItem61.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem61.ImageOptions.LargeImage")));
        this.barButtonItem61.Name = "barButtonItem61";
        // 
        // barButtonItem62
        // 
        this.barButtonItem62.Id = 62;
        this.barButtonItem62.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem62.ImageOptions.Image")));
        this.barButtonItem62.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem62.ImageOptions.LargeImage")));
        this.barButtonItem62.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.sectionPortraitPageOrientationItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem64)});
        this.barButtonItem62.Name = "barButtonItem62";
        // 
        // sectionPortraitPageOrientationItem
        // 
        this.sectionPortraitPageOrientationItem.Id = 63;
        this.sectionPortraitPageOrientationItem.Name = "sectionPortraitPageOrientationItem";
        // 
        // barButtonItem64
        // 
        this.barButtonItem64.Id = 64;
        this.barButtonItem64.Name = "barButtonItem64";
        // 
        // barButtonItem65
        // 
        this.barButtonItem65.Id = 65;
        this.barButtonItem65.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem65.ImageOptions.Image")));
        this.barButtonItem65.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem65.ImageOptions.LargeImage")));
        this.barButtonItem65.Name = "barButtonItem65";
        // 
        // barButtonItem66
        // 
        this.barButtonItem66.Id = 66;
        this.barButtonItem66.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem66.ImageOptions.Image")));
        this.barButtonItem66.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem66.ImageOptions.LargeImage")));
        this.barButtonItem66.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem67),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem68),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem69),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem70)});
        this.barButtonItem66.Name = "barButtonItem66";
        // 
        // barButtonItem67
        // 
        this.barButtonItem67.Id = 67;
        this.barButtonItem67.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem67.ImageOptions.Image")));
        this.barButtonItem67.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem67.ImageOptions.LargeImage")));
        this.barButtonItem67.Name = "barButtonItem67";
        // 
        // barButtonItem68
        // 
        this.barButtonItem68.Id = 68;
        this.barButtonItem68.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem68.ImageOptions.Image")));
        this.barButtonItem68.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem68.ImageOptions.LargeImage")));
        this.barButtonItem68.Name = "barButtonItem68";
        // 
        // barButtonItem69
        // 
        this.barButtonItem69.Id = 69;
        this.barButtonItem69.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem69.ImageOptions.Image")));
        this.barButtonItem69.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem69.ImageOptions.LargeImage")));
        this.barButtonItem69.Name = "barButtonItem69";
        // 
        // barButtonItem70
        // 
        this.barButtonItem70.Id = 70;
        this.barButtonItem70.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem70.ImageOptions.Image")));
        this.barButtonItem70.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem70.ImageOptions.LargeImage")));
        this.barButtonItem70.Name = "barButtonItem70";
        // 
        // barButtonItem71
        // 
        this.barButtonItem71.Id = 71;
        this.barButtonItem71.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem71.ImageOptions.Image")));
        this.barButtonItem71.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem71.ImageOptions.LargeImage")));
        this.barButtonItem71.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem72),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem73),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem74),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem75),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem76)});
        this.barButtonItem71.Name = "barButtonItem71";
        // 
        // barButtonItem72
        // 
        this.barButtonItem72.Id = 72;
        this.barButtonItem72.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem72.ImageOptions.Image")));
        this.barButtonItem72.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem72.ImageOptions.LargeImage")));
        this.barButtonItem72.Name = "barButtonItem72";
        // 
        // barButtonItem73
        // 
        this.barButtonItem73.Id = 73;
        this.barButtonItem73.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem73.ImageOptions.Image")));
        this.barButtonItem73.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem73.ImageOptions.LargeImage")));
        this.barButtonItem73.Name = "barButtonItem73";
        // 
        // barButtonItem74
        // 
        this.barButtonItem74.Id = 74;
        this.barButtonItem74.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem74.ImageOptions.Image")));
        this.barButtonItem74.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem74.ImageOptions.LargeImage")));
        this.barButtonItem74.Name = "barButtonItem74";
        // 
        // barButtonItem75
        // 
        this.barButtonItem75.Id = 75;
        this.barButtonItem75.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem75.ImageOptions.Image")));
        this.barButtonItem75.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem75.ImageOptions.LargeImage")));
        this.barButtonItem75.Name = "barButtonItem75";
        // 
        // barButtonItem76
        // 
        this.barButtonItem76.Id = 76;
        this.barButtonItem76.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem76.ImageOptions.Image")));
        this.barButtonItem76.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem76.ImageOptions.LargeImage")));
        this.barButtonItem76.Name = "barButtonItem76";
        // 
        // barButtonItem77
        // 
        this.barButtonItem77.Id = 77;
        this.barButtonItem77.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem77.ImageOptions.Image")));
        this.barButtonItem77.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem77.ImageOptions.LargeImage")));
        this.barButtonItem77.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem78),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem79),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem80),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem81),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem82),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem83)});
        this.barButtonItem77.Name = "barButtonItem77";
        // 
        // barButtonItem78
        // 
        this.barButtonItem78.Id = 78;
        this.barButtonItem78.Name = "barButtonItem78";
        // 
        // barButtonItem79
        // 
        this.barButtonItem79.Id = 79;
        this.barButtonItem79.Name = "barButtonItem79";
        // 
        // barButtonItem80
        // 
        this.barButtonItem80.Id = 80;
        this.barButtonItem80.Name = "barButtonItem80";
        // 
        // barButtonItem81
        // 
        this.barButtonItem81.Id = 81;
        this.barButtonItem81.Name = "barButtonItem81";
        // 
        // barButtonItem82
        // 
        this.barButtonItem82.Id = 82;
        this.barButtonItem82.Name = "barButtonItem82";
        // 
        // barButtonItem83
        // 
        this.barButtonItem83.Id = 83;
        this.barButtonItem83.Name = "barButtonItem83";
        // 
        // barButtonItem84
        // 
        this.barButtonItem84.Id = 84;
        this.barButtonItem84.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem84.ImageOptions.Image")));
        this.barButtonItem84.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem84.ImageOptions.LargeImage")));
        this.barButtonItem84.Name = "barButtonItem84";
        // 
        // barButtonItem85
        // 
        this.barButtonItem85.Id = 85;
        this.barButtonItem85.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem85.ImageOptions.Image")));
        this.barButtonItem85.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem85.ImageOptions.LargeImage")));
        this.barButtonItem85.Name = "barButtonItem85";
        // 
        // barButtonItem86
        // 
        this.barButtonItem86.Id = 86;
        this.barButtonItem86.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem86.ImageOptions.Image")));
        this.barButtonItem86.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem86.ImageOptions.LargeImage")));
        this.barButtonItem86.Name = "barButtonItem86";
        // 
        // barButtonItem87
        // 
        this.barButtonItem87.Id = 87;
        this.barButtonItem87.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem87.ImageOptions.Image")));
        this.barButtonItem87.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem87.ImageOptions.LargeImage")));
        this.barButtonItem87.Name = "barButtonItem87";
        // 
        // barButtonItem88
        // 
        this.barButtonItem88.Id = 88;
        this.barButtonItem88.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem88.ImageOptions.Image")));
        this.barButtonItem88.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem88.ImageOptions.LargeImage")));
        this.barButtonItem88.Name = "barButtonItem88";
        // 
        // barButtonItem89
        // 
        this.barButtonItem89.Id = 89;
        this.barButtonItem89.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem89.ImageOptions.Image")));
        this.barButtonItem89.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem89.ImageOptions.LargeImage")));
        this.barButtonItem89.Name = "barButtonItem89";
        // 
        // barButtonItem90
        // 
        this.barButtonItem90.Id = 90;
        this.barButtonItem90.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem90.ImageOptions.Image")));
        this.barButtonItem90.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem90.ImageOptions.LargeImage")));
        this.barButtonItem90.Name = "barButtonItem90";
        // 
        // barButtonItem91
        // 
        this.barButtonItem91.Id = 91;
        this.barButtonItem91.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem91.ImageOptions.Image")));
        this.barButtonItem91.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem91.ImageOptions.LargeImage")));
        this.barButtonItem91.Name = "barButtonItem91";
        // 
        // barButtonItem92
        // 
        this.barButtonItem92.Id = 92;
        this.barButtonItem92.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem92.ImageOptions.Image")));
        this.barButtonItem92.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem92.ImageOptions.LargeImage")));
        this.barButtonItem92.Name = "barButtonItem92";
        // 
        // barButtonItem93
        // 
        this.barButtonItem93.Id = 93;
        this.barButtonItem93.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem93.ImageOptions.Image")));
        this.barButtonItem93.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem93.ImageOptions.LargeImage")));
        this.barButtonItem93.Name = "barButtonItem93";
        // 
        // barButtonItem94
        // 
        this.barButtonItem94.Id = 94;
        this.barButtonItem94.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem94.ImageOptions.Image")));
        this.barButtonItem94.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem94.ImageOptions.LargeImage")));
        this.barButtonItem94.Name = "barButtonItem94";
        // 
        // barButtonItem95
        // 
        this.barButtonItem95.Id = 95;
        this.barButtonItem95.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem95.ImageOptions.Image")));
        this.barButtonItem95.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem95.ImageOptions.LargeImage")));
        this.barButtonItem95.Name = "barButtonItem95";
        // 
        // barButtonItem96
        // 
        this.barButtonItem96.Id = 96;
        this.barButtonItem96.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem96.ImageOptions.Image")));
        this.barButtonItem96.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem96.ImageOptions.LargeImage")));
        this.barButtonItem96.Name = "barButtonItem96";
        // 
        // barButtonItem97
        // 
        this.barButtonItem97.Id = 97;
        this.barButtonItem97.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem97.ImageOptions.Image")));
        this.barButtonItem97.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem97.ImageOptions.LargeImage")));
        this.barButtonItem97.Name = "barButtonItem97";
        // 
        // barButtonItem98
        // 
        this.barButtonItem98.Id = 98;
        this.barButtonItem98.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem98.ImageOptions.Image")));
        this.barButtonItem98.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem98.ImageOptions.LargeImage")));
        this.barButtonItem98.Name = "barButtonItem98";
        // 
        // barButtonItem99
        // 
        this.barButtonItem99.Id = 99;
        this.barButtonItem99.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem99.ImageOptions.Image")));
        this.barButtonItem99.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem99.ImageOptions.LargeImage")));
        this.barButtonItem99.Name = "barButtonItem99";
        // 
        // barButtonItem100
        // 
        this.barButtonItem100.Id = 100;
        this.barButtonItem100.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem100.ImageOptions.Image")));
        this.barButtonItem100.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem100.ImageOptions.LargeImage")));
        this.barButtonItem100.Name = "barButtonItem100";
        // 
        // barButtonItem101
        // 
        this.barButtonItem101.Id = 101;
        this.barButtonItem101.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem101.ImageOptions.Image")));
        this.barButtonItem101.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem101.ImageOptions.LargeImage")));
        this.barButtonItem101.Name = "barButtonItem101";
        // 
        // barButtonItem102
        // 
        this.barButtonItem102.Id = 102;
        this.barButtonItem102.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem102.ImageOptions.Image")));
        this.barButtonItem102.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem102.ImageOptions.LargeImage")));
        this.barButtonItem102.Name = "barButtonItem102";
        // 
        // barButtonItem105
        // 
        this.barButtonItem105.Id = 105;
        this.barButtonItem105.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem105.ImageOptions.Image")));
        this.barButtonItem105.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem105.ImageOptions.LargeImage")));
        this.barButtonItem105.Name = "barButtonItem105";
        // 
        // barButtonItem106
        // 
        this.barButtonItem106.Id = 106;
        this.barButtonItem106.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem106.ImageOptions.Image")));
        this.barButtonItem106.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem106.ImageOptions.LargeImage")));
        this.barButtonItem106.Name = "barButtonItem106";
        // 
        // barButtonItem107
        // 
        this.barButtonItem107.Id = 107;
        this.barButtonItem107.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem107.ImageOptions.Image")));
        this.barButtonItem107.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem107.ImageOptions.LargeImage")));
        this.barButtonItem107.Name = "barButtonItem107";
        // 
        // barButtonItem108
        // 
        this.barButtonItem108.Id = 108;
        this.barButtonItem108.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem108.ImageOptions.Image")));
        this.barButtonItem108.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem108.ImageOptions.LargeImage")));
        this.barButtonItem108.Name = "barButtonItem108";
        // 
        // barButtonItem109
        // 
        this.barButtonItem109.Id = 109;
        this.barButtonItem109.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem109.ImageOptions.Image")));
        this.barButtonItem109.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem109.ImageOptions.LargeImage")));
        this.barButtonItem109.Name = "barButtonItem109";
        // 
        // barButtonItem110
        // 
        this.barButtonItem110.Id = 110;
        this.barButtonItem110.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem110.ImageOptions.Image")));
        this.barButtonItem110.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem110.ImageOptions.LargeImage")));
        this.barButtonItem110.Name = "barButtonItem110";
        // 
        // barButtonItem111
        // 
        this.barButtonItem111.Id = 111;
        this.barButtonItem111.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem111.ImageOptions.Image")));
        this.barButtonItem111.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem111.ImageOptions.LargeImage")));
        this.barButtonItem111.Name = "barButtonItem111";
        // 
        // barButtonItem112
        // 
        this.barButtonItem112.Id = 112;
        this.barButtonItem112.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem112.ImageOptions.Image")));
        this.barButtonItem112.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem112.ImageOptions.LargeImage")));
        this.barButtonItem112.Name = "barButtonItem112";
        // 
        // barButtonItem113
        // 
        this.barButtonItem113.Id = 113;
        this.barButtonItem113.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem113.ImageOptions.Image")));
        this.barButtonItem113.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem113.ImageOptions.LargeImage")));
        this.barButtonItem113.Name = "barButtonItem113";
        // 
        // barButtonItem114
        // 
        this.barButtonItem114.Id = 114;
        this.barButtonItem114.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem114.ImageOptions.Image")));
        this.barButtonItem114.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem114.ImageOptions.LargeImage")));
        this.barButtonItem114.Name = "barButtonItem114";
        // 
        // barButtonItem115
        // 
        this.barButtonItem115.Id = 115;
        this.barButtonItem115.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem115.ImageOptions.Image")));
        this.barButtonItem115.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem115.ImageOptions.LargeImage")));
        this.barButtonItem115.Name = "barButtonItem115";
        // 
        // barButtonItem118
        // 
        this.barButtonItem118.Id = 118;
        this.barButtonItem118.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem118.ImageOptions.Image")));
        this.barButtonItem118.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem118.ImageOptions.LargeImage")));
        this.barButtonItem118.Name = "barButtonItem118";
        // 
        // barButtonItem119
        // 
        this.barButtonItem119.Id = 119;
        this.barButtonItem119.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem119.ImageOptions.Image")));
        this.barButtonItem119.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem119.ImageOptions.LargeImage")));
        this.barButtonItem119.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem120),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem121),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem122),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem123)});
        this.barButtonItem119.Name = "barButtonItem119";
        // 
        // barButtonItem120
        // 
        this.barButtonItem120.Id = 120;
        this.barButtonItem120.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem120.ImageOptions.Image")));
        this.barButtonItem120.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem120.ImageOptions.LargeImage")));
        this.barButtonItem120.Name = "barButtonItem120";
        // 
        // barButtonItem121
        // 
        this.barButtonItem121.Id = 121;
        this.barButtonItem121.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem121.ImageOptions.Image")));
        this.barButtonItem121.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem121.ImageOptions.LargeImage")));
        this.barButtonItem121.Name = "barButtonItem121";
        // 
        // barButtonItem122
        // 
        this.barButtonItem122.Id = 122;
        this.barButtonItem122.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem122.ImageOptions.Image")));
        this.barButtonItem122.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem122.ImageOptions.LargeImage")));
        this.barButtonItem122.Name = "barButtonItem122";
        // 
        // barButtonItem123
        // 
        this.barButtonItem123.Id = 123;
        this.barButtonItem123.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem123.ImageOptions.Image")));
        this.barButtonItem123.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem123.ImageOptions.LargeImage")));
        this.barButtonItem123.Name = "barButtonItem123";
        // 
        // barButtonItem124
        // 
        this.barButtonItem124.Id = 124;
        this.barButtonItem124.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem124.ImageOptions.Image")));
        this.barButtonItem124.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem124.ImageOptions.LargeImage")));
        this.barButtonItem124.Name = "barButtonItem124";
        // 
        // barButtonItem125
        // 
        this.barButtonItem125.Id = 125;
        this.barButtonItem125.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem125.ImageOptions.Image")));
        this.barButtonItem125.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem125.ImageOptions.LargeImage")));
        this.barButtonItem125.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem126),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem127),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem128),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem129)});
        this.barButtonItem125.Name = "barButtonItem125";
        // 
        // barButtonItem126
        // 
        this.barButtonItem126.Id = 126;
        this.barButtonItem126.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem126.ImageOptions.Image")));
        this.barButtonItem126.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem126.ImageOptions.LargeImage")));
        this.barButtonItem126.Name = "barButtonItem126";
        // 
        // barButtonItem127
        // 
        this.barButtonItem127.Id = 127;
        this.barButtonItem127.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem127.ImageOptions.Image")));
        this.barButtonItem127.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem127.ImageOptions.LargeImage")));
        this.barButtonItem127.Name = "barButtonItem127";
        // 
        // barButtonItem128
        // 
        this.barButtonItem128.Id = 128;
        this.barButtonItem128.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem128.ImageOptions.Image")));
        this.barButtonItem128.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem128.ImageOptions.LargeImage")));
        this.barButtonItem128.Name = "barButtonItem128";
        // 
        // barButtonItem129
        // 
        this.barButtonItem129.Id = 129;
        this.barButtonItem129.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem129.ImageOptions.Image")));
        this.barButtonItem129.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem129.ImageOptions.LargeImage")));
        this.barButtonItem129.Name = "barButtonItem129";
        // 
        // barButtonItem130
        // 
        this.barButtonItem130.Id = 130;
        this.barButtonItem130.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem130.ImageOptions.Image")));
        this.barButtonItem130.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem130.ImageOptions.LargeImage")));
        this.barButtonItem130.Name = "barButtonItem130";
        // 
        // barButtonItem131
        // 
        this.barButtonItem131.Id = 131;
        this.barButtonItem131.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem131.ImageOptions.Image")));
        this.barButtonItem131.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem131.ImageOptions.LargeImage")));
        this.barButtonItem131.Name = "barButtonItem131";
        // 
        // barButtonItem132
        // 
        this.barButtonItem132.Id = 132;
        this.barButtonItem132.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem132.ImageOptions.Image")));
        this.barButtonItem132.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem132.ImageOptions.LargeImage")));
        this.barButtonItem132.Name = "barButtonItem132";
        // 
        // barButtonItem133
        // 
        this.barButtonItem133.Id = 133;
        this.barButtonItem133.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem133.ImageOptions.Image")));
        this.barButtonItem133.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem133.ImageOptions.LargeImage")));
        this.barButtonItem133.Name = "barButtonItem133";
        // 
        // barButtonItem134
        // 
        this.barButtonItem134.Id = 134;
        this.barButtonItem134.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem134.ImageOptions.Image")));
        this.barButtonItem134.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem134.ImageOptions.LargeImage")));
        this.barButtonItem134.Name = "barButtonItem134";
        // 
        // barButtonItem135
        // 
        this.barButtonItem135.Id = 135;
        this.barButtonItem135.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem135.ImageOptions.Image")));
        this.barButtonItem135.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem135.ImageOptions.LargeImage")));
        this.barButtonItem135.Name = "barButtonItem135";
        // 
        // barButtonItem136
        // 
        this.barButtonItem136.Id = 136;
        this.barButtonItem136.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem136.ImageOptions.Image")));
        this.barButtonItem136.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem136.ImageOptions.LargeImage")));
        this.barButtonItem136.Name = "barButtonItem136";
        // 
        // barButtonItem137
        // 
        this.barButtonItem137.Id = 137;
        this.barButtonItem137.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem137.ImageOptions.Image")));
        this.barButtonItem137.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem137.ImageOptions.LargeImage")));
        this.barButtonItem137.Name = "barButtonItem137";
        // 
        // barButtonItem138
        // 
        this.barButtonItem138.Id = 138;
        this.barButtonItem138.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem138.ImageOptions.Image")));
        this.barButtonItem138.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem138.ImageOptions.LargeImage")));
        this.barButtonItem138.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem139),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem140),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem141)});
        this.barButtonItem138.Name = "barButtonItem138";
        // 
        // barButtonItem139
        // 
        this.barButtonItem139.Id = 139;
        this.barButtonItem139.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem139.ImageOptions.Image")));
        this.barButtonItem139.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem139.ImageOptions.LargeImage")));
        this.barButtonItem139.Name = "barButtonItem139";
        // 
        // barButtonItem140
        // 
        this.barButtonItem140.Id = 140;
        this.barButtonItem140.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem140.ImageOptions.Image")));
        this.barButtonItem140.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem140.ImageOptions.LargeImage")));
        this.barButtonItem140.Name = "barButtonItem140";
        // 
        // barButtonItem141
        // 
        this.barButtonItem141.Id = 141;
        this.barButtonItem141.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem141.ImageOptions.Image")));
        this.barButtonItem141.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem141.ImageOptions.LargeImage")));
        this.barButtonItem141.Name = "barButtonItem141";
        // 
        // barButtonItem142
        // 
        this.barButtonItem142.Id = 142;
        this.barButtonItem142.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem142.ImageOptions.Image")));
        this.barButtonItem142.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem142.ImageOptions.LargeImage")));
        this.barButtonItem142.Name = "barButtonItem142";
        // 
        // barButtonItem143
        // 
        this.barButtonItem143.Id = 143;
        this.barButtonItem143.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem143.ImageOptions.Image")));
        this.barButtonItem143.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem143.ImageOptions.LargeImage")));
        this.barButtonItem143.Name = "barButtonItem143";
        // 
        // barButtonItem144
        // 
        this.barButtonItem144.Id = 144;
        this.barButtonItem144.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem144.ImageOptions.Image")));
        this.barButtonItem144.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem144.ImageOptions.LargeImage")));
        this.barButtonItem144.Name = "barButtonItem144";
        // 
        // barButtonItem145
        // 
        this.barButtonItem145.Id = 145;
        this.barButtonItem145.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem145.ImageOptions.Image")));
        this.barButtonItem145.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem145.ImageOptions.LargeImage")));
        this.barButtonItem145.Name = "barButtonItem145";
        // 
        // barButtonItem146
        // 
        this.barButtonItem146.Id = 146;
        this.barButtonItem146.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem146.ImageOptions.Image")));
        this.barButtonItem146.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem146.ImageOptions.LargeImage")));
        this.barButtonItem146.Name = "barButtonItem146";
        // 
        // barButtonItem147
        // 
        this.barButtonItem147.Id = 147;
        this.barButtonItem147.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem147.ImageOptions.Image")));
        this.barButtonItem147.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem147.ImageOptions.LargeImage")));
        this.barButtonItem147.Name = "barButtonItem147";
        // 
        // barButtonItem148
        // 
        this.barButtonItem148.Id = 148;
        this.barButtonItem148.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem148.ImageOptions.Image")));
        this.barButtonItem148.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem148.ImageOptions.LargeImage")));
        this.barButtonItem148.Name = "barButtonItem148";
        // 
        // barButtonItem149
        // 
        this.barButtonItem149.Id = 149;
        this.barButtonItem149.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem149.ImageOptions.Image")));
        this.barButtonItem149.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem149.ImageOptions.LargeImage")));
        this.barButtonItem149.Name = "barButtonItem149";
        // 
        // barButtonItem150
        // 
        this.barButtonItem150.Id = 150;
        this.barButtonItem150.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem150.ImageOptions.Image")));
        this.barButtonItem150.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem150.ImageOptions.LargeImage")));
        this.barButtonItem150.Name = "barButtonItem150";
        // 
        // barButtonItem151
        // 
        this.barButtonItem151.Id = 152;
        this.barButtonItem151.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem151.ImageOptions.Image")));
        this.barButtonItem151.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem151.ImageOptions.LargeImage")));
        this.barButtonItem151.Name = "barButtonItem151";
        // 
        // barButtonItem152
        // 
        this.barButtonItem152.Id = 153;
        this.barButtonItem152.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem152.ImageOptions.Image")));
        this.barButtonItem152.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem152.ImageOptions.LargeImage")));
        this.barButtonItem152.Name = "barButtonItem152";
        // 
        // barButtonItem153
        // 
        this.barButtonItem153.Id = 154;
        this.barButtonItem153.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem153.ImageOptions.Image")));
        this.barButtonItem153.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem153.ImageOptions.LargeImage")));
        this.barButtonItem153.Name = "barButtonItem153";
        // 
        // barButtonItem154
        // 
        this.barButtonItem154.Id = 155;
        this.barButtonItem154.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem154.ImageOptions.Image")));
        this.barButtonItem154.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem154.ImageOptions.LargeImage")));
        this.barButtonItem154.Name = "barButtonItem154";
        // 
        // barButtonItem155
        // 
        this.barButtonItem155.Id = 156;
        this.barButtonItem155.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem155.ImageOptions.Image")));
        this.barButtonItem155.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem155.ImageOptions.LargeImage")));
        this.barButtonItem155.Name = "barButtonItem155";
        // 
        // btnAddTableOfContentsLevel
        // 
        this.btnAddTableOfContentsLevel.Id = 157;
        this.btnAddTableOfContentsLevel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAddTableOfContentsLevel.ImageOptions.Image")));
        this.btnAddTableOfContentsLevel.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnAddTableOfContentsLevel.ImageOptions.LargeImage")));
        this.btnAddTableOfContentsLevel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem157),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem158),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem159),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem160),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem161),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem162),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem163),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem164),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem165),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem166)});
        this.btnAddTableOfContentsLevel.Name = "btnAddTableOfContentsLevel";
        // 
        // barButtonItem157
        // 
        this.barButtonItem157.Id = 158;
        this.barButtonItem157.Name = "barButtonItem157";
        this.barButtonItem157.OutlineLevel = 0;
        // 
        // barButtonItem158
        // 
        this.barButtonItem158.Id = 159;
        this.barButtonItem158.Name = "barButtonItem158";
        this.barButtonItem158.OutlineLevel = 1;
        // 
        // barButtonItem159
        // 
        this.barButtonItem159.Id = 160;
        this.barButtonItem159.Name = "barButtonItem159";
        this.barButtonItem159.OutlineLevel = 2;
        // 
        // barButtonItem160
        // 
        this.barButtonItem160.Id = 161;
        this.barButtonItem160.Name = "barButtonItem160";
        this.barButtonItem160.OutlineLevel = 3;
        // 
        // barButtonItem161
        // 
        this.barButtonItem161.Id = 162;
        this.barButtonItem161.Name = "barButtonItem161";
        this.barButtonItem161.OutlineLevel = 4;
        // 
        // barButtonItem162
        // 
        this.barButtonItem162.Id = 163;
        this.barButtonItem162.Name = "barButtonItem162";
        this.barButtonItem162.OutlineLevel = 5;
        // 
        // barButtonItem163
        // 
        this.barButtonItem163.Id = 164;
        this.barButtonItem163.Name = "barButtonItem163";
        this.barButtonItem163.OutlineLevel = 6;
        // 
        // barButtonItem164
        // 
        this.barButtonItem164.Id = 165;
        this.barButtonItem164.Name = "barButtonItem164";
        this.barButtonItem164.OutlineLevel = 7;
        // 
        // barButtonItem165
        // 
        this.barButtonItem165.Id = 166;
        this.barButtonItem165.Name = "barButtonItem165";
        this.barButtonItem165.OutlineLevel = 8;
        // 
        // barButtonItem166
        // 
        this.barButtonItem166.Id = 167;
        this.barButtonItem166.Name = "barButtonItem166";
        this.barButtonItem166.OutlineLevel = 9;
        // 
        // barButtonItem167
        // 
        this.barButtonItem167.Id = 168;
        this.barButtonItem167.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem167.ImageOptions.Image")));
        this.barButtonItem167.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem167.ImageOptions.LargeImage")));
        this.barButtonItem167.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem169),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem170),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem171)});
        this.barButtonItem167.Name = "barButtonItem167";
        // 
        // barButtonItem169
        // 
        this.barButtonItem169.Id = 169;
        this.barButtonItem169.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem169.ImageOptions.Image")));
        this.barButtonItem169.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem169.ImageOptions.LargeImage")));
        this.barButtonItem169.Name = "barButtonItem169";
        // 
        // barButtonItem170
        // 
        this.barButtonItem170.Id = 170;
        this.barButtonItem170.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem170.ImageOptions.Image")));
        this.barButtonItem170.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem170.ImageOptions.LargeImage")));
        this.barButtonItem170.Name = "barButtonItem170";
        // 
        // barButtonItem171
        // 
        this.barButtonItem171.Id = 171;
        this.barButtonItem171.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem171.ImageOptions.Image")));
        this.barButtonItem171.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem171.ImageOptions.LargeImage")));
        this.barButtonItem171.Name = "barButtonItem171";
        // 
        // barButtonItem172
        // 
        this.barButtonItem172.Id = 172;
        this.barButtonItem172.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem172.ImageOptions.Image")));
        this.barButtonItem172.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem172.ImageOptions.LargeImage")));
        this.barButtonItem172.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem173),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem174),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem175)});
        this.barButtonItem172.Name = "barButtonItem172";
        // 
        // barButtonItem173
        // 
        this.barButtonItem173.Id = 173;
        this.barButtonItem173.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem173.ImageOptions.Image")));
        this.barButtonItem173.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem173.ImageOptions.LargeImage")));
        this.barButtonItem173.Name = "barButtonItem173";
        // 
        // barButtonItem174
        // 
        this.barButtonItem174.Id = 174;
        this.barButtonItem174.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem174.ImageOptions.Image")));
        this.barButtonItem174.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem174.ImageOptions.LargeImage")));
        this.barButtonItem174.Name = "barButtonItem174";
        // 
        // barButtonItem175
        // 
        this.barButtonItem175.Id = 175;
        this.barButtonItem175.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem175.ImageOptions.Image")));
        this.barButtonItem175.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem175.ImageOptions.LargeImage")));
        this.barButtonItem175.Name = "barButtonItem175";
        // 
        // barButtonItem11
        // 
        this.barButtonItem11.Id = 187;
        this.barButtonItem11.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.ImageOptions.Image")));
        this.barButtonItem11.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem11.ImageOptions.LargeImage")));
        this.barButtonItem11.Name = "barButtonItem11";
        // 
        // barButtonItem13
        // 
        this.barButtonItem13.Id = 188;
        this.barButtonItem13.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem13.ImageOptions.Image")));
        this.barButtonItem13.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem13.ImageOptions.LargeImage")));
        this.barButtonItem13.Name = "barButtonItem13";
        // 
        // barButtonItem16
        // 
        this.barButtonItem16.Id = 189;
        this.barButtonItem16.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem16.ImageOptions.Image")));
        this.barButtonItem16.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem16.ImageOptions.LargeImage")));
        this.barButtonItem16.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem17a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem18a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem19a)});
        this.barButtonItem16.Name = "barButtonItem16";
        // 
        // barButtonItem17a
        // 
        this.barButtonItem17a.Id = 190;
        this.barButtonItem17a.Name = "barButtonItem17a";
        // 
        // barButtonItem18a
        // 
        this.barButtonItem18a.Id = 191;
        this.barButtonItem18a.Name = "barButtonItem18a";
        // 
        // barButtonItem19a
        // 
        this.barButtonItem19a.Id = 192;
        this.barButtonItem19a.Name = "barButtonItem19a";
        // 
        // barButtonItem20
        // 
        this.barButtonItem20.Id = 193;
        this.barButtonItem20.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem20.ImageOptions.Image")));
        this.barButtonItem20.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem20.ImageOptions.LargeImage")));
        this.barButtonItem20.Name = "barButtonItem20";
        // 
        // barButtonItem21
        // 
        this.barButtonItem21.Id = 194;
        this.barButtonItem21.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem21.ImageOptions.Image")));
        this.barButtonItem21.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem21.ImageOptions.LargeImage")));
        this.barButtonItem21.Name = "barButtonItem21";
        // 
        // barButtonItem22
        // 
        this.barButtonItem22.Id = 195;
        this.barButtonItem22.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem22.ImageOptions.Image")));
        this.barButtonItem22.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem22.ImageOptions.LargeImage")));
        this.barButtonItem22.Name = "barButtonItem22";
        // 
        // barButtonItem23
        // 
        this.barButtonItem23.Id = 196;
        this.barButtonItem23.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem23.ImageOptions.Image")));
        this.barButtonItem23.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem23.ImageOptions.LargeImage")));
        this.barButtonItem23.Name = "barButtonItem23";
        // 
        // alignParagraphLeft
        // 
        this.alignParagraphLeft.Id = 197;
        this.alignParagraphLeft.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("alignParagraphLeft.ImageOptions.Image")));
        this.alignParagraphLeft.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("alignParagraphLeft.ImageOptions.LargeImage")));
        this.alignParagraphLeft.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem29a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem30a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem31a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem32a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem33a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem34a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem35a),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem36a)});
        this.alignParagraphLeft.Name = "alignParagraphLeft";
        // 
        // barButtonItem29a
        // 
        this.barButtonItem29a.Id = 198;
        this.barButtonItem29a.Name = "barButtonItem29a";
        // 
        // barButtonItem30a
        // 
        this.barButtonItem30a.Id = 199;
        this.barButtonItem30a.Name = "barButtonItem30a";
        // 
        // barButtonItem31a
        // 
        this.barButtonItem31a.Id = 200;
        this.barButtonItem31a.Name = "barButtonItem31a";
        // 
        // barButtonItem32a
        // 
        this.barButtonItem32a.Id = 201;
        this.barButtonItem32a.Name = "barButtonItem32a";
        // 
        // barButtonItem33a
        // 
        this.barButtonItem33a.Id = 202;
        this.barButtonItem33a.Name = "barButtonItem33a";
        // 
        // barButtonItem34a
        // 
        this.barButtonItem34a.Id = 203;
        this.barButtonItem34a.Name = "barButtonItem34a";
        // 
        // barButtonItem35a
        // 
        this.barButtonItem35a.Id = 204;
        this.barButtonItem35a.Name = "barButtonItem35a";
        // 
        // barButtonItem36a
        // 
        this.barButtonItem36a.Id = 205;
        this.barButtonItem36a.Name = "barButtonItem36a";
        // 
        // barButtonItem40
        // 
        this.barButtonItem40.Id = 206;
        this.barButtonItem40.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem40.ImageOptions.Image")));
        this.barButtonItem40.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem40.ImageOptions.LargeImage")));
        this.barButtonItem40.Name = "barButtonItem40";
        // 
        // richEditStyleEdit
        // 
        this.richEditStyleEdit.Edit = this.repositoryItemRichEditStyleEdit2;
        this.richEditStyleEdit.Id = 207;
        this.richEditStyleEdit.Name = "richEditStyleEdit";
        // 
        // repositoryItemRichEditStyleEdit2
        // 
        this.repositoryItemRichEditStyleEdit2.AutoHeight = false;
        this.repositoryItemRichEditStyleEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemRichEditStyleEdit2.Control = this.FastRTE;
        this.repositoryItemRichEditStyleEdit2.Name = "repositoryItemRichEditStyleEdit2";
        // 
        // repositoryItemRichEditStyleEdit1
        // 
        this.repositoryItemRichEditStyleEdit1.AutoHeight = false;
        this.repositoryItemRichEditStyleEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemRichEditStyleEdit1.Control = this.FastRTE;
        this.repositoryItemRichEditStyleEdit1.Name = "repositoryItemRichEditStyleEdit1";
        // 
        // repositoryItemBorderLineStyle1
        // 
        this.repositoryItemBorderLineStyle1.AutoHeight = false;
        this.repositoryItemBorderLineStyle1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemBorderLineStyle1.Control = this.FastRTE;
        this.repositoryItemBorderLineStyle1.Name = "repositoryItemBorderLineStyle1";
        // 
        // repositoryItemBorderLineWeight1
        // 
        this.repositoryItemBorderLineWeight1.AutoHeight = false;
        this.repositoryItemBorderLineWeight1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.repositoryItemBorderLineWeight1.Control = this.FastRTE;
        this.repositoryItemBorderLineWeight1.Name = "repositoryItemBorderLineWeight1";
        // 
        // spellChecker
        // 
        this.spellChecker.ParentContainer = null;
        this.spellChecker.SpellCheckMode = DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType;
        // 
        // RichEditBarController
        // 
        this.RichEditBarController.BarItems.Add(this.barButtonItem3);
        this.RichEditBarController.BarItems.Add(this.barButtonItem4);
        this.RichEditBarController.BarItems.Add(this.barButtonItem5);
        this.RichEditBarController.BarItems.Add(this.FontName);
        this.RichEditBarController.BarItems.Add(this.FontSize);
        this.RichEditBarController.BarItems.Add(this.FontForeColor);
        this.RichEditBarController.BarItems.Add(this.FontBackColor);
        this.RichEditBarController.BarItems.Add(this.FontBold);
        this.RichEditBarController.BarItems.Add(this.barButtonItem17);
        this.RichEditBarController.BarItems.Add(this.barButtonItem18);
        this.RichEditBarController.BarItems.Add(this.barButtonItem12);
        this.RichEditBarController.BarItems.Add(this.barButtonItem14);
        this.RichEditBarController.BarItems.Add(this.barButtonItem15);
        this.RichEditBarController.BarItems.Add(this.barButtonItem17b);
        this.RichEditBarController.BarItems.Add(this.barButtonItem18b);
        this.RichEditBarController.BarItems.Add(this.barButtonItem19);
        this.RichEditBarController.BarItems.Add(this.barButtonItem24);
        this.RichEditBarController.BarItems.Add(this.barButtonItem26);
        this.RichEditBarController.BarItems.Add(this.barButtonItem27);
        this.RichEditBarController.BarItems.Add(this.barButtonItem28);
        this.RichEditBarController.BarItems.Add(this.barButtonItem29);
        this.RichEditBarController.BarItems.Add(this.barButtonItem30);
        this.RichEditBarController.BarItems.Add(this.barButtonItem31);
        this.RichEditBarController.BarItems.Add(this.barButtonItem32);
        this.RichEditBarController.BarItems.Add(this.barButtonItem33);
        this.RichEditBarController.BarItems.Add(this.barButtonItem34);
        this.RichEditBarController.BarItems.Add(this.barButtonItem35);
        this.RichEditBarController.BarItems.Add(this.barButtonItem36b);
        this.RichEditBarController.BarItems.Add(this.barButtonItem38);
        this.RichEditBarController.BarItems.Add(this.barButtonItem39);
        this.RichEditBarController.BarItems.Add(this.barButtonItem39b);
        this.RichEditBarController.BarItems.Add(this.barButtonItem41);
        this.RichEditBarController.BarItems.Add(this.barButtonItem42);
        this.RichEditBarController.BarItems.Add(this.barButtonItem42b);
        this.RichEditBarController.BarItems.Add(this.barButtonItem45);
        this.RichEditBarController.BarItems.Add(this.barButtonItem46);
        this.RichEditBarController.BarItems.Add(this.barButtonItem47);
        this.RichEditBarController.BarItems.Add(this.barButtonItem48);
        this.RichEditBarController.BarItems.Add(this.barButtonItem50);
        this.RichEditBarController.BarItems.Add(this.hyperlinkItem);
        this.RichEditBarController.BarItems.Add(this.barButtonItem52);
        this.RichEditBarController.BarItems.Add(this.barButtonItem53);
        this.RichEditBarController.BarItems.Add(this.barButtonItem54);
        this.RichEditBarController.BarItems.Add(this.insertPageCountItem);
        this.RichEditBarController.BarItems.Add(this.barButtonItem56);
        this.RichEditBarController.BarItems.Add(this.barButtonItem57);
        this.RichEditBarController.BarItems.Add(this.barButtonItem58);
        this.RichEditBarController.BarItems.Add(this.barButtonItem59);
        this.RichEditBarController.BarItems.Add(this.barButtonItem60);
        this.RichEditBarController.BarItems.Add(this.barButtonItem61);
        this.RichEditBarController.BarItems.Add(this.barButtonItem62);
        this.RichEditBarController.BarItems.Add(this.sectionPortraitPageOrientationItem);
        this.RichEditBarController.BarItems.Add(this.barButtonItem64);
        this.RichEditBarController.BarItems.Add(this.barButtonItem65);
        this.RichEditBarController.BarItems.Add(this.barButtonItem66);
        this.RichEditBarController.BarItems.Add(this.barButtonItem67);
        this.RichEditBarController.BarItems.Add(this.barButtonItem68);
        this.RichEditBarController.BarItems.Add(this.barButtonItem69);
        this.RichEditBarController.BarItems.Add(this.barButtonItem70);
        this.RichEditBarController.BarItems.Add(this.barButtonItem71);
        this.RichEditBarController.BarItems.Add(this.barButtonItem72);
        this.RichEditBarController.BarItems.Add(this.barButtonItem73);
        this.RichEditBarController.BarItems.Add(this.barButtonItem74);
        this.RichEditBarController.BarItems.Add(this.barButtonItem75);
        this.RichEditBarController.BarItems.Add(this.barButtonItem76);
        this.RichEditBarController.BarItems.Add(this.barButtonItem77);
        this.RichEditBarController.BarItems.Add(this.barButtonItem78);
        this.RichEditBarController.BarItems.Add(this.barButtonItem79);
        this.RichEditBarController.BarItems.Add(this.barButtonItem80);
        this.RichEditBarController.BarItems.Add(this.barButtonItem81);
        this.RichEditBarController.BarItems.Add(this.barButtonItem82);
        this.RichEditBarController.BarItems.Add(this.barButtonItem83);
        this.RichEditBarController.BarItems.Add(this.barButtonItem84);
        this.RichEditBarController.BarItems.Add(this.barButtonItem85);
        this.RichEditBarController.BarItems.Add(this.barButtonItem86);
        this.RichEditBarController.BarItems.Add(this.barButtonItem87);
        this.RichEditBarController.BarItems.Add(this.barButtonItem88);
        this.RichEditBarController.BarItems.Add(this.barButtonItem89);
        this.RichEditBarController.BarItems.Add(this.barButtonItem90);
        this.RichEditBarController.BarItems.Add(this.barButtonItem91);
        this.RichEditBarController.BarItems.Add(this.barButtonItem92);
        this.RichEditBarController.BarItems.Add(this.barButtonItem93);
        this.RichEditBarController.BarItems.Add(this.barButtonItem94);
        this.RichEditBarController.BarItems.Add(this.barButtonItem95);
        this.RichEditBarController.BarItems.Add(this.barButtonItem96);
        this.RichEditBarController.BarItems.Add(this.barButtonItem97);
        this.RichEditBarController.BarItems.Add(this.barButtonItem98);
        this.RichEditBarController.BarItems.Add(this.barButtonItem99);
        this.RichEditBarController.BarItems.Add(this.barButtonItem100);
        this.RichEditBarController.BarItems.Add(this.barButtonItem101);
        this.RichEditBarController.BarItems.Add(this.barButtonItem102);
        this.RichEditBarController.BarItems.Add(this.barButtonItem105);
        this.RichEditBarController.BarItems.Add(this.barButtonItem106);
        this.RichEditBarController.BarItems.Add(this.barButtonItem107);
        this.RichEditBarController.BarItems.Add(this.barButtonItem108);
        this.RichEditBarController.BarItems.Add(this.barButtonItem109);
        this.RichEditBarController.BarItems.Add(this.barButtonItem110);
        this.RichEditBarController.BarItems.Add(this.barButtonItem111);
        this.RichEditBarController.BarItems.Add(this.barButtonItem112);
        this.RichEditBarController.BarItems.Add(this.barButtonItem113);
        this.RichEditBarController.BarItems.Add(this.barButtonItem114);
        this.RichEditBarController.BarItems.Add(this.barButtonItem115);
        this.RichEditBarController.BarItems.Add(this.barButtonItem118);
        this.RichEditBarController.BarItems.Add(this.barButtonItem119);
        this.RichEditBarController.BarItems.Add(this.barButtonItem120);
        this.RichEditBarController.BarItems.Add(this.barButtonItem121);
        this.RichEditBarController.BarItems.Add(this.barButtonItem122);
        this.RichEditBarController.BarItems.Add(this.barButtonItem123);
        this.RichEditBarController.BarItems.Add(this.barButtonItem124);
        this.RichEditBarController.BarItems.Add(this.barButtonItem125);
        this.RichEditBarController.BarItems.Add(this.barButtonItem126);
        this.RichEditBarController.BarItems.Add(this.barButtonItem127);
        this.RichEditBarController.BarItems.Add(this.barButtonItem128);
        this.RichEditBarController.BarItems.Add(this.barButtonItem129);
        this.RichEditBarController.BarItems.Add(this.barButtonItem130);
        this.RichEditBarController.BarItems.Add(this.barButtonItem131);
        this.RichEditBarController.BarItems.Add(this.barButtonItem132);
        this.RichEditBarController.BarItems.Add(this.barButtonItem133);
        this.RichEditBarController.BarItems.Add(this.barButtonItem134);
        this.RichEditBarController.BarItems.Add(this.barButtonItem135);
        this.RichEditBarController.BarItems.Add(this.barButtonItem136);
        this.RichEditBarController.BarItems.Add(this.barButtonItem137);
        this.RichEditBarController.BarItems.Add(this.barButtonItem138);
        this.RichEditBarController.BarItems.Add(this.barButtonItem139);
        this.RichEditBarController.BarItems.Add(this.barButtonItem140);
        this.RichEditBarController.BarItems.Add(this.barButtonItem141);
        this.RichEditBarController.BarItems.Add(this.barButtonItem142);
        this.RichEditBarController.BarItems.Add(this.barButtonItem143);
        this.RichEditBarController.BarItems.Add(this.barButtonItem144);
        this.RichEditBarController.BarItems.Add(this.barButtonItem145);
        this.RichEditBarController.BarItems.Add(this.barButtonItem146);
        this.RichEditBarController.BarItems.Add(this.barButtonItem147);
        this.RichEditBarController.BarItems.Add(this.barButtonItem148);
        this.RichEditBarController.BarItems.Add(this.barButtonItem149);
        this.RichEditBarController.BarItems.Add(this.barButtonItem150);
        this.RichEditBarController.BarItems.Add(this.checkSpelling);
        this.RichEditBarController.BarItems.Add(this.barButtonItem151);
        this.RichEditBarController.BarItems.Add(this.barButtonItem152);
        this.RichEditBarController.BarItems.Add(this.barButtonItem153);
        this.RichEditBarController.BarItems.Add(this.barButtonItem154);
        this.RichEditBarController.BarItems.Add(this.barButtonItem155);
        this.RichEditBarController.BarItems.Add(this.btnAddTableOfContentsLevel);
        this.RichEditBarController.BarItems.Add(this.barButtonItem157);
        this.RichEditBarController.BarItems.Add(this.barButtonItem158);
        this.RichEditBarController.BarItems.Add(this.barButtonItem159);
        this.RichEditBarController.BarItems.Add(this.barButtonItem160);
        this.RichEditBarController.BarItems.Add(this.barButtonItem161);
        this.RichEditBarController.BarItems.Add(this.barButtonItem162);
        this.RichEditBarController.BarItems.Add(this.barButtonItem163);
        this.RichEditBarController.BarItems.Add(this.barButtonItem164);
        this.RichEditBarController.BarItems.Add(this.barButtonItem165);
        this.RichEditBarController.BarItems.Add(this.barButtonItem166);
        this.RichEditBarController.BarItems.Add(this.barButtonItem167);
        this.RichEditBarController.BarItems.Add(this.barButtonItem169);
        this.RichEditBarController.BarItems.Add(this.barButtonItem170);
        this.RichEditBarController.BarItems.Add(this.barButtonItem171);
        this.RichEditBarController.BarItems.Add(this.barButtonItem172);
        this.RichEditBarController.BarItems.Add(this.barButtonItem173);
        this.RichEditBarController.BarItems.Add(this.barButtonItem174);
        this.RichEditBarController.BarItems.Add(this.barButtonItem175);
        this.RichEditBarController.BarItems.Add(this.barButtonItem2);
        this.RichEditBarController.BarItems.Add(this.barButtonItem6);
        this.RichEditBarController.BarItems.Add(this.barButtonItem7);
        this.RichEditBarController.BarItems.Add(this.barButtonItem36);
        this.RichEditBarController.BarItems.Add(this.barButtonItem11);
        this.RichEditBarController.BarItems.Add(this.barButtonItem13);
        this.RichEditBarController.BarItems.Add(this.barButtonItem16);
        this.RichEditBarController.BarItems.Add(this.barButtonItem17a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem18a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem19a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem20);
        this.RichEditBarController.BarItems.Add(this.barButtonItem21);
        this.RichEditBarController.BarItems.Add(this.barButtonItem22);
        this.RichEditBarController.BarItems.Add(this.barButtonItem23);
        this.RichEditBarController.BarItems.Add(this.alignParagraphLeft);
        this.RichEditBarController.BarItems.Add(this.barButtonItem29a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem30a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem31a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem32a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem33a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem34a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem35a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem36a);
        this.RichEditBarController.BarItems.Add(this.barButtonItem40);
        this.RichEditBarController.BarItems.Add(this.richEditStyleEdit);
        this.RichEditBarController.Control = this.FastRTE;
        // 
        // clipboardBar
        // 
        this.clipboardBar.BarName = "";
        this.clipboardBar.Control = null;
        this.clipboardBar.DockCol = 1;
        this.clipboardBar.DockRow = 0;
        this.clipboardBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.clipboardBar.Text = "";
        // 
        // tableCellSizeBar
        // 
        this.tableCellSizeBar.BarName = "";
        this.tableCellSizeBar.Control = null;
        this.tableCellSizeBar.DockCol = 0;
        this.tableCellSizeBar.DockRow = 19;
        this.tableCellSizeBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        this.tableCellSizeBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem138)});
        this.tableCellSizeBar.Text = "";
        // 
        // SimpleEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.FastRTE);
        this.Controls.Add(this.barDockControl3);
        this.Controls.Add(this.barDockControl4);
        this.Controls.Add(this.barDockControl2);
        this.Controls.Add(this.barDockControl1);
        this.Name = "SimpleEditor";
        this.Size = new System.Drawing.Size(1024, 768);
        ((System.ComponentModel.ISupportInitialize)(this.richEditBarManager1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditFontSizeEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditStyleEdit2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichEditStyleEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineStyle1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBorderLineWeight1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RichEditBarController)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
