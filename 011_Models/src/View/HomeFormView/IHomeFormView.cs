/*
 * Describes the home screen a presenter drives without touching WinForms controls directly.
 * Set-only properties push state, getters expose live row, node and column-style collections, and
 * events report button clicks, grid callbacks and several separate timer ticks. Extending
 * IWin32Window lets the view serve as an owner window for dialogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriRa.Views
{
    public interface IHomeFormView : IWin32Window
    {
        /// <summary>
        /// Set-only, so a caller must track the state itself; it cannot read it back.
        /// </summary>
        bool BotoesEnabled { set; }

        bool CancelarEnabled { set; }

        DataGridViewAutoSizeColumnMode ColumnNome { set; }

        TableLayoutColumnStyleCollection Columns { get; }

        DataGridViewCellStyle DefaultCellStyle { get; }

        string Detalhes { set; }

        FontStyle DetalhesFontStyle { set; }

        bool IsSearchingToken { get; set; }

        bool IsShown { get; set; }

        TreeNodeCollection Items { get; }

        /// <summary>
        /// Set-only, while Pedidos returns the grid's live rows for direct reading and editing.
        /// </summary>
        object GridSource { set; }

        DataGridViewRowCollection Pedidos { get; }

        Image QRCode { get; set; }

        bool Reconfirmar { get; set; }

        bool TimerVendasEnabled { get; set; }

        event EventHandler ConfirmarClick;
        
        event LinkClickedEventHandler DetalhesLinkClicked;
        
        event EventHandler EntregueTick;
        
        event DataGridViewCellEventHandler GridCellClick;
        
        event DataGridViewCellEventHandler GridCellDoubleClick;
        
        event DataGridViewCellToolTipTextNeededEventHandler GridCellToolTipTextNeeded;

        event DataGridViewRowPrePaintEventHandler GridRowPrePaint;
        
        event EventHandler HideClick;
        
        /// <summary>
        /// Load, Hide, Show and Invoke copy Form and Control signatures, so a Form subclass can
        /// satisfy them with members it inherits.
        /// </summary>
        event EventHandler Load;
        
        event EventHandler PedidosTick;
        
        event EventHandler RejeitarClick;

        event EventHandler TokenTick;

        event EventHandler VendasTick;

        void ClearDetalhes();

        void ClearGridSelection();

        void Hide();

        object Invoke(System.Delegate method);

        void Show();

        /// <summary>
        /// The token timer is switched through a method, while the sales timer uses the
        /// TimerVendasEnabled property.
        /// </summary>
        void ToggleTimerToken(bool enabled);
    }
}
