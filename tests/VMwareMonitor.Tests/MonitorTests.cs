using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxNmVirtualLib;
using Xunit;

namespace VirtualMonitor.Tests
{
    public class MonitorTests
    {
        [Fact]
        public void WorkerFillsTheModelFromTheServerAndGivesItsErrors()
        {
            int nPort = TestUI.StartEsxServer(TestUI.CopyExampleDataFile());
            MNWorker objMNWorker = new MNWorker();
            MNModel objMNModel = objMNWorker.MNModel;
            objMNModel.MNSettings = new MNSettings(100, 100, null, null);
            objMNModel.MNServerCredentials = new List<MNServerCredentials>
            {
                new MNServerCredentials("localhost:" + nPort, "root", "vmware"),
                new MNServerCredentials("127.0.0.1:" + nPort, "root", "wrong"),
                new MNServerCredentials("localhost:1", "root", "vmware"),
            };

            objMNWorker.Start();
            TestUI.PumpUntil(() => objMNModel.MNServers.Count == 3);
            // Stopped only after all three servers are in the model, so the lists read below are
            // complete.
            objMNWorker.Stop();

            List<MNServer> lsMNServers = objMNModel.MNServers;
            Assert.Equal(0, lsMNServers[0].LastError);
            Assert.Equal(new[] { "CPU Usage (%)=35", "Memory Usage (%)=62", "Free Disk Space (MB)=51200" },
                lsMNServers[0].Values.Select(objValue => objValue.CounterDescription + "=" + objValue.Value));
            Assert.Equal(new[] { "WebServer:2", "Backup:0" },
                objMNModel.MNVirtualMachines.Select(objVM => objVM.VirtualMachineName + ":" + objVM.Values.First(objValue => objValue.CounterID == 500).Value));
            // Machines come only from the server that logged on; the refused and the unreachable
            // server add none.
            Assert.All(objMNModel.MNVirtualMachines, objVM => Assert.Equal("localhost:" + nPort, objVM.ServerName));

            Assert.Equal(NMVMware.ERROR_LOGONFAILED, lsMNServers[1].LastError);
            Assert.Equal("Logon refused: wrong username or password.", lsMNServers[1].ErrorDescription);
            Assert.Equal(NMVMware.ERROR_CONNECTFAILED, lsMNServers[2].LastError);
            // A failed connection leaves the server with no values.
            Assert.Empty(lsMNServers[2].Values);
        }

        [Fact]
        public void ModelUpdatesWhatItKnowsAndCleanupDropsWhatWasNotSeen()
        {
            MNModel objMNModel = new MNModel();
            MNServer objMNServer = new MNServer("esx1");
            objMNServer.Values.Add(new MNValue(100, 35, "CPU Usage (%)"));
            // Two entries for esx1 collapse into one, and the later one's value 35 is what
            // remains.
            objMNModel.AddOrAppendMNServer(new MNServer("esx1"));
            objMNModel.AddOrAppendMNServer(objMNServer);
            objMNModel.AddOrAppendMNServer(new MNServer("esx2"));
            // Machines are matched by server and machine name: the two esx1/vm entries merge,
            // while esx2/vm stays separate.
            objMNModel.AddOrAppendClient(new MNVirtualMachine("esx1", "vm", new List<MNValue>()));
            objMNModel.AddOrAppendClient(new MNVirtualMachine("esx2", "vm", new List<MNValue>()));
            objMNModel.AddOrAppendClient(new MNVirtualMachine("esx1", "vm", objMNServer.Values));

            Assert.Equal(2, objMNModel.MNServers.Count);
            Assert.Equal(35, objMNModel.MNServers[0].Values.Single().Value);
            Assert.Equal(2, objMNModel.MNVirtualMachines.Count);
            Assert.Equal(35, objMNModel.MNVirtualMachines[0].Values.Single().Value);

            // Servers are kept by name and machines by "server/vm"; here server esx2 and machine
            // esx1/vm are dropped.
            objMNModel.Cleanup(new List<string> { "esx1", "esx2/vm" });
            Assert.Equal("esx1", objMNModel.MNServers.Single().Server);
            Assert.Equal("esx2", objMNModel.MNVirtualMachines.Single().ServerName);
        }

        [Fact]
        public void TreeShowsServerHostAndMachinesAndLeavesAMachineGoneFromTheServer()
        {
            string strDataFile = TestUI.CopyExampleDataFile();
            int nPort = TestUI.StartEsxServer(strDataFile);
            TestUI.SetStore(string.Format("localhost:{0},root,vmware;127.0.0.1:{0},root,wrong", nPort));

            frmMainView objFrmMainView = new frmMainView();
            objFrmMainView.Show();
            TreeView tvServers = TestUI.Find<TreeView>(objFrmMainView, "tvServers");
            // Waits for both server nodes and for the first server's three children, the host and
            // two machines.
            TestUI.PumpUntil(() => tvServers.Nodes.Count == 2 && tvServers.Nodes[0].Nodes.Count == 3);

            TreeNode tnServer = tvServers.Nodes[0];
            Assert.Equal("localhost:" + nPort, tnServer.Text);
            Assert.Equal(new[] { "Host", "WebServer - Running", "Backup - Powered off" }, tnServer.Nodes.Cast<TreeNode>().Select(tnNode => tnNode.Text));
            Assert.Equal("CPU Usage (%): 35", tnServer.Nodes[0].Nodes[0].Text);
            Assert.Equal(7, tnServer.Nodes[0].Nodes[0].ImageIndex);      // green
            Assert.Equal(8, tnServer.Nodes[2].Nodes[0].ImageIndex);      // the powered off state: red
            Assert.Equal(3, tnServer.ImageIndex);                        // so is its server
            // A logon failure shows as the host node text, with the code and description inside
            // the brackets.
            Assert.Equal("Host - Error[5:Logon refused: wrong username or password.]", tvServers.Nodes[1].Nodes[0].Text);

            File.WriteAllLines(strDataFile, File.ReadAllLines(strDataFile).Where(strLine => !strLine.StartsWith("vm Backup")).ToArray());
            // Without the powered-off machine no red value is left, so the server image goes from
            // 3 to 2.
            TestUI.PumpUntil(() => tnServer.Nodes.Count == 2 && tnServer.ImageIndex == 2);   // gone, and all green
            objFrmMainView.Close();
        }
    }
}
