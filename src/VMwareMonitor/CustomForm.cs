using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualMonitor
{
    /// <summary>
    /// The base of our forms: a light header band, with an Options button when
    /// EnableOptionsButton is set, and a dark footer band for white footer text.
    /// </summary>
    public partial class CustomForm : Form
    {
        const int HEADER_HEIGHT = 40;
        const int FOOTER_HEIGHT = 32;

        private bool m_bEnableOptionsButton;

        public event EventHandler OptionsClicked;

        public CustomForm()
        {
            InitializeComponent();
            ResizeRedraw = true;
        }

        [DefaultValue(false)]
        public bool EnableOptionsButton
        {
            get { return m_bEnableOptionsButton; }
            set
            {
                m_bEnableOptionsButton = value;
                btnOptions.Visible = value;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.FillRectangle(Brushes.Gainsboro, 0, 0, ClientSize.Width, HEADER_HEIGHT);
            using (SolidBrush objFooterBrush = new SolidBrush(Color.FromArgb(45, 45, 48)))
            {
                e.Graphics.FillRectangle(objFooterBrush, 0, ClientSize.Height - FOOTER_HEIGHT, ClientSize.Width, FOOTER_HEIGHT);
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            btnOptions.Location = new Point(ClientSize.Width - btnOptions.Width - 9, (HEADER_HEIGHT - btnOptions.Height) / 2);
        }

        // A modal form that its owner hides and keeps open (FormClosing cancelled) ends
        // its ShowDialog; Mono then leaves the other forms disabled, so we enable them.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel && Modal && !Visible)
            {
                foreach (Form objForm in Application.OpenForms)
                {
                    objForm.Enabled = true;
                }
            }
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            if (OptionsClicked != null)
            {
                OptionsClicked(this, e);
            }
        }
    }
}
