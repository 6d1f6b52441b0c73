/*
 * Dialog that turns a typed server, username and password into an MNServerCredentials and hands it
 * back through MNServerCredential only when OK passes its checks. An empty field shows an error
 * and leaves the dialog open for correction. So does an entry that List.Contains, and so the
 * credential type's Equals, finds in the list given to the constructor. Cancel, or closing the
 * dialog any other way, leaves MNServerCredential null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace VirtualMonitor
{
    public partial class frmNewCredential : CustomForm
    {
        private Logger m_objLogger;
        private List<MNServerCredentials> m_lsMNServerCredentials;
        private MNServerCredentials m_objMNServerCredential;

        /// <summary>
        /// Asks for a new server, refusing one that lsMNServerCredentials holds already.
        /// </summary>
        public frmNewCredential(Logger objLogger, List<MNServerCredentials> lsMNServerCredentials)
        {
            InitializeComponent();

            m_objLogger = objLogger;
            m_lsMNServerCredentials = lsMNServerCredentials;
        }

        /// <summary>
        /// The new entry; null when the dialog was cancelled.
        /// </summary>
        public MNServerCredentials MNServerCredential
        {
            get { return m_objMNServerCredential; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimming makes a server or username of spaces alone count as empty below, while the
            // password is kept exactly as typed.
            MNServerCredentials objMNServerCredential = new MNServerCredentials(txtServer.Text.Trim(), txtUsername.Text.Trim(), txtPassword.Text);

            if (objMNServerCredential.Server == string.Empty || objMNServerCredential.Username == string.Empty || objMNServerCredential.Password == string.Empty)
            {
                MessageBox.Show("Please enter the server, the username and the password.", SystemIcons.Error);
                return;
            }
            if (m_lsMNServerCredentials.Contains(objMNServerCredential))
            {
                MessageBox.Show(string.Format("Server [ {0} ] is listed already.", objMNServerCredential.Server), SystemIcons.Error);
                return;
            }

            m_objLogger.WriteLine(string.Format("NewCredential: Server:[{0}] was entered", objMNServerCredential.Server));
            // Stored only after both checks pass, so a rejected entry never reaches the caller.
            m_objMNServerCredential = objMNServerCredential;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
