/*
 * Holds the in-memory model of monitored servers and virtual machines, plus a credentials list and
 * a settings object. Callers add or refresh entries through the AddOrAppend methods. A new entry
 * is appended; for one already present, the stored instance stays in place and only its status
 * values are copied over from the argument. Cleanup prunes entries whose server name or ID is not
 * in a given list. The list properties hand out copies, so callers cannot change membership
 * directly.
 */
using System;
using System.Collections.Generic;

namespace VirtualMonitor
{
    class MNModel
    {
        private List<MNVirtualMachine>      m_lsClients;
        private List<MNServer>              m_lsServers;
        private List<MNServerCredentials>   m_lsVmServerCredentials;
        private MNSettings                  m_objVmSettings;

        /// <summary>
        /// Credentials and settings are not created here and stay null until assigned through their
        /// properties.
        /// </summary>
        public MNModel()
        {
            m_lsClients = new List<MNVirtualMachine>();
            m_lsServers = new List<MNServer>();
        }

        public List<MNServerCredentials> MNServerCredentials
        {
            get { return m_lsVmServerCredentials; }
            set { m_lsVmServerCredentials = value; }
        }

        public MNSettings MNSettings
        {
            get { return m_objVmSettings; }
            set { m_objVmSettings = value; }
        }

        public void AddOrAppendClient(MNVirtualMachine objVmClient)
        {
            // Contains uses the element type's equality. The stored entry is then looked up by ID
            // and updated in place, so references to it held elsewhere see the new Values.
            if (m_lsClients.Contains(objVmClient))
            {
                //
                // merely update status
                // 
                MNVirtualMachine objVmClientModel = this.getClientFromModel(objVmClient.ID);

                objVmClientModel.Values = objVmClient.Values;

                return;
            }
            m_lsClients.Add(objVmClient);
        }

        public List<MNServer> MNServers
        {
            // This is a shallow copy: adding to or removing from the result leaves the model
            // alone, but the elements are the same objects the model holds.
            get { return new List<MNServer>(m_lsServers); }
        }

        public List<MNVirtualMachine> MNVirtualMachines
        {
            get { return new List<MNVirtualMachine>(m_lsClients); }
        }

        public void AddOrAppendMNServer(MNServer objVmServer)
        {
            if (m_lsServers.Contains(objVmServer))
            {
                //
                // merely update status
                // 
                MNServer objVmServerModel = this.getServerFromModel(objVmServer.Server);
                objVmServerModel.LastError = objVmServer.LastError;
                objVmServerModel.ErrorDescription = objVmServer.ErrorDescription;
                objVmServerModel.Values = objVmServer.Values;

                return;
            }
            m_lsServers.Add(objVmServer);
        }

        public void Cleanup(List<string> lsServersAndHosts)
        {
            // remove all objects from the current model that are not defined
            // in any of the servercredentials of VMware Server
            for (int intCounter = m_lsServers.Count - 1; intCounter >= 0; intCounter--)
            {
                MNServer objVmServerFromModel = m_lsServers[intCounter];
                if (!lsServersAndHosts.Contains(objVmServerFromModel.Server))
                    m_lsServers.RemoveAt(intCounter);
            }

            // remove all virtual machines from the current model that are not
            // defined in any of the servercredentials of VMware Server
            for (int i = m_lsClients.Count - 1; i >=0; i--)
            {
                MNVirtualMachine objVmClient = m_lsClients[i];
                // Virtual machines are matched by ID against the same list used for server names.
                if (!lsServersAndHosts.Contains(objVmClient.ID))
                    m_lsClients.RemoveAt(i);
            }
        }

        private MNVirtualMachine getClientFromModel(string strID)
        {
            foreach (MNVirtualMachine objVmClient in m_lsClients)
            {
                if (objVmClient.ID == strID)
                    return objVmClient;
            }
            // Returns null when no entry has that ID.
            return null;
        }

        private MNServer getServerFromModel(string strServer)
        {
            foreach (MNServer objVmServer in m_lsServers)
            {
                if (objVmServer.Server == strServer)
                    return objVmServer;
            }
            return null;
        }

    }
}
