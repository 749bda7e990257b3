/*
 * Borderless loading dialog showing a title, an animated image and a waiting message.
 */
using System.Windows.Forms;

namespace PelriRa.Views
{
    public partial class LoadingDialog : Form
    {
        #region --Initializator--
        public LoadingDialog()
        {
            InitializeComponent();
        }
        #endregion
    }
}
