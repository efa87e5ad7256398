/*
 * Shows an editable list of business cards as child controls stacked in a one-column table, with a
 * header row, a border row and a final row kept for the Add button. Adding a card, deleting one or
 * assigning Data inserts or removes fixed-height rows ahead of the button row. Each change then
 * reports the summed row heights through DesiredHeightChanged so a host can resize the control.
 * Removed cards whose BusinessCard Id is non-empty are kept aside and returned by Data marked for
 * removal. Button and header text follow the language service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity {
    public class CtrlBusinessCards : UIElement<IList<BusinessCardLong>> {
        private readonly List<CtrlBusinessCard> cards;
        /// <summary>
        /// Holds removed cards whose BusinessCard Id was non-empty; emptied whenever Data is
        /// assigned.
        /// </summary>
        private readonly List<CtrlBusinessCard> deletedCards;
        /// <summary>
        /// The button row's designed height, kept so SetEnabled can restore it after collapsing the
        /// row to zero.
        /// </summary>
        private readonly float addRowHeight;
        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblBusinessCards;
        private DevExpress.XtraEditors.SimpleButton BtnAdd;
        private DevExpress.XtraEditors.LabelControl lblBorder;

        public event DesiredHeightChangedDelegate DesiredHeightChanged;
        public CtrlBusinessCards() {
            InitializeComponent();
            cards = new List<CtrlBusinessCard>();
            deletedCards = new List<CtrlBusinessCard>();

            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            TableLayoutPanelCellPosition pos = this.tableLayoutPanel1.GetCellPosition(this.BtnAdd);
            // With the designer layout the button is in row 2, so this reads 28.
            addRowHeight = this.tableLayoutPanel1.RowStyles[pos.Row].Height;

            TranslateComponent();
            LanguageService.LanguageChanged += new LanguageChangedDlg(this.LanguageChanged);
        }

        private void BtnAdd_Click(object sender, EventArgs e) {
            CtrlBusinessCard child = this.AddChild();
            // A new card is returned by Data only once it has a PictureStream.
            child.Data = new BusinessCardLong() {
                BusinessCard = new BusinessCard(),
                PictureChangeType = ChangeType.New
            };

            ReportDesiredHeight();
        }

        private CtrlBusinessCard AddChild() {
            CtrlBusinessCard newChild = new CtrlBusinessCard();
            cards.Add(newChild);

            newChild.DeleteClicked += new System.EventHandler(this.DeleteClick);

            // Index of the last row, the button row; the card row is inserted there, pushing the
            // button row down. Example: rows 0..2 give size 2, the card lands in row 2 and the
            // button moves to row 3.
            int size = this.tableLayoutPanel1.RowStyles.Count - 1;

            this.tableLayoutPanel1.RowStyles.Insert(size, new RowStyle(SizeType.Absolute, newChild.Height + 1));

            // The button is moved to the new last row before the child is placed in the cell it
            // vacated.
            this.tableLayoutPanel1.SetCellPosition(this.BtnAdd, new TableLayoutPanelCellPosition(0, this.tableLayoutPanel1.RowStyles.Count - 1));

            this.tableLayoutPanel1.Controls.Add(newChild, 0, size);

            return newChild;
        }

        private void DeleteClick(object sender, EventArgs e) {
            this.RemoveChild((CtrlBusinessCard)sender);

            ReportDesiredHeight();
        }

        private void RemoveChild(CtrlBusinessCard oldChild) {
            // Read before removal, since a control no longer in the table has no cell.
            TableLayoutPanelCellPosition pos = this.tableLayoutPanel1.GetCellPosition(oldChild);

            this.tableLayoutPanel1.Controls.Remove(oldChild);
            this.cards.Remove(oldChild);
            oldChild.DeleteClicked -= new System.EventHandler(this.DeleteClick);

            BusinessCardLong data = oldChild.Data;

            // Only alter state to deleted if it was in the DB.
            if(data.BusinessCard.Id != Guid.Empty) {
                data.PictureChangeType = ChangeType.Remove;
                deletedCards.Add(oldChild);
            }

            // Shifts every control below the removed row, including the Add button, up one row,
            // then drops the removed row's style. Example: cards in rows 2 and 3 and the button in
            // 4; removing row 2 leaves the card in 2, the button in 3 and four row styles.
            for (int i = pos.Row + 1; i < this.tableLayoutPanel1.RowStyles.Count; i++) {
                Control current = this.tableLayoutPanel1.GetControlFromPosition(0, i);
                this.tableLayoutPanel1.SetCellPosition(current, new TableLayoutPanelCellPosition(0, i - 1));
            }

            this.tableLayoutPanel1.RowStyles.RemoveAt(pos.Row);
        }

        private void ReportDesiredHeight() {
            float height = 0;
            foreach (RowStyle rowStyle in this.tableLayoutPanel1.RowStyles) {
                height += rowStyle.Height;
            }

            // With the designer rows this is 20 + 9 + 28 = 57; each card adds its height plus one.
            DesiredHeightChanged?.Invoke(this, (int)Math.Ceiling(height));
        }

        public override IList<BusinessCardLong> Data {
            get {
                List<BusinessCardLong> retVal = new List<BusinessCardLong>();

                foreach (CtrlBusinessCard card in cards) {
                    if (card.Data.PictureStream != null) {
                        retVal.Add(card.Data);
                    }
                }

                // Send back all deleted cards.
                foreach (CtrlBusinessCard deleted in deletedCards) {
                    // A deleted card is added only if its data object is not already in the list.
                    if (!retVal.Contains(deleted.Data)) {
                        retVal.Add(deleted.Data);
                    }
                }

                return retVal;
            }

            set {
                // Rows are added or dropped at the end until the count matches, and the remaining
                // child controls are reused for the new items.
                if (value.Count != this.cards.Count) {
                    if (value.Count > this.cards.Count) {
                        for (int i = this.cards.Count; i < value.Count; i++) {
                            this.AddChild();
                        }
                    } else if (value.Count < this.cards.Count) {
                        // Removes from the end so the indexes of the remaining cards stay valid.
                        for (int i = this.cards.Count - 1; i >= value.Count; i--) {
                            this.RemoveChild(this.cards[i]);
                        }
                    }
                }
                // A new list starts with no deletions: neither earlier ones nor the rows dropped
                // above are deletions of the cards now assigned.
                deletedCards.Clear();

                // The height is reported before the new data is assigned to the child controls.
                ReportDesiredHeight();

                for (int i = 0; i < value.Count; i++) {
                    this.cards[i].Data = value[i];
                }
            }
        }

        public override void SetEnabled(bool isEnabled) {
            // Only the Add button and its row change here; the card controls are left as they are.
            this.BtnAdd.Visible = isEnabled;

            // Handle the last row which we reserve for the AddButton
            TableLayoutPanelCellPosition pos = this.tableLayoutPanel1.GetCellPosition(this.BtnAdd);
            if (isEnabled) {
                this.tableLayoutPanel1.RowStyles[pos.Row].Height = addRowHeight;
            } else {
                this.tableLayoutPanel1.RowStyles[pos.Row].Height = 0;
            }

            ReportDesiredHeight();
        }

        private void LanguageChanged(object sender, string appName) {
            // The language event may be raised off the UI thread, so translation is posted to it.
            if (this.InvokeRequired) { this.BeginInvoke((Action) TranslateComponent); return; }
            TranslateComponent();
        }

        private void TranslateComponent() {
            this.BtnAdd.Text = LanguageService.GetString(LanguageItems.Add);
            this.lblBusinessCards.Text = LanguageService.GetString(LanguageItems.BusinessCards);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Unsubscribed so the LanguageService event no longer refers to this control once
                // it is disposed.
                LanguageService.LanguageChanged -= new LanguageChangedDlg(this.LanguageChanged);
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the table with the header label in row 0 at 20 px, the border line in row 1 at 9
        /// px and the Add button in row 2 at 28 px.
        /// </summary>
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.BtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lblBorder = new DevExpress.XtraEditors.LabelControl();
            this.lblBusinessCards = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.BtnAdd, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblBorder, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblBusinessCards, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(754, 63);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // BtnAdd
            // 
            this.BtnAdd.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.BtnAdd.Appearance.Options.UseBackColor = true;
            this.BtnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.BtnAdd.Image = PELDEBEX.Client.Entity.Properties.Resources.add;
            this.BtnAdd.Location = new System.Drawing.Point(3, 35);
            this.BtnAdd.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(67, 20);
            this.BtnAdd.TabIndex = 2;
            this.BtnAdd.Text = "Add";
            // 
            // lblBorder
            // 
            this.lblBorder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblBorder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lblBorder.Location = new System.Drawing.Point(3, 23);
            this.lblBorder.Name = "lblBorder";
            this.lblBorder.Size = new System.Drawing.Size(748, 1);
            this.lblBorder.TabIndex = 1;
            // 
            // lblBusinessCards
            // 
            this.lblBusinessCards.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblBusinessCards.Location = new System.Drawing.Point(3, 3);
            this.lblBusinessCards.Name = "lblBusinessCards";
            this.lblBusinessCards.Size = new System.Drawing.Size(84, 13);
            this.lblBusinessCards.TabIndex = 0;
            this.lblBusinessCards.Text = "Business Cards";
            // 
            // CtrlBusinessCards
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtrlBusinessCards";
            this.Size = new System.Drawing.Size(754, 63);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
