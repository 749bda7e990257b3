/*
 * Exposes the settings controls through IConfiguracoesFormView: properties read and write the
 * switch states, label text and grid source, and events forward control clicks, so a presenter
 * built in the constructor drives the form.
 */
using System;
using System.Windows.Forms;
using RaldeRa;
using PelriRa.Presenters;

namespace PelriRa.Views
{
	public partial class ConfiguracoesForm : Form, IConfiguracoesFormView
	{
		public
		ConfiguracoesForm()
		{
			InitializeComponent();
			// Keeps the grid to its two designer columns; the store name column is filled through
			// its Nome property binding.
			agvRemover.AutoGenerateColumns = false;

			// Notifications can be toggled only while Automatico is on; whenever it is off, the
			// switch is disabled and forced on.
			sbtnNotificacoes.DataBindings.Add( "Enabled", sbtnAutomatico, "Checked", true ).Format +=
			( sender, e ) =>
			{
				if( !( bool )e.Value )
					sbtnNotificacoes.Checked = true;
				return;
			};

			ConfiguracoesFormPresenter presenter = new ConfiguracoesFormPresenter( this );
		}

		public bool Automatico
		{
			get
			{
				return sbtnAutomatico.Checked;
			}
			set
			{
				sbtnAutomatico.Checked = value;
			}
		}

		public object GridSource { set => agvRemover.DataSource = value; }
		/// <summary>
		/// Lets a RemoveClick handler match the clicked cell's column index against the remove
		/// image column.
		/// </summary>
		public int IndexRemove { get => dgvImgColRemover.Index; }
		public string IpBanco
		{
			get
			{
				return lblIpBanco.Text;
			}
			// Replaces the whole label text, including the designer's prefix.
			set
			{
				lblIpBanco.Text = value;
			}
		}
		public bool Notificacoes
		{
			get
			{
				return sbtnNotificacoes.Checked;
			}
			set
			{
				sbtnNotificacoes.Checked = value;
			}
		}

		public event EventHandler AddIFoodClick { add => btnAddIFood.Click += value; remove => btnAddIFood.Click -= value; }
		public event EventHandler PlayClick { add => btnPlay.Click += value; remove => btnPlay.Click -= value; }
		public event DataGridViewCellEventHandler RemoveClick { add => agvRemover.CellClick += value; remove => agvRemover.CellClick -= value; }
		public event EventHandler SalvarClick { add => btnSalvar.Click += value; remove => btnSalvar.Click -= value; }
		public event EventHandler TesteBancoClick { add => btnTesteBanco.Click += value; remove => btnTesteBanco.Click -= value; }
	}
}
