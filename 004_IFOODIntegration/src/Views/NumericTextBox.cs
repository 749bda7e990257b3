using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    public class NumericTextBox : NumericUpDown
    {
    }
}
