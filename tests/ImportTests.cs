/*
 * Drives a profile import through the real windows: it starts the main window on a fresh folder,
 * clicks its one button, fills the dialog's file fields, calls the dialog's private OK handler by
 * reflection and reads any message box shown. The tests cover a successful import that is saved
 * and shown again after a restart, a profile of another mouse mode being converted, and each
 * refusal leaving the list unchanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FL600.MainConfigFileBox;
using FL600.MessageBox;
using Xunit;

namespace FL600.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Opens the import dialog with the main window's button, picks file (null: none) and
        /// presses OK; returns the message shown, or null when there was none.
        /// </summary>
        static string Import(FrmMain main, string file)
        {
            string message = null;
            // Single() relies on the main window having exactly one Button, the import button.
            TestData.WhileShown<PutinConfigForm>(() => main.Controls.OfType<Button>().Single().PerformClick(), dialog =>
            {
                // With null the fields keep their defaults, which is the case of no file chosen.
                if (file != null)
                {
                    dialog.m_sConfigDir = file;
                    dialog.m_sConfigFile = Path.GetFileName(file);
                    dialog.m_sConfigName = Path.GetFileNameWithoutExtension(file);
                }
                // The handler is found by name, so renaming btnOK_Click leaves ok null and the
                // Invoke throws.
                MethodInfo ok = typeof(PutinConfigForm).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                TestData.WhileShown<MyMessageBox>(() => ok.Invoke(dialog, new object[] { null, EventArgs.Empty }), box =>
                {
                    // MyMessageBox holds exactly one Label, the message text.
                    message = box.Controls.OfType<Label>().Single().Text;
                    box.Close();
                });
                dialog.Close();
            });
            return message;
        }

        static Label Slot(FrmMain main, string name)
        {
            // Slots are found by their text, and Single() throws if two slots share a name.
            return main.commandFrm.Controls.OfType<Label>().Single(l => l.Text == name);
        }

        [Fact]
        public void ImportedProfilesAreListedSavedAndShown()
        {
            string root = TestData.NewFolder();
            FrmMain main = TestData.Start(root);
            Assert.True(File.Exists(main.m_sDataBaseFileDir));
            Assert.Equal(main.liCurrentLan[109], main.Controls.OfType<Button>().Single().Text);
            Assert.Null(Import(main, TestData.Profile(root, "Office")));
            Assert.Null(Import(main, TestData.Profile(root, "Game", commands: "<Commands><Command Name=\"Mute\" Code=\"41\" /></Commands>")));

            XmlRW xml = new XmlRW();
            xml.ReadDataBase(main.m_sDataBaseFileDir);
            Assert.Equal(new[] { "Office", "Game" }, xml.ConfigNames);
            Assert.True(File.Exists(Path.Combine(main.m_sXmlFolderDir, "Office.xml")));
            Assert.True(File.Exists(Path.Combine(main.m_sXmlFolderDir, "Game.xml")));
            // The profile imported last is the one selected and loaded into the keys strip, the
            // command list and the setup panel.
            Assert.Equal("Game", main.commandFrm.m_sSeltCogName);
            Assert.Equal(Color.SteelBlue, Slot(main, "Game").BackColor);
            Assert.NotEqual(Color.SteelBlue, Slot(main, "Office").BackColor);
            Assert.Equal("0 1 2 9 10 4 5 8 8".Split(' '), main.commandFrm.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Control>().Select(b => b.Text));
            Assert.Equal(new[] { "Mute" }, main.commandFrm.panelCommandName.Controls.Cast<Control>().Select(b => b.Text));
            Assert.Equal(new[] { 2, 4, 6, 8, 0, 0 }, main.setupFrm._setupData);
            main.Close();

            // A second window on the same folder rebuilds its slots from the saved list, showing
            // that the imports persisted.
            FrmMain again = TestData.Start(root);
            Assert.True(Slot(again, "Office").Visible);
            Assert.True(Slot(again, "Game").Visible);
            again.Close();
        }

        [Fact]
        public void ProfileOfAnotherModeComesInWithTheMouseModeAndDpi()
        {
            string root = TestData.NewFolder();
            FrmMain main = TestData.Start(root);
            string file = TestData.Profile(root, "Game", mode: 2, dpi: "20 40 60 80 160");
            Assert.Null(Import(main, file));

            XmlRW xml = new XmlRW();
            string copy = Path.Combine(main.m_sXmlFolderDir, "Game.xml");
            // The copy is stored with mode 1 and changed DPI values, while the source file keeps
            // mode 2.
            Assert.Equal("1", xml.ReadCurMouseMode(copy));
            Assert.Equal("4 6 8 0 0", xml.ReadConfigValue(copy, "Setup/DPI"));
            Assert.Equal("2", xml.ReadCurMouseMode(file));
            Assert.Equal(new[] { 2, 4, 6, 8, 0, 0 }, main.setupFrm._setupData);
            Assert.Equal(1, main.m_bdpilevel);
            // Controls[1] is the label for DPI level 1, since the setup labels were added in
            // order.
            Assert.Equal(Color.Gold, main.setupFrm.Controls[1].ForeColor);
            Assert.Equal(1, main.mousemodeex);
            main.Close();
        }

        [Fact]
        public void EachRefusalShowsItsMessageAndAddsNothing()
        {
            string root = TestData.NewFolder();
            FrmMain main = TestData.Start(root);
            // Refusals in order: no file (137), another mouse name (179), a name already listed
            // (135) and a ninth profile once Office and P2-P8 fill all eight slots (134).
            Assert.Equal(main.liCurrentLan[137], Import(main, null));
            Assert.Equal(main.liCurrentLan[179], Import(main, TestData.Profile(root, "Other", mouseName: "Other")));
            string office = TestData.Profile(root, "Office");
            Assert.Null(Import(main, office));
            Assert.Equal(main.liCurrentLan[135], Import(main, office));
            for (int i = 2; i <= 8; i++)
            {
                Assert.Null(Import(main, TestData.Profile(root, "P" + i)));
            }
            Assert.Equal(main.liCurrentLan[134], Import(main, TestData.Profile(root, "Ninth")));

            XmlRW xml = new XmlRW();
            xml.ReadDataBase(main.m_sDataBaseFileDir);
            // None of the refusals added an entry or copied its file.
            Assert.Equal(8, xml.ConfigFilesNum);
            Assert.False(File.Exists(Path.Combine(main.m_sXmlFolderDir, "Other.xml")));
            Assert.False(File.Exists(Path.Combine(main.m_sXmlFolderDir, "Ninth.xml")));
            main.Close();
        }
    }
}
