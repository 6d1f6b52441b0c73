/*
 * One reading of a performance counter for a host or a virtual machine, built by
 * MNWorker.GetValues from the counter's ID, its current value and its description text; immutable
 * once made.
 */
namespace VirtualMonitor
{
    public class MNValue
    {
        private int m_nCounterID;
        private int m_nValue;
        private string m_strCounterDescription;

        public int CounterID
        {
            get { return m_nCounterID; }
        }

        public int Value
        {
            get { return m_nValue; }
        }

        public string CounterDescription
        {
            get { return m_strCounterDescription; }
        }

        public MNValue(int nCounterID, int nValue, string strCounterDescription)
        {
            m_nCounterID = nCounterID;
            m_nValue = nValue;
            m_strCounterDescription = strCounterDescription;
        }
    }
}
