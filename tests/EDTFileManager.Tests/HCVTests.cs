/*
 * These tests run health card validation end to end against the StandIn services, each in a fresh
 * folder from StandInFixture.ConfigFolder. OpenWindow fills in Form1's card fields and clicks
 * validate, and WindowHelper.PumpUntil then waits for the results text or an audit log to appear.
 * RunUnattended starts the same assembly as a separate mono process with command-line arguments
 * and returns its exit code. The "wrong" password folders check that a failed login reaches the
 * audit log and the general log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EDT_File_Manager;
using Xunit;

namespace EDTFileManager.Tests
{
    /// <summary>
    /// Health card validation through the window, the client and the stand-in.
    /// </summary>
    public class HCVTests
    {
        private static Form1 OpenWindow(string folder, string healthNumber, string versionCode, string feeCode)
        {
            // Setting the current directory points the window at the folder where ConfigFolder
            // wrote MCEDTConfig.txt; the tests later look in this same folder for written files.
            Environment.CurrentDirectory = folder;
            Form1 window = new Form1(0);
            window.Show();
            window.txtHCVNumber.Text = healthNumber;
            window.txtVersionNumber.Text = versionCode;
            window.txtFeeServiceCode.Text = feeCode;
            // The button is found by field name through reflection. Its results arrive later, so
            // callers must pump messages before checking them.
            WindowHelper.Control<Button>(window, "btnHCVValidatCommand").PerformClick();
            return window;
        }

        [Fact]
        public void WindowValidatesCardAndWritesFile()
        {
            string folder = StandInFixture.ConfigFolder();
            using (Form1 window = OpenWindow(folder, "9876543217", "AB", "A007"))
            {
                TextBox results = WindowHelper.Control<TextBox>(window, "txtHCVValidateResults");
                // The fee service section is the last one expected, so the wait stops there. On
                // timeout the current text becomes the failure message.
                Assert.True(WindowHelper.PumpUntil(() => results.Text.Contains("Fee Service Response Description")), results.Text);
                Assert.Contains("Service User: 0123456", results.Text);
                Assert.Contains("Response Code: 50", results.Text);
                Assert.Contains("First name: Jane", results.Text);
                Assert.Contains("Fee Service Code: A007", results.Text);
                Assert.Equal(100, WindowHelper.Control<ProgressBar>(window, "pbHCVValidation").Value);
            }
            // This is read only after the window is disposed. The file name is the health number
            // followed by the version code: "9876543217" + "AB" gives "9876543217AB.txt".
            string[] written = File.ReadAllLines(Path.Combine(folder, "9876543217AB.txt"));
            Assert.Contains("Response_ID: IS_VALID", written);
            Assert.Contains("lastName: Doe", written);
        }

        private static int RunUnattended(string folder, string arguments)
        {
            // The assembly's CodeBase URI is turned into a local path and quoted, so a path with
            // spaces stays one argument to mono.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(Form1).Assembly.CodeBase).LocalPath + "\" " + arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            using (Process program = Process.Start(start))
            {
                // The process gets 60 s to exit; if it is still running, the assert fails before
                // ExitCode is read.
                Assert.True(program.WaitForExit(60000));
                return program.ExitCode;
            }
        }

        [Fact]
        public void UnattendedRunWritesFileBeforeExit()
        {
            // The arguments' card is validated, not the configured one; the exit code tells the outcome.
            string folder = StandInFixture.ConfigFolder();
            // These lines make the configuration name a different card than the arguments; the
            // assert on the missing 9876543217AB.txt then shows the configured card was ignored.
            File.AppendAllLines(Path.Combine(folder, "MCEDTConfig.txt"), new[] { "HIN=\"9876543217\"", "VC=\"AB\"" });
            Assert.Equal(0, RunUnattended(folder, "2468135799 XY MCEDTConfig.txt"));
            Assert.Contains("firstName: Ana", File.ReadAllLines(Path.Combine(folder, "2468135799XY.txt")));
            Assert.False(File.Exists(Path.Combine(folder, "9876543217AB.txt")));

            // A second folder with the wrong password must give exit code 1 and exactly one audit
            // log mentioning E-AUTH.
            string failing = StandInFixture.ConfigFolder("wrong");
            Assert.Equal(1, RunUnattended(failing, "2468135799 XY MCEDTConfig.txt"));
            Assert.Contains("E-AUTH", File.ReadAllText(Directory.GetFiles(failing, "AuditLog*.txt").Single()));
        }

        [Fact]
        public void WrongPasswordIsLoggedAsFailure()
        {
            string folder = StandInFixture.ConfigFolder("wrong");
            using (Form1 window = OpenWindow(folder, "9876543217", "AB", ""))
            {
                // No results text is awaited here; the test only waits until some audit log file
                // exists.
                Assert.True(WindowHelper.PumpUntil(() => Directory.GetFiles(folder, "AuditLog*.txt").Any()));
            }
            string audit = File.ReadAllText(Directory.GetFiles(folder, "AuditLog*.txt").Single());
            Assert.Contains("FAILURE", audit);
            Assert.Contains("E-AUTH", audit);
            // "Log*.txt" matches only names starting with Log, so the audit log is not counted and
            // Single needs exactly one such file.
            Assert.Contains("E-AUTH", File.ReadAllText(Directory.GetFiles(folder, "Log*.txt").Single()));
        }
    }
}
