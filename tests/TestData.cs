/*
 * Builds fixtures for tests of the mouse configuration program: fresh temporary folders, profile
 * XML files with an 8×8 icon encoded as base64 PNG, a started main window, and a way to act on a
 * modal form. Start points the window's Common at a program folder and a user folder under one
 * root. WhileShown polls the open forms on a WinForms timer while the caller's open action blocks.
 * Tests run one collection at a time, so WhileShown only finds forms opened by the current test.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FL600.Tests
{
    /// <summary>Temporary folders, profile files and the started program for the tests.</summary>
    static class TestData
    {
        /// <summary>
        /// Base directory of the test app domain, where the built DataFile folder is expected to
        /// sit.
        /// </summary>
        public static string BuildDir = AppDomain.CurrentDomain.BaseDirectory;

        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call makes a separate
            // folder; nothing here deletes it afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "fl600-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string IconBase64(Color color)
        {
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream ms = new MemoryStream())
            {
                // Fills all 64 pixels with the one color, and releases the Graphics before the
                // bitmap is encoded.
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// The XML is built by concatenation with no escaping, and commands goes in as raw markup,
        /// so passing "" gives a profile with no Commands element.
        /// </summary>
        public static string Profile(string dir, string name, string mouseName = "Mouse", int mode = 1,
            string dpi = "4 6 8 0 0", string commands = "<Commands><Command Name=\"Copy\" Code=\"250\" /><Command Name=\"Play\" Code=\"45\" /></Commands>")
        {
            string file = Path.Combine(dir, name + ".xml");
            // Overwrites any file of the same name; the elements are written in the order
            // MouseName, Icon, MouseMode, Setup (RPRate, DPI), Keys, Commands.
            File.WriteAllText(file, "<Config><MouseName>" + mouseName + "</MouseName><Icon>" + IconBase64(Color.Gold) +
                "</Icon><MouseMode>" + mode + "</MouseMode><Setup><RPRate>2</RPRate><DPI>" + dpi +
                "</DPI></Setup><Keys>0 1 2 9 10 4 5 8 8</Keys>" + commands + "</Config>");
            return file;
        }

        /// <summary>
        /// Starts the main window with its program folder in root/program (a copy of the built
        /// DataFile) and its per-user folder in root/user.
        /// </summary>
        public static FrmMain Start(string root)
        {
            string program = Path.Combine(root, "program");
            string user = Path.Combine(root, "user");
            // Copies only when the program folder is missing, so a second Start on the same root
            // reuses the earlier copy and any changes made to it.
            if (!Directory.Exists(program)) new Common().CopyFolder(Path.Combine(BuildDir, "DataFile"), program);
            FrmMain main = new FrmMain();
            // The paths are set after the constructor but before Show, so only code that runs from
            // Show onward sees the test folders.
            Common c = main._myCommon;
            c.XMLFolderDir = Path.Combine(program, "XMLFile");
            c.LanFolderDir = Path.Combine(program, "LanguageFile");
            c.HtmlFolderDir = Path.Combine(program, "HTMLFile");
            c.DataBaseFileDir = Path.Combine(c.XMLFolderDir, "DataBase.xml");
            c.UserXMLFolderDir = Path.Combine(user, "XMLFile");
            c.UserLanFolderDir = Path.Combine(user, "LanguageFile");
            c.UserHtmlFolderDir = Path.Combine(user, "HTMLFile");
            c.UserDataBaseFileDir = Path.Combine(c.UserXMLFolderDir, "DataBase.xml");
            main.Show();
            // Handles pending window messages so the shown window has processed them before the
            // test goes on.
            Application.DoEvents();
            return main;
        }

        /// <summary>Runs open (which shows a modal T) and acts on the T once it is shown.</summary>
        public static void WhileShown<T>(Action open, Action<T> act) where T : Form
        {
            // A Forms timer ticks on the UI thread, and the modal loop inside open keeps pumping
            // messages, so the ticks run while open blocks.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Stopping before act makes act run once, even if act itself blocks.
                timer.Stop();
                act(form);
            };
            timer.Start();
            open();
            // If no visible T ever appeared, the timer kept ticking until open returned.
            timer.Dispose();
        }
    }
}
