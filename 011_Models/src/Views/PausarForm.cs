/*
 * View for pausing stores. The constructor hands itself to PausarFormPresenter, and each event
 * forwards add and remove straight to a control's event, so the presenter's handlers sit directly
 * on the checkbox, the minutes box and the button. ItemRows exposes the pLojas panel's controls
 * for the store rows.
 */
using System;
using System.Windows.Forms;
using PelriRa.Presenters;

namespace PelriRa.Views
{
    public partial class PausarForm : Form, IPausarFormView
    {
        public PausarForm()
        {
            InitializeComponent();
            new PausarFormPresenter(this);
        }

        public CheckState AllCheck { get => ckbTodas.CheckState; set => ckbTodas.CheckState = value; }
        public Control.ControlCollection ItemRows => pLojas.Controls;
        public string Minutos { get => txtMinutos.Text; set => txtMinutos.Text = value; }

        public event EventHandler AllCheckStateChanged { add => ckbTodas.CheckStateChanged += value; remove => ckbTodas.CheckStateChanged -= value; }
        public event EventHandler MinutosChanged { add => txtMinutos.TextChanged += value; remove => txtMinutos.TextChanged -= value; }
        public event KeyEventHandler MinutosKeyDown { add => txtMinutos.KeyDown += value; remove => txtMinutos.KeyDown -= value; }
        public event EventHandler PausarClick { add => btnPausar.Click += value; remove => btnPausar.Click -= value; }
    }
}
