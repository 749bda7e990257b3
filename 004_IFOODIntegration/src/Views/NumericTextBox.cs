using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    // NumericUpDown sem as setas: uma caixa de texto que só aceita números entre Minimum e Maximum.
    public class NumericTextBox : NumericUpDown
    {
        public NumericTextBox()
        {
            foreach (Control control in Controls)
                if (!(control is TextBox)) control.Visible = false;
        }
    }
}
