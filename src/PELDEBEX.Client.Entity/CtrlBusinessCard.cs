/*
 * Shows and edits one business card's picture. The card data is kept in a field; the picture box
 * and the select-picture button occupy the same spot, and whichever is brought to the front is
 * visible. The Data setter decodes PictureStream and scales it to the picture box; the getter
 * re-encodes the shown image into PictureStream. Choosing a file loads and scales the image and
 * flags the picture as updated for an already saved card. Delete only raises DeleteClicked for the
 * owner to act on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.Image;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
namespace PELDEBEX.Client.Entity;
public class CtrlBusinessCard : UIElement<BusinessCardLong>
{
	private BusinessCardLong data;

	private IContainer components;

	private TableLayoutPanel tplMain;

	private SimpleButton btnDelete;

	private PanelControl m_pnlCard;

	private PictureBox picBackground;

	public PictureBox m_picCard;

	private SimpleButton btnSetPic;

	private OpenFileDialog openFileDialog1;

	public event EventHandler DeleteClicked;

	public override BusinessCardLong Data
	{
		get
		{
			// Without a shown image, the data is returned with whatever PictureStream it already
			// had.
			if (m_picCard.Image == null)
			{
				return data;
			}
			MemoryStream memoryStream = new MemoryStream();
			// The image is re-encoded as JPEG on every read, so the bytes need not match those
			// that were assigned.
			m_picCard.Image.Save(memoryStream, ImageFormat.Jpeg);
			memoryStream.Seek(0L, SeekOrigin.Begin);
			byte[] stream = memoryStream.ToArray();
			data.PictureStream = stream;
			return data;
		}
		set
		{
			data = value;
			// No picture: the button goes in front so the user can choose one.
			if (value.PictureStream == null)
			{
				m_picCard.Image = null;
				btnSetPic.BringToFront();
				return;
			}
			MemoryStream stream = new MemoryStream(value.PictureStream);
			// The stored picture is scaled to the picture box's current size before display.
			m_picCard.Image = ImageUtils.ResizeImage(System.Drawing.Image.FromStream(stream), m_picCard.Width, m_picCard.Height);
			m_picCard.BringToFront();
		}
	}

	public CtrlBusinessCard()
	{
		InitializeComponent();
		InitializeLanguages();
		InitializeResourceManager();
	}

	private void InitializeLanguages()
	{
		SuspendLayout();
		SetLanguage();
		ResumeLayout();
	}

	private void InitializeResourceManager()
	{
		btnDelete.Click += ClickBtnDelete;
		btnSetPic.Click += BtnSetPicClick;
		LanguageService.LanguageChanged += SetLanguageHandler;
	}

	private void BtnSetPicClick(object sender, EventArgs e)
	{
		if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
		{
			System.Drawing.Image image;
			try
			{
				// Image.FromFile throws OutOfMemoryException for files it cannot decode as an
				// image, so that case is reported to the user like a read error.
				image = System.Drawing.Image.FromFile(openFileDialog1.FileName);
			}
			catch (Exception ex) when (ex is OutOfMemoryException || ex is IOException || ex is ArgumentException)
			{
				MessageBox.Show(this, ex.Message);
				return;
			}
			System.Drawing.Image resized = ImageUtils.ResizeImage(image, m_picCard.Width, m_picCard.Height);
			// Disposes the original only when resizing produced a separate image; otherwise it is
			// the image now displayed.
			if (!ReferenceEquals(resized, image))
			{
				image.Dispose();
			}
			m_picCard.Image = resized;
			m_picCard.BringToFront();
			// A card whose Id is still empty gets no Update flag.
			if (data.BusinessCard.Id != Guid.Empty)
			{
				data.PictureChangeType = ChangeType.Update;
			}
		}
	}

	private void ClickBtnDelete(object sender, EventArgs e)
	{
		if (this.DeleteClicked != null)
		{
			// The event is raised with null event arguments.
			this.DeleteClicked(this, null);
		}
	}

	public override void SetEnabled(bool isEnabled)
	{
		// Both buttons are shown or hidden together; the picture itself stays visible.
		btnSetPic.Visible = (btnDelete.Visible = isEnabled);
	}

	private void SetLanguageHandler(object sender, string language)
	{
		if (InvokeRequired)
		{
			BeginInvoke(new Action(SetLanguage));
		}
		else
		{
			SetLanguage();
		}
	}

	private void SetLanguage()
	{
		// Only the "all files" entry of the filter is localised.
		openFileDialog1.Filter = string.Format("Picture files (*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif|{0} (*.*)|*.*", LanguageService.GetString(Language_en.All_files));
		openFileDialog1.Title = LanguageService.GetString(Language_en.SelectPicture);
		btnDelete.Text = LanguageService.GetString(Language_en.Delete);
		btnSetPic.Text = LanguageService.GetString(Language_en.SelectPicture);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			LanguageService.LanguageChanged -= SetLanguageHandler;
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// m_picCard and btnSetPic share location and size (15, 15, 401 x 249); the Data setter and
	/// file selection choose which one is on top.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlBusinessCard));
		tplMain = new TableLayoutPanel();
		m_pnlCard = new PanelControl();
		openFileDialog1 = new OpenFileDialog();
		btnDelete = new SimpleButton();
		btnSetPic = new SimpleButton();
		m_picCard = new PictureBox();
		picBackground = new PictureBox();
		tplMain.SuspendLayout();
		((ISupportInitialize)m_pnlCard).BeginInit();
		m_pnlCard.SuspendLayout();
		((ISupportInitialize)m_picCard).BeginInit();
		((ISupportInitialize)picBackground).BeginInit();
		SuspendLayout();
		tplMain.ColumnCount = 3;
		tplMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
		tplMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		tplMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 74f));
		tplMain.Controls.Add(btnDelete, 2, 0);
		tplMain.Controls.Add(m_pnlCard, 1, 0);
		tplMain.Dock = DockStyle.Fill;
		tplMain.Location = new Point(0, 0);
		tplMain.Margin = new Padding(0);
		tplMain.Name = "tplMain";
		tplMain.RowCount = 2;
		tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 280f));
		tplMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		tplMain.Size = new Size(638, 300);
		tplMain.TabIndex = 3;
		m_pnlCard.BorderStyle = BorderStyles.NoBorder;
		m_pnlCard.Controls.Add(btnSetPic);
		m_pnlCard.Controls.Add(m_picCard);
		m_pnlCard.Controls.Add(picBackground);
		m_pnlCard.Dock = DockStyle.Fill;
		m_pnlCard.Location = new Point(100, 0);
		m_pnlCard.Margin = new Padding(0);
		m_pnlCard.Name = "m_pnlCard";
		m_pnlCard.Size = new Size(464, 280);
		m_pnlCard.TabIndex = 3;
		openFileDialog1.Filter = "Picture files (*.jpg;*.jpeg;*.png;*.bmp;*.gif)|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All files (*.*)|*.*";
		openFileDialog1.Title = "Select picture";
		btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		btnDelete.Appearance.BackColor = Color.Transparent;
		btnDelete.Appearance.Options.UseBackColor = true;
		btnDelete.ButtonStyle = BorderStyles.HotFlat;
		btnDelete.Image = Properties.Resources.subtract;
		btnDelete.Location = new Point(568, 3);
		btnDelete.Name = "btnDelete";
		btnDelete.Size = new Size(67, 20);
		btnDelete.TabIndex = 2;
		btnDelete.Text = "Delete";
		btnSetPic.Image = Properties.Resources.business_card;
		btnSetPic.ImageLocation = ImageLocation.TopLeft;
		btnSetPic.Location = new Point(15, 15);
		btnSetPic.Margin = new Padding(0);
		btnSetPic.Name = "btnSetPic";
		btnSetPic.Size = new Size(401, 249);
		btnSetPic.TabIndex = 19;
		btnSetPic.Text = "Select picture";
		m_picCard.BackColor = Color.White;
		m_picCard.Cursor = Cursors.Default;
		m_picCard.Location = new Point(15, 15);
		m_picCard.Margin = new Padding(0);
		m_picCard.Name = "m_picCard";
		m_picCard.Size = new Size(401, 249);
		m_picCard.TabIndex = 18;
		m_picCard.TabStop = false;
		picBackground.Image = (System.Drawing.Image)resources.GetObject("picBackground.Image");
		picBackground.Location = new Point(0, 0);
		picBackground.Margin = new Padding(0);
		picBackground.Name = "picBackground";
		picBackground.Size = new Size(432, 280);
		picBackground.SizeMode = PictureBoxSizeMode.StretchImage;
		picBackground.TabIndex = 17;
		picBackground.TabStop = false;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(tplMain);
		Margin = new Padding(0);
		Name = "CtrlBusinessCard";
		Size = new Size(638, 300);
		tplMain.ResumeLayout(false);
		((ISupportInitialize)m_pnlCard).EndInit();
		m_pnlCard.ResumeLayout(false);
		((ISupportInitialize)m_picCard).EndInit();
		((ISupportInitialize)picBackground).EndInit();
		ResumeLayout(false);
	}
}
