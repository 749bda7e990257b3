/*
 * About window view: the constructor hands itself to SobreFormPresenter, which reaches the version
 * label through Versao and the support button's Click through SupportClick.
 */
using System;
using System.Windows.Forms;
using PelriRa.Presenters;

namespace PelriRa.Views
{
    public partial class SobreForm : Form, ISobreFormView
    {
        public SobreForm()
        {
            InitializeComponent();
            new SobreFormPresenter(this);
        }

        public string Versao { get => lblVersao.Text; set => lblVersao.Text = value; }

        public event EventHandler SupportClick { add => btnSuporte.Click += value; remove => btnSuporte.Click -= value; }
    }
}
