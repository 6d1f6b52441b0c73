/*
 * Dialog that lists each counter reported by the counter object, with its threshold value and
 * enabled flag, and writes edits back into the dictionary it was given. The constructor fills the
 * grid from the counter enumeration. Pressing OK checks each row against the counter's allowed
 * range and replaces the dictionary entries; the dialog closes only when every row passes. Key
 * handlers restrict typing to digits and Backspace, so negative values cannot be entered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AxNmVirtualLib;


namespace VirtualMonitor
{
    public partial class frmThresholds : CustomForm
    {
        /// <summary>
        /// This is the caller's own dictionary, not a copy, and Thresholds returns the same
        /// instance.
        /// </summary>
        private Dictionary<int, MNThreshold>   m_dThresholds;
        private bool                    m_isServer;
        private AxNmVirtualLib.NMVMware m_objVirtual;

        /// <summary>
        /// Constructor requires the dictionary with thresholds + the NMVMware object
        /// required to fetch return the more verbose description
        /// </summary>
        public frmThresholds(AxNmVirtualLib.NMVMware objVirtual,
            Dictionary<int, MNThreshold> dThresholds, bool isServer)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            if (isServer)
                lblHeaderText.Text = "Server Thresholds";
            else
                lblHeaderText.Text = "Virtual Machine Thresholds";
            
            m_isServer = isServer;
            m_dThresholds = dThresholds;
            m_objVirtual = objVirtual;

            FillDataGrid();
        }

        public Dictionary<int, MNThreshold> Thresholds
        {
            get { return m_dThresholds; }
        }

        private void FillDataGrid()
        {
            int   intCounterID;

            intCounterID = m_objVirtual.GetFirstCounterID();
            // Counter IDs are enumerated until the object reports a nonzero LastError. Each
            // enumerated ID must already be a key in the dictionary, or the indexer throws
            // KeyNotFoundException.
            while (m_objVirtual.LastError == 0)
            {
                MNThreshold objThreshold = m_dThresholds[intCounterID];

                // Cell order follows the column order: hidden ID, description, value, enabled.
                dgvThresholds.Rows.Add(new object[] {   intCounterID, 
                                                        m_objVirtual.GetCounterString(intCounterID), 
                                                        objThreshold.Value, 
                                                        objThreshold.Enabled});

                intCounterID = m_objVirtual.GetNextCounterID();
            }
           
        }

        private bool UpdateDictionary()
        {
            int     intCounterID,
                    intThreshold;
            bool    isEnabled;
            int     intMaximumValue,
                    intMinimumValue;
            bool    isCheckMaxAllowed;
            
            foreach (DataGridViewRow objRow in dgvThresholds.Rows )
            {
                intCounterID = int.Parse(objRow.Cells[colCounterID.Index].Value.ToString());

                if (false == int.TryParse(objRow.Cells[colValue.Index].Value.ToString(), out intThreshold))
                {
                    // Text that is not an integer becomes int.MaxValue, which exceeds any defined
                    // maximum.
                    intThreshold = int.MaxValue;
                }

                isEnabled = bool.Parse( objRow.Cells[colEnabled.Index].Value.ToString() );

                intMinimumValue = m_objVirtual.GetAllowedMin(intCounterID);
                intMaximumValue = m_objVirtual.GetAllowedMax(intCounterID);
                // A bound of -1 means no limit on that side. For example, with a maximum of 100,
                // entering 150 shows the maximum and returns false, but the rows before it have
                // already been written to the dictionary.
                if( -1 != intMaximumValue && intThreshold > intMaximumValue)
                {
                    MessageBox.Show(string.Format("Maximum threshold for: [ {0} ] is: [ {1} ]", objRow.Cells[colThreshold.Index].Value.ToString(), intMaximumValue), System.Drawing.SystemIcons.Error);
                    return false;
                }
                if(-1 != intMinimumValue && intThreshold < intMinimumValue)
                {
                    MessageBox.Show(string.Format("Minimum threshold for: [ {0} ] is: [ {1} ]", objRow.Cells[colThreshold.Index].Value.ToString(), intMinimumValue), System.Drawing.SystemIcons.Error);
                    return false;
                }

                isCheckMaxAllowed = m_objVirtual.GetCheckMaxAllowed(intCounterID);
                // Each entry is replaced by a new object that also carries the counter's check-max
                // flag.
                m_dThresholds[intCounterID] = new MNThreshold(intCounterID, intThreshold, isCheckMaxAllowed, isEnabled);
            }

            return true;
        }

        /// <summary>
        /// Applies the same digit-and-Backspace filter that tb_KeyPress applies inside the cell
        /// editor.
        /// </summary>
        private void dgvThresholds_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(!Char.IsDigit(e.KeyChar)  && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
                e.Handled = true;
        }

        private void dgvThresholds_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if(e.Control is TextBox)
            { 
                TextBox tb = e.Control as TextBox;
                // Gives the cell's editing TextBox the digit-only filter.
                tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
            }
        }
        
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        { 
            if(!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)System.Windows.Forms.Keys.Back)
                e.Handled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog closes only when validation succeeds, so a range error leaves it open for
            // correction.
            if (UpdateDictionary())
                Close();
        }

        private void frmThresholds_Load(object sender, EventArgs e)
        {

        }
    }
}
