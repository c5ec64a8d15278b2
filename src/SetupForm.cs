/*
 * Builds the borderless setup panel as six stacked labels, the first for the report rate and the
 * rest for DPI values 1 to 5, all redrawn from _setupData by ShowData. Initdata and SetRPRate
 * change the numbers and redraw; SetDPI only recolours.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FL600
{
    /// <summary>
    /// The setup panel: the report rate and the five DPI values, the current DPI level marked.
    /// </summary>
    public class SetupForm : Form
    {
        //0: 回报率, 1-5: DPI
        public int[] _setupData = new int[6];

        private System.Windows.Forms.Label[] labData = new System.Windows.Forms.Label[6];

        public SetupForm()
        {
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.ClientSize = new Size(200, 180);
            for (int i = 0; i < 6; i++)
            {
                labData[i] = new System.Windows.Forms.Label();
                labData[i].Location = new Point(8, 8 + i * 28);
                labData[i].Size = new Size(184, 24);
                this.Controls.Add(labData[i]);
            }
            this.ShowData();
        }

        /// <summary>
        /// CopyTo fills from index 0: a shorter array leaves the later values as they were, and one
        /// longer than six throws ArgumentException.
        /// </summary>
        public void Initdata(int[] data)
        {
            data.CopyTo(_setupData, 0);
            this.ShowData();
        }

        //标出当前DPI档位 (1-5)
        public void SetDPI(int level)
        {
            // Level 3 turns the third DPI label gold and the others white; 0 or anything above 5
            // leaves every label white.
            for (int i = 1; i < 6; i++)
            {
                labData[i].ForeColor = (i == level) ? Color.Gold : Color.White;
            }
        }

        public void SetRPRate(int rate)
        {
            _setupData[0] = rate;
            this.ShowData();
        }

        private void ShowData()
        {
            labData[0].Text = FrmMain.FrmMy.liCurrentLan[111] + ": " + _setupData[0];
            for (int i = 1; i < 6; i++)
            {
                labData[i].Text = FrmMain.FrmMy.liCurrentLan[112] + " " + i + ": " + _setupData[i];
            }
        }
    }
}
