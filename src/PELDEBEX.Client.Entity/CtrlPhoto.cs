/*
 * Shows one photo, lets the user load an image file or clear the current one, and records the kind
 * of change on the PhotoLong it holds. The Data setter stores the record and decodes its
 * PictureStream into the picture box, resized to the box. With no stream, the placeholder button
 * is brought in front instead. The click handlers and the getter all work on the record last given
 * to the setter. The getter re-encodes the shown image as JPEG into PictureStream.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.Library.Image;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity
{
    public partial class CtrlPhoto : UIElement<PhotoLong>
    {
        #region Private Declares

        /// <summary>
        /// This is the record last passed to Data, or a fresh record with an empty Photo and change
        /// type New when null was passed; the getter returns this same instance.
        /// </summary>
        private PhotoLong _PhotoLong;

        #endregion

        #region Constructors

        public CtrlPhoto()
        {
            // The designer layout must exist before the texts are set and the handlers are wired.
            InitializeComponent();
            InitializeComponent2();
            InitializeComponent3();
        }

        #endregion

        #region Event Declares

        private void InitializeComponent2()
        {
            this.SuspendLayout();
            LanguageChanged();
            this.ResumeLayout();
        }

        #endregion

        #region Wire Events

        private void InitializeComponent3()
        {
            // The placeholder click loads a photo, and the picture click offers to delete it.
            ucImage.Click += this.ucImage_Click; //Bind click event for .jpg
            _pictureBox1.Click += this.pictureBox1_Click; //Bind click event for .jpg
            LanguageService.LanguageChanged +=
                new LanguageChangedDlg(LanguageChanged); //Update the open file dialog for photos
        }

        #endregion

        #region Event Handling

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // When no image is shown, the placeholder is in front and there is nothing to delete.
            if (_pictureBox1.Image == null) return;

            if (PELDEBEXMessageBox.Show(this, LanguageService.GetString("CtrlPhoto.ucImage.DeleteMsg.Entity_Text"), LanguageService.GetString("CtrlPhoto.ucImage.DeleteTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The image is disposed before the box is cleared, and the placeholder comes back
                // to the front so a new photo can be picked.
                _pictureBox1.Image.Dispose();
                _pictureBox1.Image = null;

                ucImage.BringToFront();

                // A photo still marked New stays New, so it is dropped rather than flagged for
                // removal; any other record is marked Remove.
                if (_PhotoLong.PictureChangeType != ChangeType.New)
                    _PhotoLong.PictureChangeType = ChangeType.Remove;
            }
        }

        private void ucImage_Click(object sender, EventArgs e)
        {
            //Open file dialog
            if (_ofdPicture.ShowDialog(this) != DialogResult.OK) return;

            //Create image from stream
            System.Drawing.Image tmpImg;
            try
            {
                // An unreadable or unsupported file makes Image.FromFile throw
                // OutOfMemoryException, and the catch then leaves the current picture unchanged.
                var srcImg = System.Drawing.Image.FromFile(_ofdPicture.FileName);
                //Size it (If picture is loaded from DB, it will have a different size)
                tmpImg = ImageUtils.ResizeImage(srcImg, _pictureBox1.Width, _pictureBox1.Height);
                // ResizeImage may return the source itself, so the source is disposed only when a
                // separate image came back.
                if (!ReferenceEquals(tmpImg, srcImg)) srcImg.Dispose();
            }
            catch (OutOfMemoryException)
            {
                return;
            }
            //Display picture in picture box
            var oldImg = _pictureBox1.Image;
            _pictureBox1.Image = tmpImg;
            // The new image is assigned before the old one is disposed, so the box never holds a
            // disposed image.
            if (oldImg != null) oldImg.Dispose();
            _pictureBox1.BringToFront();

            // A record with a saved Photo id is marked Update; a record with an empty id keeps its
            // current change type.
            if (_PhotoLong.Photo.Id != Guid.Empty)
                _PhotoLong.PictureChangeType = ChangeType.Update;


        }

        #endregion

        #region Override Methods

        public override PhotoLong Data
        {
            get
            {
                // With no image, a New record yields null because there is nothing to store. Any
                // other record is returned with its change type, for example Remove.
                if (_pictureBox1.Image == null)
                {
                    return _PhotoLong.PictureChangeType == ChangeType.New ? null : _PhotoLong;
                }
                var tmpMemoryStream = new MemoryStream();
                // The shown image is saved, not the original file, so the stored bytes are always
                // JPEG at the picture box size.
                _pictureBox1.Image.Save(tmpMemoryStream, ImageFormat.Jpeg);
                tmpMemoryStream.Seek(0, SeekOrigin.Begin);
                var data = tmpMemoryStream.ToArray();
                _PhotoLong.PictureStream = data;
                return _PhotoLong;
            }
            set
            {
                // Null is replaced by an empty New record so the handlers and the getter always
                // have a record to work on.
                if (value == null)
                {
                    value = new PhotoLong()
                    {
                        Photo = new Photo(),
                        PictureChangeType = ChangeType.New
                    };
                }
                _PhotoLong = value;
                // A record without bytes clears the box and shows the placeholder.
                if (value.PictureStream == null)
                {
                    _pictureBox1.Image = null;
                    ucImage.BringToFront();
                    return;
                }
                var tmpMemoryStream = new MemoryStream(value.PictureStream);
                var srcImg = System.Drawing.Image.FromStream(tmpMemoryStream);
                var oldImg = _pictureBox1.Image;
                // The stored bytes are resized to the box, with the same disposal rules as a
                // loaded file.
                _pictureBox1.Image = ImageUtils.ResizeImage(srcImg, _pictureBox1.Width, _pictureBox1.Height);
                if (!ReferenceEquals(_pictureBox1.Image, srcImg)) srcImg.Dispose();
                if (oldImg != null) oldImg.Dispose();
                _pictureBox1.BringToFront();
            }
        }

        public override void SetEnabled(Boolean isEnabled)
        {
            // Hiding the placeholder and disabling the picture box stops both click handlers, so a
            // disabled control cannot change the photo.
            ucImage.Visible = isEnabled;
            _pictureBox1.Enabled = isEnabled;
        }

        private void LanguageChanged(object sender, string language)
        {
            // The event may arrive on another thread, so the update is queued to the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action(LanguageChanged));
                return;
            }
            LanguageChanged();
        }
        private void LanguageChanged()
        {
            // This replaces the layout's JPEG-only filter with a localized description for png,
            // jpg, jpeg, bmp and svg files.
            _ofdPicture.Filter = string.Format("{0}|*.png;*.jpg;*.jpeg;*.bmp;*.svg", LanguageService.GetString("CtrlPhoto.ucImage.SelectPhoto.Entity_Image"));
            _ofdPicture.Title = LanguageService.GetString("CtrlPhoto.ucImage.SelectPhoto.Title");
        }

        #endregion

    }
}
