namespace PelriRa.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new System.Resources.ResourceManager("PelriRa.Properties.Resources", typeof(Resources).Assembly));

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static Bitmap About => (Bitmap)ResourceManager.GetObject("About", resourceCulture);

        internal static Bitmap CancelRed => (Bitmap)ResourceManager.GetObject("CancelRed", resourceCulture);

        internal static Bitmap CancelWhite => (Bitmap)ResourceManager.GetObject("CancelWhite", resourceCulture);

        internal static Bitmap CheckedWhite => (Bitmap)ResourceManager.GetObject("CheckedWhite", resourceCulture);

        internal static Bitmap Close => (Bitmap)ResourceManager.GetObject("Close", resourceCulture);

        internal static Bitmap Compress => (Bitmap)ResourceManager.GetObject("Compress", resourceCulture);

        internal static Bitmap Home => (Bitmap)ResourceManager.GetObject("Home", resourceCulture);

        internal static Icon Icon => (Icon)ResourceManager.GetObject("Icon", resourceCulture);

        internal static Bitmap Icone => (Bitmap)ResourceManager.GetObject("Icone", resourceCulture);

        internal static Bitmap Loading => (Bitmap)ResourceManager.GetObject("Loading", resourceCulture);

        internal static Bitmap Menu => (Bitmap)ResourceManager.GetObject("Menu", resourceCulture);

        internal static UnmanagedMemoryStream Notification => ResourceManager.GetStream("Notification", resourceCulture);

        internal static Bitmap Pause => (Bitmap)ResourceManager.GetObject("Pause", resourceCulture);

        internal static Bitmap Play => (Bitmap)ResourceManager.GetObject("Play", resourceCulture);

        internal static Bitmap Resume => (Bitmap)ResourceManager.GetObject("Resume", resourceCulture);

        internal static Bitmap Save => (Bitmap)ResourceManager.GetObject("Save", resourceCulture);

        internal static Bitmap Settings => (Bitmap)ResourceManager.GetObject("Settings", resourceCulture);

        internal static Bitmap Shutdown => (Bitmap)ResourceManager.GetObject("Shutdown", resourceCulture);

        internal static Bitmap Store => (Bitmap)ResourceManager.GetObject("Store", resourceCulture);

        internal static Bitmap Support => (Bitmap)ResourceManager.GetObject("Support", resourceCulture);

        internal static Bitmap Support_44 => (Bitmap)ResourceManager.GetObject("Support_44", resourceCulture);
    }
}
