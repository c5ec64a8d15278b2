using System.Drawing;
using System.Windows.Forms;
using ControlExs;

namespace FL600.MessageBox
{
    /// <summary>
    /// A small message dialog: the icon, the text and an OK button that closes it.
    /// </summary>
    public class MyMessageBox : Form
    {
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
            Button btnOK = new Button();
            btnOK.Text = FrmMain.FrmMy.liCurrentLan[85];
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(245, 72);
            this.Controls.Add(picIcon);
            this.Controls.Add(labText);
            this.Controls.Add(btnOK);
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(336, 108);
            this.Font = new Font(FrmMain.FrmMy.FontName, FrmMain.FrmMy.FontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = FrmMain.FrmMy.liCurrentLan[0];
        }
    }
}
