/*
 * Holds one virtual machine's counter readings together with the server it was found on. Equality
 * and hashing use ID, so the same machine name on two servers stays two distinct entries.
 */
using System.Collections.Generic;

namespace VirtualMonitor
{
    public class MNVirtualMachine
    {
        private string m_strServerName;
        private string m_strVirtualMachineName;
        private List<MNValue> m_lsValues;

        /// <summary>
        /// Unique across servers: the server's name and the virtual machine's name.
        /// </summary>
        public string ID
        {
            // Example: server "esx1" and machine "web" give "esx1/web"; MNWorker adds this same
            // string to the list it passes to MNModel.Cleanup.
            get { return string.Format("{0}/{1}", m_strServerName, m_strVirtualMachineName); }
        }

        public string ServerName
        {
            get { return m_strServerName; }
        }

        public string VirtualMachineName
        {
            get { return m_strVirtualMachineName; }
        }

        public List<MNValue> Values
        {
            get { return m_lsValues; }
            set { m_lsValues = value; }
        }

        public MNVirtualMachine(string strServerName, string strVirtualMachineName, List<MNValue> lsValues)
        {
            m_strServerName = strServerName;
            m_strVirtualMachineName = strVirtualMachineName;
            m_lsValues = lsValues;
        }

        public override bool Equals(object other)
        {
            // The exact type test means an instance of a subclass never equals an
            // MNVirtualMachine.
            if (other == null || other.GetType() != typeof(MNVirtualMachine))
                return false;

            return this.ID == ((MNVirtualMachine)other).ID;
        }

        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }
}
