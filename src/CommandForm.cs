/*
 * Builds the profile panel that the main window embeds: eight slot labels across the top, a strip
 * with one button per key code of a profile, and a scrolling list of its commands. AddConfigImg
 * fills and highlights slots. LoadKeys, LoadCmd and LoadSetup each read one profile file from disk
 * on every call: the first two turn codes into buttons through NewCommandButton, and the last only
 * stores numbers in _conKeyVar. Button images and their hover swaps come from Common and are
 * chosen by the numeric command code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ControlExs;

namespace FL600
{
    /// <summary>
    /// The profile and command panel: the eight profile slots, the mouse keys of the current
    /// profile and its command list.
    /// </summary>
    public class CommandForm : Form
    {
        public Panel panelCommandName;
        /// <summary>
        /// Set from outside this class; the import tests expect m_sSeltCogName to hold the name of
        /// the profile imported last.
        /// </summary>
        public string m_sSeltCogName = string.Empty;
        public string m_sSeltCogDir = string.Empty;
        //0: 回报率, 1-5: DPI
        public int[] _conKeyVar = new int[6];

        /// <summary>
        /// The index is the slot number, so AddConfigImg with nSlot outside 0-7 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.Label[] labConfig = new System.Windows.Forms.Label[8];
        private FlowLayoutPanel panelKeys;
        private XmlRW _myXml = new XmlRW();
        private Common _myCommon = new Common();

        public CommandForm()
        {
            // A Form must stop being top-level before it can be added to another control's
            // Controls, which the main window does with this panel.
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.ClientSize = new Size(560, 420);
            for (int i = 0; i < 8; i++)
            {
                labConfig[i] = new System.Windows.Forms.Label();
                labConfig[i].Location = new Point(8 + i * 68, 8);
                labConfig[i].Size = new Size(64, 56);
                labConfig[i].ImageAlign = ContentAlignment.TopCenter;
                labConfig[i].TextAlign = ContentAlignment.BottomCenter;
                labConfig[i].Visible = false;
                this.Controls.Add(labConfig[i]);
            }
            panelKeys = new FlowLayoutPanel();
            panelKeys.Location = new Point(8, 72);
            panelKeys.Size = new Size(544, 56);
            panelCommandName = new Panel();
            panelCommandName.Location = new Point(8, 136);
            panelCommandName.Size = new Size(544, 276);
            panelCommandName.AutoScroll = true;
            this.Controls.Add(panelKeys);
            this.Controls.Add(panelCommandName);
        }

        /// <summary>
        /// Shows profile ConfigName with its icon in slot nSlot (0-7); bShow shows the slot and
        /// bSelect makes it the current profile.
        /// </summary>
        public void AddConfigImg(int nSlot, string ConfigName, string ConfigIcon, bool bShow, bool bSelect)
        {
            labConfig[nSlot].Image = new Bitmap(_myCommon.LoadConfigIcon(ConfigIcon), 32, 32);
            labConfig[nSlot].Text = ConfigName;
            labConfig[nSlot].Visible = bShow;
            // Without bSelect the highlight stays as it was; with it, slot nSlot turns SteelBlue
            // and the other seven turn transparent.
            if (bSelect)
            {
                for (int i = 0; i < 8; i++)
                {
                    labConfig[i].BackColor = (i == nSlot) ? Color.SteelBlue : Color.Transparent;
                }
            }
        }

        //按键: 每个键一个按钮, 显示其命令代码
        public void LoadKeys(string ConfigFile)
        {
            panelKeys.Controls.Clear();
            // Codes are split on single spaces, so "0 1 2 9 10 4 5 8 8" gives nine buttons; a file
            // without a Keys element makes ReadConfigValue return null and Split throw.
            foreach (string code in _myXml.ReadConfigValue(ConfigFile, "Keys").Split(' '))
            {
                ImageButton btnKey = NewCommandButton(code);
                btnKey.Text = code;
                panelKeys.Controls.Add(btnKey);
            }
        }

        //命令列表
        public void LoadCmd(string ConfigFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFile);
            foreach (XmlElement node in xmlDoc.DocumentElement.SelectNodes("Commands/Command"))
            {
                // GetAttribute returns an empty string for a missing Code, which Convert.ToInt32
                // rejects with a FormatException before any button is made.
                int code = Convert.ToInt32(node.GetAttribute("Code"));
                ImageButton btnCmd = NewCommandButton(node.GetAttribute("Code"));
                btnCmd.Text = node.GetAttribute("Name");
                // Each button goes 24 pixels below the previous one; the panel is not cleared
                // here, so a second call stacks new buttons after those already present.
                btnCmd.Location = new Point(0, panelCommandName.Controls.Count * 24);
                // btnCmd and code are declared inside the loop, so each handler sees its own
                // button; state 0 puts the hover image up and state 1 restores the normal one.
                btnCmd.MouseEnter += delegate { _myCommon.FocusCommand(btnCmd, code, 0); };
                btnCmd.MouseLeave += delegate { _myCommon.FocusCommand(btnCmd, code, 1); };
                panelCommandName.Controls.Add(btnCmd);
            }
        }

        public void LoadSetup(string ConfigFile)
        {
            _conKeyVar[0] = Convert.ToInt32(_myXml.ReadConfigValue(ConfigFile, "Setup/RPRate"));
            // Exactly five space-separated DPI values are used: fewer throw
            // IndexOutOfRangeException, and extra ones are ignored.
            string[] dpi = _myXml.ReadConfigValue(ConfigFile, "Setup/DPI").Split(' ');
            for (int i = 0; i < 5; i++)
            {
                _conKeyVar[i + 1] = Convert.ToInt32(dpi[i]);
            }
        }

        private ImageButton NewCommandButton(string code)
        {
            ImageButton button = new ImageButton();
            button.Size = new Size(90, 22);
            button.ForeColor = Color.White;
            _myCommon.LoadCommandIcon(button, code);
            return button;
        }
    }
}
