// The print dialog of the voucher: title, copies, template, printer, number of original documents.
// Preview answers DialogResult.Yes, Print OK, Cancel Cancel (the buttons' DialogResult).
namespace voucher
{
    public partial class print : FA.Form.Control.FAForm
    {
        public print()
        {
            InitializeComponent();
        }
    }
}
