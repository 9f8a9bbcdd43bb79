/*
 * Tests the updater against the files served in web: starting the form, installing from the
 * button, the version and XML checks in DownloadInstall, and spotting a locked file. Each test
 * relies on the constructor making the output folder current and creating the Update folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AutoUpdate.Tests
{
    // Run by stubs/serve, which serves the update XML and the setup and builds the program being updated here.
    public class UpdateTests
    {
        public UpdateTests()
        {
            // This is the same setting as in Main, because the download check waits on the test
            // thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Relative paths such as web/XMLFile1.xml and Update resolve against the test output
            // folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("Update");
        }

        [Fact]
        public void StartShowsTheLatestVersionAndNotes()
        {
            using (var form = new Form1())
            {
                form.Show();
                Assert.Equal("2.2.1.210", form.label1.Text);
                Assert.Equal("修复了若干问题，提高了稳定性。", form.textBox1.Text);

                var update = new Update();
                update.DownloadCheckUpdateXml();
                Assert.Equal("2.2.1.210", update.latestversion);

                // Hiding the served XML makes the check find nothing. The file is put back before
                // the asserts, so a failing assert cannot leave it hidden.
                File.Move("web/XMLFile1.xml", "web/XMLFile1.xml.held");
                update = new Update();
                update.DownloadCheckUpdateXml();
                File.Move("web/XMLFile1.xml.held", "web/XMLFile1.xml");
                Assert.Equal("没有检测到更新", update.messagetext);
                Assert.False(File.Exists("Update/NewcloudTranslator221210.XML"));
            }
        }

        [Fact]
        public void ButtonDownloadsRunsAndDeletesTheSetup()
        {
            File.Delete("stand-in.log");
            using (var form = new Form1())
            {
                form.Show();
                form.button1.PerformClick();
                Assert.Equal("发现新版本，即将下载更新补丁", form.label2.Text);
            }
            // This is read after the form is disposed, and the setup writes its own file name.
            Assert.Equal("NewCloudTranslator2_2_1_210_Setup.exe ran\n", File.ReadAllText("stand-in.log"));
            Assert.Empty(Directory.GetFiles("Update"));
        }

        [Fact]
        public void DownloadInstallNeedsANewVersionAndTheXml()
        {
            var update = new Update { localversion = "2.2.1.210", latestversion = "2.2.1.210" };
            update.DownloadInstall();
            Assert.Equal("恭喜你，已经更新到最新版本", update.messagetext);

            // With no downloaded XML, DownloadInstall sets no message and leaves Update empty.
            File.Delete("Update/NewcloudTranslator221210.XML");
            update = new Update { localversion = "2.2.1.200", latestversion = "2.2.1.210" };
            update.DownloadInstall();
            Assert.Null(update.messagetext);
            Assert.Empty(Directory.GetFiles("Update"));
        }

        [Fact]
        public void IsFileInUseWhileAnotherStreamHoldsTheFile()
        {
            // File.Create opens the file with no sharing, so any other open fails while this
            // stream is alive.
            using (File.Create("Update/held"))
            {
                Assert.True(Update.IsFileInUse("Update/held"));
            }
            Assert.False(Update.IsFileInUse("Update/held"));
            File.Delete("Update/held");
        }
    }
}
