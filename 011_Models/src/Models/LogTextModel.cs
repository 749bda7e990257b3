namespace PelriRa.Models
{
    public class LogTextModel : BaseNotifyProperty
    {
        private string text;

        public string Text { get => text; set => SetProperty(ref text, value); }
    }
}
