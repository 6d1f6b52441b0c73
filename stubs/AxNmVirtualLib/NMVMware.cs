// STAND-IN: a replacement of BradeNor's NmVirtual ActiveX component (AxNmVirtualLib.NMVMware).
// It knows the monitor's counters and reads a server's counter values from the plain
// ESX server stand-in in stubs/EsxServer; it does not talk to a real VMware ESX server.
//
// Protocol (one request a connection): the client sends its username and its password,
// a line each; the server answers "OK" and then its lines "host <id>=<value> ..." and
// "vm <name> <id>=<value> ...", or "REFUSED".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;

namespace AxNmVirtualLib
{
    public interface INMVMware
    {
        string TranslatePerfData(int nCounterID, int nValue);
    }

    public class NMVMware : INMVMware
    {
        #region Error codes

        public const int ERROR_SUCCESS = 0;
        public const int ERROR_NOMOREITEMS = 1;
        public const int ERROR_UNKNOWNCOUNTER = 2;
        public const int ERROR_UNKNOWNOBJECT = 3;
        public const int ERROR_CONNECTFAILED = 4;
        public const int ERROR_LOGONFAILED = 5;

        #endregion

        #region Counters

        public const int COUNTER_CPUUSAGE = 100;
        public const int COUNTER_MEMORYUSAGE = 101;
        public const int COUNTER_FREEDISKSPACE = 102;
        public const int COUNTER_STATE = 500;

        const int DEFAULT_PORT = 902;

        private class NMCounter
        {
            public string Description;
            public int AllowedMin;
            public int AllowedMax;
            public bool CheckMaxAllowed;

            public NMCounter(string strDescription, int nAllowedMin, int nAllowedMax, bool bCheckMaxAllowed)
            {
                Description = strDescription;
                AllowedMin = nAllowedMin;
                AllowedMax = nAllowedMax;
                CheckMaxAllowed = bCheckMaxAllowed;
            }
        }

        private static readonly SortedDictionary<int, NMCounter> s_dCounters = new SortedDictionary<int, NMCounter>
        {
            { COUNTER_CPUUSAGE, new NMCounter("CPU Usage (%)", 0, 100, true) },
            { COUNTER_MEMORYUSAGE, new NMCounter("Memory Usage (%)", 0, 100, true) },
            { COUNTER_FREEDISKSPACE, new NMCounter("Free Disk Space (MB)", 0, -1, false) },
            { COUNTER_STATE, new NMCounter("State", 0, 2, false) },
        };

        // State values: 2 is the running one
        private static readonly string[] s_astrStates = { "Powered off", "Suspended", "Running" };

        #endregion

        #region members

        private int m_nLastError;
        private List<int> m_lsCounterIDs;
        private int m_nCounterIndex;

        // What the last Connect read: counter values by object, string.Empty is the host
        private Dictionary<string, Dictionary<int, int>> m_dPerfData;
        private List<string> m_lsVirtualMachines;
        private int m_nVirtualMachineIndex;
        private List<int> m_lsPerfCounterIDs;
        private int m_nPerfCounterIndex;

        #endregion

        public int LastError
        {
            get { return m_nLastError; }
        }

        public void Initialize(string strOptions)
        {
            m_lsCounterIDs = new List<int>(s_dCounters.Keys);
            m_dPerfData = new Dictionary<string, Dictionary<int, int>>();
            m_lsVirtualMachines = new List<string>();
            m_nLastError = ERROR_SUCCESS;
        }

        public string GetErrorDescription(int nErrorCode)
        {
            switch (nErrorCode)
            {
                case ERROR_SUCCESS:
                    return "Success.";
                case ERROR_NOMOREITEMS:
                    return "No more items.";
                case ERROR_UNKNOWNCOUNTER:
                    return "Unknown counter.";
                case ERROR_UNKNOWNOBJECT:
                    return "Unknown virtual machine.";
                case ERROR_CONNECTFAILED:
                    return "Server could not be reached.";
                case ERROR_LOGONFAILED:
                    return "Logon refused: wrong username or password.";
            }
            return "Description not found.";
        }

        #region Counters

        public int GetFirstCounterID()
        {
            m_nCounterIndex = 0;
            return GetItem(m_lsCounterIDs, m_nCounterIndex, 0);
        }

        public int GetNextCounterID()
        {
            return GetItem(m_lsCounterIDs, ++m_nCounterIndex, 0);
        }

        public string GetCounterString(int nCounterID)
        {
            NMCounter objCounter = GetCounter(nCounterID);
            return (objCounter == null) ? string.Empty : objCounter.Description;
        }

        public int GetAllowedMin(int nCounterID)
        {
            NMCounter objCounter = GetCounter(nCounterID);
            return (objCounter == null) ? -1 : objCounter.AllowedMin;
        }

        public int GetAllowedMax(int nCounterID)
        {
            NMCounter objCounter = GetCounter(nCounterID);
            return (objCounter == null) ? -1 : objCounter.AllowedMax;
        }

        public bool GetCheckMaxAllowed(int nCounterID)
        {
            NMCounter objCounter = GetCounter(nCounterID);
            return (objCounter != null) && objCounter.CheckMaxAllowed;
        }

        public string TranslatePerfData(int nCounterID, int nValue)
        {
            m_nLastError = ERROR_SUCCESS;
            if (nCounterID == COUNTER_STATE && nValue >= 0 && nValue < s_astrStates.Length)
            {
                return s_astrStates[nValue];
            }
            return string.Empty;
        }

        #endregion

        #region Server

        /// <summary>
        /// Logs on to strServer ("host" or "host:port") and reads the values of its host
        /// and its virtual machines; LastError tells whether it was reached and logged on.
        /// </summary>
        public void Connect(string strServer, string strUsername, string strPassword)
        {
            m_dPerfData.Clear();
            m_lsVirtualMachines.Clear();

            List<string> lsReply = new List<string>();
            try
            {
                string[] astrServer = strServer.Split(':');
                int nPort = (astrServer.Length > 1) ? int.Parse(astrServer[1]) : DEFAULT_PORT;
                using (TcpClient objClient = new TcpClient(astrServer[0], nPort))
                {
                    NetworkStream objStream = objClient.GetStream();
                    StreamWriter objWriter = new StreamWriter(objStream);
                    objWriter.WriteLine(strUsername);
                    objWriter.WriteLine(strPassword);
                    objWriter.Flush();

                    StreamReader objReader = new StreamReader(objStream);
                    string strLine;
                    while ((strLine = objReader.ReadLine()) != null)
                    {
                        lsReply.Add(strLine);
                    }
                }
            }
            catch (Exception)
            {
                m_nLastError = ERROR_CONNECTFAILED;
                return;
            }

            if (lsReply.Count == 0 || lsReply[0] != "OK")
            {
                m_nLastError = ERROR_LOGONFAILED;
                return;
            }

            foreach (string strLine in lsReply)
            {
                string[] astrFields = strLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int nFirstValue;
                string strObject;
                if (astrFields.Length > 0 && astrFields[0] == "host")
                {
                    strObject = string.Empty;
                    nFirstValue = 1;
                }
                else if (astrFields.Length > 1 && astrFields[0] == "vm")
                {
                    strObject = astrFields[1];
                    nFirstValue = 2;
                    m_lsVirtualMachines.Add(strObject);
                }
                else
                {
                    continue;
                }

                Dictionary<int, int> dValues = new Dictionary<int, int>();
                for (int i = nFirstValue; i < astrFields.Length; i++)
                {
                    string[] astrValue = astrFields[i].Split('=');
                    int nCounterID, nValue;
                    if (astrValue.Length == 2 && int.TryParse(astrValue[0], out nCounterID) && int.TryParse(astrValue[1], out nValue)
                        && s_dCounters.ContainsKey(nCounterID))
                    {
                        dValues[nCounterID] = nValue;
                    }
                }
                m_dPerfData[strObject] = dValues;
            }
            m_nLastError = ERROR_SUCCESS;
        }

        public string GetFirstVirtualMachine()
        {
            m_nVirtualMachineIndex = 0;
            return GetItem(m_lsVirtualMachines, m_nVirtualMachineIndex, string.Empty);
        }

        public string GetNextVirtualMachine()
        {
            return GetItem(m_lsVirtualMachines, ++m_nVirtualMachineIndex, string.Empty);
        }

        /// <summary>
        /// The counters that an object of the last Connect reports;
        /// strObject is a virtual machine's name, or string.Empty for the host.
        /// </summary>
        public int GetFirstPerfCounterID(string strObject)
        {
            m_lsPerfCounterIDs = m_dPerfData.ContainsKey(strObject) ? new List<int>(m_dPerfData[strObject].Keys) : new List<int>();
            m_nPerfCounterIndex = 0;
            return GetItem(m_lsPerfCounterIDs, m_nPerfCounterIndex, 0);
        }

        public int GetNextPerfCounterID()
        {
            return GetItem(m_lsPerfCounterIDs, ++m_nPerfCounterIndex, 0);
        }

        public int GetPerfData(string strObject, int nCounterID)
        {
            if (!m_dPerfData.ContainsKey(strObject))
            {
                m_nLastError = ERROR_UNKNOWNOBJECT;
                return 0;
            }
            if (!m_dPerfData[strObject].ContainsKey(nCounterID))
            {
                m_nLastError = ERROR_UNKNOWNCOUNTER;
                return 0;
            }
            m_nLastError = ERROR_SUCCESS;
            return m_dPerfData[strObject][nCounterID];
        }

        #endregion

        #region Utils

        private NMCounter GetCounter(int nCounterID)
        {
            NMCounter objCounter;
            m_nLastError = s_dCounters.TryGetValue(nCounterID, out objCounter) ? ERROR_SUCCESS : ERROR_UNKNOWNCOUNTER;
            return objCounter;
        }

        private T GetItem<T>(List<T> lsItems, int nIndex, T objNone)
        {
            if (nIndex >= lsItems.Count)
            {
                m_nLastError = ERROR_NOMOREITEMS;
                return objNone;
            }
            m_nLastError = ERROR_SUCCESS;
            return lsItems[nIndex];
        }

        #endregion
    }
}
