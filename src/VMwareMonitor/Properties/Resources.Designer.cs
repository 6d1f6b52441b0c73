namespace VirtualMonitor.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("VirtualMonitor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap dummy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dummy")));
            }
        }
        
        internal static global::System.Drawing.Bitmap server {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("server")));
            }
        }
        
        internal static global::System.Drawing.Bitmap server_green {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("server_green")));
            }
        }
        
        internal static global::System.Drawing.Bitmap server_red {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("server_red")));
            }
        }
        
        internal static global::System.Drawing.Bitmap client {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("client")));
            }
        }
        
        internal static global::System.Drawing.Bitmap client_green {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("client_green")));
            }
        }
        
        internal static global::System.Drawing.Bitmap client_red {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("client_red")));
            }
        }
        
        internal static global::System.Drawing.Bitmap result_green {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("result_green")));
            }
        }
        
        internal static global::System.Drawing.Bitmap result_red {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("result_red")));
            }
        }
        
        internal static global::System.Drawing.Bitmap result_orange {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("result_orange")));
            }
        }
        
        internal static global::System.Drawing.Bitmap result_blue {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("result_blue")));
            }
        }
    }
}
