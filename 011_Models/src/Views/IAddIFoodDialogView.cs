/*
 * Abstracts a dialog window so other code can read and set its fields, handle its load and click
 * events, and close it. ShowLinks is write-only, while MerchantId and Nome are read-only.
 */
using PelriRa.Models.iFood;
using System;
using System.Windows.Forms;

namespace PelriRa.Views
{
    public interface IAddIFoodDialogView : IWin32Window
    {
        string AuthCode { get; set; }
        string Code { get; set; }
        DialogResult DialogResult { get; set; }
        string LinkPage { get; set; }
        string LinkCode { get; set; }
        string MerchantId { get; }
        string Nome { get; }
        bool ShowLinks { set; }
        UserCodeModel UserCode { get; set; }

        event EventHandler CodeClick;
        event EventHandler Load;
        event LinkLabelLinkClickedEventHandler LinkClick;
        event EventHandler VincularClick;

        void Close();
    }
}
