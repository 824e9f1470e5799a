using System;
using System.Windows.Forms;

namespace ARClient
{
    /// <summary>
    /// Asks for one line of text. Text is the title, Description the prompt and Value the answer;
    /// both may be set again between ShowDialog calls.
    /// </summary>
    partial class frmTextInput : Form
    {
        public frmTextInput()
        {
            InitializeComponent();
        }

        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        public string Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        // Mono does not give the text box the focus back when the same dialog is shown again.
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            txtValue.Focus();
        }
    }
}
