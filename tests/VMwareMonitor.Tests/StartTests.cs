/*
 * Checks the main window as it starts: its header and footer texts, the custom tree type, its
 * buttons, the log entry written on load, and that closing it ends the worker thread.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VirtualMonitor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowStartsWithItsControlsLogsAndClosesStoppingTheWorker()
        {
            // With a stored entry the main view opens no credential dialog, so no WhenShown
            // handler is needed here.
            TestUI.SetStore("localhost:1,root,vmware");
            string strLogFile = System.Configuration.ConfigurationManager.AppSettings["ViewLogFile"];
            // The log path comes from the ViewLogFile app setting; deleting it first means the
            // check below only sees this run's entry.
            File.Delete(strLogFile);

            frmMainView objFrmMainView = new frmMainView();
            objFrmMainView.Show();

            Assert.Equal("Monitor VMware ESX Servers and Virtual Machines", TestUI.Find<Label>(objFrmMainView, "lblHeaderText").Text);
            Assert.Equal("ESX Servers:", TestUI.Find<Label>(objFrmMainView, "lblTreeViewHeader").Text);
            Assert.IsType<CustomTreeView>(TestUI.Find<Control>(objFrmMainView, "tvServers"));
            Assert.Equal("&Manage ESX Servers...", TestUI.Find<Button>(objFrmMainView, "btnManage").Text);
            Assert.True(TestUI.Find<Button>(objFrmMainView, "btnOptions").Visible);

            LinkLabel llblFooterText = TestUI.Find<LinkLabel>(objFrmMainView, "llblFooterText");
            Assert.Equal("BradeNor VMware Monitor 1.0.0 is based on BradeNor Network Monitor", llblFooterText.Text);
            // The last link of the footer must carry the project address.
            Assert.Equal("http://www.vendor.example/network-monitor/", llblFooterText.Links[llblFooterText.Links.Count - 1].LinkData);
            Assert.Contains("#VMware Monitor View is loaded!#", File.ReadAllText(strLogFile));

            objFrmMainView.Close();
            // Reaches the worker's private thread through two reflection steps; closing the form
            // must have ended it.
            Thread objWorkerThread = TestUI.GetField<Thread>(TestUI.GetField<MNWorker>(objFrmMainView, "m_objMNWorker"), "m_objThread");
            Assert.False(objWorkerThread.IsAlive);
        }
    }
}
