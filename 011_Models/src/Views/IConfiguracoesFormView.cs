/*
 * Abstracts a form for presenter code: read-write flags and a database address, a write-only grid
 * source, and the index of the row to remove.
 */
using System;
using System.Windows.Forms;

namespace PelriRa.Views
{
    public interface IConfiguracoesFormView : IWin32Window
    {
        bool Automatico { get; set; }
        object GridSource { set; }
        int IndexRemove { get; }
        string IpBanco { get; set; }
        bool Notificacoes { get; set; }
        Control Parent { get; set; }

        event EventHandler AddIFoodClick;
        event EventHandler Load;
        event EventHandler PlayClick;
        /// <summary>
        /// Unlike the other events, RemoveClick carries the clicked grid cell's arguments.
        /// </summary>
        event DataGridViewCellEventHandler RemoveClick;
        event EventHandler SalvarClick;
        event EventHandler TesteBancoClick;
    }
}
