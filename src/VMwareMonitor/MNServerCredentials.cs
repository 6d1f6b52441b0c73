/*
 * Holds a server name with its user name and password; only the password can change after
 * construction. Two instances are equal when their server names match, whatever their other
 * fields, so a hash set keeps at most one credential set per server.
 */
namespace VirtualMonitor
{
    public class MNServerCredentials
    {
        private string m_strServer;
        private string m_strUsername;
        private string m_strPassword;

        public string Password
        {
            get { return m_strPassword; }
            set { m_strPassword = value; }
        }

        public string Username
        {
            get { return m_strUsername; }
        }

        public string Server
        {
            get { return m_strServer; }
        }

        public MNServerCredentials(string strServer, string strUsername, string strPassword)
        {
            m_strServer = strServer;
            m_strUsername = strUsername;
            m_strPassword = strPassword;
        }

        public override bool Equals(object other)
        {
            // This is an exact type check, so an instance of a derived type never compares equal
            // to this one.
            if (other == null || other.GetType() != typeof(MNServerCredentials))
                return false;

            MNServerCredentials credentials = (MNServerCredentials)other;
            return this.Server == credentials.Server;
        }

        public override int GetHashCode()
        {
            return this.Server.GetHashCode();
        }

        /// <summary>
        /// Copies all three fields into a new, separate instance.
        /// </summary>
        public MNServerCredentials(MNServerCredentials other)
        {
            m_strServer = other.m_strServer;
            m_strUsername = other.m_strUsername;
            m_strPassword = other.m_strPassword;
        }
    }
}
