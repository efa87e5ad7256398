/*
 * Wraps a DevExpress RichEditControl, FastRTE, in an editor whose forms exchange content as HTML
 * strings. The constructor builds the controls, then forwards FastRTE's TextChanged as HtmlChanged
 * and subscribes to language changes. Reading Html exports through UriProvider, which writes each
 * embedded image to a temp file and links to it by a file URI. Writing an empty value loads an
 * empty document built from the current editorFont and editorFontSize. The font properties keep
 * those two fields and FastRTE.Font in step, and the cursor, scrolling and read-only members pass
 * straight through to FastRTE.
 */
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary;

/// <summary>
/// HTML editor: a rich edit control under a command bar. Html, the editor font and the read-only state are what
/// its forms set and read; the designer part lays the controls out.
/// </summary>
public partial class SimpleEditor
{
    /// <summary>
    /// Designer-managed fields: the bar manager and the item fields below make up the command bar,
    /// and each item's DevExpress type names the rich edit command it runs.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Every public member of this class reads or writes this control. Content, selection and
    /// read-only state live in it rather than in fields here; only the two font fields further down
    /// are kept separately.
    /// </summary>
    private DevExpress.XtraRichEdit.RichEditControl FastRTE;
    /// <summary>
    /// Hosts the command bar and its items, and the four BarDockControl fields are the docking
    /// areas it places bars in.
    /// </summary>
    private DevExpress.XtraBars.BarManager richEditBarManager1;
    private DevExpress.XtraRichEdit.UI.CommonBar commonBar1;
    private DevExpress.XtraRichEdit.UI.FileOpenItem barButtonItem2;
    private DevExpress.XtraRichEdit.UI.CutItem barButtonItem3;
    private DevExpress.XtraRichEdit.UI.CopyItem barButtonItem4;
    private DevExpress.XtraRichEdit.UI.PasteItem barButtonItem5;
    private DevExpress.XtraRichEdit.UI.PasteSpecialItem barButtonItem36;
    private DevExpress.XtraRichEdit.UI.UndoItem barButtonItem6;
    private DevExpress.XtraRichEdit.UI.RedoItem barButtonItem7;
    private DevExpress.XtraRichEdit.UI.FindItem barButtonItem45;
    private DevExpress.XtraRichEdit.UI.ReplaceItem barButtonItem46;
    private DevExpress.XtraRichEdit.UI.ChangeFontNameItem FontName;
    private DevExpress.XtraEditors.Repository.RepositoryItemFontEdit repositoryItemFontEdit1;
    private DevExpress.XtraRichEdit.UI.ChangeFontSizeItem FontSize;
    private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit repositoryItemRichEditFontSizeEdit1;
    private DevExpress.XtraRichEdit.UI.ChangeFontColorItem FontForeColor;
    private DevExpress.XtraRichEdit.UI.ChangeFontBackColorItem FontBackColor;
    private DevExpress.XtraRichEdit.UI.ToggleFontBoldItem FontBold;
    private DevExpress.XtraRichEdit.UI.ToggleFontItalicItem barButtonItem17;
    private DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem barButtonItem18;
    private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentCenterItem barButtonItem26;
    private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentRightItem barButtonItem27;
    private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentJustifyItem barButtonItem28;
    private DevExpress.XtraRichEdit.UI.ToggleBulletedListItem barButtonItem38;
    private DevExpress.XtraRichEdit.UI.ToggleNumberingListItem barButtonItem39;
    private DevExpress.XtraRichEdit.UI.DecreaseIndentItem barButtonItem41;
    private DevExpress.XtraRichEdit.UI.IncreaseIndentItem barButtonItem42;
    private DevExpress.XtraRichEdit.UI.InsertHyperlinkItem hyperlinkItem;
    private DevExpress.XtraRichEdit.UI.InsertPictureItem barButtonItem50;
    private DevExpress.XtraRichEdit.UI.InsertTableItem barButtonItem48;
    private DevExpress.XtraRichEdit.UI.CheckSpellingItem checkSpelling;
    private DevExpress.XtraBars.BarDockControl barDockControl1;
    private DevExpress.XtraBars.BarDockControl barDockControl2;
    private DevExpress.XtraBars.BarDockControl barDockControl3;
    private DevExpress.XtraBars.BarDockControl barDockControl4;
    private DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem barButtonItem12;
    private DevExpress.XtraRichEdit.UI.ToggleFontSuperscriptItem barButtonItem14;
    private DevExpress.XtraRichEdit.UI.ToggleFontSubscriptItem barButtonItem15;
    private DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem barButtonItem17b;
    private DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem barButtonItem18b;
    private DevExpress.XtraRichEdit.UI.ToggleTextCaseItem barButtonItem19;
    private DevExpress.XtraRichEdit.UI.ToggleParagraphAlignmentLeftItem barButtonItem24;
    private DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem barButtonItem29;
    private DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem barButtonItem30;
    private DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem barButtonItem31;
    private DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem barButtonItem32;
    private DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem barButtonItem33;
    private DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem barButtonItem34;
    private DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem barButtonItem35;
    private DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem barButtonItem36b;
    private DevExpress.XtraRichEdit.UI.ToggleMultiLevelListItem barButtonItem39b;
    private DevExpress.XtraRichEdit.UI.ToggleShowWhitespaceItem barButtonItem42b;
    private DevExpress.XtraRichEdit.UI.InsertPageBreakItem barButtonItem47;
    private DevExpress.XtraRichEdit.UI.EditPageHeaderItem barButtonItem52;
    private DevExpress.XtraRichEdit.UI.EditPageFooterItem barButtonItem53;
    private DevExpress.XtraRichEdit.UI.InsertPageNumberItem barButtonItem54;
    private DevExpress.XtraRichEdit.UI.InsertPageCountItem insertPageCountItem;
    private DevExpress.XtraRichEdit.UI.InsertSymbolItem barButtonItem56;
    private DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem barButtonItem57;
    private DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem barButtonItem58;
    private DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem barButtonItem59;
    private DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem barButtonItem60;
    private DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem barButtonItem61;
    private DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem barButtonItem62;
    private DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem sectionPortraitPageOrientationItem;
    private DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem barButtonItem64;
    private DevExpress.XtraRichEdit.UI.ChangeSectionPaperKindItem barButtonItem65;
    private DevExpress.XtraRichEdit.UI.ChangeSectionColumnsItem barButtonItem66;
    private DevExpress.XtraRichEdit.UI.SetSectionOneColumnItem barButtonItem67;
    private DevExpress.XtraRichEdit.UI.SetSectionTwoColumnsItem barButtonItem68;
    private DevExpress.XtraRichEdit.UI.SetSectionThreeColumnsItem barButtonItem69;
    private DevExpress.XtraRichEdit.UI.ShowColumnsSetupFormItem barButtonItem70;
    private DevExpress.XtraRichEdit.UI.InsertBreakItem barButtonItem71;
    private DevExpress.XtraRichEdit.UI.InsertPageBreakItem barButtonItem72;
    private DevExpress.XtraRichEdit.UI.InsertColumnBreakItem barButtonItem73;
    private DevExpress.XtraRichEdit.UI.InsertSectionBreakNextPageItem barButtonItem74;
    private DevExpress.XtraRichEdit.UI.InsertSectionBreakEvenPageItem barButtonItem75;
    private DevExpress.XtraRichEdit.UI.InsertSectionBreakOddPageItem barButtonItem76;
    private DevExpress.XtraRichEdit.UI.ChangeSectionLineNumberingItem barButtonItem77;
    private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingNoneItem barButtonItem78;
    private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingContinuousItem barButtonItem79;
    private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewPageItem barButtonItem80;
    private DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewSectionItem barButtonItem81;
    private DevExpress.XtraRichEdit.UI.ToggleParagraphSuppressLineNumbersItem barButtonItem82;
    private DevExpress.XtraRichEdit.UI.ShowLineNumberingFormItem barButtonItem83;
    private DevExpress.XtraRichEdit.UI.InsertMergeFieldItem barButtonItem84;
    private DevExpress.XtraRichEdit.UI.ShowAllFieldCodesItem barButtonItem85;
    private DevExpress.XtraRichEdit.UI.ShowAllFieldResultsItem barButtonItem86;
    private DevExpress.XtraRichEdit.UI.ToggleViewMergedDataItem barButtonItem87;
    private DevExpress.XtraRichEdit.UI.SwitchToSimpleViewItem barButtonItem88;
    private DevExpress.XtraRichEdit.UI.SwitchToDraftViewItem barButtonItem89;
    private DevExpress.XtraRichEdit.UI.SwitchToPrintLayoutViewItem barButtonItem90;
    private DevExpress.XtraRichEdit.UI.ToggleShowHorizontalRulerItem barButtonItem91;
    private DevExpress.XtraRichEdit.UI.ToggleShowVerticalRulerItem barButtonItem92;
    private DevExpress.XtraRichEdit.UI.ZoomOutItem barButtonItem93;
    private DevExpress.XtraRichEdit.UI.ZoomInItem barButtonItem94;
    private DevExpress.XtraRichEdit.UI.GoToPageHeaderItem barButtonItem95;
    private DevExpress.XtraRichEdit.UI.GoToPageFooterItem barButtonItem96;
    private DevExpress.XtraRichEdit.UI.GoToNextHeaderFooterItem barButtonItem97;
    private DevExpress.XtraRichEdit.UI.GoToPreviousHeaderFooterItem barButtonItem98;
    private DevExpress.XtraRichEdit.UI.ToggleLinkToPreviousItem barButtonItem99;
    private DevExpress.XtraRichEdit.UI.ToggleDifferentFirstPageItem barButtonItem100;
    private DevExpress.XtraRichEdit.UI.ToggleDifferentOddAndEvenPagesItem barButtonItem101;
    private DevExpress.XtraRichEdit.UI.ClosePageHeaderFooterItem barButtonItem102;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomBorderItem barButtonItem105;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopBorderItem barButtonItem106;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsLeftBorderItem barButtonItem107;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsRightBorderItem barButtonItem108;
    private DevExpress.XtraRichEdit.UI.ResetTableCellsAllBordersItem barButtonItem109;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsAllBordersItem barButtonItem110;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsOutsideBorderItem barButtonItem111;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideBorderItem barButtonItem112;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideHorizontalBorderItem barButtonItem113;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsInsideVerticalBorderItem barButtonItem114;
    private DevExpress.XtraRichEdit.UI.ToggleShowTableGridLinesItem barButtonItem115;
    private DevExpress.XtraRichEdit.UI.ChangeTableBorderColorItem barButtonItem118;
    private DevExpress.XtraRichEdit.UI.SelectTableElementsItem barButtonItem119;
    private DevExpress.XtraRichEdit.UI.SelectTableCellItem barButtonItem120;
    private DevExpress.XtraRichEdit.UI.SelectTableColumnItem barButtonItem121;
    private DevExpress.XtraRichEdit.UI.SelectTableRowItem barButtonItem122;
    private DevExpress.XtraRichEdit.UI.SelectTableItem barButtonItem123;
    private DevExpress.XtraRichEdit.UI.ShowTablePropertiesFormItem barButtonItem124;
    private DevExpress.XtraRichEdit.UI.DeleteTableElementsItem barButtonItem125;
    private DevExpress.XtraRichEdit.UI.ShowDeleteTableCellsFormItem barButtonItem126;
    private DevExpress.XtraRichEdit.UI.DeleteTableColumnsItem barButtonItem127;
    private DevExpress.XtraRichEdit.UI.DeleteTableRowsItem barButtonItem128;
    private DevExpress.XtraRichEdit.UI.DeleteTableItem barButtonItem129;
    private DevExpress.XtraRichEdit.UI.InsertTableRowAboveItem barButtonItem130;
    private DevExpress.XtraRichEdit.UI.InsertTableRowBelowItem barButtonItem131;
    private DevExpress.XtraRichEdit.UI.InsertTableColumnToLeftItem barButtonItem132;
    private DevExpress.XtraRichEdit.UI.InsertTableColumnToRightItem barButtonItem133;
    private DevExpress.XtraRichEdit.UI.ShowInsertTableCellsFormItem barButtonItem134;
    private DevExpress.XtraRichEdit.UI.MergeTableCellsItem barButtonItem135;
    private DevExpress.XtraRichEdit.UI.ShowSplitTableCellsForm barButtonItem136;
    private DevExpress.XtraRichEdit.UI.SplitTableItem barButtonItem137;
    private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitItem barButtonItem138;
    private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitContentsItem barButtonItem139;
    private DevExpress.XtraRichEdit.UI.ToggleTableAutoFitWindowItem barButtonItem140;
    private DevExpress.XtraRichEdit.UI.ToggleTableFixedColumnWidthItem barButtonItem141;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopLeftAlignmentItem barButtonItem142;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopCenterAlignmentItem barButtonItem143;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsTopRightAlignmentItem barButtonItem144;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleLeftAlignmentItem barButtonItem145;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleCenterAlignmentItem barButtonItem146;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsMiddleRightAlignmentItem barButtonItem147;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomLeftAlignmentItem barButtonItem148;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomCenterAlignmentItem barButtonItem149;
    private DevExpress.XtraRichEdit.UI.ToggleTableCellsBottomRightAlignmentItem barButtonItem150;
    private DevExpress.XtraRichEdit.UI.ProtectDocumentItem barButtonItem151;
    private DevExpress.XtraRichEdit.UI.ChangeRangeEditingPermissionsItem barButtonItem152;
    private DevExpress.XtraRichEdit.UI.UnprotectDocumentItem barButtonItem153;
    private DevExpress.XtraRichEdit.UI.InsertTableOfContentsItem barButtonItem154;
    private DevExpress.XtraRichEdit.UI.UpdateTableOfContentsItem barButtonItem155;
    private DevExpress.XtraRichEdit.UI.AddParagraphsToTableOfContentItem btnAddTableOfContentsLevel;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem157;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem158;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem159;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem160;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem161;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem162;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem163;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem164;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem165;
    private DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem barButtonItem166;
    private DevExpress.XtraRichEdit.UI.InsertCaptionPlaceholderItem barButtonItem167;
    private DevExpress.XtraRichEdit.UI.InsertFiguresCaptionItems barButtonItem169;
    private DevExpress.XtraRichEdit.UI.InsertTablesCaptionItems barButtonItem170;
    private DevExpress.XtraRichEdit.UI.InsertEquationsCaptionItems barButtonItem171;
    private DevExpress.XtraRichEdit.UI.InsertTableOfFiguresPlaceholderItem barButtonItem172;
    private DevExpress.XtraRichEdit.UI.InsertTableOfFiguresItems barButtonItem173;
    private DevExpress.XtraRichEdit.UI.InsertTableOfTablesItems barButtonItem174;
    private DevExpress.XtraRichEdit.UI.InsertTableOfEquationsItems barButtonItem175;
    private DevExpress.XtraRichEdit.UI.ToggleFontDoubleUnderlineItem barButtonItem11;
    private DevExpress.XtraRichEdit.UI.ToggleFontDoubleStrikeoutItem barButtonItem13;
    private DevExpress.XtraRichEdit.UI.ChangeTextCaseItem barButtonItem16;
    private DevExpress.XtraRichEdit.UI.MakeTextUpperCaseItem barButtonItem17a;
    private DevExpress.XtraRichEdit.UI.MakeTextLowerCaseItem barButtonItem18a;
    private DevExpress.XtraRichEdit.UI.ToggleTextCaseItem barButtonItem19a;
    private DevExpress.XtraRichEdit.UI.FontSizeIncreaseItem barButtonItem20;
    private DevExpress.XtraRichEdit.UI.FontSizeDecreaseItem barButtonItem21;
    private DevExpress.XtraRichEdit.UI.ClearFormattingItem barButtonItem22;
    private DevExpress.XtraRichEdit.UI.ShowFontFormItem barButtonItem23;
    private DevExpress.XtraRichEdit.UI.ChangeParagraphLineSpacingItem alignParagraphLeft;
    private DevExpress.XtraRichEdit.UI.SetSingleParagraphSpacingItem barButtonItem29a;
    private DevExpress.XtraRichEdit.UI.SetSesquialteralParagraphSpacingItem barButtonItem30a;
    private DevExpress.XtraRichEdit.UI.SetDoubleParagraphSpacingItem barButtonItem31a;
    private DevExpress.XtraRichEdit.UI.ShowLineSpacingFormItem barButtonItem32a;
    private DevExpress.XtraRichEdit.UI.AddSpacingBeforeParagraphItem barButtonItem33a;
    private DevExpress.XtraRichEdit.UI.RemoveSpacingBeforeParagraphItem barButtonItem34a;
    private DevExpress.XtraRichEdit.UI.AddSpacingAfterParagraphItem barButtonItem35a;
    private DevExpress.XtraRichEdit.UI.RemoveSpacingAfterParagraphItem barButtonItem36a;
    private DevExpress.XtraRichEdit.UI.ShowParagraphFormItem barButtonItem40;
    private DevExpress.XtraRichEdit.UI.ChangeStyleItem richEditStyleEdit;
    private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit repositoryItemRichEditStyleEdit2;
    private DevExpress.XtraRichEdit.Design.RepositoryItemRichEditStyleEdit repositoryItemRichEditStyleEdit1;
    private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineStyle repositoryItemBorderLineStyle1;
    private DevExpress.XtraRichEdit.Forms.Design.RepositoryItemBorderLineWeight repositoryItemBorderLineWeight1;
    private DevExpress.XtraSpellChecker.SpellChecker spellChecker;
    /// <summary>
    /// Links the bar items to the rich edit control, so the items act on this editor's document.
    /// </summary>
    private DevExpress.XtraRichEdit.UI.RichEditBarController RichEditBarController;
    private DevExpress.XtraRichEdit.UI.ClipboardBar clipboardBar;
    private DevExpress.XtraRichEdit.UI.TableCellSizeBar tableCellSizeBar;
    private System.Drawing.SizeF AutoScaleDimensions;
    private System.Drawing.Size Size;

    /// <summary>
    /// Backing values for EditorFont and EditorFontSize, also read by the Html setter when it
    /// builds the empty document. With these defaults, setting Html to null or an empty string
    /// loads an empty document for Segoe UI at 10 until a form changes either property.
    /// </summary>
    private string editorFont = "Segoe UI";
    private float editorFontSize = 10f;

    public SimpleEditor()
    {
        // This call has to come first, because the TextChanged subscription two lines below
        // dereferences FastRTE, so the controls must exist before any subscription is made.
        InitializeComponent();
        // LanguageChanged is a static event, so every later LanguageService.ChangeLanguage call
        // reaches this editor's handler. The static event also keeps a reference to the editor for
        // as long as the handler stays attached.
        global::PELDEBEX.Client.Language.LanguageService.LanguageChanged += LanguageService_LanguageChanged;
        // The lambda re-raises the event with this editor as sender and passes FastRTE's EventArgs
        // through unchanged.
        FastRTE.TextChanged += (s, e) => HtmlChanged?.Invoke(this, e);
    }

    /// <summary>Raised as the text changes, typed or set, so that a binding of Html updates its source on each change.</summary>
    public event System.EventHandler HtmlChanged;

    /// <summary>
    /// The getter exports and the setter imports, so a round trip through Html turns embedded
    /// images into file links to temp files instead of keeping them inside the document.
    /// </summary>
    public string Html
    {
        get => new UriProvider(FastRTE).GetHtmlText();
        // Null and empty are treated alike: both load the empty-document HTML built from the
        // current editorFont and editorFontSize. A form that wants a new font in a cleared editor
        // therefore sets EditorFont or EditorFontSize before assigning an empty Html. Any other
        // value goes to HtmlText as given.
        set => FastRTE.HtmlText = string.IsNullOrEmpty(value) ? SimpleEditorUtils.GetRichEditEmptyHtml(editorFont, editorFontSize) : value;
    }

    public string EditorFont
    {
        get => editorFont;
        // The field is stored first, so the Html setter and EditorFontSize see the new name. A new
        // Font is then built from the name and the current size, in points because no GraphicsUnit
        // is given; for example, EditorFont = "Arial" with the default size gives Arial 10 pt.
        set { editorFont = value; FastRTE.Font = new System.Drawing.Font(value, editorFontSize); }
    }

    public float EditorFontSize
    {
        get => editorFontSize;
        // Mirrors the EditorFont setter: the size is kept and combined with the current name, so
        // 12 with the default name gives Segoe UI 12 pt. Font's constructor rejects a size of zero
        // or below with ArgumentException, and that exception is thrown after editorFontSize has
        // already been changed.
        set { editorFontSize = value; FastRTE.Font = new System.Drawing.Font(editorFont, value); }
    }

    public string SelectedText => FastRTE.SelectedText;

    public void SelectAll() => FastRTE.SelectAll();

    /// <summary>
    /// A zero-length selection that starts at TextLength puts the caret after the last character
    /// without selecting anything.
    /// </summary>
    public void SetCursorToEnd() => FastRTE.Select(FastRTE.TextLength, 0);

    public void ScrollToBottom()
    {
        // The caret is moved first because ScrollToCaret scrolls to wherever the caret is; without
        // this step the view would stay at the old caret position.
        SetCursorToEnd();
        FastRTE.ScrollToCaret();
    }

    public bool ReadOnly
    {
        // The property has no state of its own: the flag is read from and written to FastRTE, so
        // it reports whatever the control holds, including changes made on FastRTE directly.
        get => FastRTE.ReadOnly;
        set => FastRTE.ReadOnly = value;
    }
}
