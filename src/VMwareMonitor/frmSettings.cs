/*
 * Options dialog that keeps the monitor's MNSettings: two intervals in milliseconds and two
 * threshold tables keyed by counter ID, one for servers and one for virtual machines. The
 * constructor loads them from Settings.xml under the user's application data folder, or builds
 * defaults by walking the counters NMVMware reports, and copies them into the controls. Each time
 * the form becomes visible the controls are refilled from the saved settings, so edits left behind
 * by Cancel are dropped. The threshold buttons edit copies through frmThresholds, and only OK
 * builds a new MNSettings from the controls and writes it back to the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using AxNmVirtualLib;

namespace VirtualMonitor
{
    public partial class frmSettings : CustomForm
    {
        private MNSettings m_objSettings;
        private Dictionary<int, MNThreshold> m_dServerThresholds;
        private Dictionary<int, MNThreshold> m_dVirtualMachineThresholds;
        private NMVMware m_objVirtual;
        private string m_strSettingsFile;

        /// <summary>
        /// Loads the settings from the settings file, or the defaults where there is none.
        /// </summary>
        public frmSettings()
        {
            InitializeComponent();

            m_objVirtual = new NMVMware();
            m_objVirtual.Initialize(string.Empty);

            m_strSettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BradeNor", "VMwareMonitor", "Settings.xml");
            if (File.Exists(m_strSettingsFile))
            {
                XElement objRoot = XElement.Load(m_strSettingsFile);
                // The explicit XAttribute casts throw when an attribute is missing or not a valid
                // number or boolean, so a damaged file makes the constructor throw rather than
                // fall back to the defaults.
                m_objSettings = new MNSettings((int)objRoot.Attribute("GuiUpdateMs"), (int)objRoot.Attribute("CleanGuiMs"),
                    ReadThresholds(objRoot, "ServerThreshold"), ReadThresholds(objRoot, "VirtualMachineThreshold"));
            }
            else
            {
                // These defaults match the designer's starting values, 2000 ms for updates and
                // 5000 ms for cleaning. GetDefaultThresholds runs twice, so servers and virtual
                // machines get separate dictionaries with equal contents.
                m_objSettings = new MNSettings(2000, 5000, GetDefaultThresholds(), GetDefaultThresholds());
            }
            FillControls();
        }

        public MNSettings Settings
        {
            get { return m_objSettings; }
        }

        #region Settings file

        private static Dictionary<int, MNThreshold> ReadThresholds(XElement objRoot, string strName)
        {
            Dictionary<int, MNThreshold> dThresholds = new Dictionary<int, MNThreshold>();
            foreach (XElement objElement in objRoot.Elements(strName))
            {
                MNThreshold objThreshold = new MNThreshold((int)objElement.Attribute("CounterID"), (int)objElement.Attribute("Value"),
                    (bool)objElement.Attribute("CheckMaxAllowed"), (bool)objElement.Attribute("Enabled"));
                // Indexing instead of Add means a CounterID repeated in the file keeps its last
                // element rather than throwing.
                dThresholds[objThreshold.CounterID] = objThreshold;
            }
            return dThresholds;
        }

        private static void WriteThresholds(XElement objRoot, string strName, Dictionary<int, MNThreshold> dThresholds)
        {
            foreach (MNThreshold objThreshold in dThresholds.Values)
            {
                // Booleans go out as true or false text, which the bool casts in ReadThresholds
                // read back.
                objRoot.Add(new XElement(strName, new XAttribute("CounterID", objThreshold.CounterID), new XAttribute("Value", objThreshold.Value),
                    new XAttribute("CheckMaxAllowed", objThreshold.CheckMaxAllowed), new XAttribute("Enabled", objThreshold.Enabled)));
            }
        }

        private void SaveSettings()
        {
            XElement objRoot = new XElement("Settings", new XAttribute("GuiUpdateMs", m_objSettings.GuiUpdateMs), new XAttribute("CleanGuiMs", m_objSettings.CleanGuiMs));
            WriteThresholds(objRoot, "ServerThreshold", m_objSettings.ServerThresholds);
            WriteThresholds(objRoot, "VirtualMachineThreshold", m_objSettings.VirtualMachineThresholds);

            // Creates the folders under application data on the first save; CreateDirectory does
            // nothing when they already exist.
            Directory.CreateDirectory(Path.GetDirectoryName(m_strSettingsFile));
            objRoot.Save(m_strSettingsFile);
        }

        /// <summary>
        /// An enabled threshold for every counter: its allowed maximum, or its minimum where it has none.
        /// </summary>
        private Dictionary<int, MNThreshold> GetDefaultThresholds()
        {
            Dictionary<int, MNThreshold> dThresholds = new Dictionary<int, MNThreshold>();
            // The walk ends at the first call that leaves a nonzero LastError, and the ID that
            // call returned is not used.
            for (int nCounterID = m_objVirtual.GetFirstCounterID(); 0 == m_objVirtual.LastError; nCounterID = m_objVirtual.GetNextCounterID())
            {
                int nValue = m_objVirtual.GetAllowedMax(nCounterID);
                if (-1 == nValue)
                {
                    nValue = m_objVirtual.GetAllowedMin(nCounterID);
                }
                dThresholds[nCounterID] = new MNThreshold(nCounterID, nValue, m_objVirtual.GetCheckMaxAllowed(nCounterID), true);
            }
            return dThresholds;
        }

        #endregion

        #region EventHandlers

        // What the dialog shows is the saved settings, each time it is shown
        private void FillControls()
        {
            nudGuiUpdateMs.Value = m_objSettings.GuiUpdateMs;
            nudCleanGuiMs.Value = m_objSettings.CleanGuiMs;
            // These share the saved settings' dictionaries. EditThresholds gives frmThresholds
            // only a copy, and the buttons replace these references with its result.
            m_dServerThresholds = m_objSettings.ServerThresholds;
            m_dVirtualMachineThresholds = m_objSettings.VirtualMachineThresholds;
        }

        private void frmSettings_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding the form also raises VisibleChanged, so the refill is limited to becoming
            // visible.
            if (Visible)
            {
                FillControls();
            }
        }

        private Dictionary<int, MNThreshold> EditThresholds(Dictionary<int, MNThreshold> dThresholds, bool isServer)
        {
            // ShowDialog does not dispose a form when it closes, hence the using block.
            using (frmThresholds objFrmThresholds = new frmThresholds(m_objVirtual, new Dictionary<int, MNThreshold>(dThresholds), isServer))
            {
                objFrmThresholds.ShowDialog();
                // The result is taken however the threshold dialog was closed, since DialogResult
                // is not checked here.
                return objFrmThresholds.Thresholds;
            }
        }

        private void btnServerThresholds_Click(object sender, EventArgs e)
        {
            m_dServerThresholds = EditThresholds(m_dServerThresholds, true);
        }

        private void btnVirtualMachineThresholds_Click(object sender, EventArgs e)
        {
            m_dVirtualMachineThresholds = EditThresholds(m_dVirtualMachineThresholds, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The designer keeps both values between 500 and 3600000, well inside the range of
            // int.
            m_objSettings = new MNSettings((int)nudGuiUpdateMs.Value, (int)nudCleanGuiMs.Value, m_dServerThresholds, m_dVirtualMachineThresholds);
            // The new values are written before Close, so after a normal close the file matches
            // Settings.
            SaveSettings();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
