/*
 * Holds one polled server's result: its name, the error code and text of its last connect, and the
 * host's counter readings. Equality and hashing go by server name alone, so two results for one
 * server match as keys.
 */
using System.Collections.Generic;

namespace VirtualMonitor
{
    public class MNServer
    {
        private string m_strServer;
        private int m_nLastError;
        private string m_strErrorDescription;
        private List<MNValue> m_lsValues;

        public string Server
        {
            get { return m_strServer; }
        }

        public int LastError
        {
            get { return m_nLastError; }
            set { m_nLastError = value; }
        }

        public string ErrorDescription
        {
            get { return m_strErrorDescription; }
            set { m_strErrorDescription = value; }
        }

        public List<MNValue> Values
        {
            get { return m_lsValues; }
            set { m_lsValues = value; }
        }

        public MNServer(string strServer)
        {
            m_strServer = strServer;
            // Error text starts empty and Values starts as an empty list, so a server whose
            // connect fails still has a non-null, empty list.
            m_strErrorDescription = string.Empty;
            m_lsValues = new List<MNValue>();
        }

        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof(MNServer))
                return false;

            return this.Server == ((MNServer)other).Server;
        }

        public override int GetHashCode()
        {
            return this.Server.GetHashCode();
        }
    }
}
