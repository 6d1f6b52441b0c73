/*
 * Tests that drive the credential forms as a user would, through TestUI. Each test queues a
 * WhenShown handler before the click or Show that opens a modal dialog, and the handler then fills
 * the dialog and presses its buttons. Results are checked on screen, in the main tree or a form's
 * list, and in the registry value "Credentials", which SetStore resets at the start of a test. A
 * fresh frmManageServers is built to read back what was saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace VirtualMonitor.Tests
{
    public class CredentialTests
    {
        /// <summary>
        /// Sets all three text boxes before clicking OK, so the dialog's checks see the whole
        /// entry; it works on a dialog opened modally or one shown directly.
        /// </summary>
        private static void Enter(frmNewCredential objFrmNewCredential, string strServer, string strUsername, string strPassword)
        {
            TestUI.Find<TextBox>(objFrmNewCredential, "txtServer").Text = strServer;
            TestUI.Find<TextBox>(objFrmNewCredential, "txtUsername").Text = strUsername;
            TestUI.Find<TextBox>(objFrmNewCredential, "txtPassword").Text = strPassword;
            TestUI.Find<Button>(objFrmNewCredential, "btnOK").PerformClick();
        }

        [Fact]
        public void FirstRunStoresTheEntryAndManageThenChangesWhatIsMonitored()
        {
            // With an empty store the main view asks for a first entry on Show, and the handler
            // queued next answers it.
            TestUI.SetStore(string.Empty);
            frmMainView objFrmMainView = new frmMainView();
            TreeView tvServers = TestUI.Find<TreeView>(objFrmMainView, "tvServers");

            // Queued before Show, because its timer only fires once the modal loop of the dialog
            // pumps messages.
            TestUI.WhenShown<frmNewCredential>(objFrm => Enter(objFrm, "localhost:1", "root", "vm;ware"));
            objFrmMainView.Show();
            TestUI.PumpUntil(() => tvServers.Nodes.Count == 1);
            // Fields are stored comma-separated, and the semicolon in the password comes back
            // escaped with a backslash.
            Assert.Equal(@"localhost:1,root,vm\;ware", RegistryHelper.ReadFromRegistry("Credentials"));

            TestUI.WhenShown<frmManageServers>(objFrm =>
            {
                // Queued inside the outer handler, so it is only armed once frmManageServers is
                // up; btnAdd then opens frmNewCredential, whose modal loop pumps this timer.
                TestUI.WhenShown<frmNewCredential>(objFrmNew => Enter(objFrmNew, "localhost:2", "root", "vmware"));
                TestUI.Find<Button>(objFrm, "btnAdd").PerformClick();
                TestUI.Find<Button>(objFrm, "btnClose").PerformClick();
            });
            TestUI.Find<Button>(objFrmMainView, "btnManage").PerformClick();
            TestUI.PumpUntil(() => tvServers.Nodes.Count == 2);
            // After the manage dialog closes, the main view must be enabled again.
            Assert.True(objFrmMainView.Enabled);
            objFrmMainView.Close();
        }

        [Fact]
        public void AddAndRemoveAreSavedInTheRegistry()
        {
            TestUI.SetStore("esx1,root,vmware");
            frmManageServers objFrmManageServers = new frmManageServers(new Logger(string.Empty));
            objFrmManageServers.Show();

            TestUI.WhenShown<frmNewCredential>(objFrm => Enter(objFrm, "esx2", "admin", "pass,wo;rd"));
            TestUI.Find<Button>(objFrmManageServers, "btnAdd").PerformClick();
            // A new form reads the store again, so this list shows what was saved and not the open
            // form's memory.
            List<MNServerCredentials> lsStored = new frmManageServers(new Logger(string.Empty)).MNServerCredentials;
            Assert.Equal(new[] { "esx1", "esx2" }, lsStored.ConvertAll(objC => objC.Server));
            // A password holding both a comma and a semicolon must come back unchanged.
            Assert.Equal("pass,wo;rd", lsStored[1].Password);

            TestUI.Find<ListBox>(objFrmManageServers, "lstServers").SelectedIndex = 0;
            TestUI.Find<Button>(objFrmManageServers, "btnRemove").PerformClick();
            // After esx1 at index 0 is removed, the store starts with esx2 and the open form holds
            // a single entry.
            Assert.Equal("esx2", new frmManageServers(new Logger(string.Empty)).MNServerCredentials[0].Server);
            Assert.Single(objFrmManageServers.MNServerCredentials);
            objFrmManageServers.Close();
        }

        /// <summary>
        /// The first row leaves the username empty; the second repeats esx1, which is already in
        /// the list given to the dialog.
        /// </summary>
        [Theory]
        [InlineData("esx1", "", "pass", "Please enter the server, the username and the password.")]
        [InlineData("esx1", "root", "pass", "Server [ esx1 ] is listed already.")]
        public void NewCredentialRefusesAnEmptyFieldAndAListedServer(string strServer, string strUsername, string strPassword, string strMessage)
        {
            frmNewCredential objFrmNewCredential = new frmNewCredential(new Logger(string.Empty),
                new List<MNServerCredentials> { new MNServerCredentials("esx1", "root", "vmware") });
            objFrmNewCredential.Show();

            // Armed before Enter so its handler runs inside the message box's modal loop; the
            // returned function reads the text afterwards.
            Func<string> fnMessage = TestUI.AnswerMessageBox();
            Enter(objFrmNewCredential, strServer, strUsername, strPassword);

            Assert.Equal(strMessage, fnMessage());
            // A refused entry leaves the dialog open and sets no credential.
            Assert.True(objFrmNewCredential.Visible);
            Assert.Null(objFrmNewCredential.MNServerCredential);
            objFrmNewCredential.Close();
        }
    }
}
