using System;
using System.IO;
using System.Windows.Forms;
using Doc.Client;
using Xunit;

namespace Tests
{
    public class ClientTests
    {
        [Fact]
        public void Settings_AreSavedAndReadBack_WithThePasswordEncryptedOnDisk()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "DocSettings.xml");
            DocSettings settings = new DocSettings { EMail = "user@example.com", Password = "s3cret!", LangCode = "tr-TR", DontAskForUpgrade = true };
            new DocClient(path).SaveSetttings(settings);

            string onDisk = File.ReadAllText(path);
            Assert.DoesNotContain("s3cret!", onDisk);
            Assert.Contains("<Password>", onDisk);

            DocSettings read = new DocClient(path).GetSettings();
            Assert.Equal("s3cret!", read.Password);
            Assert.Equal("user@example.com", read.EMail);
            Assert.Equal("tr-TR", read.LangCode);
            Assert.True(read.DontAskForUpgrade);
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        [Fact]
        public void TagHelpers_SplitTrimAndSkipBlanks_AndJoinWithCommas()
        {
            ListBox lBox = new ListBox();
            Function.FillTag(ref lBox, " invoice, 2024 ,, ");
            Assert.Equal(new[] { "invoice", "2024" }, Function.GetTagList(lBox));
            Assert.Equal("invoice,2024,", Function.GetTagStr(lBox));

            Function.FillTag(ref lBox, null);
            Assert.Empty(Function.GetTagList(lBox));
            Assert.Null(Function.GetTagStr(lBox));
        }
    }
}
