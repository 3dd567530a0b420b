namespace MileLio.CreditValidation.TransactT4WS {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Mensajes {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Mensajes() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MileLio.CreditValidation.TransactT4WS.Properties.Mensajes", typeof(Mensajes).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ProgressMessage_CierreLote {
            get {
                return ResourceManager.GetString("ProgressMessage_CierreLote", resourceCulture);
            }
        }

        public static string ProgressMessage_IntruccionesPOS {
            get {
                return ResourceManager.GetString("ProgressMessage_IntruccionesPOS", resourceCulture);
            }
        }

        public static string ProgressMessage_PasarTarjeta {
            get {
                return ResourceManager.GetString("ProgressMessage_PasarTarjeta", resourceCulture);
            }
        }
    }
}
