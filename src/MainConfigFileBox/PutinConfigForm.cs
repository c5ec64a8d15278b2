/*
 * A borderless dialog that imports an XML configuration file picked by the user. Browsing stores
 * the chosen path and derives the file and config names from it. Confirming runs several checks
 * against the database and the file, copies the file into the application's XML folder, adds it to
 * the menu and reloads commands on the linked CommandForm. It then aligns the copy's mouse mode
 * and DPI with the connected device. _mycommandFrm must be assigned before the user confirms,
 * because the import path calls into it.
 */
namespace FL600.MainConfigFileBox
{
	using FL600;
	using FL600.MessageBox;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	
	public class PutinConfigForm : Form
	{
		/// <summary>
		/// Replaced with a new box for each error shown by btnOK_Click.
		/// </summary>
		public MyMessageBox putinconfigMsgBox;
		
		private TextBox textPutinDir;
		
		private ControlExs.ImageButton btnSure;
		
		private ControlExs.ImageButton btnPutinPath;
		
		private ControlExs.ImageButton btnCancel;
		
		private CRD.WinUI.Misc.Label labName;
		
		private ControlExs.ImageButton btnClose;
		
		private CommandForm commandForm;
		
		public CommandForm _mycommandFrm
		{
			get
			{
				return this.commandForm;
			}
			
			set
			{
				this.commandForm = value;
			}
		}
		
		private XmlRW _myXml = new XmlRW();
		
		private Common _myCommon = new Common();

		/// <summary>
		/// Filled by btnPutinPath_Click; for a pick of D:\cfg\Game.xml, m_sConfigDir is that full
		/// path, m_sConfigFile is "Game.xml" and m_sConfigName is "Game".
		/// </summary>
		public string m_sConfigIcon = string.Empty;
		public string m_sConfigName = string.Empty;
		public string m_sConfigFile = string.Empty;
		public string m_sConfigDir = string.Empty;
		
		/// <summary>
		/// Read from the database once at Load; btnOK_Click refuses the import when it has reached
		/// 8.
		/// </summary>
		private int m_nconfigfilesnum = 0;
        IContainer components = null;

		public PutinConfigForm()
		{
			this.InitializeComponent();
			this.SetFrmStyle();
		}
		
		~PutinConfigForm()
		{
		}
		
		private void SetFrmStyle()
		{
			base.SetStyle(ControlStyles.UserPaint, true);
			base.SetStyle(ControlStyles.DoubleBuffer, true);
			base.SetStyle(ControlStyles.ResizeRedraw, true);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}
		
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				CreateParams result = base.CreateParams;
				// Skipped at design time so the designer paints normally; at run time, composited
				// painting of the window and its children cuts flicker.
				if (!base.DesignMode)
				{
					result.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
				}
				return result;
			}
		}
		
		private void PutinConfigForm_Load(object sender, EventArgs e)
		{
			this.SetLanguage();
			// The window's region is built from the same image that SetImage sets as the
			// background.
			BitmapRegion.CreateControlRegion(this, new Bitmap(FrmMain.FrmMy.CurPutinConfigImg));
			this._myXml.ReadDataBase(FrmMain.FrmMy.m_sDataBaseFileDir);
			this.m_nconfigfilesnum = this._myXml.ConfigFilesNum;
		}
		
		/// <summary>
		/// Keys load before the command panel is cleared, and the config XML is created before
		/// LoadCmd reads the file back.
		/// </summary>
		private void UpdateCommands(string ConfigFileName,string ConfigFileDir)
		{
			this._mycommandFrm.LoadKeys(ConfigFileDir);
			this._mycommandFrm.panelCommandName.Controls.Clear();
			this._myXml.CreateConfigXML(ConfigFileDir);
			this._mycommandFrm.LoadCmd(ConfigFileDir);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		private void btnPutinPath_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "配置文件 (*.xml)|*.xml|所有文件|*.*";
			openFileDialog.Title = "导入配置文件";
			openFileDialog.RestoreDirectory = true;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.m_sConfigDir = openFileDialog.FileName;
				this.m_sConfigFile = Path.GetFileName(this.m_sConfigDir);
				this.m_sConfigName = Path.GetFileNameWithoutExtension(this.m_sConfigDir);
				this.textPutinDir.Text = this.m_sConfigDir;
			}
			// Runs whether or not the user picked a file, so the dialog is released either way.
			openFileDialog.Dispose();
		}
		
		/// <summary>
		/// Checks in order: a file was picked (message 137), TraversalConfigFiles found no config
		/// of the same name (135), fewer than 8 configs exist (134, which also closes the form),
		/// and the file's mouse name equals liCurrentLan[0] (179).
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.m_sConfigName.Length > 0)
			{
				this._myXml.TraversalConfigFiles(FrmMain.FrmMy.m_sDataBaseFileDir,this.m_sConfigName);
				if (!this._myXml.isSameConfigFile)
				{
					if (this.m_nconfigfilesnum < 8)
					{
						string mouseName = this._myXml.ReadMouseName(this.m_sConfigDir);
						if (mouseName == FrmMain.FrmMy.liCurrentLan[0])
						{
							this.m_sConfigIcon = this._myXml.ReadConfigDetail(this.m_sConfigDir);
							// The copy keeps the picked file's name; File.Copy with overwrite
							// replaces any file of that name in the folder.
							string configCopyDir = FrmMain.FrmMy.m_sXmlFolderDir + "\\" + this.m_sConfigFile;
							// The new entry takes the next slot; with 3 configs already loaded it
							// goes in slot 3.
							this._mycommandFrm.AddConfigImg(this.m_nconfigfilesnum, this.m_sConfigName, this.m_sConfigIcon, true, true);
							this._myXml.WriteMenu(FrmMain.FrmMy.m_sDataBaseFileDir,this.m_sConfigName, this.m_sConfigIcon);
							File.Copy(this.m_sConfigDir, configCopyDir, true);
							this.UpdateCommands(this.m_sConfigName, configCopyDir);
							// The copied file, not the picked source, becomes the selected config.
							this._mycommandFrm.m_sSeltCogName = this.m_sConfigName;
							this._mycommandFrm.m_sSeltCogDir = configCopyDir;
							string mouseModeText = this._myXml.ReadCurMouseMode(configCopyDir);
							// Non-numeric text or null gives 0, so the copy takes the mouse's mode.
							int mouseMode;
							// Non-numeric or null text leaves mouseMode at 0, so SetCurSetupPutin
							// rewrites the copy to the device's mode.
							int.TryParse(mouseModeText, out mouseMode);
							this.SetCurSetupPutin(mouseMode,configCopyDir);
							this._mycommandFrm.LoadSetup(configCopyDir);
							FrmMain.FrmMy.setupFrm.Initdata(this._mycommandFrm._conKeyVar);
							this.Close();
						}
						else
						{
							this.putinconfigMsgBox = new MyMessageBox(FrmMain.FrmMy.liCurrentLan[179], ControlExs.QQMessageBoxIcon.Hand, ControlExs.QQMessageBoxButtons.OK);
                            this.putinconfigMsgBox.ShowDialog();
						}
					}
					else
					{
						this.putinconfigMsgBox = new MyMessageBox(FrmMain.FrmMy.liCurrentLan[134], ControlExs.QQMessageBoxIcon.Hand, ControlExs.QQMessageBoxButtons.OK);
						this.putinconfigMsgBox.ShowDialog();
						this.Close();
					}
				}
				else
				{
					this.putinconfigMsgBox = new MyMessageBox(FrmMain.FrmMy.liCurrentLan[135], ControlExs.QQMessageBoxIcon.Hand, ControlExs.QQMessageBoxButtons.OK);
					this.putinconfigMsgBox.ShowDialog();
				}
			}
			else
			{
				this.putinconfigMsgBox = new MyMessageBox(FrmMain.FrmMy.liCurrentLan[137], ControlExs.QQMessageBoxIcon.Hand, ControlExs.QQMessageBoxButtons.OK);
				this.putinconfigMsgBox.ShowDialog();
			}
		}
		
		/// <summary>
		/// Acts only when the device's mousemodel differs from curmousemode. Model 1 writes DPI "4
		/// 6 8 0 0" and level 1; model 2 writes "20 40 60 80 160" and level 3. Any other model
		/// writes an empty DPI string and leaves m_bdpilevel as it was.
		/// </summary>
		public void SetCurSetupPutin(int curmousemode,string curconfigdir)
		{
			if (FrmMain.FrmMy._myHid.mousemodel != curmousemode)
			{
				FrmMain.FrmMy.mousemodeex = FrmMain.FrmMy._myHid.mousemodel;
				string dpivalue = string.Empty;
				switch (FrmMain.FrmMy._myHid.mousemodel)
				{
				case 1:
					dpivalue = "4 6 8 0 0";
					FrmMain.FrmMy.m_bdpilevel = 1;
					break;
				case 2:
					dpivalue = "20 40 60 80 160";
					FrmMain.FrmMy.m_bdpilevel = 3;
					break;
				}
				this._myXml.EditSetupDPI(curconfigdir, dpivalue);
				this._myXml.EditMouseMode(curconfigdir,Convert.ToString(FrmMain.FrmMy._myHid.mousemodel));
				if(FrmMain.FrmMy.setupFrm != null)
				{
					_mycommandFrm.LoadSetup(curconfigdir);
					// Copies key values 1 through 5 into the setup form; index 0 is left
					// untouched.
					for (int i = 0; i < 5; i++)
					{
						FrmMain.FrmMy.setupFrm._setupData[i+1] = _mycommandFrm._conKeyVar[i+1];
					}
					FrmMain.FrmMy.setupFrm.SetDPI(FrmMain.FrmMy.m_bdpilevel);
					FrmMain.FrmMy.setupFrm.SetRPRate(1);
				}
			}
		}
		
		/// <summary>
		/// Bound to both the form and labName, so dragging either moves the window.
		/// </summary>
		private void PutinConfigForm_MouseDown(object sender, MouseEventArgs e)
		{
			this._myCommon.MoveForm(base.Handle);
		}
		
		private void SetImage()
		{
			base.BackgroundImage = FrmMain.FrmMy.CurPutinConfigImg;
		}

		private void SetFont(float fontSize, string fontName)
		{
			// 134 is the GDI GB2312 character set; each control receives its own Font instance.
			this.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.labName.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.textPutinDir.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnSure.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnCancel.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnPutinPath.Font = new Font(fontName, fontSize, FontStyle.Regular, GraphicsUnit.Point, 134);
		}
		
		/// <summary>
		/// The label and button texts come from the current language list, replacing the designer
		/// text when the form loads.
		/// </summary>
		private void SetLanguage()
		{
			this.labName.Text = FrmMain.FrmMy.liCurrentLan[110];
			this.btnSure.Text = FrmMain.FrmMy.liCurrentLan[85];
			this.btnCancel.Text = FrmMain.FrmMy.liCurrentLan[86];
			this.SetFont(FrmMain.FrmMy.FontSize, FrmMain.FrmMy.FontName);
			this.SetImage();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FL600.MainConfigFileBox.PutinConfigForm));
			this.textPutinDir = new TextBox();
			this.btnSure = new ControlExs.ImageButton();
			this.btnPutinPath = new ControlExs.ImageButton();
			this.btnCancel = new ControlExs.ImageButton();
			this.labName = new CRD.WinUI.Misc.Label();
			this.btnClose = new ControlExs.ImageButton();
			((ISupportInitialize)this.btnSure).BeginInit();
			((ISupportInitialize)this.btnPutinPath).BeginInit();
			((ISupportInitialize)this.btnCancel).BeginInit();
			((ISupportInitialize)this.btnClose).BeginInit();
			base.SuspendLayout();
			this.textPutinDir.BackColor = Color.FromArgb(83, 32, 17);
			this.textPutinDir.BorderStyle = BorderStyle.None;
			this.textPutinDir.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.textPutinDir.ForeColor = Color.White;
			this.textPutinDir.Location = new Point(65, 101);
			this.textPutinDir.Name = "textPutinDir";
			this.textPutinDir.ReadOnly = true;
			this.textPutinDir.Size = new Size(290, 14);
			this.textPutinDir.TabIndex = 0;
			this.btnSure.BackColor = Color.Transparent;
			this.btnSure.DialogResult = DialogResult.None;
			this.btnSure.DownImage = FL600.Properties.Resources.ConfigFormBtned1;
			this.btnSure.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnSure.HoverImage = FL600.Properties.Resources.ConfigFormBtning1;
			this.btnSure.IsSmall = false;
			this.btnSure.Location = new Point(295, 201);
			this.btnSure.Name = "btnSure";
			this.btnSure.NormalImage = FL600.Properties.Resources.ConfigFormBtn1;
			this.btnSure.Size = new Size(101, 24);
			this.btnSure.TabIndex = 54;
			this.btnSure.TabStop = false;
			this.btnSure.Text = "确定";
			this.btnSure.ToolTipText = null;
			this.btnSure.Click += this.btnOK_Click;
			this.btnPutinPath.BackColor = Color.Transparent;
			this.btnPutinPath.DialogResult = DialogResult.None;
			this.btnPutinPath.DownImage = FL600.Properties.Resources.ConfigFormBtned2;
			this.btnPutinPath.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnPutinPath.HoverImage = FL600.Properties.Resources.ConfigFormBtning2;
			this.btnPutinPath.IsSmall = false;
			this.btnPutinPath.Location = new Point(362, 99);
			this.btnPutinPath.Name = "btnPutinPath";
			this.btnPutinPath.NormalImage = FL600.Properties.Resources.ConfigFormBtn2;
			this.btnPutinPath.Size = new Size(47, 18);
			this.btnPutinPath.SizeMode = PictureBoxSizeMode.CenterImage;
			this.btnPutinPath.TabIndex = 55;
			this.btnPutinPath.TabStop = false;
			this.btnPutinPath.Text = "----";
			this.btnPutinPath.ToolTipText = null;
			this.btnPutinPath.Click += this.btnPutinPath_Click;
			this.btnCancel.BackColor = Color.Transparent;
			this.btnCancel.DialogResult = DialogResult.None;
			this.btnCancel.DownImage = FL600.Properties.Resources.ConfigFormBtned1;
			this.btnCancel.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.btnCancel.HoverImage = FL600.Properties.Resources.ConfigFormBtning1;
			this.btnCancel.IsSmall = false;
			this.btnCancel.Location = new Point(388, 201);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.NormalImage = FL600.Properties.Resources.ConfigFormBtn1;
			this.btnCancel.Size = new Size(101, 24);
			this.btnCancel.TabIndex = 56;
			this.btnCancel.TabStop = false;
			this.btnCancel.Text = "取消";
			this.btnCancel.ToolTipText = null;
			this.btnCancel.Click += this.btnClose_Click;
			this.labName.BackColor = Color.Transparent;
			this.labName.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.labName.ForeColor = Color.White;
			this.labName.Location = new Point(28, 55);
			this.labName.Name = "labName";
			this.labName.Size = new Size(341, 17);
			this.labName.TabIndex = 1;
			this.labName.Text = "请选择导入路径";
			this.labName.TextAlign = ContentAlignment.MiddleLeft;
			this.labName.MouseDown += this.PutinConfigForm_MouseDown;
			this.btnClose.BackColor = Color.Transparent;
			this.btnClose.DialogResult = DialogResult.None;
			this.btnClose.DownImage = FL600.Properties.Resources.ConfigFormClosed;
			this.btnClose.HoverImage = FL600.Properties.Resources.ConfigFormClosing;
			this.btnClose.IsSmall = false;
			this.btnClose.Location = new Point(476, 38);
			this.btnClose.Name = "btnClose";
			this.btnClose.NormalImage = FL600.Properties.Resources.ConfigFormClose;
			this.btnClose.Size = new Size(11, 12);
			this.btnClose.TabIndex = 59;
			this.btnClose.TabStop = false;
			this.btnClose.ToolTipText = null;
			this.btnClose.Click += this.btnClose_Click;
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Black;
			this.BackgroundImage = FL600.Properties.Resources.PutinConfig;
			this.BackgroundImageLayout = ImageLayout.None;
			base.ClientSize = new Size(500, 233);
			base.ControlBox = false;
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnClose);
			base.Controls.Add(this.labName);
			base.Controls.Add(this.btnPutinPath);
			base.Controls.Add(this.btnSure);
			base.Controls.Add(this.textPutinDir);
			base.DoubleBuffered = true;
			base.ForeColor = Color.White;
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "PutinConfigForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "导入配置文件";
			base.Load += this.PutinConfigForm_Load;
			base.MouseDown += this.PutinConfigForm_MouseDown;
			((ISupportInitialize)this.btnSure).EndInit();
			((ISupportInitialize)this.btnPutinPath).EndInit();
			((ISupportInitialize)this.btnCancel).EndInit();
			((ISupportInitialize)this.btnClose).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
    }
}
