/*
 * Windows Forms dialog that exposes its text fields, labels and link labels to a presenter through
 * the IAddIFoodDialogView properties and events. Each property reads or writes one control's Text,
 * and each event forwards subscriptions straight to a control. The constructor first builds the
 * controls, then loads UserCode from the file at Configs.IFoodSettings, creating the file when
 * absent, and only then hands the view to a new AddIFoodDialogPresenter.
 */
using PelriRa.Models.iFood;
using PelriRa.Presenters;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace PelriRa.Views
{
    public partial class AddIFoodDialog : Form, IAddIFoodDialogView
    {
        #region --Fields--
        public string AuthCode
        {
            get
            {
                return txtLoja.Text;
            }
            set
            {
                txtLoja.Text = value;
            }
        }

        public string Code
        {
            get
            {
                return lblCode.Text;
            }
            set
            {
                lblCode.Text = value;
            }
        }

        public string LinkPage
        {
            get
            {
                return llblUrl.Text;
            }
            set
            {
                llblUrl.Text = value;
            }
        }

        public string LinkCode
        {
            get
            {
                return llblCompleteUrl.Text;
            }
            set
            {
                llblCompleteUrl.Text = value;
            }
        }

        public string MerchantId
        {
            get
            {
                return txtMerchant.Text;
            }
        }

        public string Nome
        {
            get
            {
                return txtNome.Text;
            }
        }

        /// <summary>
        /// Write-only, and it sets both link rows at once, so they always show or hide as a pair;
        /// the designer starts both hidden.
        /// </summary>
        public bool ShowLinks
        {
            set
            {
                tlpLinkComplete.Visible = tlpLink.Visible = value;
            }
        }

        public UserCodeModel UserCode { get; set; }
        #endregion

        #region --Events--
        public event EventHandler CodeClick
        {
            add
            {
                this.lblCode.Click += value;
            }

            remove
            {
                this.lblCode.Click -= value;
            }
        }

        /// <summary>
        /// One handler is attached to both link labels, so the sender tells which link was clicked;
        /// removing it detaches it from both.
        /// </summary>
        public event LinkLabelLinkClickedEventHandler LinkClick
        {
            add
            {
                this.llblUrl.LinkClicked += value;
                this.llblCompleteUrl.LinkClicked += value;
            }

            remove
            {
                this.llblUrl.LinkClicked -= value;
                this.llblCompleteUrl.LinkClicked -= value;
            }
        }

        public event EventHandler VincularClick
        {
            add
            {
                this.btnVincular.Click += value;
            }

            remove
            {
                this.btnVincular.Click -= value;
            }
        }
        #endregion
        #region --Initializator--
        public AddIFoodDialog()
        {
            InitializeComponent();

            // Creates an empty file and disposes its handle right away, so the default model is
            // used and the file is not left open.
            if (!File.Exists(Configs.IFoodSettings))
            {
                using (File.Create(Configs.IFoodSettings))
                {
                    UserCode = new UserCodeModel();
                }
            }
            else
            {

                // FileShare.ReadWrite lets this read succeed even while another handle has the
                // file open for writing.
                using (var sr = new StreamReader(File.Open(Configs.IFoodSettings, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    var json = sr.ReadToEnd();

                    // An empty or whitespace file, such as one created here on an earlier run,
                    // gives a default model.
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        UserCode = JsonConvert.DeserializeObject<UserCodeModel>(json);
                    }
                    else
                    {
                        UserCode = new UserCodeModel();
                    }

                    // ExpiresIn of 0 skips the check; otherwise, with DataInicio 600 seconds ago
                    // and ExpiresIn 300, 600 >= 300, so ExpiresIn is reset to 0.
                    if (UserCode.ExpiresIn != 0)
                    {
                        var expires = DateTime.Now - UserCode.DataInicio;
                        if (expires.TotalSeconds >= UserCode.ExpiresIn)
                        {
                            UserCode.ExpiresIn = 0;
                        }
                    }
                }
            }

            // Created last, so the presenter receives a view whose controls and UserCode are
            // already set.
            new AddIFoodDialogPresenter(this);
        }
        #endregion
    }
}
