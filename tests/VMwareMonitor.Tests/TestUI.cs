using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualMonitor.Tests
{
    /// <summary>
    /// Drives the forms as a user would: finds controls by name, answers modal dialogs, and starts the ESX stand-in.
    /// </summary>
    static class TestUI
    {
        public static T Find<T>(Control objParent, string strName) where T : Control
        {
            // The search is recursive. [0] throws when no control has that name.
            return (T)objParent.Controls.Find(strName, true)[0];
        }

        public static T GetField<T>(object objOwner, string strName)
        {
            // Only private instance fields are found. A wrong name makes GetField return null, and
            // reading it throws.
            return (T)objOwner.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objOwner);
        }

        // Runs objAction on the next shown form of type T, once a modal loop (or PumpUntil) pumps messages
        public static void WhenShown<T>(Action<T> objAction) where T : Form
        {
            // A Windows Forms timer ticks only while this thread pumps messages. So the action
            // runs inside a modal dialog's loop or during PumpUntil.
            System.Windows.Forms.Timer tmrWait = new System.Windows.Forms.Timer();
            tmrWait.Interval = 100;
            tmrWait.Tick += delegate
            {
                foreach (Form objForm in Application.OpenForms)
                {
                    if (objForm is T && objForm.Visible)
                    {
                        // The timer is disposed before the action runs. That way it fires once,
                        // even when the action opens another modal form that keeps pumping.
                        tmrWait.Dispose();
                        objAction((T)objForm);
                        return;
                    }
                }
            };
            tmrWait.Start();
        }

        // The text of the next message box, which is closed with OK
        public static Func<string> AnswerMessageBox()
        {
            string strText = null;
            // MessageBox must be a Form with lblText and btnOK, so it is not the Windows Forms
            // MessageBox class, which is not a Form.
            WhenShown<MessageBox>(objMessageBox =>
            {
                strText = Find<Label>(objMessageBox, "lblText").Text;
                Find<Button>(objMessageBox, "btnOK").PerformClick();
            });
            // This gives null until the box has been answered.
            return () => strText;
        }

        public static void PumpUntil(Func<bool> fnDone)
        {
            // After 15 seconds the test fails instead of hanging.
            DateTime dtEnd = DateTime.Now.AddSeconds(15);
            while (!fnDone())
            {
                Assert.True(DateTime.Now < dtEnd, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // What the program finds at its start: these stored servers, and no settings file
        public static void SetStore(string strCredentials)
        {
            RegistryHelper.SaveToRegistry("Credentials", strCredentials);
            // Removing Settings.xml lets settings from an earlier test not leak into this one.
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BradeNor", "VMwareMonitor", "Settings.xml"));
        }

        // The ESX stand-in on a free loopback port, answering from strDataFile; returns the port
        public static int StartEsxServer(string strDataFile)
        {
            TcpListener objListener = new TcpListener(IPAddress.Loopback, 0);
            objListener.Start();
            int nPort = ((IPEndPoint)objListener.LocalEndpoint).Port;
            objListener.Stop();

            Thread objThread = new Thread(() => EsxServer.Program.Main(new string[] { nPort.ToString(), strDataFile }));
            objThread.IsBackground = true;
            objThread.Start();
            PumpUntil(() => { try { new TcpClient("127.0.0.1", nPort).Close(); return true; } catch (SocketException) { return false; } });
            return nPort;
        }

        // A copy of the stand-in's example: root/vmware; host 100=35 101=62 102=51200; WebServer running, Backup powered off
        public static string CopyExampleDataFile()
        {
            string strDataFile = Path.GetTempFileName();
            // GetTempFileName has already created the file, so the copy must overwrite. Tests edit
            // the copy, never esxserver.txt.
            File.Copy("esxserver.txt", strDataFile, true);
            return strDataFile;
        }
    }
}
