namespace MelreLix.Properties
{
    // As imagens do menu (Properties/Resources.resx).
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("MelreLix.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap welvabex => (System.Drawing.Bitmap)ResourceManager.GetObject("welvabex");
        internal static System.Drawing.Bitmap Shutdown => (System.Drawing.Bitmap)ResourceManager.GetObject("Shutdown");
        internal static System.Drawing.Bitmap About => (System.Drawing.Bitmap)ResourceManager.GetObject("About");
        internal static System.Drawing.Bitmap Support => (System.Drawing.Bitmap)ResourceManager.GetObject("Support");
        internal static System.Drawing.Bitmap Settings => (System.Drawing.Bitmap)ResourceManager.GetObject("Settings");
        internal static System.Drawing.Bitmap Store => (System.Drawing.Bitmap)ResourceManager.GetObject("Store");
        internal static System.Drawing.Bitmap Home => (System.Drawing.Bitmap)ResourceManager.GetObject("Home");
        internal static System.Drawing.Bitmap Menu => (System.Drawing.Bitmap)ResourceManager.GetObject("Menu");
    }
}
