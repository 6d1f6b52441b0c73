/*
 * Describes one immutable threshold: the counter it applies to, the limit, which side of the limit
 * fails, and whether it is checked at all. Only the constructor sets the fields.
 */
namespace VirtualMonitor
{
    public class MNThreshold
    {
        private int m_nCounterID;
        private int m_nValue;
        /// <summary>
        /// Example: with CheckMaxAllowed true and Value 90, a reading of 95 fails and 80 passes.
        /// </summary>
        private bool m_bCheckMaxAllowed;
        private bool m_bEnabled;

        public int CounterID
        {
            get { return m_nCounterID; }
        }

        public int Value
        {
            get { return m_nValue; }
        }

        /// <summary>
        /// true: a value above the threshold fails; false: a value below it fails.
        /// </summary>
        public bool CheckMaxAllowed
        {
            get { return m_bCheckMaxAllowed; }
        }

        public bool Enabled
        {
            get { return m_bEnabled; }
        }

        public MNThreshold(int nCounterID, int nValue, bool bCheckMaxAllowed, bool bEnabled)
        {
            m_nCounterID = nCounterID;
            m_nValue = nValue;
            m_bCheckMaxAllowed = bCheckMaxAllowed;
            m_bEnabled = bEnabled;
        }
    }
}
