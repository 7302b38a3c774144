/*
 * A modal dialog for editing one memo string: Memo reads and writes the text box directly, and OK
 * closes the dialog with a true result.
 */
using System.Windows;

namespace UpgradeFilePackager
{
    public partial class MemoForm : Window
    {
        public MemoForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window; closing it any other way leaves the
            // result false.
            this.DialogResult = true;
        }

        public string Memo
        {
            get { return txtMemo.Text; }
            set { txtMemo.Text = value; }
        }
    }
}
