/*
 * Builds a fixed-size dialog in code with a picture, one label holding the given text and an OK
 * image button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using ControlExs;
using FL600.Properties;

namespace FL600.MessageBox
{
    /// <summary>
    /// A small message dialog: the icon, the text and an OK button that closes it.
    /// </summary>
    public class MyMessageBox : Form
    {
        /// <summary>
        /// Reads FrmMain.FrmMy for the button caption, font and title, so it can only be built
        /// after the main window has loaded its language list.
        /// </summary>
        public MyMessageBox(string text, QQMessageBoxIcon icon, QQMessageBoxButtons buttons)
        {
            PictureBox picIcon = new PictureBox();
            picIcon.Image = SystemIcons.Hand.ToBitmap();
            picIcon.Location = new Point(16, 20);
            picIcon.Size = new Size(32, 32);
            System.Windows.Forms.Label labText = new System.Windows.Forms.Label();
            labText.Text = text;
            labText.Location = new Point(60, 20);
            labText.Size = new Size(260, 40);
            ImageButton btnOK = new ImageButton();
            btnOK.NormalImage = Resources.ConfigFormBtn1;
            btnOK.HoverImage = Resources.ConfigFormBtning1;
            btnOK.DownImage = Resources.ConfigFormBtned1;
            btnOK.ForeColor = Color.White;
            // The button's right edge at 320 leaves the same 16-pixel margin as the icon has on
            // the left of the 336-wide client area.
            btnOK.Location = new Point(219, 72);
            btnOK.Size = new Size(101, 24);
            btnOK.Text = FrmMain.FrmMy.liCurrentLan[85];
            btnOK.Click += delegate { this.Close(); };
            this.Controls.Add(picIcon);
            this.Controls.Add(labText);
            this.Controls.Add(btnOK);
            this.ClientSize = new Size(336, 108);
            this.Font = new Font(FrmMain.FrmMy.FontName, FrmMain.FrmMy.FontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            // Index 0 of the language list, the same entry the main window uses as its title.
            this.Text = FrmMain.FrmMy.liCurrentLan[0];
        }
    }
}
