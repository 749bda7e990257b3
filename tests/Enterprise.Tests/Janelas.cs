using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Enterprise.Tests
{
    /// <summary>
    /// Drives WinForms windows as a user does under Xvfb: pumps messages until something happens, and answers the modal
    /// message boxes and file dialogs the code opens (Mono's own dialog forms), recording the message texts.
    /// </summary>
    sealed class Janelas : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the thread that runs the message loop. A modal dialog's own
        /// loop also pumps, so dialogs are answered within 50 ms of opening.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        public List<string> Mensagens { get; } = new List<string>();
        /// <summary>Answer to the next message boxes (Yes by default; a box with only OK ignores it).</summary>
        public DialogResult Resposta = DialogResult.Yes;
        /// <summary>Files chosen in the next file dialog.</summary>
        public string[] Arquivos;

        public Janelas()
        {
            timer.Tick += (s, e) => Responder();
            timer.Start();
        }

        void Responder()
        {
            // Copied to a list, because answering closes forms and changes OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                string tipo = f.GetType().Name;
                if (tipo == "MessageBoxForm")
                {
                    // Mono's message box keeps its text only in the private field msgbox_text.
                    Mensagens.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Setting DialogResult closes the modal box with that answer.
                    f.DialogResult = Resposta;
                }
                else if (tipo == "DialogForm" && Arquivos != null)
                {
                    SemMiniaturas(f, () =>
                    {
                        // The file name box is the editable ComboBox of exactly that type;
                        // subclasses in the dialog are skipped.
                        var nome = Todos(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
                        // Each name is quoted and the names are joined by spaces, the form the
                        // dialog reads as several files.
                        nome.Text = string.Join(" ", Arquivos.Select(a => "\"" + a + "\""));
                        // Cleared before the click, so a later tick does not answer the same
                        // dialog again.
                        Arquivos = null;
                        ((Button)f.AcceptButton).PerformClick();
                    });
                }
            }
        }

        /// <summary>Runs the answer to a Mono file dialog with its thumbnail maker's lock held, or returns false while the maker holds it:
        /// the maker waits for the UI thread inside that lock, and the dialog, closed meanwhile, waits for the lock.</summary>
        public static bool SemMiniaturas(Form dialogo, Action resposta)
        {
            var vista = Todos(dialogo).FirstOrDefault(c => c.GetType().Name == "MWFFileView");
            object miniaturas = vista?.GetType().GetField("thumbCreator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vista);
            // With no view or no thumbnail maker, a fresh object stands in and TryEnter always
            // succeeds.
            object trava = miniaturas?.GetType().GetField("lockobject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(miniaturas) ?? new object();
            // Never waits here: blocking the UI thread while the maker waits for it would
            // deadlock. The next tick tries again.
            if (!Monitor.TryEnter(trava)) return false;
            try { resposta(); }
            finally { Monitor.Exit(trava); }
            return true;
        }

        /// <summary>
        /// Depth first: each control comes before its children.
        /// </summary>
        static IEnumerable<Control> Todos(Control c) => c.Controls.Cast<Control>().SelectMany(f => new[] { f }.Concat(Todos(f)));

        /// <summary>
        /// Mono posts every await continuation of WinForms code in the AppDomain through one control made on the first UI thread
        /// (WindowsFormsSynchronizationContext.invoke_control): a test that drives windows on its own thread makes it here.
        /// </summary>
        public static Control NestaThread()
        {
            var posto = new Control();
            posto.CreateControl();
            // The ?. makes this do nothing when the field does not exist.
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, posto);
            return posto;
        }

        /// <summary>
        /// Ends a window thread of a test: its windows and dialogs are disposed and its loops left. A UI thread left running takes
        /// the X events that the windows of later tests wait for (Mono shares one X connection in the process).
        /// </summary>
        public static void Encerrar(Control posto, Thread ui)
        {
            // Up to 10 posted attempts, each followed by a 1 s join; after that the thread is
            // aborted.
            for (int i = 0; i < 10 && ui.IsAlive; i++)
            {
                posto.BeginInvoke(new MethodInvoker(() =>
                {
                    // Only this thread's forms are touched; a form whose InvokeRequired is true
                    // belongs to another UI thread.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList()) SoltarIcones(f);
                    Application.ExitThread();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                        try { f.Dispose(); } catch (Exception) { }
                }));
                ui.Join(1000);
            }
            if (ui.IsAlive) ui.Abort();
        }

        /// <summary>Disposes the window's tray icons: Mono leaves them out of the form's container, and one finalized after the
        /// runner has closed the X connection ends the run with an error.</summary>
        public static void SoltarIcones(Form janela)
        {
            foreach (var campo in janela.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(c => c.FieldType == typeof(NotifyIcon)))
                ((NotifyIcon)campo.GetValue(janela))?.Dispose();
        }

        public static T Controle<T>(Control janela, string nome) where T : Control => (T)janela.Controls.Find(nome, true).Single();

        /// <summary>Pumps the message loop until the condition holds (or fails after the time).</summary>
        public static void Esperar(Func<bool> condicao, int segundos = 15)
        {
            // Measured by wall clock, so time spent in handlers inside DoEvents counts toward the
            // limit.
            var fim = DateTime.Now.AddSeconds(segundos);
            while (!condicao())
            {
                if (DateTime.Now > fim) throw new TimeoutException("a janela não chegou ao estado esperado");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose() => timer.Dispose();
    }
}
