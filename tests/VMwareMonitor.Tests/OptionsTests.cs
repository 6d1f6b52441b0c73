/*
 * Tests of the settings and thresholds dialogs: a changed server threshold, and a new cleanup
 * interval, must reach the running main view and the saved settings, and the thresholds dialog
 * must refuse values outside a counter's range. Dialogs are answered through WhenShown and
 * AnswerMessageBox, armed before the click that opens them.
 */
using System;
using System.Windows.Forms;
using AxNmVirtualLib;
using Xunit;

namespace VirtualMonitor.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Writes a string into the grid cell, so the dialog's own parsing and range check run when
        /// OK is clicked.
        /// </summary>
        private static void SetThreshold(frmThresholds objFrmThresholds, int nRow, string strValue)
        {
            TestUI.Find<DataGridView>(objFrmThresholds, "dgvThresholds").Rows[nRow].Cells["colValue"].Value = strValue;
            TestUI.Find<Button>(objFrmThresholds, "btnOK").PerformClick();
        }

        [Fact]
        public void ChangedSettingsAreSavedLoadedAndTurnTheValueRedInTheTree()
        {
            int nPort = TestUI.StartEsxServer(TestUI.CopyExampleDataFile());
            TestUI.SetStore(string.Format("localhost:{0},root,vmware", nPort));

            frmMainView objFrmMainView = new frmMainView();
            objFrmMainView.Show();
            TreeView tvServers = TestUI.Find<TreeView>(objFrmMainView, "tvServers");
            TestUI.PumpUntil(() => tvServers.Nodes.Count == 1);
            // The path is server node, then the host node, then its first value, the CPU usage.
            TreeNode tnCpuUsage = tvServers.Nodes[0].Nodes[0].Nodes[0];
            Assert.Equal("CPU Usage (%): 35", tnCpuUsage.Text);
            Assert.Equal(7, tnCpuUsage.ImageIndex);

            TestUI.WhenShown<frmSettings>(objFrm =>
            {
                // A threshold of 30 on row 0 lies below the reported 35, so the CPU value should
                // turn red, image 8.
                TestUI.WhenShown<frmThresholds>(objFrmThresholds => SetThreshold(objFrmThresholds, 0, "30"));
                TestUI.Find<Button>(objFrm, "btnServerThresholds").PerformClick();
                TestUI.Find<NumericUpDown>(objFrm, "nudCleanGuiMs").Value = 1000;
                TestUI.Find<Button>(objFrm, "btnOK").PerformClick();
            });
            TestUI.Find<Button>(objFrmMainView, "btnOptions").PerformClick();
            TestUI.PumpUntil(() => tnCpuUsage.ImageIndex == 8);
            // Read through reflection from the private timer field, to confirm the new interval
            // was applied to the running view.
            Assert.Equal(1000, TestUI.GetField<Timer>(objFrmMainView, "tmrCleanGui").Interval);
            objFrmMainView.Close();

            // A new settings form loads the saved file; only the server threshold changed, so the
            // machine threshold stays at 100.
            MNSettings objSettings = new frmSettings().Settings;
            Assert.Equal(30, objSettings.ServerThresholds[NMVMware.COUNTER_CPUUSAGE].Value);
            Assert.Equal(100, objSettings.VirtualMachineThresholds[NMVMware.COUNTER_CPUUSAGE].Value);
            Assert.Equal(1000, objSettings.CleanGuiMs);
        }

        [Theory]
        [InlineData(0, "150", "Maximum threshold for: [ CPU Usage (%) ] is: [ 100 ]")]
        [InlineData(3, "-1", "Minimum threshold for: [ State ] is: [ 0 ]")]
        public void ThresholdsDialogRefusesAValueOutsideTheCounterRange(int nRow, string strValue, string strMessage)
        {
            NMVMware objVirtual = new NMVMware();
            objVirtual.Initialize(string.Empty);
            MNSettings objSettings = new frmSettings().Settings;
            frmThresholds objFrmThresholds = new frmThresholds(objVirtual, objSettings.ServerThresholds, true);
            objFrmThresholds.Show();

            Func<string> fnMessage = TestUI.AnswerMessageBox();
            SetThreshold(objFrmThresholds, nRow, strValue);

            Assert.Equal(strMessage, fnMessage());
            Assert.True(objFrmThresholds.Visible);
            objFrmThresholds.Close();
        }
    }
}
