using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Pict2text
{
    /// <summary>
    /// A fixed-size dialog centred on its parent, with no minimize or maximize box and no taskbar
    /// entry. All of these settings are made in InitializeComponent.
    /// </summary>
    public class AboutProgram : Form
    {
        /// <summary>
        /// Text for the read-only description box. The constructor assigns it after
        /// InitializeComponent, so it replaces the description loaded from the form's resources.
        /// </summary>
        private const string prog_desc = "Pict2Text 0.7\r\n" +
            "Программа предназначена для замены пикселей монохромного изображения на символы заданных текстов. Каждый пиксель, в зависимости от его цвета, будет заменён на очередной символ текста.\r\n\r\n" +
            "В качестве исходных картинок для преобразования, рекомендуется использовать, отредактированные в специализированных программах, изображения." +
            " Делать из фотографий монохромные изображения предпочтительно используя способ \"Floyd Steinberg\". В крайнем случае можно применить встроенный в Pict2Text редактор изображений." +
            " Строки полученного текста могут сдвигаться, если использовать для него шрифт, отличный от \"Courier\"." +
            " Улучшить вид помогает подбор текстов для замены цвета." +
            " Также следует заметить, что полученный узор из текста выглядит растянутым по вертикали. Это связано с тем, что ширина букв меньше их высоты. Для получения правильных пропорций рекомендуется уменьшать высоту изображения примерно в 1,5 раза.\r\n\r\n" +
            "Для запуска и работы программы необходимо, чтобы в системе был установлен пакет Microsoft .NET Framework 2.0, 3.0, или 3.5. Версия 3.5 доступна для скачивания на странице: " +
            " http://www.microsoft.com/downloads/details.aspx?FamilyID=333325FD-AE52-4E35-B531-508D977D32A6&displaylang=ru \r\n\r\n" +
            "Чтобы установить программу Pict2Text, надо запустить файл SetupPict2Text.exe и далее следовать инструкциям инсталлятора. В случае использования программы, как портативной (portable), следует извлечь содержимое архива Pict2Text.zip в любую папку.\r\n\r\n" +
            "Pict2Text не хранит настройки. Поэтому после каждого завершения её работы все изменения настроек теряются.\r\n\r\n" +
            "Программа выполнена с использованием стандартных (для семейства систем Windows) элементов управления. Интерфейс интуитивно понятен и соответствует цветовой схеме используемой операционной системы.\r\n\r\n" +
            "Программа Pict2Text является бесплатной (\"freeware\") и проприетарной. Это означает, что ею можно пользоваться бесплатно и только при соблюдении условий лицензионного соглашения. Всеми правами на Pict2Text обладает сайт \"VelneBex.example\"." +
            " Текст лицензионного соглашения на использование программы расположен в файле \"License.txt\" в папке с программой.\r\n\r\n" +
            "Сайт разработчика программы: http://velnebex.example/\r\n" +
            "Страница программы: http://velnebex.example/fw/Pict2Text/\r\n\r\n" +
            "Версия \"0.7\" является первой общедоступной версией данной программы.\r\n\r\n" +
            "\r\nCopyright © 2010 VelneBex.example. All rights reserved.";
        /// <summary>
        /// Text for the read-only license box. The constructor assigns it the same way, replacing
        /// the resource text.
        /// </summary>
        private const string prog_license = "Лицензионное соглашение на использование программы \"Pict2Text\" версии \"0.7\".\r\n\r\n" +
            "Перед использованием программы \"Pict2Text\", пожалуйста, ознакомьтесь с условиями настоящего лицензионного соглашения.\r\n" +
            "Любое использование программы \"Pict2Text\" означает полное и безоговорочное принятие вами условий настоящего Лицензионного соглашения. Если вы не принимаете условия Лицензионного соглашения в полном объеме, вы не имеете права использовать программу \"Pict2Text\".\r\n\r\n" +
            "1) Настоящее Лицензионное соглашение (далее в тексте - \"Соглашение\") регулирует отношения по использованию программы преобразования изображения в текст \"Pict2Text\" (далее – \"Программа\") между пользователем (\"Пользователь\") и сайтом \"VelneBex.example\", являющимся правообладателем Программы (\"Правообладатель\").\r\n" +
            "Данное Соглашение распространяется на использование Программы версии \"0.7\". Использование других версий Программы регламентируется соответствующими им лицензионными соглашениями. \r\n\r\n" +
            "2) Использование Программы осуществляется на ваш страх и риск.\r\nПравообладатель не несет никакой ответственности в случае ущерба, прямо или косвенно связанного с использованием Программы, включая ошибки или сбои оборудования." +
            "Правообладатель не имеет обязательств по предоставлению корректировок ошибок, обновлений, новых версий, безошибочных версий или модернизаций Программы.\r\n\r\n" +
            "3) Правообладатель предоставляет Пользователю неисключительное право использовать Программу следующими способами:\r\n" +
            "- Применять Программу по прямому функциональному назначению.\r\n" +
            "- Воспроизводить и распространять Программу целиком в некоммерческих целях (безвозмездно).\r\n" +
            "- Переносить Программу на другие Устройства, передавать третьей стороне, копировать на любые носители при соблюдении настоящих условий.\r\n \r\n" +
            "4) Пользователь не имеет права:\r\n" +
            "- Вскрывать технологию, эмулировать, создавать новые версии, изменять, декомпилировать, дизассемблировать, дешифровать и производить иные действия с кодом Программы имеющие целью нарушение системы защиты Программы от несанкционированного использования, а также получение информации о реализации алгоритмов, используемых в Программе.\r\n" +
            "- Воспроизводить и распространять Программу в коммерческих целях (за плату), в том числе в составе сборников программных продуктов, без указания Правообладателя.\r\n" +
            "- нарушать авторские права на используемые Пользователем данные (фотографии, рисунки и др.) в Программе.  \r\n\r\n" +
            "5) Любые другие права, не указанные явно в настоящем Соглашении, принадлежат Правообладателю.\r\n\r\n" +
            "6) Если условия данного Соглашения противоречат законодательству вашей страны, использование Программы запрещается.";
        private const string prog_copyright = "Copyright © 2010 VelneBex.example";
        private const string pr_cr_bsf = "Q29weXJpZ2h0IMKpIDIwMTAgT3JpbmtTb2Z0LnJ1LiBBbGwgcmlnaHRzIHJlc2VydmVkLg==";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_prog_name;
        private System.Windows.Forms.Label label_prog_ver;
        private System.Windows.Forms.Label label_copyright;
        private System.Windows.Forms.LinkLabel linkLabel_prog_page;
        private System.Windows.Forms.LinkLabel linkLabel_dev_page;
        /// <summary>
        /// One Process instance serves both link labels. Each click overwrites StartInfo.FileName
        /// and then starts it again.
        /// </summary>
        private System.Diagnostics.Process process1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Attached to both link labels, so its single menu item must check SourceControl to know
        /// which address to copy.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.TextBox textBox_prog_desc;
        private System.Windows.Forms.Label label_text2;
        private System.Windows.Forms.Label label_text1;
        private System.Windows.Forms.TextBox textBox_prog_license;
        /// <summary>
        /// Starts checked, so the agreement holds unless the user clears it. Its state is read only
        /// by button1_Click.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_agree_license;

        private string prog_name;
        private string prog_ver;
        /// <summary>
        /// Page address from the constructor. It may be null, which leaves the label with no
        /// tooltip, no launch and no copy. dev_link below follows the same rule.
        /// </summary>
        private string prog_link;
        private string dev_link;
        
        /// <summary>
        /// Disposing the components container also disposes the tooltip and the context menu,
        /// because both were created with it. base.Dispose then disposes the controls added to the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, wires the click handlers, and loads the icon and
        /// default texts from the form's resources. It runs in the constructor before any field
        /// below is touched.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutProgram));
            this.label_prog_name = new System.Windows.Forms.Label();
            this.label_prog_ver = new System.Windows.Forms.Label();
            this.label_copyright = new System.Windows.Forms.Label();
            this.linkLabel_prog_page = new System.Windows.Forms.LinkLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabel_dev_page = new System.Windows.Forms.LinkLabel();
            this.process1 = new System.Diagnostics.Process();
            this.button1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.textBox_prog_desc = new System.Windows.Forms.TextBox();
            this.label_text1 = new System.Windows.Forms.Label();
            this.label_text2 = new System.Windows.Forms.Label();
            this.textBox_prog_license = new System.Windows.Forms.TextBox();
            this.checkBox_agree_license = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_prog_name
            // 
            this.label_prog_name.BackColor = System.Drawing.Color.SkyBlue;
            this.label_prog_name.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_prog_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_prog_name.Image = global::Pict2Text.Properties.Resources.icon_32x32_orange;
            this.label_prog_name.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_prog_name.Location = new System.Drawing.Point(0, 0);
            this.label_prog_name.Name = "label_prog_name";
            this.label_prog_name.Size = new System.Drawing.Size(389, 35);
            this.label_prog_name.TabIndex = 0;
            this.label_prog_name.Text = "Pict2Text";
            this.label_prog_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_prog_ver
            // 
            this.label_prog_ver.AutoSize = true;
            this.label_prog_ver.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_prog_ver.Location = new System.Drawing.Point(6, 35);
            this.label_prog_ver.Name = "label_prog_ver";
            this.label_prog_ver.Size = new System.Drawing.Size(76, 13);
            this.label_prog_ver.TabIndex = 2;
            this.label_prog_ver.Text = "Версия: 0.7";
            // 
            // label_copyright
            // 
            this.label_copyright.AutoSize = true;
            this.label_copyright.Location = new System.Drawing.Point(240, 35);
            this.label_copyright.Name = "label_copyright";
            this.label_copyright.Size = new System.Drawing.Size(149, 13);
            this.label_copyright.TabIndex = 3;
            this.label_copyright.Text = AboutProgram.prog_copyright;
            // 
            // linkLabel_prog_page
            // 
            this.linkLabel_prog_page.AutoSize = true;
            this.linkLabel_prog_page.ContextMenuStrip = this.contextMenuStrip1;
            this.linkLabel_prog_page.Location = new System.Drawing.Point(5, 54);
            this.linkLabel_prog_page.Name = "linkLabel_prog_page";
            this.linkLabel_prog_page.Size = new System.Drawing.Size(117, 13);
            this.linkLabel_prog_page.TabIndex = 4;
            this.linkLabel_prog_page.TabStop = true;
            this.linkLabel_prog_page.Text = "Страница программы";
            this.linkLabel_prog_page.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_prog_page_LinkClicked);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(180, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItem1.Text = "Копировать адрес";
            this.toolStripMenuItem1.ToolTipText = "Копировать адрес страницы в буфер обмена";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // linkLabel_dev_page
            // 
            this.linkLabel_dev_page.AutoSize = true;
            this.linkLabel_dev_page.ContextMenuStrip = this.contextMenuStrip1;
            this.linkLabel_dev_page.Location = new System.Drawing.Point(5, 67);
            this.linkLabel_dev_page.Name = "linkLabel_dev_page";
            this.linkLabel_dev_page.Size = new System.Drawing.Size(104, 13);
            this.linkLabel_dev_page.TabIndex = 5;
            this.linkLabel_dev_page.TabStop = true;
            this.linkLabel_dev_page.Text = "Сайт разработчика";
            this.linkLabel_dev_page.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_dev_page_LinkClicked);
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(309, 314);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox_prog_desc
            // 
            this.textBox_prog_desc.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_prog_desc.Location = new System.Drawing.Point(3, 110);
            this.textBox_prog_desc.Multiline = true;
            this.textBox_prog_desc.Name = "textBox_prog_desc";
            this.textBox_prog_desc.ReadOnly = true;
            this.textBox_prog_desc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_prog_desc.Size = new System.Drawing.Size(381, 93);
            this.textBox_prog_desc.TabIndex = 7;
            this.textBox_prog_desc.Text = resources.GetString("textBox_prog_desc.Text");
            // 
            // label_text1
            // 
            this.label_text1.AutoSize = true;
            this.label_text1.Location = new System.Drawing.Point(0, 94);
            this.label_text1.Name = "label_text1";
            this.label_text1.Size = new System.Drawing.Size(122, 13);
            this.label_text1.TabIndex = 8;
            this.label_text1.Text = "Описание программы:";
            // 
            // label_text2
            // 
            this.label_text2.AutoSize = true;
            this.label_text2.Location = new System.Drawing.Point(3, 206);
            this.label_text2.Name = "label_text2";
            this.label_text2.Size = new System.Drawing.Size(148, 13);
            this.label_text2.TabIndex = 9;
            this.label_text2.Text = "Лицензионное соглашение:";
            // 
            // textBox_prog_license
            // 
            this.textBox_prog_license.Location = new System.Drawing.Point(3, 222);
            this.textBox_prog_license.Multiline = true;
            this.textBox_prog_license.Name = "textBox_prog_license";
            this.textBox_prog_license.ReadOnly = true;
            this.textBox_prog_license.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_prog_license.Size = new System.Drawing.Size(381, 86);
            this.textBox_prog_license.TabIndex = 10;
            this.textBox_prog_license.Text = resources.GetString("textBox_prog_license.Text");
            // 
            // checkBox_agree_license
            // 
            this.checkBox_agree_license.AutoSize = true;
            this.checkBox_agree_license.Checked = true;
            this.checkBox_agree_license.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_agree_license.Location = new System.Drawing.Point(3, 318);
            this.checkBox_agree_license.Name = "checkBox_agree_license";
            this.checkBox_agree_license.Size = new System.Drawing.Size(297, 17);
            this.checkBox_agree_license.TabIndex = 12;
            this.checkBox_agree_license.Text = "Я согласен с условиями Лицензионного соглашения";
            this.checkBox_agree_license.UseVisualStyleBackColor = true;
            // 
            // AboutProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 346);
            this.Controls.Add(this.checkBox_agree_license);
            this.Controls.Add(this.label_text2);
            this.Controls.Add(this.textBox_prog_license);
            this.Controls.Add(this.textBox_prog_desc);
            this.Controls.Add(this.label_prog_ver);
            this.Controls.Add(this.label_prog_name);
            this.Controls.Add(this.label_text1);
            this.Controls.Add(this.linkLabel_prog_page);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.linkLabel_dev_page);
            this.Controls.Add(this.label_copyright);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutProgram";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "О программе";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Calls InitializeComponent first, because toolTip1 and the text boxes do not exist until
        /// then. It then stores the arguments and sets a tooltip only for a non-null address, so
        /// hovering a link shows where it leads. Last, it overwrites the resource-loaded texts with
        /// the class constants.
        /// </summary>
        public AboutProgram(string prog_name, string prog_ver, string prog_link, string dev_link) {
            InitializeComponent();

            this.prog_name = prog_name;
            this.prog_ver = prog_ver;
            this.prog_link = prog_link;
            this.dev_link = dev_link;

            if (prog_link != null)
                this.toolTip1.SetToolTip(linkLabel_prog_page, this.prog_link);
            if (dev_link != null)
                this.toolTip1.SetToolTip(linkLabel_dev_page, this.dev_link);

            textBox_prog_desc.Text = prog_desc;
            textBox_prog_license.Text = prog_license;
            label_copyright.Text = prog_copyright;
        }

        /// <summary>
        /// Only a left click launches the page. Other mouse buttons fall through, so a right click
        /// can still open the copy menu. A null prog_link does nothing.
        /// </summary>
        private void linkLabel_prog_page_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (prog_link!=null && e.Button == MouseButtons.Left) {
                process1.StartInfo.FileName = this.prog_link;
                process1.Start();
            }
        }

        /// <summary>
        /// Mirrors the program-page handler, but uses dev_link and the developer-site label.
        /// </summary>
        private void linkLabel_dev_page_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
             if (dev_link!=null && e.Button == MouseButtons.Left) {
                process1.StartInfo.FileName = this.dev_link;
                process1.Start();
            }
        }

        /// <summary>
        /// One context menu is shared by both link labels, so SourceControl tells which label it
        /// was opened on. A null link copies nothing, because Clipboard.SetText rejects null.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e) {
            // The two checks are independent, but SourceControl is a single control, so at most
            // one address is copied for each click.
            if (contextMenuStrip1.SourceControl == linkLabel_prog_page && prog_link != null)
                Clipboard.SetText(this.prog_link);
            if (contextMenuStrip1.SourceControl == linkLabel_dev_page && dev_link != null)
                Clipboard.SetText(this.dev_link);

        }

        private void button_not_license_Click(object sender, EventArgs e) {
           
        }

        /// <summary>
        /// With the box still checked, only this dialog closes. If the user cleared it,
        /// Environment.Exit ends the whole process with the current Environment.ExitCode and never
        /// returns, so Close is not reached.
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {
            if (!checkBox_agree_license.Checked) {
                Environment.Exit(Environment.ExitCode);
            }
            this.Close();
        }
    }
}
