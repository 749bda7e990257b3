/*
 * Drives a form that pauses or resumes the iFood stores in Configs.Credentials. Load builds one
 * PausarRow per credential, hooks each credential's status callback to refresh its row, and either
 * restores a countdown still running from an earlier pause or clears one that has expired. The
 * header check box and the row check boxes keep each other in sync, and the minutes box feeds the
 * shared minutos field. PausarClick then, for each checked row, posts a new interruption of that
 * length or deletes the one already stored, and FormClosing drops the callbacks Load set.
 */
using PelriRa.Models;
using PelriRa.Models.iFood;
using PelriRa.Views;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PelriRa.Presenters
{
    public class PausarFormPresenter : Presenter<IPausarFormView>
    {
        /// <summary>
        /// Pause length in minutes, shared by the text box handlers and PausarClick; 0 means the
        /// box is empty, otherwise the handlers hold it between 1 and 60.
        /// </summary>
        private int minutos;

        public PausarFormPresenter(IPausarFormView pausarFormView) : base(pausarFormView)
        {
            View.AllCheckStateChanged += AllCheckStateChanged;
            View.FormClosing += FormClosing;
            View.Load += Load;
            View.MinutosChanged += MinutosChanged;
            View.MinutosKeyDown += MinutosKeyDown;
            View.PausarClick += PausarClick;
        }

        private void AllCheckStateChanged(object sender, EventArgs e)
        {
            // Indeterminate is only what ItemChecked reports for mixed rows, so it is skipped here
            // rather than pushed down to the rows.
            if (View.AllCheck != CheckState.Indeterminate)
            {
                var check = View.AllCheck == CheckState.Checked;
                foreach (var item in View.ItemRows)
                {
                    ((PausarRow)item).Checked = check;
                }
            }
        }

        private void FormClosing(object sender, FormClosingEventArgs e)
        {
            // The callbacks are cleared on a thread pool task, so closing the form does not wait
            // for the loop.
            _ = Task.Run(() =>
            {
                foreach (var credential in Configs.Credentials)
                {
                    credential.OnStatusLojaChanged = null;
                }
            });
        }

        private void ItemChecked(object sender, EventArgs e)
        {
            // Every row is compared with the first; the first mismatch gives Indeterminate, e.g.
            // checked, checked, unchecked stops at the third row, and if none differ the header
            // takes the shared state.
            var base_ = (View.ItemRows[0] as PausarRow).Checked;
            for (int i = 1; i < View.ItemRows.Count; i++)
            {
                var item = (View.ItemRows[i] as PausarRow).Checked;
                if (base_ != item)
                {
                    View.AllCheck = CheckState.Indeterminate;
                    return;
                }
            }
            View.AllCheck = base_ ? CheckState.Checked : CheckState.Unchecked;
        }

        private void Load(object sender, EventArgs e)
        {
            if (Configs.Credentials.Count > 0)
            {
                foreach (var credential in Configs.Credentials)
                {
                    var row = new PausarRow
                    {
                        Checked = true,
                        Dock = DockStyle.Top,
                        Loja = credential.Nome,
                        Status = credential.StatusLoja
                    };
                    row.CheckedChanged += ItemChecked;
                    // The status can change outside this form, so the row is updated through
                    // View.Invoke to run on the form's UI thread.
                    credential.OnStatusLojaChanged = () =>
                    {
                        View.Invoke(new MethodInvoker(() =>
                        {
                            row.Status = credential.StatusLoja;
                        }));
                    };
                    View.ItemRows.Add(row);
                    if (credential.InterruptionStart.HasValue)
                    {
                        // Example: a pause started at 10:00 for 15 minutes ends at 10:15; opening
                        // at 10:05 restarts the row's countdown with 600 seconds, opening at 10:20
                        // clears the stored pause.
                        var next = credential.InterruptionStart.Value.AddMinutes(credential.InterruptionTime);
                        if (DateTime.Now >= next)
                        {
                            credential.InterruptionId = "";
                            credential.InterruptionStart = null;
                            credential.InterruptionTime = 0;
                        }
                        else
                        {
                            // Remaining time is passed in whole seconds, with the fraction
                            // truncated.
                            row.PausarResumir((int)(next - DateTime.Now).TotalSeconds);
                        }
                    }
                }
            }
        }

        private void MinutosChanged(object sender, EventArgs e)
        {
            if (sender is TextBox tb)
            {
                // A blank box resets minutos to 0 and leaves the caret at the end of the emptied
                // text.
                if (string.IsNullOrWhiteSpace(tb.Text))
                {
                    minutos = 0;
                    tb.Text = "";
                    tb.Select(tb.Text.Length, 1);
                }
                else
                {
                    var error = false;
                    try
                    {
                        // Out-of-range numbers are clamped, so 90 becomes 60 and 0 becomes 1; text
                        // that cannot be parsed throws, leaving minutos at its previous value.
                        minutos = Convert.ToInt32(tb.Text);
                        if (minutos > 60)
                        {
                            minutos = 60;
                        }
                        else if (minutos < 1)
                        {
                            minutos = 1;
                        }
                    }
                    catch
                    {
                        error = true;
                    }
                    finally
                    {
                        // The box is always rewritten from minutos, so after "12a" with minutos at
                        // 12 it shows "12" again, with the caret moved to the end.
                        tb.Text = minutos > 0 ? minutos.ToString() : "";
                        if (error)
                        {
                            tb.Select(tb.Text.Length, 1);
                        }
                    }
                }
            }
        }

        private void MinutosKeyDown(object sender, KeyEventArgs e)
        {
            if (sender is TextBox tb)
            {
                // Up and Down step minutos by one within 1 to 60; from an empty box (0) either key
                // gives 1. Handled stops the key from being processed further.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (++minutos > 60)
                        {
                            minutos = 60;
                        }
                    }
                    else
                    {
                        if (--minutos < 1)
                        {
                            minutos = 1;
                        }
                    }
                    tb.Text = minutos.ToString();
                    tb.Select(tb.Text.Length, 1);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Rows are handled one at a time, each awaited before the next; a row's credential is the
        /// first whose Nome equals its Loja, and rows without an access token are skipped.
        /// </summary>
        private async void PausarClick(object sender, EventArgs e)
        {
            foreach (PausarRow pr in View.ItemRows)
            {
                if (pr.Checked)
                {
                    var credential = Configs.Credentials.Find(c => c.Nome == pr.Loja);
                    if (credential != null && credential.Token != null && !string.IsNullOrWhiteSpace(credential.Token.AccessToken))
                    {
                        if (string.IsNullOrWhiteSpace(credential.InterruptionId))
                        {
                            // The countdown starts before the request; if the post returns null it
                            // is reset to 0 below.
                            pr.PausarResumir(minutos * 60);
                            var now = DateTime.Now;
                            // Start and End are sent in UTC, and Start is stored back in local
                            // time for Load to compare with DateTime.Now.
                            var pausar = now.ToUniversalTime();
                            var interruption = await IntgrIFood.PostInterruptionAsync(credential.MerchantId, new InterruptionModel
                            {
                                Description = "Fechado temporariamente por excesso de pedidos",
                                Start = pausar,
                                End = pausar.AddMinutes(minutos)
                            }, credential.Token.AccessToken);
                            if (interruption != null)
                            {
                                // LogText belongs to the UI, so it is written through View.Invoke.
                                View.Invoke(new MethodInvoker(delegate { Configs.LogText.Text = "Loja pausada!"; }));
                                // Storing the Id makes the next click on this row delete the
                                // interruption instead of posting another.
                                credential.InterruptionId = interruption.Id;
                                credential.InterruptionStart = pausar.ToLocalTime();
                                credential.InterruptionTime = minutos;
                            }
                            else
                            {
                                pr.PausarResumir(0);
                                credential.InterruptionStart = null;
                                credential.InterruptionTime = 0;
                            }
                        }
                        else if (await IntgrIFood.DeleteInterruptions(credential.MerchantId, credential.InterruptionId, credential.Token.AccessToken))
                        {
                            // A successful delete clears the stored pause the same way Load clears
                            // an expired one.
                            pr.PausarResumir(0);
                            credential.InterruptionId = "";
                            credential.InterruptionStart = null;
                            credential.InterruptionTime = 0;
                            new MessagesDialog("As suas lojas selecionadas abrirão em alguns segundos. Por favor aguarde.").ShowDialog(View);
                        }
                        else
                        {
                            // On failure the stored Id is kept, so a later click tries the delete
                            // again.
                            new MessagesDialog("Não foi possível abrir as lojas selecionadas.").ShowDialog(View);
                        }
                    }
                }
            }
        }
    }
}
