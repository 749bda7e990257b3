/*
 * Describes the main window shell: a resizable side menu, a content area and a footer whose
 * control collections hosts can fill, a clock text, and menu, window-lifecycle and status-timer
 * events. It also inherits INotificaView, so the same view can play a sound and show balloon
 * notifications.
 */
using System;
using System.Windows.Forms;

namespace PelriRa.Views
{
    public interface IMainFormView : IWin32Window, INotificaView
    {
        string Clock { set; }

        Control.ControlCollection ConteudoControls { get; }

        int ConteudoHeight { get; }

        int ConteudoWidth { get; }

        Control.ControlCollection FooterControls { get; }

        int MenuWidth { get; set; }

        /// <summary>
        /// MaxMenuWidth and MinMenuWidth are read-only bounds next to the settable MenuWidth;
        /// nothing in this interface makes a setter respect them.
        /// </summary>
        int MaxMenuWidth { get; }

        int MinMenuWidth { get; }

        string Text { get; set; }

        FormWindowState WindowState { get; set; }

        event EventHandler ConfigsClick;

        event EventHandler FecharMenuClick;

        event FormClosedEventHandler FormClosed;

        event FormClosingEventHandler FormClosing;

        event EventHandler HomeClick;

        event EventHandler Load;

        event EventHandler NotificationClick;

        event EventHandler PausarClick;

        event EventHandler Resize;

        event EventHandler SairClick;

        event EventHandler Shown;

        event EventHandler SobreClick;

        event EventHandler StatusTick;

        event EventHandler SuporteClick;

        event EventHandler ToggleMenuClick;

        void Activate();

        void Close();

        object Invoke(System.Delegate method);

        bool MenuContains(System.Drawing.Point pt);

        /// <summary>
        /// Matches Control.PointToClient, turning a screen point into client coordinates, e.g.
        /// before testing it with MenuContains.
        /// </summary>
        System.Drawing.Point PointToClient(System.Drawing.Point p);

        void Refresh();
    }

    public interface INotificaView
    {
        void PlaySound();

        /// <summary>
        /// playSound defaults to false, so a two-argument call asks for no sound.
        /// </summary>
        void ShowBalloonTip(string tipTitle, string tipText, bool playSound = false);
    }
}
