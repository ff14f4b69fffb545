/*
 * Tests ConfigurationManager loading, saving and reloading a KEY="value" text file, and
 * frmSettings writing or discarding the user name. Settings are static, so each test first loads
 * from the folder returned by StandInFixture.ConfigFolder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EDT_File_Manager;
using Xunit;

namespace EDTFileManager.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void LoadsSavesAndLoadsBack()
        {
            string folder = StandInFixture.ConfigFolder();
            string file = Path.Combine(folder, "MCEDTConfig.txt");
            // The appended lines check three parsing rules: a line with no '=' is skipped without
            // stopping the load, only the first '=' splits key from value, and surrounding quotes
            // are removed.
            File.AppendAllLines(file, new[] { "HIN=\"9876543217\"", "VC=\"AB\"", "lastId=\"42\"", "no equals sign", "UploadDirectory=\"a=b\"" });
            ConfigurationManager.LoadConfiguration(file);
            Assert.Equal("9876543217", ConfigurationManager.HIN);
            Assert.Equal("AB", ConfigurationManager.VC);
            Assert.Equal("a=b", ConfigurationManager.uploadDirectory);

            string saved = Path.Combine(folder, "saved.txt");
            Assert.True(ConfigurationManager.SaveConfiguration(saved));
            // HIN is read but never written back by SaveConfiguration.
            Assert.DoesNotContain(File.ReadAllLines(saved), line => line.StartsWith("HIN="));
            // Overwriting these in memory first proves that the values checked next come from the
            // saved file and are not left over.
            ConfigurationManager.UserName = ConfigurationManager.lastId = ConfigurationManager.HCVServiceAddress = "changed";
            ConfigurationManager.LoadConfiguration(saved);
            Assert.Equal("Test User", ConfigurationManager.UserName);
            Assert.Equal("42", ConfigurationManager.lastId);
            Assert.Equal(StandInFixture.HCVAddress, ConfigurationManager.HCVServiceAddress);

            // A missing file is not an error: every setting keeps its value.
            ConfigurationManager.LoadConfiguration(Path.Combine(folder, "missing.txt"));
            Assert.Equal("Test User", ConfigurationManager.UserName);
        }

        [Fact]
        public void SettingsDialogSavesAndCancels()
        {
            string folder = StandInFixture.ConfigFolder();
            // The dialog saves to the relative "MCEDTConfig.txt", so the current directory decides
            // which file it writes.
            Environment.CurrentDirectory = folder;
            ConfigurationManager.LoadConfiguration("MCEDTConfig.txt");

            using (frmSettings dialog = new frmSettings())
            {
                dialog.Show();
                Assert.Equal("Test User", dialog.txtUserName.Text);
                dialog.txtUserName.Text = "Other User";
                dialog.btnSave.PerformClick();
                // PumpUntil runs window messages until the dialog hides, since Save closes it
                // through the message loop.
                Assert.True(WindowHelper.PumpUntil(() => !dialog.Visible));
            }
            Assert.Contains("USERNAME=\"Other User\"", File.ReadAllLines(Path.Combine(folder, "MCEDTConfig.txt")));
            Assert.Equal("Other User", ConfigurationManager.UserName);

            string before = File.ReadAllText(Path.Combine(folder, "MCEDTConfig.txt"));
            using (frmSettings dialog = new frmSettings())
            {
                dialog.Show();
                dialog.txtUserName.Text = "Cancelled";
                dialog.btnCancel.PerformClick();
                Assert.True(WindowHelper.PumpUntil(() => !dialog.Visible));
            }
            // Cancel leaves both the file on disk and the in-memory user name as they were.
            Assert.Equal(before, File.ReadAllText(Path.Combine(folder, "MCEDTConfig.txt")));
            Assert.Equal("Other User", ConfigurationManager.UserName);
        }
    }
}
