namespace IFOODIntegration.Properties {
    using System.Drawing;
    using System.IO;

    /// <summary>
    ///   Classe de recursos (Resources.resx) do Gerenciador iFood: imagens dos botões, ícone da bandeja e som de notificação.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IFOODIntegration.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap cancel_35 => (Bitmap)ResourceManager.GetObject("cancel_35");
        internal static Bitmap checked_35 => (Bitmap)ResourceManager.GetObject("checked_35");
        internal static Bitmap close_35 => (Bitmap)ResourceManager.GetObject("close_35");
        internal static Bitmap logo => (Bitmap)ResourceManager.GetObject("logo");
        internal static Bitmap online_support_35px => (Bitmap)ResourceManager.GetObject("online_support_35px");
        internal static Bitmap play => (Bitmap)ResourceManager.GetObject("play");
        internal static Bitmap save_35 => (Bitmap)ResourceManager.GetObject("save_35");
        internal static Bitmap settings_35 => (Bitmap)ResourceManager.GetObject("settings_35");
        internal static Bitmap shutdown_35 => (Bitmap)ResourceManager.GetObject("shutdown_35");
        internal static Icon order_food => (Icon)ResourceManager.GetObject("order_food");
        internal static UnmanagedMemoryStream notify => ResourceManager.GetStream("notify");
    }
}
