/*
 * Runs the QuickBooks deploy program's Main with arguments "true" and "no" on an STA thread. It
 * finds the summary form among the open forms and reads its result pictures through Invoke. The
 * first picture has a green channel above 100 at pixel (0,0), the second a red channel above 100,
 * and the third has no image. Clicking OK must let Main return within 30 seconds.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Deploy.QuickBooks;
using Xunit;

namespace PELDEBEX.Deploy.Tests
{
    [Collection("deploy")]
    public class QuickBooksSummaryTests
    {
        [Fact]
        public void Summary_ShowsEachGivenResult_AndOkCloses()
        {
            // The array is cast to object so it goes in as Main's single string[] argument, rather
            // than being spread across the params array.
            var main = new Thread(() => DeployFixture.CallPrivate(typeof(PELDEBEX.Deploy.QuickBooks.Program), "Main", (object) new[] { "true", "no" }));
            main.SetApartmentState(ApartmentState.STA);
            main.IsBackground = true;
            main.Start();
            DeployFixture.WaitFor(() => Application.OpenForms.OfType<FrmSummary>().Any(f => f.Visible));
            var form = Application.OpenForms.OfType<FrmSummary>().First();
            Func<string, Image> image = name => (Image) form.Invoke(new Func<Image>(() => ((PictureBox) form.Controls.Find(name, true)[0]).Image));

            Assert.True(((Bitmap) image("m_picBoxQBFC")).GetPixel(0, 0).G > 100);
            Assert.True(((Bitmap) image("m_picBoxCertificate")).GetPixel(0, 0).R > 100);
            Assert.Null(image("m_picBoxQuickBooksAgent"));

            form.Invoke(new Action(((Button) form.Controls.Find("m_btnOk", true)[0]).PerformClick));
            Assert.True(main.Join(TimeSpan.FromSeconds(30)));
        }
    }
}
