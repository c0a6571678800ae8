/*
 * xUnit tests that start the main window the way the program starts with a file argument. Each
 * test draws a small picture, saves it to a temporary PNG, then checks the preview pixels, the
 * converted text and the button state through the form's controls.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Pict2text.Tests
{
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// Brightness 40 is below the default threshold of 128 (black), and 200 is above it
        /// (white).
        /// </summary>
        private static readonly Color B = Color.FromArgb(40, 40, 40);
        private static readonly Color W = Color.FromArgb(200, 200, 200);

        /// <summary>
        /// Each test instance gets its own temporary file, which Dispose deletes.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
        private FormMain form;

        /// <summary>
        /// Draws the picture row by row, saves it and starts the main window with it, as the
        /// program is started with a picture as its argument.
        /// </summary>
        private void Start(params Color[][] rows) {
            // The width is taken from the first row, so all rows are expected to have the same
            // length.
            using (Bitmap picture = new Bitmap(rows[0].Length, rows.Length)) {
                for (int y = 0; y < rows.Length; y++)
                    for (int x = 0; x < rows[y].Length; x++)
                        picture.SetPixel(x, y, rows[y][x]);
                picture.Save(path, ImageFormat.Png);
            }
            form = new FormMain(new[] { path });
            form.Show();
        }

        private T Find<T>(string name) where T : Control {
            // Searches nested controls as well and takes the first match.
            return (T)form.Controls.Find(name, true)[0];
        }

        private string Convert() {
            Find<Button>("button1").PerformClick();
            return Find<TextBox>("textBox_result").Text;
        }

        private Color Preview(int x, int y) {
            return ((Bitmap)Find<PictureBox>("pictureBox1").Image).GetPixel(x, y);
        }

        public void Dispose() {
            if (form != null)
                form.Dispose();
            File.Delete(path);
        }

        [Fact]
        public void ShowsThePictureInBlackAndWhiteAndTurnsItIntoText() {
            Start(new[] { B, W, B },
                  new[] { W, B, W });

            Assert.Equal(Color.Black.ToArgb(), Preview(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), Preview(1, 0).ToArgb());
            // With the default texts, the black pixels take P, i and c in turn, and every white
            // pixel takes ".".
            Assert.Equal("P.i\r\n.c.", Convert());
        }

        [Fact]
        public void EachColourGoesOnInItsOwnTextAndStartsItAgainWhenUsedUp() {
            Start(new[] { B, W, B },
                  new[] { W, W, B });
            Find<TextBox>("textBox_text_black").Text = "ab";
            Find<TextBox>("textBox_text_white").Text = "xyz";

            // Black uses a, b, then wraps to a; white uses x, then y and z on the next row.
            Assert.Equal("axb\r\nyza", Convert());
        }

        [Fact]
        public void APixelAtTheThresholdIsWhiteAndTheThresholdRedrawsThePreview() {
            // The first pixel averages 127, which is black; the second averages exactly 128, which
            // is white.
            Start(new[] { Color.FromArgb(127, 127, 127), Color.FromArgb(127, 128, 129) });

            Assert.Equal("P.", Convert());

            // Setting Value raises ValueChanged, which redraws the preview; 128 is now below the
            // threshold of 129.
            Find<NumericUpDown>("numericUpDown_threshold").Value = 129;
            Assert.Equal(Color.Black.ToArgb(), Preview(1, 0).ToArgb());
        }

        [Fact]
        public void TheButtonIsOffWithoutAPictureOrWithAnEmptyText() {
            // Even with both default texts filled in, there is no picture, so the button stays
            // off.
            using (FormMain empty = new FormMain(new string[0]))
                Assert.False(((Button)empty.Controls["button1"]).Enabled);

            Start(new[] { B });
            Assert.True(Find<Button>("button1").Enabled);
            // Emptying one text fires TextChanged, which turns the button off again.
            Find<TextBox>("textBox_text_white").Text = "";
            Assert.False(Find<Button>("button1").Enabled);
        }
    }
}
