/*
 * Describes a pause dialog with an all-items tri-state checkbox, a container of item rows and a
 * minutes text field, plus events for its edits, key presses, pause click and closing.
 */
using System.Windows.Forms;

namespace PelriRa.Views
{
    public interface IPausarFormView : IWin32Window
    {
        CheckState AllCheck { get; set; }

        Control.ControlCollection ItemRows { get; }

        /// <summary>
        /// Minutes are exchanged as text; parsing belongs to the caller.
        /// </summary>
        string Minutos { get; set; }

        event System.EventHandler AllCheckStateChanged;

        event FormClosingEventHandler FormClosing;

        event System.EventHandler Load;
        
        event System.EventHandler MinutosChanged;
        
        event KeyEventHandler MinutosKeyDown;
        
        event System.EventHandler PausarClick;

        object Invoke(System.Delegate method);
    }
}
