/*
 * Turns a picture into text art. The constructor argument or the Open menu item goes through
 * OpenPicture, which stores a copy in picture, redraws the black-and-white preview and re-checks
 * the convert button. Changing the threshold redraws the preview, and editing either text
 * re-checks the button. The convert button walks the stored picture with the same IsBlack test the
 * preview uses, so the text matches what is shown. The form owns both picture and the picture
 * box's image: each is disposed when it is replaced, and picture is also disposed with the form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Pict2text
{
    /// <summary>
    /// Main window: opens a picture, shows it in black and white by a brightness threshold and
    /// turns each of its pixels into the next character of the text given for that pixel's colour.
    /// </summary>
    public class FormMain : Form
    {
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_file;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_open;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_help;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_about;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label_threshold;
        private System.Windows.Forms.NumericUpDown numericUpDown_threshold;
        private System.Windows.Forms.Label label_text_black;
        private System.Windows.Forms.TextBox textBox_text_black;
        private System.Windows.Forms.Label label_text_white;
        private System.Windows.Forms.TextBox textBox_text_white;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox_result;

        /// <summary>
        /// The picture as it was opened; the picture box shows its black-and-white copy.
        /// </summary>
        private Bitmap picture;

        /// <summary>
        /// Only picture is freed here; the controls are left to base.Dispose, which must still run
        /// last.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && picture != null) {
                picture.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. It sets the threshold range to 0–255 with 128 as the
        /// default, fills both texts with defaults, and starts with the convert button disabled
        /// until UpdateButton enables it. Each handler is attached after the initial values are
        /// set, so setting those values runs no handler.
        /// </summary>
        private void InitializeComponent() {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_file = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_about = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_threshold = new System.Windows.Forms.Label();
            this.numericUpDown_threshold = new System.Windows.Forms.NumericUpDown();
            this.label_text_black = new System.Windows.Forms.Label();
            this.textBox_text_black = new System.Windows.Forms.TextBox();
            this.label_text_white = new System.Windows.Forms.Label();
            this.textBox_text_white = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox_result = new System.Windows.Forms.TextBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_threshold)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_file,
            this.toolStripMenuItem_help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(640, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItem_file
            // 
            this.toolStripMenuItem_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_open});
            this.toolStripMenuItem_file.Name = "toolStripMenuItem_file";
            this.toolStripMenuItem_file.Size = new System.Drawing.Size(48, 20);
            this.toolStripMenuItem_file.Text = "Файл";
            // 
            // toolStripMenuItem_open
            // 
            this.toolStripMenuItem_open.Name = "toolStripMenuItem_open";
            this.toolStripMenuItem_open.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_open.Text = "Открыть...";
            this.toolStripMenuItem_open.Click += new System.EventHandler(this.toolStripMenuItem_open_Click);
            // 
            // toolStripMenuItem_help
            // 
            this.toolStripMenuItem_help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_about});
            this.toolStripMenuItem_help.Name = "toolStripMenuItem_help";
            this.toolStripMenuItem_help.Size = new System.Drawing.Size(65, 20);
            this.toolStripMenuItem_help.Text = "Справка";
            // 
            // toolStripMenuItem_about
            // 
            this.toolStripMenuItem_about.Name = "toolStripMenuItem_about";
            this.toolStripMenuItem_about.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_about.Text = "О программе";
            this.toolStripMenuItem_about.Click += new System.EventHandler(this.toolStripMenuItem_about_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Изображения (*.bmp;*.png;*.gif;*.jpg)|*.bmp;*.png;*.gif;*.jpg";
            this.openFileDialog1.Title = "Открыть изображение";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(3, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(300, 300);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label_threshold
            // 
            this.label_threshold.AutoSize = true;
            this.label_threshold.Location = new System.Drawing.Point(0, 338);
            this.label_threshold.Name = "label_threshold";
            this.label_threshold.Size = new System.Drawing.Size(88, 13);
            this.label_threshold.TabIndex = 2;
            this.label_threshold.Text = "Порог яркости:";
            // 
            // numericUpDown_threshold
            // 
            this.numericUpDown_threshold.Location = new System.Drawing.Point(94, 336);
            this.numericUpDown_threshold.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_threshold.Name = "numericUpDown_threshold";
            this.numericUpDown_threshold.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_threshold.TabIndex = 3;
            this.numericUpDown_threshold.Value = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.numericUpDown_threshold.ValueChanged += new System.EventHandler(this.numericUpDown_threshold_ValueChanged);
            // 
            // label_text_black
            // 
            this.label_text_black.AutoSize = true;
            this.label_text_black.Location = new System.Drawing.Point(0, 364);
            this.label_text_black.Name = "label_text_black";
            this.label_text_black.Size = new System.Drawing.Size(150, 13);
            this.label_text_black.TabIndex = 4;
            this.label_text_black.Text = "Текст для чёрных пикселей:";
            // 
            // textBox_text_black
            // 
            this.textBox_text_black.Location = new System.Drawing.Point(3, 380);
            this.textBox_text_black.Name = "textBox_text_black";
            this.textBox_text_black.Size = new System.Drawing.Size(300, 20);
            this.textBox_text_black.TabIndex = 5;
            this.textBox_text_black.Text = "Pict2Text";
            this.textBox_text_black.TextChanged += new System.EventHandler(this.textBox_text_TextChanged);
            // 
            // label_text_white
            // 
            this.label_text_white.AutoSize = true;
            this.label_text_white.Location = new System.Drawing.Point(0, 406);
            this.label_text_white.Name = "label_text_white";
            this.label_text_white.Size = new System.Drawing.Size(144, 13);
            this.label_text_white.TabIndex = 6;
            this.label_text_white.Text = "Текст для белых пикселей:";
            // 
            // textBox_text_white
            // 
            this.textBox_text_white.Location = new System.Drawing.Point(3, 422);
            this.textBox_text_white.Name = "textBox_text_white";
            this.textBox_text_white.Size = new System.Drawing.Size(300, 20);
            this.textBox_text_white.TabIndex = 7;
            this.textBox_text_white.Text = ".";
            this.textBox_text_white.TextChanged += new System.EventHandler(this.textBox_text_TextChanged);
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(3, 450);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "Преобразовать";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox_result
            // 
            this.textBox_result.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_result.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_result.Location = new System.Drawing.Point(309, 27);
            this.textBox_result.Multiline = true;
            this.textBox_result.Name = "textBox_result";
            this.textBox_result.ReadOnly = true;
            this.textBox_result.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_result.Size = new System.Drawing.Size(328, 446);
            this.textBox_result.TabIndex = 9;
            this.textBox_result.WordWrap = false;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.textBox_result);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox_text_white);
            this.Controls.Add(this.label_text_white);
            this.Controls.Add(this.textBox_text_black);
            this.Controls.Add(this.label_text_black);
            this.Controls.Add(this.numericUpDown_threshold);
            this.Controls.Add(this.label_threshold);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "Pict2Text";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_threshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The first argument, when given, is the picture to open.
        /// </summary>
        public FormMain(string[] args) {
            // Must run before OpenPicture, which reads the threshold and text controls.
            InitializeComponent();

            // With an empty array nothing is opened and the button stays disabled.
            if (args.Length > 0)
                OpenPicture(args[0]);
        }

        /// <summary>
        /// A file that can't be read as a picture is reported, and the picture shown before stays.
        /// The picture is copied so that its file is not kept open.
        /// </summary>
        private void OpenPicture(string path) {
            Bitmap opened;
            try {
                using (Image image = Image.FromFile(path))
                    opened = new Bitmap(image);
            }
            catch (Exception) {
                MessageBox.Show("Не удалось открыть файл как изображение:\r\n" + path, "Pict2Text",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The old picture is released only after the new one has loaded, so a failed open
            // returns early with the form unchanged.
            if (picture != null)
                picture.Dispose();
            picture = opened;
            ShowPreview();
            UpdateButton();
        }

        /// <summary>
        /// A pixel is black when its brightness, the mean of R, G and B, is below the threshold;
        /// a pixel exactly at the threshold is white.
        /// </summary>
        private bool IsBlack(Color c) {
            // Integer division truncates the mean. For example, (127 + 128 + 129) / 3 = 128, which
            // is white at threshold 128 and black at 129. The sum is at most 765, so it cannot
            // overflow.
            return (c.R + c.G + c.B) / 3 < numericUpDown_threshold.Value;
        }

        private void ShowPreview() {
            // A new bitmap the size of the picture is built on every call, one pixel at a time.
            Bitmap preview = new Bitmap(picture.Width, picture.Height);
            for (int y = 0; y < picture.Height; y++)
                for (int x = 0; x < picture.Width; x++)
                    preview.SetPixel(x, y, IsBlack(picture.GetPixel(x, y)) ? Color.Black : Color.White);

            // The old image is disposed only after the box holds the new one, so the box never
            // shows a disposed image.
            Image old = pictureBox1.Image;
            pictureBox1.Image = preview;
            if (old != null)
                old.Dispose();
        }

        private void UpdateButton() {
            // Both texts must be non-empty because button1_Click reads the first character of each
            // and takes the index modulo each length.
            button1.Enabled = picture != null && textBox_text_black.Text.Length > 0 && textBox_text_white.Text.Length > 0;
        }

        private void toolStripMenuItem_open_Click(object sender, EventArgs e) {
            // A cancelled dialog leaves everything as it is.
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                OpenPicture(openFileDialog1.FileName);
        }

        private void toolStripMenuItem_about_Click(object sender, EventArgs e) {
            // The dialog is disposed as soon as its modal loop returns.
            using (AboutProgram about = new AboutProgram("Pict2Text", "0.7", "http://velnebex.example/fw/Pict2Text/", "http://velnebex.example/"))
                about.ShowDialog(this);
        }

        private void numericUpDown_threshold_ValueChanged(object sender, EventArgs e) {
            // The threshold can change before any picture is opened, so the redraw is skipped
            // then.
            if (picture != null)
                ShowPreview();
        }

        /// <summary>
        /// Both text boxes share this handler.
        /// </summary>
        private void textBox_text_TextChanged(object sender, EventArgs e) {
            UpdateButton();
        }

        /// <summary>
        /// One line for each row of pixels. Each colour's text goes on where it stopped, across
        /// rows, and starts again from its first character when used up.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            string black = textBox_text_black.Text;
            string white = textBox_text_white.Text;
            // These counters are never reset between rows, so each text continues across line
            // breaks.
            int i_black = 0, i_white = 0;
            StringBuilder result = new StringBuilder();
            for (int y = 0; y < picture.Height; y++) {
                // The separator goes before every row except the first, so the result has no
                // trailing line break.
                if (y > 0)
                    result.Append("\r\n");
                for (int x = 0; x < picture.Width; x++) {
                    if (IsBlack(picture.GetPixel(x, y))) {
                        // With black "ab", white "xyz" and rows B W B / W W B, the output is a x
                        // b, then y z a: the black text wraps to "a" on its third use.
                        result.Append(black[i_black]);
                        i_black = (i_black + 1) % black.Length;
                    }
                    else {
                        result.Append(white[i_white]);
                        i_white = (i_white + 1) % white.Length;
                    }
                }
            }
            textBox_result.Text = result.ToString();
        }
    }
}
