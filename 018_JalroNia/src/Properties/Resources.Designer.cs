namespace EntradaNF.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EntradaNF.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap alterarnota {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("alterarnota")));
            }
        }
        
        internal static System.Drawing.Bitmap calendario {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("calendario")));
            }
        }
        
        internal static System.Drawing.Bitmap delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete")));
            }
        }
        
        internal static System.Drawing.Bitmap excluir {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("excluir")));
            }
        }
        
        internal static System.Drawing.Bitmap limpar {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("limpar")));
            }
        }
        
        internal static System.Drawing.Bitmap lupa {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lupa")));
            }
        }
        
        internal static System.Drawing.Bitmap novanota1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("novanota1")));
            }
        }
        
        internal static System.Drawing.Bitmap novo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("novo")));
            }
        }
        
        internal static System.Drawing.Bitmap produto {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("produto")));
            }
        }
        
        internal static System.Drawing.Bitmap salvar {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("salvar")));
            }
        }
    }
}
