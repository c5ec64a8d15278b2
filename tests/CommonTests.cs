/*
 * Tests Common on its own: the language list and font, the command-icon category chosen by code,
 * filling the HTML print template, base64 icon round trips, recursive folder copy, the OS version
 * check, the URL check and ClearMemory's finalizer run. Images are compared through Colour, so the
 * icon test can only tell categories apart when their resource bitmaps differ in the top-left
 * pixel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using ControlExs;
using FL600.Properties;
using Xunit;

namespace FL600.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Compares images by the ARGB of their top-left pixel; a missing image counts as 0.
        /// </summary>
        static int Colour(object image)
        {
            return image == null ? 0 : ((Bitmap)image).GetPixel(0, 0).ToArgb();
        }

        [Fact]
        public void LanguageListDefaultsToChineseWithItsFont()
        {
            Common common = new Common();
            // The language folder comes from the build output; index 85 is the entry MyMessageBox
            // uses as its OK caption.
            List<string> lan = common.GetLanguageList(Path.Combine(TestData.BuildDir, "DataFile", "LanguageFile"));
            Assert.Equal("Chinese", common.CurrentLan);
            Assert.Equal("宋体", common.fontname);
            Assert.Equal(9f, common.fontsize);
            Assert.True(lan.Count >= 180);
            Assert.Equal("确定", lan[85]);
        }

        /// <summary>
        /// Each category covers a range of codes, pinned here at both ends: 0-19, 20-39, 40-59,
        /// 60-79, 100-199, 200-299 and 300-399; 80-99, 400 and negatives get no images.
        /// </summary>
        [Theory]
        [InlineData("0", "btnmouse")]
        [InlineData("19", "btnmouse")]
        [InlineData("20", "btnExOther")]
        [InlineData("39", "btnExOther")]
        [InlineData("40", "btnmedia")]
        [InlineData("59", "btnmedia")]
        [InlineData("60", "btnhot")]
        [InlineData("79", "btnhot")]
        [InlineData("100", "btnhook")]
        [InlineData("199", "btnhook")]
        [InlineData("200", "btntext")]
        [InlineData("299", "btntext")]
        [InlineData("300", "btnfast")]
        [InlineData("399", "btnfast")]
        [InlineData("80", null)]
        [InlineData("99", null)]
        [InlineData("400", null)]
        [InlineData("-1", null)]
        public void CommandIconsFollowTheCategoryOfTheCode(string code, string category)
        {
            int normal = category == null ? 0 : Colour(Resources.ResourceManager.GetObject(category + "Normal"));
            int hover = category == null ? 0 : Colour(Resources.ResourceManager.GetObject(category + "Hover"));
            Common common = new Common();
            ImageButton button = new ImageButton();
            common.LoadCommandIcon(button, code);
            Assert.Equal(normal, Colour(button.NormalImage));
            Assert.Equal(hover, Colour(button.HoverImage));
            Assert.Equal(normal, Colour(button.BackgroundImage));
            // States 0 and 2 both put the hover image in NormalImage, and state 1 puts the normal
            // one back; for codes without a category every image stays null.
            common.FocusCommand(button, Convert.ToInt32(code), 0);
            Assert.Equal(hover, Colour(button.NormalImage));
            common.FocusCommand(button, Convert.ToInt32(code), 2);
            Assert.Equal(hover, Colour(button.NormalImage));
            common.FocusCommand(button, Convert.ToInt32(code), 1);
            Assert.Equal(normal, Colour(button.NormalImage));
        }

        [Fact]
        public void PrintPageFillsEveryPlaceholderOfTheTemplate()
        {
            string dir = TestData.NewFolder();
            Common common = new Common();
            common.CopyFolder(Path.Combine(TestData.BuildDir, "DataFile", "HTMLFile"), dir);
            // Both folder properties point at the copy, so the test holds whichever one WriteFile
            // reads.
            common.HtmlFolderDir = dir;
            common.UserHtmlFolderDir = dir;
            // Nine command names followed by the mode text; the page must show them in key rows
            // 1-9 and in the mode cell.
            List<string> content = Enumerable.Range(1, 9).Select(i => "命令" + i).ToList();
            content.Add("模式2");
            string page = File.ReadAllText(common.WriteFile("2", content), Encoding.GetEncoding("gb2312"));
            Assert.Contains("按键1</td><td>命令1<", page);
            Assert.Contains("按键9</td><td>命令9<", page);
            Assert.Contains("<td>模式2</td>", page);
            Assert.DoesNotContain("Content<", page);
            Assert.DoesNotContain("Mode", page);

            // With no template in the folder, WriteFile returns an empty string and writes no
            // file.
            string noTemplate = TestData.NewFolder();
            common.HtmlFolderDir = noTemplate;
            common.UserHtmlFolderDir = noTemplate;
            Assert.Equal("", common.WriteFile("2", content));
            Assert.Empty(Directory.GetFiles(noTemplate));
        }

        [Fact]
        public void IconRoundTripsThroughBase64()
        {
            string file = Path.Combine(TestData.NewFolder(), "icon.png");
            File.WriteAllBytes(file, Convert.FromBase64String(TestData.IconBase64(Color.Gold)));
            Common common = new Common();
            string base64;
            // Another reader that lets others only read the file, as a read-only file does.
            using (File.OpenRead(file)) base64 = common.GetIconASC(file);
            // The base64 text must decode to the exact file bytes, and LoadConfigIcon must turn it
            // back into the gold image.
            Assert.Equal(File.ReadAllBytes(file), Convert.FromBase64String(base64));
            Assert.Equal(Color.Gold.ToArgb(), Colour(common.LoadConfigIcon(base64)));
        }

        [Fact]
        public void CopyFolderCopiesTheTreeAndOverwrites()
        {
            string source = TestData.NewFolder();
            string target = TestData.NewFolder();
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "new");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");
            File.WriteAllText(Path.Combine(target, "a.txt"), "old");
            File.WriteAllText(Path.Combine(target, "keep.txt"), "keep");
            // Files in subfolders are copied, existing files are overwritten and files only in the
            // target are kept.
            new Common().CopyFolder(source, target);
            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            Assert.True(File.Exists(Path.Combine(target, "keep.txt")));
        }

        [Fact]
        public void HighSystemVersionIsMajorSixOrLater()
        {
            Assert.Equal(Environment.OSVersion.Version.Major >= 6, new Common().IsHighSystemVersion());
        }

        [Fact]
        public void UrlCheckTakesAddressesWithOrWithoutScheme()
        {
            // A scheme or a leading www is enough; a bare word and "ftp//", which lacks the colon,
            // are rejected.
            Common common = new Common();
            Assert.True(common.IsUrl("https://www.example.com/help?page=1"));
            Assert.True(common.IsUrl("www.example.com"));
            Assert.False(common.IsUrl("example"));
            Assert.False(common.IsUrl("ftp//example"));
        }

        class Finalizable
        {
            public static bool Finalized;

            ~Finalizable()
            {
                Finalized = true;
            }
        }

        /// <summary>
        /// NoInlining keeps the new object in Drop's own frame, so nothing in the test's frame
        /// holds it when ClearMemory runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Drop()
        {
            new Finalizable();
        }

        [Fact]
        public void ClearMemoryRunsPendingFinalizers()
        {
            Drop();
            new Common().ClearMemory();
            // Passes only if ClearMemory collects and then waits for pending finalizers.
            Assert.True(Finalizable.Finalized);
        }
    }
}
