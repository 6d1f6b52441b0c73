/*
 * Runs a poll loop on a background thread. Each pass connects to every configured server and reads
 * the host's counters and then each virtual machine's. It passes a new MNServer, and one
 * MNVirtualMachine per machine, to the model, followed by the list of every name seen. Start and
 * Stop share one ManualResetEvent: Stop signals it and blocks until the current pass ends.
 */
using System.Collections.Generic;
using System.Threading;
using AxNmVirtualLib;

namespace VirtualMonitor
{
    /// <summary>
    /// Polls every server of MNModel.MNServerCredentials on a background thread
    /// and hands what it reads to the MNModel.
    /// </summary>
    class MNWorker
    {
        private MNModel m_objMNModel;
        private NMVMware m_objVirtual;
        private Thread m_objThread;
        private ManualResetEvent m_objStopEvent;

        public MNWorker()
        {
            m_objMNModel = new MNModel();
            m_objVirtual = new NMVMware();
            m_objVirtual.Initialize(string.Empty);
            m_objStopEvent = new ManualResetEvent(false);
        }

        public MNModel MNModel
        {
            get { return m_objMNModel; }
        }

        public void Start()
        {
            // Reset clears a stop signal left by an earlier Stop, so a restart doesn't end after
            // its first poll.
            m_objStopEvent.Reset();
            m_objThread = new Thread(Run);
            m_objThread.IsBackground = true;
            m_objThread.Start();
        }

        public void Stop()
        {
            m_objStopEvent.Set();
            if (m_objThread != null)
            {
                m_objThread.Join();
            }
        }

        private void Run()
        {
            // The do-while polls once as soon as the thread starts. WaitOne returns true only when
            // Stop sets the event, which ends the loop; on timeout it returns false, which starts
            // the next poll.
            do
            {
                Poll();
            }
            while (false == m_objStopEvent.WaitOne(m_objMNModel.MNSettings.GuiUpdateMs));
        }

        private void Poll()
        {
            List<string> lsServersAndHosts = new List<string>();
            // Iterates over a copy of the credentials, so changes made to the model's collection
            // during a pass don't disturb this pass.
            foreach (MNServerCredentials objCredentials in new List<MNServerCredentials>(m_objMNModel.MNServerCredentials))
            {
                MNServer objMNServer = new MNServer(objCredentials.Server);
                // The server's name goes into the seen list even when its connect fails.
                lsServersAndHosts.Add(objCredentials.Server);

                m_objVirtual.Connect(objCredentials.Server, objCredentials.Username, objCredentials.Password);
                if (0 != m_objVirtual.LastError)
                {
                    objMNServer.LastError = m_objVirtual.LastError;
                    objMNServer.ErrorDescription = m_objVirtual.GetErrorDescription(m_objVirtual.LastError);
                }
                else
                {
                    objMNServer.Values = GetValues(string.Empty);

                    // The loop condition is tested after GetNextVirtualMachine, so it judges that
                    // call and not the non-zero LastError on which the GetValues loop inside ends.
                    for (string strName = m_objVirtual.GetFirstVirtualMachine(); 0 == m_objVirtual.LastError; strName = m_objVirtual.GetNextVirtualMachine())
                    {
                        MNVirtualMachine objMNVirtualMachine = new MNVirtualMachine(objCredentials.Server, strName, GetValues(strName));
                        lsServersAndHosts.Add(objMNVirtualMachine.ID);
                        m_objMNModel.AddOrAppendClient(objMNVirtualMachine);
                    }
                }
                m_objMNModel.AddOrAppendMNServer(objMNServer);
            }
            m_objMNModel.Cleanup(lsServersAndHosts);
        }

        /// <summary>
        /// The values of the host (string.Empty) or of a virtual machine, from the last Connect.
        /// </summary>
        private List<MNValue> GetValues(string strObject)
        {
            List<MNValue> lsValues = new List<MNValue>();
            for (int nCounterID = m_objVirtual.GetFirstPerfCounterID(strObject); 0 == m_objVirtual.LastError; nCounterID = m_objVirtual.GetNextPerfCounterID())
            {
                lsValues.Add(new MNValue(nCounterID, m_objVirtual.GetPerfData(strObject, nCounterID), m_objVirtual.GetCounterString(nCounterID)));
            }
            return lsValues;
        }
    }
}
