/*
 * Tests XmlRW against a copy of the built database file and against profiles made by TestData.
 * They cover appending profile entries and matching profile names, reading and editing profile
 * values, and adding a command list only to profiles that lack one.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace FL600.Tests
{
    public class XmlRWTests
    {
        [Fact]
        public void ProfileListCountsAddsAndFindsNames()
        {
            string db = Path.Combine(TestData.NewFolder(), "DataBase.xml");
            // Works on a copy so the built DataBase.xml stays untouched; the copy starts with no
            // entries.
            File.Copy(Path.Combine(TestData.BuildDir, "DataFile", "XMLFile", "DataBase.xml"), db);
            XmlRW xml = new XmlRW();
            xml.ReadDataBase(db);
            Assert.Equal(0, xml.ConfigFilesNum);
            xml.WriteMenu(db, "Office", "T2ZmaWNl");
            xml.WriteMenu(db, "Game", "R2FtZQ==");
            // The lists are checked only after reading the database again, so the test doesn't
            // depend on WriteMenu updating them.
            xml.ReadDataBase(db);
            Assert.Equal(2, xml.ConfigFilesNum);
            // Names and icons come back in the order they were written.
            Assert.Equal(new[] { "Office", "Game" }, xml.ConfigNames);
            Assert.Equal(new[] { "T2ZmaWNl", "R2FtZQ==" }, xml.ConfigIcons);
            xml.TraversalConfigFiles(db, "Game");
            Assert.True(xml.isSameConfigFile);
            // "Gam" is a prefix of "Game" yet gives false, so only the whole name matches.
            xml.TraversalConfigFiles(db, "Gam");
            Assert.False(xml.isSameConfigFile);
        }

        [Fact]
        public void ProfileIsReadAndRewritten()
        {
            string dir = TestData.NewFolder();
            // Starts from mode 2 and a different DPI list so both edits below are real changes.
            string file = TestData.Profile(dir, "Game", mode: 2, dpi: "20 40 60 80 160");
            XmlRW xml = new XmlRW();
            Assert.Equal("Mouse", xml.ReadMouseName(file));
            Assert.Equal(TestData.IconBase64(Color.Gold), xml.ReadConfigDetail(file));
            Assert.Equal("2", xml.ReadCurMouseMode(file));
            xml.EditSetupDPI(file, "4 6 8 0 0");
            xml.EditMouseMode(file, "1");
            Assert.Equal("4 6 8 0 0", xml.ReadConfigValue(file, "Setup/DPI"));
            Assert.Equal("1", xml.ReadCurMouseMode(file));
            // RPRate keeps its written value through both edits.
            Assert.Equal("2", xml.ReadConfigValue(file, "Setup/RPRate"));
        }

        [Fact]
        public void CommandListIsAddedOnlyWhereThereIsNone()
        {
            string dir = TestData.NewFolder();
            string bare = TestData.Profile(dir, "Bare", commands: "");
            string full = TestData.Profile(dir, "Full");
            string before = File.ReadAllText(full);
            XmlRW xml = new XmlRW();
            xml.CreateConfigXML(bare);
            xml.CreateConfigXML(full);
            // The bare profile gains an empty Commands element, while the full one stays the same
            // byte for byte.
            Assert.Equal("", xml.ReadConfigValue(bare, "Commands"));
            Assert.Equal(before, File.ReadAllText(full));
        }
    }
}
