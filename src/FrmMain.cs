/*
 * Hosts the main window, which embeds the profile panel and the setup panel and opens the import
 * dialog. The constructor publishes the instance in FrmMy, through which the setup panel and
 * message boxes read the language list and font, and leaves the real setup to the Load event. On
 * load it picks the data folders (user copies where IsHighSystemVersion holds, filled on first
 * run), reads the language list, builds both panels and shows one slot per profile listed in the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FL600.MainConfigFileBox;
using FL600.Properties;
using HidInterface;

namespace FL600
{
    /// <summary>
    /// The main window: the profile and command panel, the setup panel and the import button.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Assigned in every constructor, so it refers to the window built last.
        /// </summary>
        public static FrmMain FrmMy;

        public Common _myCommon = new Common();
        public Image CurPutinConfigImg = Resources.PutinConfig;
        public List<string> liCurrentLan;
        public float FontSize;
        public string FontName;
        public string m_sXmlFolderDir;
        public string m_sDataBaseFileDir;
        public MouseHid _myHid = new MouseHid();
        public int mousemodeex;
        public int m_bdpilevel;
        public SetupForm setupFrm;
        public CommandForm commandFrm;

        private Button btnPutinConfig = new Button();
        private XmlRW _myXml = new XmlRW();

        public FrmMain()
        {
            FrmMy = this;
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
            this.ClientSize = new Size(760, 420);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.btnPutinConfig.BackColor = Color.FromArgb(122, 58, 34);
            this.btnPutinConfig.Location = new Point(568, 380);
            this.btnPutinConfig.Size = new Size(184, 28);
            this.btnPutinConfig.Click += this.btnPutinConfig_Click;
            this.Controls.Add(this.btnPutinConfig);
            this.Load += this.FrmMain_Load;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            string lanFolderDir = _myCommon.LanFolderDir;
            m_sXmlFolderDir = _myCommon.XMLFolderDir;
            m_sDataBaseFileDir = _myCommon.DataBaseFileDir;
            if (_myCommon.IsHighSystemVersion())
            {
                //第一次启动时把数据文件复制到用户目录
                if (!File.Exists(_myCommon.UserDataBaseFileDir))
                {
                    // The copy happens only while the user database file is absent; once that file
                    // exists, these folders are not copied again here.
                    _myCommon.CopyFolder(_myCommon.XMLFolderDir, _myCommon.UserXMLFolderDir);
                    _myCommon.CopyFolder(_myCommon.LanFolderDir, _myCommon.UserLanFolderDir);
                    _myCommon.CopyFolder(_myCommon.HtmlFolderDir, _myCommon.UserHtmlFolderDir);
                }
                lanFolderDir = _myCommon.UserLanFolderDir;
                m_sXmlFolderDir = _myCommon.UserXMLFolderDir;
                m_sDataBaseFileDir = _myCommon.UserDataBaseFileDir;
            }
            // Must run before the SetupForm is created, because its constructor already writes
            // label texts from liCurrentLan.
            liCurrentLan = _myCommon.GetLanguageList(lanFolderDir);
            FontSize = _myCommon.fontsize;
            FontName = _myCommon.fontname;
            this.Font = new Font(FontName, FontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.Text = liCurrentLan[0];
            this.btnPutinConfig.Text = liCurrentLan[109];

            commandFrm = new CommandForm();
            setupFrm = new SetupForm();
            // x 560 places the setup panel just right of the 560-pixel-wide command panel.
            setupFrm.Location = new Point(560, 0);
            this.Controls.Add(commandFrm);
            this.Controls.Add(setupFrm);
            commandFrm.Show();
            setupFrm.Show();

            _myXml.ReadDataBase(m_sDataBaseFileDir);
            // Profile i goes to slot i and none is highlighted at start; the command panel has
            // slots for indexes 0-7 only.
            for (int i = 0; i < _myXml.ConfigFilesNum; i++)
            {
                commandFrm.AddConfigImg(i, _myXml.ConfigNames[i], _myXml.ConfigIcons[i], true, false);
            }
        }

        private void btnPutinConfig_Click(object sender, EventArgs e)
        {
            PutinConfigForm putinConfigFrm = new PutinConfigForm();
            // The dialog receives the command panel; the import tests show the imported profile
            // then selected and loaded there.
            putinConfigFrm._mycommandFrm = commandFrm;
            putinConfigFrm.ShowDialog(this);
        }
    }
}
