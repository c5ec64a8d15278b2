/*
 * Shared helpers for a WinForms settings program: Win32 calls that shape, drag and maximize
 * windows and trim memory, a global low-level keyboard hook, mapping of numeric command codes to
 * button images, data-folder paths, language loading from the registry and XML, printable HTML
 * built from a template, and file, icon and URL utilities. Most members are instance members, so
 * the hook handle, current language, language strings and font settings live in one Common object
 * and are shared by whoever holds it. GetLanguage feeds both GetLanguageList and WriteFile.
 * IsHighSystemVersion decides whether WriteFile uses the per-user ApplicationData folder or the
 * folder under the startup path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using FL600.Properties;
using System.Drawing;
using CRD.WinUI;
using System.Windows.Forms;
using ControlExs;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace FL600
{
    public class Common
    {
        #region  外部函数调用
        //将窗口改为圆角
        [DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        public static extern int CreateRoundRectRgn
            (
                int x1,
                int y1,
                int x2,
                int y2,
                int x3,
                int y3
            );

        /// <summary>
        /// The region handle is taken as an int, the same type CreateRoundRectRgn returns, so the
        /// two calls chain directly. After a successful call the system owns the region.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowRgn")]
        public static extern int SetWindowRgn
            (
                IntPtr hwnd,
                int hRgn,
                bool bRedraw
            );


        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();   //指针离开程序窗口

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);  //发送消息
              
        //释放进程内存
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        //打开网站
        [DllImport("user32.dll")]
        public static extern int ShowWindow(int hwnd, int nCmdShow);
        /// <summary>
        /// ShowWindow command that maximizes a window; OPenIE uses it on the browser it opens.
        /// </summary>
        private const int SW_MAXIMIZE = 3;

        /// <summary>
        /// Several names share one value (WS_TILED and WS_OVERLAPPED, WS_MAXIMIZEBOX and
        /// WS_TABSTOP, and others), so converting a value back to text may give either name.
        /// </summary>
        public enum WindowStyle : int
        {
            // some of these enumerations may not be intuitive!
            WS_TILED = 0,
            WS_OVERLAPPED = 0,
            WS_MAXIMIZEBOX = 0x00010000,
            WS_TABSTOP = 0x00010000,
            WS_MINIMIZEBOX = 0x00020000,
            WS_GROUP = 0x00020000,
            WS_THICKFRAME = 0x00040000,//带可调整大小边框的窗口
            WS_SIZEBOX = 0x00040000,
            WS_SYSMENU = 0x00080000,
            WS_HSCROLL = 0x00100000,
            WS_VSCROLL = 0x00200000,
            WS_DLGFRAME = 0x00400000,
            WS_BORDER = 0x00800000,
            WS_CAPTION = 0x00C00000,
            WS_TILEDWINDOW = 0x00CF0000,
            WS_OVERLAPPEDWINDOW = 0x00CF0000,//浮出窗口。具有WS_BORDER、WS_CAPTION和WS_THICKFRAME样式 
            WS_MAXIMIZE = 0x01000000,
            WS_CLIPCHILDREN = 0x02000000,
            WS_CLIPSIBLINGS = 0x04000000,
            WS_DISABLED = 0x08000000,
            WS_VISIBLE = 0x10000000,
            WS_ICONIC = 0x20000000,//窗口为最小化
            WS_MINIMIZE = 0x20000000,
            WS_CHILD = 0x40000000,
            WS_CHILDWINDOW = 0x40000000,
        }

        //UTD 方式移动窗体
        public  void MoveForm(IntPtr handle)
        {
            // Mouse capture is released first so the system can take over the drag that the
            // following message starts.
            Common.ReleaseCapture();
            // 0x0112 is WM_SYSCOMMAND, sent to the given window handle with the shown command
            // value and no lParam.
            Common.SendMessage(handle, 0x0112, 0xF011, 0);
        }

        //重写内存
        public void ClearMemory()
        {
            // Collecting and then waiting for finalizers lets objects with finalizers release
            // their resources before the working set is trimmed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both sizes asks Windows to page out as much of the process
                // working set as it can. The call is made only on NT-family systems.
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
        #endregion

        #region  Hook
        // keyboardHook Methods

        public const int SetHookFrm = 0;
        public const int SetTextFrm = 1;
        public const int SetOpenFrm = 2;

        public const int WH_KEYBOARD_LL = 13;
        public const int WH_KEYBOARD = 2;

        public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

        /// <summary>
        /// Holds the delegate given to SetWindowsHookEx so it stays reachable while native code can
        /// still call it.
        /// </summary>
        private HookProc KeyboardHookProcedure;
        /// <summary>
        /// IntPtr.Zero means no hook is installed. InsertHook and UnInsertHook test and reset this
        /// value.
        /// </summary>
        private IntPtr pKeyboardHook = IntPtr.Zero;

        /// <summary>
        /// Fields follow the order of the record that a low-level keyboard hook receives through
        /// lParam.
        /// </summary>
        public struct KeyMSG
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public int dwExtraInfo;
        }

        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr pInstance, int threadId);
        [DllImport("user32.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(IntPtr pHookHandle);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(string name);
        [DllImport("kernel32.dll")]
        static extern int GetCurrentThreadId();

        /// <summary>
        /// Removes the hook held in pKeyboardHook. It returns false only when UnhookWindowsHookEx
        /// reports failure.
        /// </summary>
        public bool UnInsertHook()
        {
            bool result = true;

            result = (UnhookWindowsHookEx(pKeyboardHook) == true) ? result : false;
            // The handle is cleared even when unhooking failed, so a later InsertHook will try to
            // install again.
            pKeyboardHook = IntPtr.Zero;
            return result;
        }

        /// <summary>
        /// 安装钩子（全局键盘钩子）
        /// </summary>
        /// <param name="KeyboardHookProc">钩子回调函数</param>
        /// <returns></returns>
        public bool InsertHook(HookProc KeyboardHookProc)
        {
            //Check if the Keyboard  hook is already set 
            if(pKeyboardHook==IntPtr.Zero)
            {
                // A new delegate wrapping the callback is stored in the field before use, which
                // keeps it alive for as long as the hook exists.
                KeyboardHookProcedure = new HookProc(KeyboardHookProc);
             
                // A thread id of 0 with WH_KEYBOARD_LL installs a global hook. The first attempt
                // passes the instance handle of the executing assembly's first module.
                pKeyboardHook = SetWindowsHookEx(
                   WH_KEYBOARD_LL,
                  KeyboardHookProcedure,
                  Marshal.GetHINSTANCE(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0]),
                  0);

                // If the first attempt returns zero, it tries again with the module handle of the
                // process's main module.
                if (pKeyboardHook == IntPtr.Zero) pKeyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, KeyboardHookProcedure, GetModuleHandle(System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName), 0);
                if (pKeyboardHook == IntPtr.Zero)
                {
                    // Both attempts failed. Resetting the state leaves the object ready for
                    // another InsertHook call.
                    UnInsertHook();
                    return false;
                }
            }
    
            // Also reached when a hook is already installed. In that case the earlier callback
            // stays in place and the new one is ignored.
            return true;
        }
        #endregion
        
        #region  配置区间限制
        //配置区间限制
        public static List<int> limit = new List<int>() { 0,20,40,60,80,100,200,300,400};

        /// <summary>
        /// Holds the values 0, 1 and 2; no code in this class reads it.
        /// </summary>
        public static List<int> addcommandmode = new List<int>() { 0, 1,2};

        //键盘命令
        public string[] KeyCommand = new string[] {"0","1","2","9","10","4","5","8","8"};


        /// <summary>
        /// Parses CommandData as a short and sets all four images of the button from the limit band
        /// it falls in: [0,20) mouse, [20,40) ExOther, [40,60) media, [60,80) hot, [100,200) hook,
        /// [200,300) text, [300,400) fast. Text that is not a number throws FormatException, and
        /// text outside the short range throws OverflowException.
        /// </summary>
        public void LoadCommandIcon(ImageButton imageButton, string CommandData)
        {
            // Example: "45" is at least limit[2]=40 and below limit[3]=60, so only the media
            // branch runs. The bands do not overlap, so at most one branch applies.
            if (Convert.ToInt16(CommandData) >= limit[0] && Convert.ToInt16(CommandData) < limit[1])
            {
                imageButton.BackgroundImage=Resources.btnmouseNormal;
                imageButton.NormalImage = Resources.btnmouseNormal;
                imageButton.HoverImage = Resources.btnmouseHover;
                imageButton.DownImage = Resources.btnmouseHover;
            }
            if (Convert.ToInt16(CommandData) >= limit[1] && Convert.ToInt16(CommandData) < limit[2])
            {
                imageButton.BackgroundImage = Resources.btnExOtherNormal;
                imageButton.NormalImage = Resources.btnExOtherNormal;
                imageButton.HoverImage = Resources.btnExOtherHover;
                imageButton.DownImage = Resources.btnExOtherHover; 
            }
            if (Convert.ToInt16(CommandData) >= limit[2] && Convert.ToInt16(CommandData) < limit[3])
            {
                imageButton.BackgroundImage = Resources.btnmediaNormal;
                imageButton.NormalImage = Resources.btnmediaNormal;
                imageButton.HoverImage = Resources.btnmediaHover;
                imageButton.DownImage = Resources.btnmediaHover; 
            }
            if (Convert.ToInt16(CommandData) >= limit[3] && Convert.ToInt16(CommandData) < limit[4])
            {
                imageButton.BackgroundImage = Resources.btnhotNormal;
                imageButton.NormalImage = Resources.btnhotNormal;
                imageButton.HoverImage = Resources.btnhotHover;
                imageButton.DownImage = Resources.btnhotHover; 
            }
            // The band starts at limit[5], so values from 80 to 99, values of 400 or more, and
            // negative values match no branch and leave the button's images unchanged.
            if (Convert.ToInt16(CommandData) >= limit[5] && Convert.ToInt16(CommandData) < limit[6])
            {
                imageButton.BackgroundImage = Resources.btnhookNormal;
                imageButton.NormalImage = Resources.btnhookNormal;
                imageButton.HoverImage = Resources.btnhookHover;
                imageButton.DownImage = Resources.btnhookHover; 
            }
            if (Convert.ToInt16(CommandData) >= limit[6] && Convert.ToInt16(CommandData) < limit[7])
            {
                imageButton.BackgroundImage = Resources.btntextNormal;
                imageButton.NormalImage = Resources.btntextNormal;
                imageButton.HoverImage = Resources.btntextHover;
                imageButton.DownImage = Resources.btntextHover; 
            }
            if (Convert.ToInt16(CommandData) >= limit[7] && Convert.ToInt16(CommandData) < limit[8])
            {
                imageButton.BackgroundImage = Resources.btnfastNormal;
                imageButton.NormalImage = Resources.btnfastNormal;
                imageButton.HoverImage = Resources.btnfastHover;
                imageButton.DownImage = Resources.btnfastHover; 
            }
        }


        //FocusMode=0   鼠标滑过时
        //FocusMode=1  鼠标没有滑过加载时
        public void FocusCommand(ImageButton imageButton, int CommandData, int FocusMode)
        {
            // Uses the same bands as LoadCommandIcon but replaces only NormalImage: mode 0 sets
            // the hover picture and mode 1 the normal one. Any other mode changes nothing.
            switch (FocusMode)
            { 
                case 0:
                    if (CommandData >= limit[0] && CommandData < limit[1])
                    {
                        imageButton.NormalImage = Resources.btnmouseHover;

                    }
                    if (CommandData >= limit[1] && CommandData < limit[2])
                    {
                        imageButton.NormalImage = Resources.btnExOtherHover;

                    }
                    if (CommandData >= limit[2] && CommandData < limit[3])
                    {
                        imageButton.NormalImage = Resources.btnmediaHover;

                    }
                    if (CommandData >= limit[3] && CommandData < limit[4])
                    {
                        imageButton.NormalImage = Resources.btnhotHover;
                    }
                    if (CommandData >= limit[5] && CommandData < limit[6])
                    {
                        imageButton.NormalImage = Resources.btnhookHover;

                    }
                    if (CommandData >= limit[6] && CommandData < limit[7])
                    {
                        imageButton.NormalImage = Resources.btntextHover;

                    }
                    if (CommandData >= limit[7] && CommandData < limit[8])
                    {
                        imageButton.NormalImage = Resources.btnfastHover;

                    }
                    break;
                case 1:
                    if (CommandData >= limit[0] && CommandData < limit[1])
                    {
                        imageButton.NormalImage = Resources.btnmouseNormal;

                    }
                    if (CommandData >= limit[1] && CommandData < limit[2])
                    {
                        imageButton.NormalImage = Resources.btnExOtherNormal;

                    }
                    if (CommandData >= limit[2] && CommandData < limit[3])
                    {
                        imageButton.NormalImage = Resources.btnmediaNormal;
                        
                    }
                    if (CommandData >= limit[3] && CommandData < limit[4])
                    {
                        imageButton.NormalImage = Resources.btnhotNormal;
                    }
                    if (CommandData >= limit[5] && CommandData < limit[6])
                    {
                        imageButton.NormalImage = Resources.btnhookNormal;
                    }
                    if (CommandData >= limit[6] && CommandData < limit[7])
                    {
                        imageButton.NormalImage = Resources.btntextNormal;
                    }
                    if (CommandData >= limit[7] && CommandData < limit[8])
                    {
                        imageButton.NormalImage = Resources.btnfastNormal;
                    }
                    break;
            }    
        }
        #endregion

        #region 某些路径

        //XmlFile位置
        public string XMLFolderDir = Application.StartupPath.ToString() + @"\DataFile\XMLFile";
        /// <summary>
        /// The User* paths point to the same layout under the per-user ApplicationData folder.
        /// WriteFile picks between these two roots with IsHighSystemVersion.
        /// </summary>
        public string UserXMLFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\X3MouseDriver\XMLFile";

        //HTML文件位置
        public string HtmlFolderDir = Application.StartupPath.ToString() + @"\DataFile\HTMLFile";
        public string UserHtmlFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\X3MouseDriver\HTMLFile";

        /// <summary>
        /// CurrentLan, liCurrentLan, fontsize and fontname are overwritten by GetLanguageList
        /// (WriteFile also sets CurrentLan). Other code reads them after that call.
        /// </summary>
        public string CurrentLan = string.Empty;
        public List<string> liCurrentLan = new List<string>();
        public string DefaultLanName = "Chinese";
        public float fontsize = 9f;
        public string fontname = string.Empty;
        //语言文件
        public string LanFolderDir = Application.StartupPath.ToString() + @"\DataFile\LanguageFile";
        public string UserLanFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\X3MouseDriver\LanguageFile";
        //帮助文件
        public string HelpFolderDir = Application.StartupPath.ToString() + @"\DataFile\HelpFile";
        public string UserHelpFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\X3MouseDriver\HelpFile";
        //双击延时
        public string DoubleClkFolderDir = Application.StartupPath.ToString() + @"\DataFile\DoubleClkFile";
        public string UserDoubleClkFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\X3MouseDriver\DoubleClkFile";

        //BaseData 
        public string DataBaseFileDir = Application.StartupPath.ToString() + @"\DataFile\XMLFile\DataBase.xml";
        public string UserDataBaseFileDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\X3MouseDriver\XMLFile\DataBase.xml";
        #endregion


        #region 编译HTML文件
        public List<string> GetLanguageList(string LanguageDir)
        {
            // The shared list is emptied first, so repeated calls replace the strings instead of
            // adding to them.
            liCurrentLan.Clear();
            string rootDir = string.Empty;
            string LanFileName = string.Empty;
            CurrentLan = GetLanguage();
            LanFileName = CurrentLan + ".xml";
            // An empty result from GetLanguage covers both a missing registry value and a failed
            // registry read. In either case the default language name and its file are used.
            if (CurrentLan == "")
            {
                CurrentLan = DefaultLanName;
                LanFileName = CurrentLan + ".xml";
            }
            // Only Chinese and English set fonts. For any other language, fontsize and fontname
            // keep their earlier values (9 and empty on a fresh object).
            switch(CurrentLan)
            {
                case "Chinese":
                    fontsize = 9;
                    fontname = "宋体";
                    break;
                case "English":
                    fontsize = 10;
                    fontname = "Arial";
                    break;
            }
            // Example: LanguageDir "D:\\Lang" with English gives "D:\\Lang\\English.xml". A
            // missing file makes Load throw, and nothing here catches it.
            rootDir = LanguageDir + "\\" + LanFileName;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(rootDir);
            // Selects the first element anywhere in the document whose name equals the language
            // name. If there is none, root is null and the loop below throws.
            XmlNode root = xmlDoc.SelectSingleNode("//" + CurrentLan);
            foreach (XmlNode node in root.ChildNodes)
            {
                // Each child's InnerText is added in document order, so callers index the strings
                // by position.
                liCurrentLan.Add(node.InnerText);
            }
            // Returns the shared field itself, so a list obtained earlier changes on the next
            // call.
            return liCurrentLan;
        }

        //多教语言文件提取语言参数
        public string GetLanguage()
        {
            try
            {
                Microsoft.Win32.RegistryKey Key = null;
                string strLan = null;
                // Opens the key with write access. If the key does not exist, OpenSubKey returns
                // null and the next line throws, which the catch turns into "".
                Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\IXRONIX\\IXRONIX Mouse Driver\\Settings", true);
                // Any stored value is turned into text with ToString, whatever its registry type.
                if (Key.GetValue("LANGUAGE") != null)
                {
                    strLan = Key.GetValue("LANGUAGE").ToString();
                    Key.Close();
                    return strLan;
                }
                Key.Close();
                return "";
            }
            catch (Exception)
            {
                // Every failure, including a missing key, reads as "no language set".
                return "";
            }
        }
        
        //将指定内容修改后在该目录生成一个新的以现在时间命名的文件，最后返回路径
        public string WriteFile(string mosemode,List<string> liContent)
        {
            string strReadPath = string.Empty;
            string strWritePath = string.Empty;
            string HTMLNamelan = string.Empty;
            CurrentLan = GetLanguage();
            if (CurrentLan == "")
            {
                CurrentLan = DefaultLanName;
            }
            // Only Chinese and English have a template. For any other language the read path names
            // no file, the read fails, nothing is written and an empty path is returned.
            switch(CurrentLan)
            {
                case "Chinese":
                    HTMLNamelan = "PrintFL600_CHN.html";
                    break;
                case "English":
                    HTMLNamelan = "PrintFL600_ENG.html";
                    break;
            }
            // Version 6 and above selects the per-user ApplicationData folder for both the
            // template and the output; older systems use the folder under the startup path.
            if (IsHighSystemVersion())
            {
                strReadPath = UserHtmlFolderDir + "\\" + HTMLNamelan;
                // The output name is the local time to the second plus "Print.html". Two calls in
                // the same second get the same name, and the second call overwrites the first file
                // (append is false).
                strWritePath = UserHtmlFolderDir + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "Print.html";
            }
            else
            {
                strReadPath = HtmlFolderDir + "\\" + HTMLNamelan;
                strWritePath = HtmlFolderDir + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "Print.html";
            }
            // The template is read and the output written with the same GB2312 encoding, so
            // characters keep their bytes through the round trip.
            Encoding encode = Encoding.GetEncoding("gb2312");   //指定读写格式 utf-8  gb2312
            StreamReader sr = null;
            StreamWriter sw = null;
            string strTemp = "";
            try
            {
                sr = new StreamReader(strReadPath, encode); //read
                strTemp = sr.ReadToEnd();
            }
            catch (Exception e)
            {
                // A template that cannot be read, including the missing template for other
                // languages, ends the method with an empty path and writes nothing.
                return string.Empty;
            }
            finally
            {
                if (sr != null) sr.Close();
            }
            // liContent needs at least ten entries, or an index here throws
            // ArgumentOutOfRangeException outside any try. Each Replace changes every occurrence
            // of its placeholder.
            strTemp = strTemp.Replace("OneContent", liContent[0]);
            strTemp = strTemp.Replace("TwoContent", liContent[1]);
            strTemp = strTemp.Replace("ThreeContent", liContent[2]);
            strTemp = strTemp.Replace("FourContent", liContent[3]);
            strTemp = strTemp.Replace("FiveContent", liContent[4]);
            strTemp = strTemp.Replace("SixContent", liContent[5]);
            strTemp = strTemp.Replace("SevenContent", liContent[6]);
            strTemp = strTemp.Replace("EightContent", liContent[7]);
            strTemp = strTemp.Replace("NightContent", liContent[8]);
            // "Mode" is replaced last, so any "Mode" inside text already put in for the earlier
            // placeholders is also replaced by liContent[9].
            strTemp = strTemp.Replace("Mode", liContent[9]);
            try
            {
                // The whole text is written in one go to a new file, replacing any file with that
                // name.
                sw = new StreamWriter(strWritePath, false, encode); //write
                sw.Write(strTemp);
                sw.Flush();
            }
            catch (Exception e)
            {
                return string.Empty;
            }
            finally
            {
                if (sw != null) sw.Close();
            }
            // A non-empty result is always the full path of the file just written; an empty string
            // means the read or the write failed.
            return strWritePath;
        }
        #endregion

        #region OPEN IE
        public void OPenIE(string url)
        {
            // Starts a browser COM object, makes it visible, navigates to url with empty frame,
            // post data and headers, then maximizes it through its window handle. Any exception is
            // swallowed, so failure is silent to the caller.
            try
            {
                SHDocVw.InternetExplorer IE = (SHDocVw.InternetExplorer)Activator.CreateInstance(
                Type.GetTypeFromCLSID(new Guid("0002DF01-0000-0000-C000-000000000046")));
                IE.Visible = true;
                Object vNull = 0;
                Object targetFrameName = string.Empty;
                Object postData = string.Empty;
                Object headers = string.Empty;
                ((SHDocVw.IWebBrowser2)IE).Navigate(url, ref vNull, ref targetFrameName, ref postData, ref headers);
                ShowWindow(IE.HWND, SW_MAXIMIZE);
            }
            catch
            {
            }
        }
        #endregion

        #region 图标编码
        public string GetIconASC(string ConfigPicDir)
        {
            // Throws if the file cannot be opened. The read assumes the length fits in an int.
            FileStream fs = new FileStream(ConfigPicDir, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            ///创建字节数组，长度为文件长度
            byte[] b = new byte[br.BaseStream.Length];
            ///从指定目录向字节数组中读入内容
            br.Read(b, 0, Convert.ToInt32(br.BaseStream.Length));
            // The whole file becomes one Base64 string; LoadConfigIcon reverses this.
            string _base64 = Convert.ToBase64String(b);
            fs.Close();
            return _base64;
        }
        public Image LoadConfigIcon(string ConfigFileIcon)
        {
            // Text that is not valid Base64 throws FormatException.
            byte[] _Image = Convert.FromBase64String(ConfigFileIcon);
            System.IO.MemoryStream ms = new System.IO.MemoryStream(_Image);
            // The MemoryStream is left open because an Image created from a stream needs that
            // stream for as long as the image is used.
            return Image.FromStream(ms, true);
        }
        #endregion

        #region 文件夹
        //复制文件夹
        public void CopyFolder(string sPath, string dPath)
        {
            // Creates the destination if needed, copies every file at this level with overwrite
            // on, then recurses into each subfolder.
            if (!Directory.Exists(dPath))
                Directory.CreateDirectory(dPath);
            DirectoryInfo source = new DirectoryInfo(sPath);
            FileInfo[] files = source.GetFiles();
            foreach (FileInfo file in files)
            {
                // An existing file with the same name in the destination is replaced.
                file.CopyTo(dPath + @"\" + file.Name, true);
            }
            DirectoryInfo target = new DirectoryInfo(dPath);
            // Recursion gives depth-first copying. Each subfolder gets its own destination folder,
            // created on entry to the recursive call.
            DirectoryInfo[] dirs = source.GetDirectories();
            foreach (DirectoryInfo dir in dirs)
                ///子文件插入父文件夹 
                CopyFolder(dir.FullName, dPath + "//" + dir.Name);

        }
        #endregion

        #region 判断是否为win7系统
        public bool IsHighSystemVersion()
        {
            OperatingSystem osinfo = Environment.OSVersion;
            // Major version 6 or higher is Vista and later, so Windows 7 returns true.
            if (osinfo.Version.Major >= 6)
                return true;
            return false;
        }
        #endregion  

        #region URL
        /// <summary>
        /// 判断url格式
        /// </summary>
        /// <param name="str_url">要验证的字符串</param>
        /// <returns>返回是否正确</returns>
        public bool IsUrl(string str_url)
        {

            bool iscorrect = false;

            //                http 或https开头:    ([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?
            //                没有http开头的：    ([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)? 

            iscorrect = System.Text.RegularExpressions.Regex.IsMatch(str_url, @"^http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?$");

            if (iscorrect == true) return iscorrect;


            //没有http开头的：    ^([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?$



            iscorrect = System.Text.RegularExpressions.Regex.IsMatch(str_url, @"^([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?$");
            // The second pattern is the first one without a scheme. Example: a host with no dot,
            // such as localhost, fails both patterns and gives false.
            if (iscorrect == true) return iscorrect;
            return iscorrect;
        }
        #endregion




    }
}
