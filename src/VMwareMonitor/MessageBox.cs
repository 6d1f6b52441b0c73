using System;
using System.Drawing;

namespace VirtualMonitor
{
    /// <summary>
    /// Our message box: the icon, the text and an OK button, in the look of our forms.
    /// </summary>
    public partial class MessageBox : CustomForm
    {
        public MessageBox(string strText, Icon objIcon)
        {
            InitializeComponent();

            lblText.Text = strText;
            picIcon.Image = objIcon.ToBitmap();
        }

        public static void Show(string strText, Icon objIcon)
        {
            using (MessageBox objMessageBox = new MessageBox(strText, objIcon))
            {
                objMessageBox.ShowDialog();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
