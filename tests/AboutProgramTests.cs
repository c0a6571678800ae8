/*
 * xUnit tests for the about dialog. Each test builds the dialog directly, reads its private fields
 * by reflection, and drives its controls without waiting on a modal loop.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share one display; the tests make and click them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pict2text.Tests
{
    public class AboutProgramTests
    {
        /// <summary>
        /// Made as FormMain's "О программе" makes it; shown without ShowDialog, which would wait.
        /// </summary>
        private static AboutProgram MakeAbout() {
            return new AboutProgram("Pict2Text", "0.7", "http://velnebex.example/fw/Pict2Text/", "http://velnebex.example/");
        }

        /// <summary>
        /// The flags also cover static fields, so a null form reads class constants. A renamed
        /// field makes GetField return null, and the test then fails with an exception.
        /// </summary>
        private static T Field<T>(string name, object form) {
            return (T)typeof(AboutProgram).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(form);
        }

        [Fact]
        public void ShowsTheDescriptionAndLicenceConstantsAndTheAddressesAsTooltips() {
            using (AboutProgram about = MakeAbout()) {
                // The expected texts are read from the class itself, so the test still holds
                // whatever those constants say.
                Assert.Equal(Field<string>("prog_desc", null), about.Controls["textBox_prog_desc"].Text);
                Assert.Equal(Field<string>("prog_license", null), about.Controls["textBox_prog_license"].Text);

                ToolTip toolTip1 = Field<ToolTip>("toolTip1", about);
                Assert.Equal("http://velnebex.example/fw/Pict2Text/", toolTip1.GetToolTip(about.Controls["linkLabel_prog_page"]));
                Assert.Equal("http://velnebex.example/", toolTip1.GetToolTip(about.Controls["linkLabel_dev_page"]));
            }
        }

        /// <summary>
        /// Opens the shared menu on a label as a right click does, and picks "Копировать адрес".
        /// </summary>
        private static void CopyAddressOf(AboutProgram about, string label) {
            Control link = about.Controls[label];
            // Reading Handle creates the label's window handle, which the message needs as its
            // target.
            Message contextMenu = Message.Create(link.Handle, 0x007B, link.Handle, (IntPtr)(-1));
            // WndProc is protected, so reflection delivers the message straight to the label
            // instead of through the message queue.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { contextMenu });
            Field<ToolStripMenuItem>("toolStripMenuItem1", about).PerformClick();
        }

        [Fact]
        public void CopiesTheAddressOfTheLabelAndNothingForALinkGivenAsNull() {
            // The program page address is null here, so that label's copy must do nothing.
            using (AboutProgram about = new AboutProgram("Pict2Text", "0.7", null, "http://velnebex.example/")) {
                // The dialog is shown so that its controls have live handles for the messages.
                about.Show();

                CopyAddressOf(about, "linkLabel_dev_page");
                CopyAddressOf(about, "linkLabel_prog_page");

                // The developer address is copied first and the null link second. The clipboard
                // still holding the first address shows that the null link left it untouched.
                Assert.Equal("http://velnebex.example/", Clipboard.GetText());
            }
        }

        [Fact]
        public void OkWithTheBoxCheckedClosesTheDialogAlone() {
            // No argument, so the main window opens with no picture.
            using (FormMain main = new FormMain(new string[0])) {
                main.Show();
                AboutProgram about = MakeAbout();
                // Shown modelessly with main as owner, so PerformClick returns at once and the
                // owner can be checked afterwards.
                about.Show(main);

                ((Button)about.Controls["button1"]).PerformClick();

                Assert.True(about.IsDisposed);
                Assert.True(main.Visible);
            }
        }
    }
}
