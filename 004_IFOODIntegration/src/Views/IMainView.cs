using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IFOODIntegration.Views
{
    /// <summary>
    /// Activate, Close, Hide, Show, WindowState, Load, Resize and KeyDown share the signatures of
    /// Form members, so a Form subclass satisfies them without extra code.
    /// </summary>
    public interface IMainView : IWin32Window
    {
        #region Method Declarations

        /// <summary>
        ///  Activates the form and gives it focus.
        /// </summary>
        void Activate();

        void AppendDetalhes(string text);

        void ClearDetalhes();

        void ClearGridSelection();

        /// <summary>
        /// Closes the view
        /// </summary>
        void Close();

        /// <summary>
        /// Hides the view
        /// </summary>
        void Hide();

        /// <summary>
        /// Same signature as Control.Invoke, which runs the delegate on the thread owning the
        /// window handle and returns its result. Code on other threads that touches controls has to
        /// go through it.
        /// </summary>
        object Invoke(Delegate method);

        void PlaySound();

        /// <summary>
        /// Shows the view
        /// </summary>
        void Show();

        /// <summary>
        /// playSound defaults to false, so the tip is silent unless a caller asks for sound.
        /// </summary>
        void ShowBalloonTip(string tipTitle, string tipText, bool playSound = false);

        /// <summary>
        /// Its signature fits Action&lt;bool&gt;, so this method can be assigned to
        /// IConfiguracoesView.ToggleTimerToken.
        /// </summary>
        void ToggleTimerToken(bool enabled);

        #endregion

        #region Properties (Getters and Setters)
        /// <summary>
        /// Set-only, like the other write-only members here, so callers cannot read the current
        /// state back through this interface.
        /// </summary>
        bool BotoesEnabled { set; }

        IContainer Components { get; }

        /// <summary>
        /// A live collection: adding or removing controls changes the view at once.
        /// </summary>
        Control.ControlCollection ConteudoControls { get; }

        /// <summary>
        /// Gets default cell formatting and style information.
        /// </summary>
        DataGridViewCellStyle DefaultCellStyle { get; }

        Color DetalhesForeColor { set; }

        FontStyle DetalhesFontStyle { set; }

        /// <summary>
        /// Gets the collection of rows in the DataGridView control.
        /// </summary>
        DataGridViewRowCollection GridRows { get; }

        DateTime Hora { set; }

        bool IsPausado { get; set; }

        bool IsPedidoVisible { get; set; }

        /// <summary>
        /// Gets or sets the shown state.
        /// </summary>
        bool IsShown { get; set; }

        bool IsSearchingToken { get; set; }

        /// <summary>
        /// Gets the root-level nodes in a tree.
        /// </summary>
        TreeNodeCollection Items { get; }

        /// <summary>
        /// Gets the home menu.
        /// </summary>
        int MenuHome { get; }

        int MenuSelecionado { set; }

        int MenuSettings { get; }

        /// <summary>
        /// get or set the QRCode image
        /// </summary>
        Image QRCode { get; set; }

        bool Reconfirmar { get; set; }

        string StatusLoja { get; set; }

        string StatusDetalhe { get; set; }

        string TempoLabel { get; set; }
        
        decimal TempoMinimo { set; }

        decimal TempoPausa { get; set; }

        /// <summary>
        /// Gets or sets the window state of the form.
        /// </summary>
        FormWindowState WindowState { get; set; }

        #endregion

        #region Events

        event EventHandler ConfirmarClick;

        event EventHandler EntregueTick;

        event EventHandler ClockTick;

        event LinkClickedEventHandler DetalhesLinkClicked;

        event DataGridViewCellEventHandler GridCellClick;

        event DataGridViewRowPrePaintEventHandler GridRowPrePaint;

        event EventHandler HomeClick;

        event KeyEventHandler KeyDown;

        /// <summary>
        /// Occurs when a form is loaded for the first time.
        /// </summary>
        event EventHandler Load;

        event EventHandler NotificationClick;

        event EventHandler PausarClick;

        event EventHandler PedidosTick;

        event EventHandler RejeitarClick;

        /// <summary>
        /// Occurs when the form is resized.
        /// </summary>
        event EventHandler Resize;

        event EventHandler SairClick;

        event EventHandler SettingsClick;

        event EventHandler SupportClick;

        event EventHandler StatusLojaTextChanged;

        event EventHandler StatusTick;

        event EventHandler TokenTick;        

        #endregion
    }
}
