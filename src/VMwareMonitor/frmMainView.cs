/*
 * Main window that shows monitored hosts and their virtual machines as a tree, refreshed from a
 * model that a worker object fills. The constructor builds the logger, the counter translator and
 * the two reusable dialogs, then hands the credential list and settings to the worker's model;
 * Load then starts the worker and both timers. On each update tick the tree is reconciled with the
 * model's servers and machines, value nodes are rendered through TranslateValue and coloured by
 * GetTreeViewImageIndex, and status icons are rolled up from values to Host, machine and server
 * nodes. A slower cleaning tick removes server and machine nodes the model no longer reports.
 * Dialog closings are cancelled and turned into hides, so the same instances stay live and their
 * edits are pushed back into the model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using VirtualMonitor.Properties;
using AxNmVirtualLib;
using System.Threading;

namespace VirtualMonitor
{
    public class frmMainView : CustomForm
    {
        #region members

        // Our Icons
        //
        const int IMAGE_TREENODE_EMPTY = 0;
        /// <summary>
        /// Each value is the position of an image in the ImageList built by
        /// FillServerTreeViewImages, so adding or reordering images there must be matched here;
        /// e.g. 8 is the ninth image added, result_red.
        /// </summary>
        const int IMAGE_TREENODE_SERVER = 1;
        const int IMAGE_TREENODE_SERVER_SUCCESS = 2;
        const int IMAGE_TREENODE_SERVER_FAILED = 3;
        const int IMAGE_TREENODE_CLIENT = 4;
        const int IMAGE_TREENODE_CLIENT_SUCCESS = 5;
        const int IMAGE_TREENODE_CLIENT_FAILED = 6;
        const int IMAGE_TREENODE_VALUE_SUCCESS = 7;
        const int IMAGE_TREENODE_VALUE_FAILED = 8;
        const int IMAGE_TREENODE_VALUE_WARNING = 9;
        const int IMAGE_TREENODE_VALUE_DISABLED = 10;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmrUpdate;
        private System.Windows.Forms.Button btnManage;
        private System.Windows.Forms.Label lblTreeViewHeader;
        private System.Windows.Forms.LinkLabel llblFooterText;
        private System.Windows.Forms.Timer tmrCleanGui;
        private System.Windows.Forms.Label lblHeaderText;
        private CustomTreeView tvServers;
        private System.Windows.Forms.LinkLabel llblHeaderLink;

        /// <summary>
        /// Started in frmMainView_Load and stopped in frmMainView_FormClosing; its MNModel is the
        /// only data source both timers read.
        /// </summary>
        private MNWorker m_objMNWorker;
        private MNModel m_objMNModel;
        private MNSettings m_objMNSettings;
        /// <summary>
        /// The same list object is assigned to m_objMNModel.MNServerCredentials; every place that
        /// reassigns this field reassigns the model's copy with it.
        /// </summary>
        private List<MNServerCredentials> m_lsMNServerCredentials;

        /// <summary>
        /// Kept across uses because its FormClosing is cancelled and turned into Hide; it is
        /// replaced only when found disposed or after a new credential is saved.
        /// </summary>
        private frmManageServers m_objFrmServerCredentials;
        private frmSettings m_objFrmSettings;
        private Logger m_objLogger;

        /// <summary>
        /// Used only to turn counter values into display text through INMVMware.TranslatePerfData;
        /// GetVirtualObject exits the process instead of returning an instance that failed to
        /// initialize.
        /// </summary>
        private NMVMware m_objVirtual;

        #endregion

        // DISPOSE
        //
        // Resources
        //
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The 2000 ms and 5000 ms timer intervals set here are only defaults; the
        /// constructor replaces them with GuiUpdateMs and CleanGuiMs from the settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.btnManage = new System.Windows.Forms.Button();
            this.lblTreeViewHeader = new System.Windows.Forms.Label();
            this.llblFooterText = new System.Windows.Forms.LinkLabel();
            this.tmrCleanGui = new System.Windows.Forms.Timer(this.components);
            this.lblHeaderText = new System.Windows.Forms.Label();
            this.tvServers = new CustomTreeView();
            this.llblHeaderLink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 2000;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // btnManage
            // 
            this.btnManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManage.BackColor = System.Drawing.SystemColors.Control;
            this.btnManage.Location = new System.Drawing.Point(414, 513);
            this.btnManage.Name = "btnManage";
            this.btnManage.Size = new System.Drawing.Size(128, 23);
            this.btnManage.TabIndex = 0;
            this.btnManage.Text = "[Manage *** Servers...]";
            this.btnManage.UseVisualStyleBackColor = false;
            this.btnManage.Click += new System.EventHandler(this.btnManage_Click);
            // 
            // lblTreeViewHeader
            // 
            this.lblTreeViewHeader.AutoSize = true;
            this.lblTreeViewHeader.Location = new System.Drawing.Point(21, 81);
            this.lblTreeViewHeader.Name = "lblTreeViewHeader";
            this.lblTreeViewHeader.Size = new System.Drawing.Size(93, 13);
            this.lblTreeViewHeader.TabIndex = 65;
            this.lblTreeViewHeader.Text = "[TreeViewHeader]";
            // 
            // llblFooterText
            // 
            this.llblFooterText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llblFooterText.AutoSize = true;
            this.llblFooterText.BackColor = System.Drawing.Color.Transparent;
            this.llblFooterText.ForeColor = System.Drawing.Color.White;
            this.llblFooterText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.llblFooterText.Location = new System.Drawing.Point(19, 549);
            this.llblFooterText.Name = "llblFooterText";
            this.llblFooterText.Size = new System.Drawing.Size(377, 13);
            this.llblFooterText.TabIndex = 2;
            this.llblFooterText.Text = "BradeNor [App name] ${Version} is based on BradeNor Network Monitor";
            // 
            // tmrCleanGui
            // 
            this.tmrCleanGui.Interval = 5000;
            this.tmrCleanGui.Tick += new System.EventHandler(this.tmrCleanGui_Tick);
            // 
            // lblHeaderText
            // 
            this.lblHeaderText.AutoSize = true;
            this.lblHeaderText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.lblHeaderText.Location = new System.Drawing.Point(19, 51);
            this.lblHeaderText.Name = "lblHeaderText";
            this.lblHeaderText.Size = new System.Drawing.Size(102, 17);
            this.lblHeaderText.TabIndex = 67;
            this.lblHeaderText.Text = "[HeaderText]";
            // 
            // tvServers
            // 
            this.tvServers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvServers.Location = new System.Drawing.Point(21, 102);
            this.tvServers.Name = "tvServers";
            this.tvServers.Size = new System.Drawing.Size(521, 389);
            this.tvServers.TabIndex = 1;
            // 
            // llblHeaderLink
            // 
            this.llblHeaderLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llblHeaderLink.AutoSize = true;
            this.llblHeaderLink.BackColor = System.Drawing.Color.Transparent;
            this.llblHeaderLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llblHeaderLink.LinkColor = System.Drawing.Color.Black;
            this.llblHeaderLink.Location = new System.Drawing.Point(311, 15);
            this.llblHeaderLink.Name = "llblHeaderLink";
            this.llblHeaderLink.Size = new System.Drawing.Size(149, 13);
            this.llblHeaderLink.TabIndex = 74;
            this.llblHeaderLink.TabStop = true;
            this.llblHeaderLink.Text = "more BradeNor products » ";
            // 
            // frmMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 569);
            this.Controls.Add(this.llblHeaderLink);
            this.Controls.Add(this.tvServers);
            this.Controls.Add(this.lblHeaderText);
            this.Controls.Add(this.llblFooterText);
            this.Controls.Add(this.lblTreeViewHeader);
            this.Controls.Add(this.btnManage);
            this.EnableOptionsButton = true;
            this.MinimumSize = new System.Drawing.Size(563, 569);
            this.Name = "frmMainView";
            this.Padding = new System.Windows.Forms.Padding(18);
            this.Text = "Monitor VMware ESX Servers and Virtual Machines";
            this.Load += new System.EventHandler(this.frmMainView_Load);
            this.OptionsClicked += new System.EventHandler(this.frmMainView_OptionsClicked);
            this.Shown += new System.EventHandler(this.frmMainView_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMainView_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Ctor

        public frmMainView()
        {
            InitializeComponent();

            lblHeaderText.Text = "Monitor VMware ESX Servers and Virtual Machines";
            lblTreeViewHeader.Text = "ESX Servers:";
            btnManage.Text = "&Manage ESX Servers...";
            
            // Convert.ToBoolean of a missing key (null) gives false, so logging stays off unless
            // EnableLogging parses as true; a non-boolean text such as "yes" throws
            // FormatException.
            if (true == Convert.ToBoolean(ConfigurationManager.AppSettings["EnableLogging"]))
            {
                m_objLogger = new Logger(ConfigurationManager.AppSettings["ViewLogFile"]);
            }
            else
            {
                // m_objLogger is never left null, so later WriteLine calls need no check, and it
                // must exist before GetVirtualObject runs, because that method's catch block
                // writes to it.
                m_objLogger = new Logger(string.Empty);
            }

            // Our object:
            m_objVirtual = GetVirtualObject();

            // Our dialog forms:
            m_objFrmServerCredentials = new frmManageServers(m_objLogger); // (inits our settings)
            m_objFrmSettings = new frmSettings();                          // (inits settings xml)

            // Our dialog forms' event handlers:
            m_objFrmServerCredentials.FormClosing += new FormClosingEventHandler(m_objFrmServerCredentials_FormClosing);
            // Both handlers cancel the close and hide the dialog instead, which keeps these
            // instances reusable by btnManage_Click and frmMainView_OptionsClicked.
            m_objFrmSettings.FormClosing += new FormClosingEventHandler(m_objFrmSettings_FormClosing);

            // Our objects:
            m_lsMNServerCredentials = m_objFrmServerCredentials.MNServerCredentials;

            // The settings object also drives the timer periods; m_objFrmSettings_FormClosing
            // repeats these assignments so that an edit takes effect on the timers.
            m_objMNSettings = m_objFrmSettings.Settings;
            tmrUpdate.Interval = m_objMNSettings.GuiUpdateMs;
            tmrCleanGui.Interval = m_objMNSettings.CleanGuiMs;

            // The model belongs to the worker; credentials and settings are handed to it here,
            // before frmMainView_Load calls Start.
            m_objMNWorker = new MNWorker();
            m_objMNModel = m_objMNWorker.MNModel;

            m_objMNModel.MNServerCredentials = m_lsMNServerCredentials;
            m_objMNModel.MNSettings = m_objMNSettings;

            // Our ImageList
            //
            FillServerTreeViewImages();
        }

        // Our New Credential form, from the app:
        //
        private void objFrmNewCredential_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs when the first-start credential dialog closes. A null MNServerCredential saves
            // nothing, but the credential list is still reloaded below.
            frmNewCredential objFrmNewCredential = (frmNewCredential)sender;
            if (objFrmNewCredential.MNServerCredential != null)
            {
                // Store new entry in the registry...
                //
                MNServerCredentials objMNServerCredential = objFrmNewCredential.MNServerCredential;
                // The entry is written under "Credentials" in the format produced by
                // frmManageServers.FormatEntry before the manage form is recreated below, whose
                // MNServerCredentials then supplies the list the model uses.
                RegistryHelper.SaveToRegistry("Credentials", frmManageServers.FormatEntry(objMNServerCredential));
            }

            // A new instance is created so its credential list is built again; the closing handler
            // has to be attached again because the old one belongs to the replaced instance.
            m_objFrmServerCredentials = new frmManageServers(m_objLogger);
            m_objFrmServerCredentials.FormClosing += new FormClosingEventHandler(m_objFrmServerCredentials_FormClosing);
            m_lsMNServerCredentials = m_objFrmServerCredentials.MNServerCredentials;
            m_objMNModel.MNServerCredentials = m_lsMNServerCredentials;

            // If there are still no credentials after the dialog, the application ends rather than
            // show an empty monitor.
            if (m_lsMNServerCredentials.Count == 0)
            {
                Environment.Exit(Environment.ExitCode);
            }

            Show();
        }

        #endregion Ctor

        #region EventHandlers

        // We render our own icons
        //
        void FillServerTreeViewImages()
        {
            // The add order defines the indexes: dummy is 0, server is 1, and so on up to
            // result_blue at 10, matching the IMAGE_TREENODE_ constants.
            ImageList imageList = new ImageList();
            imageList.Images.Add(Resources.dummy);
            imageList.Images.Add(Resources.server);
            imageList.Images.Add(Resources.server_green);
            imageList.Images.Add(Resources.server_red);
            imageList.Images.Add(Resources.client);
            imageList.Images.Add(Resources.client_green);
            imageList.Images.Add(Resources.client_red);
            imageList.Images.Add(Resources.result_green);
            imageList.Images.Add(Resources.result_red);
            imageList.Images.Add(Resources.result_orange);
            imageList.Images.Add(Resources.result_blue);
            tvServers.ImageList = imageList;
        }

        /// <summary>
        /// Closing the options dialog is intercepted: the edited settings are copied into the model
        /// and the timer periods, then the close is cancelled and the dialog only hidden, so
        /// m_objFrmSettings stays usable.
        /// </summary>
        private void m_objFrmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_objMNSettings = m_objFrmSettings.Settings;
            m_objMNModel.MNSettings = m_objMNSettings;

            tmrUpdate.Interval = m_objMNSettings.GuiUpdateMs;
            tmrCleanGui.Interval = m_objMNSettings.CleanGuiMs;

            m_objFrmSettings.Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// Same interception for the manage dialog: its current credential list replaces both this
        /// field and the model's copy.
        /// </summary>
        private void m_objFrmServerCredentials_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_lsMNServerCredentials = m_objFrmServerCredentials.MNServerCredentials;
            m_objMNModel.MNServerCredentials = m_lsMNServerCredentials;

            m_objFrmServerCredentials.Hide();
            e.Cancel = true;
        }

        #region Toolbar Eventhandlers

        private void btnExit_Click(object sender, EventArgs e)
        {
            Environment.Exit(Environment.ExitCode);
        }

        /// <summary>
        /// Close raises FormClosing, so the worker is stopped by frmMainView_FormClosing.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Form EventHandlers

        /// <summary>
        /// Starts the worker and both timers; the first update tick follows GuiUpdateMs later.
        /// </summary>
        private void frmMainView_Load(object sender, EventArgs e)
        {
            m_objMNWorker.Start();
            tmrUpdate.Start();
            tmrCleanGui.Start();

            Assembly assembly = Assembly.GetExecutingAssembly();
            var fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            string version = fvi.ProductVersion;

            llblFooterText.Text = string.Format("BradeNor {0} {1} is based on BradeNor Network Monitor", "VMware Monitor", version);
            llblFooterText.LinkColor = Color.White;
            // The link covers only the trailing product phrase. Its start comes from IndexOf in
            // the text already formatted, so the version inserted before it cannot shift the link.
            llblFooterText.Links.Add(llblFooterText.Text.IndexOf("BradeNor Network Monitor"), "BradeNor Network Monitor".Length, @"http://www.vendor.example/network-monitor/");
            // Length-1 leaves the last character, the trailing space of the text, outside the
            // link.
            llblHeaderLink.Links.Add(0, llblHeaderLink.Text.Length-1, @"http://www.vendor.example");
            llblHeaderLink.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabel_LinkClicked);
            llblFooterText.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabel_LinkClicked);

            m_objLogger.WriteLine(@"################################");
            m_objLogger.WriteLine(string.Format(@"#{0} View is loaded!#", "VMware Monitor"));
            m_objLogger.WriteLine(@"################################");
        }

        /// <summary>
        /// Shared by both link labels; LinkData is the address stored by Links.Add in
        /// frmMainView_Load.
        /// </summary>
        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // (Mono's shell execute fails on Linux, where xdg-open opens the page)
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                System.Diagnostics.Process.Start("xdg-open", e.Link.LinkData.ToString());
            }
            else
            {
                System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
            }
        }

        #endregion

        /// <summary>
        /// An empty result from TranslatePerfData is treated as no translation, and the raw integer
        /// is shown instead; e.g. a value of 42 is displayed as "42".
        /// </summary>
        private string TranslateValue(MNValue objMNValue)
        {
            string strValue = ((INMVMware)m_objVirtual).TranslatePerfData(objMNValue.CounterID, objMNValue.Value); // First attempt: a counter

            if (strValue == string.Empty)
            {
                return objMNValue.Value.ToString();
            }
            else // Further:
            {
                return strValue;
            }
        }


        #region Update Gui

        /// <summary>
        /// Responsible for the image state, and 'realtime' values.
        /// Note: this will not take care of the Nodes that should be 
        /// removed when server/client dissapear.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            // Tree shape: one top-level node per server, tagged with the server name; child 0 is
            // the node tagged "Host", which holds the server values; children 1 and up are machine
            // nodes tagged with the machine name, each holding that machine's values.
            foreach (MNServer objMNServer in m_objMNModel.MNServers)
            {
                bool bServerFound = false;
                List<MNValue> lsMNValues = objMNServer.Values;

                foreach (TreeNode tnServerRoot in tvServers.Nodes)
                {
                    if (tnServerRoot.Tag.ToString() == objMNServer.Server)
                    {
                        bServerFound = true; // we found the Server, no need to add it.

                        bool bHostText = false;
                        // Nodes[0] is the Host node, because it is the first child added to a new
                        // server branch and is never removed by the cleaning tick.
                        TreeNode tnHost = tnServerRoot.Nodes[0];

                        if (0 != objMNServer.LastError) // there is an error
                        {
                            // Comparing against the text the node would get means an unchanged
                            // error costs nothing; only a new code or description clears the
                            // values and the machine nodes.
                            if (tnHost.Text != string.Format(@"Host - Error[{0}:{1}]", objMNServer.LastError, objMNServer.ErrorDescription))
                            {
                                // we only update if it changed...
                                tnHost.Nodes.Clear();
                                tnHost.Text = string.Format(@"Host - Error[{0}:{1}]", objMNServer.LastError, objMNServer.ErrorDescription);
                                m_objLogger.WriteLine(string.Format("tmrUpdate:Host:[{0}] had an error, reason:[{1}:{2}]", objMNServer.Server, objMNServer.LastError, objMNServer.ErrorDescription));

                                // and we should remove any of the client nodes as well...
                                while (tnServerRoot.Nodes.Count >= 2)
                                {
                                    // Removing index 1 repeatedly deletes every machine node while
                                    // the Host node stays at index 0; e.g. with 4 children the
                                    // loop runs 3 times.
                                    tnServerRoot.Nodes.RemoveAt(1);
                                } 
                            }
                        }
                        else // node should, if there was an error, be changed
                        {
                            // On recovery from an error, restoring "Host" sets bHostText, so the
                            // node is expanded after its values are rebuilt.
                            if (tnHost.Text != "Host")
                            {
                                tnHost.Text = "Host";
                                bHostText = true; // we need to re-render
                            }
                        }

                        // Update the server values, we trust that the nodes are the right sequence...
                        //
                        int i = 0;
                        foreach (MNValue objMNValue in lsMNValues)
                        {
                            // Values are matched to child nodes by position i, so the model must
                            // keep its counter order between ticks; nodes beyond the current value
                            // count are left in place.
                            int nTreeViewImageIndex = GetTreeViewImageIndex(objMNValue.CounterID, objMNValue.Value, m_objMNSettings.ServerThresholds);

                            if (i < tnHost.Nodes.Count)
                            {
                                // do the renderin'
                                if (tnHost.Nodes[i].Text != string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue)))
                                {
                                    tnHost.Nodes[i].Text = string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue));
                                }
                                // ImageIndex and SelectedImageIndex are kept equal so the icon
                                // does not change when the node is selected.
                                if (tnHost.Nodes[i].ImageIndex != nTreeViewImageIndex)
                                {
                                    tnHost.Nodes[i].ImageIndex = nTreeViewImageIndex;
                                    tnHost.Nodes[i].SelectedImageIndex = nTreeViewImageIndex;
                                }
                            }
                            else // ups, something new must have been added, we sould add a new node
                            {
                                // After the error branch has cleared tnHost.Nodes, every value
                                // takes this path on the next error-free tick, which rebuilds the
                                // list one node per value.
                                m_objLogger.WriteLine(string.Format("New Server value node was added in an update. Server:[{0}]", objMNServer.Server));
                                TreeNode tnServerValue = new TreeNode(string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue)), nTreeViewImageIndex, nTreeViewImageIndex);
                                tnHost.Nodes.Add(tnServerValue);
                            }
                            i++;
                        }

                        // Rolls the value icons up into the Host node icon; true selects the
                        // server icons.
                        CheckValuesSubNodes(tnHost, true);

                        if (bHostText)
                        {
                            tnHost.Expand();
                        }
                        // A server name matches at most one top-level node, so the search stops
                        // here.
                        break;
                    }
                }

                // Our found a new Server/Host, so we should create up to whole new branch.
                //
                if (false == bServerFound)
                {
                    //Add server node
                    TreeNode tnServerRoot;
                    // Here the Host child, not the top-level node, gets the error text and icon,
                    // so CheckValuesSubNodes below can see "Error" in it.
                    if (0 == objMNServer.LastError)
                    {
                        tnServerRoot = new TreeNode("Host", IMAGE_TREENODE_SERVER_SUCCESS, IMAGE_TREENODE_SERVER_SUCCESS);
                    }
                    else
                    {
                        tnServerRoot = new TreeNode(string.Format("Host - Error[{0}:{1}]", objMNServer.LastError, objMNServer.ErrorDescription), IMAGE_TREENODE_SERVER_FAILED, IMAGE_TREENODE_SERVER_FAILED);
                    }
                    tnServerRoot.Tag = "Host";

                    //Add base server node for the server that is returned as a reply from the thread and is not found
                    TreeNode tnServerRow = new TreeNode(objMNServer.Server, IMAGE_TREENODE_SERVER_SUCCESS, IMAGE_TREENODE_SERVER_SUCCESS);
                    tnServerRow.Expand();
                    tnServerRoot.Expand();
                    tnServerRow.Tag = objMNServer.Server;

                    m_objLogger.WriteLine(string.Format("tmrUpdate: Added Server:[{0}]", objMNServer.Server));

                    // Add values to this node
                    foreach (MNValue objMNValue in lsMNValues)
                    {
                        int nTreeViewImageIndex = GetTreeViewImageIndex(objMNValue.CounterID, objMNValue.Value, m_objMNSettings.ServerThresholds);
                        TreeNode tnServerValue = new TreeNode(string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue)), nTreeViewImageIndex, nTreeViewImageIndex);
                        tnServerRoot.Nodes.Add(tnServerValue);
                    }

                    // check value images
                    CheckValuesSubNodes(tnServerRoot, true);

                    tnServerRow.Nodes.Add(tnServerRoot);
                    tvServers.Nodes.Add(tnServerRow);
                }
            }

            // And now, because a server node may have been added, we need 
            // to update the Virtual(host)Nodes again;
            //
            string strServerName = string.Empty;
            // Machines are processed in model order. The server node found for one machine is
            // reused while the following machines have the same ServerName, so the tree is
            // searched again only when the name changes.
            TreeNode tnNewServerRoot = null;
            for (int j = 0; j < m_objMNModel.MNVirtualMachines.Count; j++)
            {
                MNVirtualMachine objMNVirtualMachine = m_objMNModel.MNVirtualMachines[j];
                if (objMNVirtualMachine.ServerName != strServerName)
                {
                    tnNewServerRoot = null;
                    foreach (TreeNode tnRootServer in tvServers.Nodes)
                    {
                        // find it back...
                        if (tnRootServer.Tag.ToString() == objMNVirtualMachine.ServerName)
                        {
                            strServerName = objMNVirtualMachine.ServerName;
                            tnNewServerRoot = tnRootServer;
                            break;
                        }
                    }
                }

                // No top-level node with this server name exists, so the machine is skipped and
                // logged; it is tried again on the next tick.
                if (tnNewServerRoot == null)
                {
                    m_objLogger.WriteLine(string.Format("ServerNode:[{0}] was not found Client information of client:[{1}] was not added", objMNVirtualMachine.ServerName, objMNVirtualMachine.VirtualMachineName));
                }
                else
                {
                    bool bClientFound = false;
                    foreach (TreeNode tnNode in tnNewServerRoot.Nodes)
                    {
                        // Matching is by Tag equal to the machine name. The loop does not break,
                        // so every child, the Host node included, is compared.
                        if (tnNode.Tag.ToString() == objMNVirtualMachine.VirtualMachineName)
                        {
                            bClientFound = true;

                            int i = 0;
                            foreach (MNValue objMNValue in objMNVirtualMachine.Values)
                            {
                                // this is the state update variant, we show the state in the node._text_

                                if (objMNValue.CounterID == 500)
                                {
                                    // A counter 500 value also rewrites the machine node text and
                                    // may collapse the node; see UpdateVirtualMachineNodeText.
                                    UpdateVirtualMachineNodeText(tnNode, objMNVirtualMachine, objMNValue.Value);
                                }

                                // Machine values use VirtualMachineThresholds instead of
                                // ServerThresholds, but otherwise go through the same per-position
                                // update as the host values above.
                                int nTreeViewImageIndex = GetTreeViewImageIndex(objMNValue.CounterID, objMNValue.Value, m_objMNSettings.VirtualMachineThresholds);
                                if (i < tnNode.Nodes.Count)
                                {
                                    // do the renderin'
                                    if (tnNode.Nodes[i].Text != string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue)))
                                    {
                                        tnNode.Nodes[i].Text = string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue));
                                    }
                                    if (tnNode.Nodes[i].ImageIndex != nTreeViewImageIndex)
                                    {
                                        tnNode.Nodes[i].ImageIndex = nTreeViewImageIndex;
                                        tnNode.Nodes[i].SelectedImageIndex = nTreeViewImageIndex;
                                    }
                                }
                                else // ups, something new must have been added, we sould add a new node
                                {
                                    m_objLogger.WriteLine(string.Format("New Client value node was added in an update. Client:[{1}], Server:[{0}]", objMNVirtualMachine.ServerName, objMNVirtualMachine.VirtualMachineName));
                                    TreeNode tnClientValue = new TreeNode(string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue)), nTreeViewImageIndex, nTreeViewImageIndex);
                                    tnNode.Nodes.Add(tnClientValue);
                                }
                                i++;
                            }

                            // false selects the client icons for the roll-up.
                            CheckValuesSubNodes(tnNode, false);
                        }
                    }

                    // (didn't exist, add a new one!)
                    if (false == bClientFound)
                    {
                        m_objLogger.WriteLine(string.Format("tmrUpdate: Added Virtual Machine:[{0}] To ESXServer:[{1}]", objMNVirtualMachine.VirtualMachineName, objMNVirtualMachine.ServerName));

                        // The initial "VM: name" text is replaced by UpdateVirtualMachineNodeText
                        // if the machine has a counter 500 value.
                        TreeNode tnClientRoot = new TreeNode(string.Format("VM: {0}", objMNVirtualMachine.VirtualMachineName), IMAGE_TREENODE_CLIENT_SUCCESS, IMAGE_TREENODE_CLIENT_SUCCESS);
                        tnClientRoot.Tag = objMNVirtualMachine.VirtualMachineName;

                        foreach (MNValue objMNValue in objMNVirtualMachine.Values)
                        {
                            if (objMNValue.CounterID == 500)// State: 500
                            {
                                UpdateVirtualMachineNodeText(tnClientRoot, objMNVirtualMachine, objMNValue.Value);
                            }

                            int nTreeViewImageIndex = GetTreeViewImageIndex(objMNValue.CounterID, objMNValue.Value, m_objMNSettings.VirtualMachineThresholds);
                            TreeNode tnVirtualMachineValue = new TreeNode(string.Format("{0}: {1}", objMNValue.CounterDescription, TranslateValue(objMNValue)), nTreeViewImageIndex, nTreeViewImageIndex);
                            tnClientRoot.Nodes.Add(tnVirtualMachineValue);
                        }

                        CheckValuesSubNodes(tnClientRoot, false);

                        // Appended after the Host node, so machine nodes sit at index 1 and up,
                        // which the error branch and the cleaning tick rely on.
                        tnNewServerRoot.Nodes.Add(tnClientRoot);
                    }
                }
            }

            // now we will update our Server node images (errors, baby, errors...)
            //
            foreach (TreeNode tnServerRoot in tvServers.Nodes)
            {
                // Runs last so it sees the icons just set on the Host and machine nodes.
                CheckValuesServerSubNodes(tnServerRoot);
            }
        }

        /// <summary>
        /// The node text becomes the machine name and the translated counter 500 text, as "name -
        /// text". When the text changes, any state other than 2 collapses the node, while state 2
        /// leaves its expansion as it is.
        /// </summary>
        private void UpdateVirtualMachineNodeText(TreeNode tnClientNode, MNVirtualMachine objMNVirtualMachine, int nState)
        {
            string strCaption = ((INMVMware)m_objVirtual).TranslatePerfData(500, nState);
            if (tnClientNode.Text != string.Format("{0} - {1}", objMNVirtualMachine.VirtualMachineName, strCaption))
            {
                // only update if required
                //
                tnClientNode.Text = string.Format("{0} - {1}", objMNVirtualMachine.VirtualMachineName, strCaption);
                if (nState != 2)
                {
                    tnClientNode.Collapse();
                }
            }
        }

        /// <summary>
        /// Sets the icon of a Host node (isServer true) or a machine node (false) from three cases
        /// in priority order: text containing "Error" gives the failed icon; otherwise any child
        /// with the failed value icon gives the failed icon; otherwise the node gets the success
        /// icon. Warning and disabled values count as success here; e.g. a machine whose children
        /// have icons 7, 10 and 8 ends with IMAGE_TREENODE_CLIENT_FAILED (6).
        /// </summary>
        private void CheckValuesSubNodes(TreeNode tnHostNode, bool isServer)
        {
            if (tnHostNode.Text.Contains("Error"))
            {
                if (isServer)
                {
                    if (tnHostNode.ImageIndex != IMAGE_TREENODE_SERVER_FAILED)
                    {
                        tnHostNode.SelectedImageIndex = IMAGE_TREENODE_SERVER_FAILED;
                        tnHostNode.ImageIndex = IMAGE_TREENODE_SERVER_FAILED;
                    }
                }
                else
                {
                    if (tnHostNode.ImageIndex != IMAGE_TREENODE_CLIENT_FAILED)
                    {
                        tnHostNode.SelectedImageIndex = IMAGE_TREENODE_CLIENT_FAILED;
                        tnHostNode.ImageIndex = IMAGE_TREENODE_CLIENT_FAILED;
                    }
                }

                // always has priority
                return;
            }

            // We check here if any of the separate client values has a failed value
            foreach (TreeNode tnHostValueNode in tnHostNode.Nodes)
            {
                if (tnHostValueNode.ImageIndex == IMAGE_TREENODE_VALUE_FAILED)
                {
                    if (isServer)
                    {
                        if (tnHostNode.ImageIndex != IMAGE_TREENODE_SERVER_FAILED)
                        {
                            tnHostNode.SelectedImageIndex = IMAGE_TREENODE_SERVER_FAILED;
                            tnHostNode.ImageIndex = IMAGE_TREENODE_SERVER_FAILED;
                        }
                    }
                    else
                    {
                        if (tnHostNode.ImageIndex != IMAGE_TREENODE_CLIENT_FAILED)
                        {
                            tnHostNode.SelectedImageIndex = IMAGE_TREENODE_CLIENT_FAILED;
                            tnHostNode.ImageIndex = IMAGE_TREENODE_CLIENT_FAILED;
                        }
                    }

                    // always has priority
                    return;
                }
            }

            // everything is fine now, set it:
            if (isServer)
            {
                if (tnHostNode.ImageIndex != IMAGE_TREENODE_SERVER_SUCCESS)
                {
                    tnHostNode.SelectedImageIndex = IMAGE_TREENODE_SERVER_SUCCESS;
                    tnHostNode.ImageIndex = IMAGE_TREENODE_SERVER_SUCCESS;
                }
            }
            else
            {
                if (tnHostNode.ImageIndex != IMAGE_TREENODE_CLIENT_SUCCESS)
                {
                    tnHostNode.SelectedImageIndex = IMAGE_TREENODE_CLIENT_SUCCESS;
                    tnHostNode.ImageIndex = IMAGE_TREENODE_CLIENT_SUCCESS;
                }
            }
        }

        /// <summary>
        /// Rolls the children up into a top-level server icon. A child whose text contains "Host"
        /// fails the server when it has the server failed icon; any other child fails it when it
        /// has the client failed icon. Otherwise the server gets the success icon, including when
        /// it has no children.
        /// </summary>
        private void CheckValuesServerSubNodes(TreeNode tnServerNode)
        {
            bool bAnyError = false;
            foreach (TreeNode tnNode in tnServerNode.Nodes)
            {
                // get any failed clients...
                if (tnNode.Text.Contains("Host"))
                {
                    if (tnNode.ImageIndex == IMAGE_TREENODE_SERVER_FAILED)
                    {
                        bAnyError = true; 
                        break;
                    }
                }
                else
                {
                    if (tnNode.ImageIndex == IMAGE_TREENODE_CLIENT_FAILED)
                    {
                        bAnyError = true;
                        break;
                    }
                }
            }

            // NODE - ERROR
            if (bAnyError)
            {
                if (tnServerNode.ImageIndex != IMAGE_TREENODE_SERVER_FAILED)
                {
                    tnServerNode.SelectedImageIndex = IMAGE_TREENODE_SERVER_FAILED;
                    tnServerNode.ImageIndex = IMAGE_TREENODE_SERVER_FAILED;
                }
            }
            else // NODE - SERVER SUCCESS
            {
                if (tnServerNode.ImageIndex != IMAGE_TREENODE_SERVER_SUCCESS)
                {
                    tnServerNode.SelectedImageIndex = IMAGE_TREENODE_SERVER_SUCCESS;
                    tnServerNode.ImageIndex = IMAGE_TREENODE_SERVER_SUCCESS;
                }
            }
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException when a counter has no threshold
        /// entry, so every counter ID the model reports must be configured. A disabled threshold
        /// gives the disabled icon whatever the value. With CheckMaxAllowed and a threshold of 80,
        /// a value of 85 fails and 80 passes; without it, a threshold of 10 fails 5 and passes 10.
        /// The warning icon is never returned.
        /// </summary>
        private int GetTreeViewImageIndex(int nCounterID, int nValue, Dictionary<int, MNThreshold> dThresholds)
        {
            int nTreeViewImageIndex;
            MNThreshold objMNThreshold = dThresholds[nCounterID];
            if (false == objMNThreshold.Enabled)
            {
                nTreeViewImageIndex = IMAGE_TREENODE_VALUE_DISABLED;
            }
            else
            {
                if (objMNThreshold.CheckMaxAllowed)
                {
                    if (nValue > objMNThreshold.Value)
                    {
                        nTreeViewImageIndex = IMAGE_TREENODE_VALUE_FAILED;
                    }
                    else
                    {
                        nTreeViewImageIndex = IMAGE_TREENODE_VALUE_SUCCESS;
                    }
                }
                else // (we check for no '<' cases:)
                {
                    if (nValue < objMNThreshold.Value)
                    {
                        nTreeViewImageIndex = IMAGE_TREENODE_VALUE_FAILED;
                    }
                    else
                    {
                        nTreeViewImageIndex = IMAGE_TREENODE_VALUE_SUCCESS;
                    }
                }
            }
            return nTreeViewImageIndex;
        }

        #endregion

        /// <summary>
        /// Recreates the dialog only if it was disposed; otherwise the hidden instance from an
        /// earlier closing is shown again as a modal dialog, with its handler still attached.
        /// </summary>
        private void btnManage_Click(object sender, EventArgs e)
        {
            if (m_objFrmServerCredentials.IsDisposed)
            {
                m_objFrmServerCredentials = new frmManageServers(m_objLogger);
                m_objFrmServerCredentials.FormClosing += new FormClosingEventHandler(m_objFrmServerCredentials_FormClosing);
            }
            m_objFrmServerCredentials.ShowDialog();
        }

        #endregion

        private void frmMainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stop worker
            m_objMNWorker.Stop();
        }

        /// <summary>
        /// Modal; m_objFrmSettings_FormClosing turns its closing into a hide and applies the new
        /// settings.
        /// </summary>
        private void frmMainView_OptionsClicked(object sender, EventArgs e)
        {
            // We Show 'options' diag:
            m_objFrmSettings.ShowDialog();
        }

        #region Clean Nodes

        /// <summary>
        /// Walks the indexes downward so that RemoveAt does not shift nodes still to be visited.
        /// This first pass drops top-level nodes whose Tag matches no server name in the model.
        /// </summary>
        private void tmrCleanGui_Tick(object sender, EventArgs e)
        {
            // We clean our tree of too much servers...
            for (int i = tvServers.Nodes.Count - 1; i >= 0; i--)
            {
                bool bFound = false;
                foreach (MNServer objMNServer in m_objMNModel.MNServers)
                {
                    if (objMNServer.Server == tvServers.Nodes[i].Tag.ToString())
                    { 
                        // There was a match
                        bFound = true;
                    }
                }

                if (!bFound)
                {
                    // Apperantly, we have to cleanup, there was no match...
                    m_objLogger.WriteLine(string.Format("CleanGui: MNServer:[{0}] has been removed", tvServers.Nodes[i].Text));
                    tvServers.Nodes.RemoveAt(i);
                }
            }

            // now, we clean our tree of non-existing clients...
            for (int j = tvServers.Nodes.Count - 1; j >= 0; j--)
            {
                // k stops at 1, so the Host node at index 0 is kept. A machine node survives if
                // its Tag matches the name of any machine in the whole model list, not only a
                // machine of this server.
                for (int k = tvServers.Nodes[j].Nodes.Count - 1; k >= 1; k--)
                {
                    bool bFound = false;
                    foreach (MNVirtualMachine objMNVirtualMachine in m_objMNModel.MNVirtualMachines)
                    {
                        if (string.Format(objMNVirtualMachine.VirtualMachineName) == tvServers.Nodes[j].Nodes[k].Tag.ToString())
                        { 
                            // There was a match
                            bFound = true;
                        }
                    }

                    if (!bFound)
                    {
                        // Apperantly, we have to cleanup, there was no match...
                        m_objLogger.WriteLine(string.Format("CleanGui: Virtual Machine:[{0}] has been removed", tvServers.Nodes[j].Nodes[k].Text));
                        tvServers.Nodes[j].Nodes.RemoveAt(k);
                    }
                }
            }
        }

        #endregion

        private void llblBradeNor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("www.vendor.example");
        }

        #region Utils

        /// <summary>
        /// Gets the Server/Host-VirtualMachine-Object.
        /// </summary>
        private NMVMware GetVirtualObject()
        {
            // Returns only an initialized instance. A nonzero LastError after Initialize shows its
            // description and exits with that code; any exception is logged, reported, and ends
            // the process with code 0.
            NMVMware objVirtual = null;
            try
            {
                objVirtual = new NMVMware();
                objVirtual.Initialize(string.Empty);

                if (0 != objVirtual.LastError)
                {
                    MessageBox.Show(objVirtual.GetErrorDescription(objVirtual.LastError), SystemIcons.Error);
                    Environment.Exit(objVirtual.LastError);
                }
            }
            catch (Exception exc)
            {
                m_objLogger.WriteLine(string.Format("isActiveXWorking, failed, Reason:[{0}]", exc.Message));
                MessageBox.Show("Failed to load BradeNor:objVirtual", SystemIcons.Error);
                Environment.Exit(0);
            }
            return objVirtual;
        }
 
        #endregion

        #region Startup

        /// <summary>
        /// With no stored credentials, asks for one before monitoring. DoEvents lets pending
        /// messages run so the main form is drawn first, then the 500 ms sleep blocks the UI thread
        /// before the modal dialog opens; the dialog gets an empty list, and its closing handler
        /// saves the new entry and reloads the credentials, or exits.
        /// </summary>
        private void frmMainView_Shown(object sender, EventArgs e)
        {
            if (m_lsMNServerCredentials.Count == 0)
            {
                Application.DoEvents();

                frmNewCredential objFrmNewCredential = new frmNewCredential(m_objLogger, new List<MNServerCredentials>());
                objFrmNewCredential.FormClosing += new FormClosingEventHandler(objFrmNewCredential_FormClosing);
                Thread.Sleep(500);
                objFrmNewCredential.ShowDialog();
            }
        }

        #endregion Startup
    }
}
