/*
 * Carries settings that are fixed once constructed: two millisecond intervals and two threshold
 * tables, one for servers and one for virtual machines.
 */
using System.Collections.Generic;

namespace VirtualMonitor
{
    public class MNSettings
    {
        /// <summary>
        /// MNWorker waits this many milliseconds between polls, and reads it again after each one.
        /// </summary>
        private int m_nGuiUpdateMs;
        private int m_nCleanGuiMs;
        private Dictionary<int, MNThreshold> m_dServerThresholds;
        private Dictionary<int, MNThreshold> m_dVirtualMachineThresholds;

        public int GuiUpdateMs
        {
            get { return m_nGuiUpdateMs; }
        }

        public int CleanGuiMs
        {
            get { return m_nCleanGuiMs; }
        }

        public Dictionary<int, MNThreshold> ServerThresholds
        {
            get { return m_dServerThresholds; }
        }

        public Dictionary<int, MNThreshold> VirtualMachineThresholds
        {
            get { return m_dVirtualMachineThresholds; }
        }

        public MNSettings(int nGuiUpdateMs, int nCleanGuiMs,
            Dictionary<int, MNThreshold> dServerThresholds, Dictionary<int, MNThreshold> dVirtualMachineThresholds)
        {
            m_nGuiUpdateMs = nGuiUpdateMs;
            m_nCleanGuiMs = nCleanGuiMs;
            // The dictionaries are stored as given, not copied, so later changes by the caller
            // show through these properties.
            m_dServerThresholds = dServerThresholds;
            m_dVirtualMachineThresholds = dVirtualMachineThresholds;
        }
    }
}
