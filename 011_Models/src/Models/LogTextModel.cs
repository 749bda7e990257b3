namespace PelriRa.Models
{
    public class LogTextModel : BaseNotifyProperty
    {
        private string text;

        // O Binding do WinForms do Mono só acompanha eventos <Propriedade>Changed, não INotifyPropertyChanged.
        public event System.EventHandler TextChanged;

        /// <summary>
        /// Raises PropertyChanged, then TextChanged, and neither one when the value is unchanged.
        /// </summary>
        public string Text { get => text; set => SetProperty(ref text, value, () => TextChanged?.Invoke(this, System.EventArgs.Empty)); }
    }
}
