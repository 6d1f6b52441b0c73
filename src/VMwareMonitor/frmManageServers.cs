using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace VirtualMonitor
{
    public partial class frmManageServers : CustomForm
    {
        private Logger m_objLogger;
        private List<MNServerCredentials> m_lsMNServerCredentials;

        /// <summary>
        /// Loads the stored servers from the registry: "server,username,password" entries joined by ';', with each '\' and ';' escaped by a '\'.
        /// </summary>
        public frmManageServers(Logger objLogger)
        {
            InitializeComponent();

            m_objLogger = objLogger;
            m_lsMNServerCredentials = new List<MNServerCredentials>();
            // Splits on every ';' not preceded by an escaping '\'. A pair like "\;" or "\\" is
            // matched as a unit, so "a\;b,u,p;c,u,p" yields "a\;b,u,p" and "c,u,p". Empty runs
            // between two ';' give no match, and an empty value gives no servers.
            foreach (Match objMatch in Regex.Matches(RegistryHelper.ReadFromRegistry("Credentials"), @"(?:\\[\\;]|[^;])+"))
            {
                // The split takes at most 3 fields, so any further ',' stays in the password. Each
                // entry must hold at least two ','; otherwise astrFields[2] is out of range.
                string[] astrFields = Regex.Replace(objMatch.Value, @"\\([\\;])", "$1").Split(new char[] { ',' }, 3);
                m_lsMNServerCredentials.Add(new MNServerCredentials(astrFields[0], astrFields[1], astrFields[2]));
            }
            FillServerList();
        }

        public List<MNServerCredentials> MNServerCredentials
        {
            // A new list on each call, so changing it leaves the stored servers unchanged.
            get { return new List<MNServerCredentials>(m_lsMNServerCredentials); }
        }

        private void FillServerList()
        {
            // The list box is rebuilt in list order, so SelectedIndex in btnRemove_Click indexes
            // m_lsMNServerCredentials directly.
            lstServers.Items.Clear();
            foreach (MNServerCredentials objMNServerCredential in m_lsMNServerCredentials)
            {
                lstServers.Items.Add(objMNServerCredential.Server);
            }
        }

        /// <summary>
        /// One stored entry: "server,username,password", with each '\' and ';' escaped by a '\'.
        /// </summary>
        public static string FormatEntry(MNServerCredentials objMNServerCredential)
        {
            // Joins first, then escapes each '\' and ';'. Server "a;b", user "u" and password
            // "p\q" give "a\;b,u,p\\q".
            return Regex.Replace(string.Format("{0},{1},{2}", objMNServerCredential.Server, objMNServerCredential.Username, objMNServerCredential.Password), @"[\\;]", @"\$0");
        }

        private void SaveServerList()
        {
            List<string> lsEntries = new List<string>();
            foreach (MNServerCredentials objMNServerCredential in m_lsMNServerCredentials)
            {
                lsEntries.Add(FormatEntry(objMNServerCredential));
            }
            // An empty list saves an empty string, which loads back as no servers.
            RegistryHelper.SaveToRegistry("Credentials", string.Join(";", lsEntries.ToArray()));
            FillServerList();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The dialog gets the live list so it can refuse a duplicate.
            frmNewCredential objFrmNewCredential = new frmNewCredential(m_objLogger, m_lsMNServerCredentials);
            objFrmNewCredential.ShowDialog();
            // Stays null when the dialog was cancelled or closed.
            if (objFrmNewCredential.MNServerCredential != null)
            {
                m_lsMNServerCredentials.Add(objFrmNewCredential.MNServerCredential);
                SaveServerList();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (-1 != lstServers.SelectedIndex)
            {
                // Logged before RemoveAt, while the index still points at the removed server.
                m_objLogger.WriteLine(string.Format("ManageServers: Server:[{0}] was removed", m_lsMNServerCredentials[lstServers.SelectedIndex].Server));
                m_lsMNServerCredentials.RemoveAt(lstServers.SelectedIndex);
                SaveServerList();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
