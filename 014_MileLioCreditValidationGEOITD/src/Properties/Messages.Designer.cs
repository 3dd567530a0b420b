namespace MileLio.CreditValidation.GEOITD {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Messages {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Messages() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MileLio.CreditValidation.GEOITD.Properties.Messages", typeof(Messages).Assembly);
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

        public static string GEOITD_Error {
            get {
                return ResourceManager.GetString("GEOITD_Error", resourceCulture);
            }
        }

        public static string ProgressMessage_GenerandoTransaccion {
            get {
                return ResourceManager.GetString("ProgressMessage_GenerandoTransaccion", resourceCulture);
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

        public static string ProgressMessage_TarjetaOK {
            get {
                return ResourceManager.GetString("ProgressMessage_TarjetaOK", resourceCulture);
            }
        }

        public static string Transaction_CanceladaPorUsuario {
            get {
                return ResourceManager.GetString("Transaction_CanceladaPorUsuario", resourceCulture);
            }
        }

        public static string Transaction_CuentaInexistente {
            get {
                return ResourceManager.GetString("Transaction_CuentaInexistente", resourceCulture);
            }
        }

        public static string Transaction_ErrorAlCancelarTrans {
            get {
                return ResourceManager.GetString("Transaction_ErrorAlCancelarTrans", resourceCulture);
            }
        }

        public static string Transaction_ErrorAlProcesar {
            get {
                return ResourceManager.GetString("Transaction_ErrorAlProcesar", resourceCulture);
            }
        }

        public static string Transaction_ErrorDatosPinPad {
            get {
                return ResourceManager.GetString("Transaction_ErrorDatosPinPad", resourceCulture);
            }
        }

        public static string Transaction_EstadoInvalido {
            get {
                return ResourceManager.GetString("Transaction_EstadoInvalido", resourceCulture);
            }
        }

        public static string Transaction_SaldoInsuficiente {
            get {
                return ResourceManager.GetString("Transaction_SaldoInsuficiente", resourceCulture);
            }
        }

        public static string Transaction_TiempoDeEsperaAgotado {
            get {
                return ResourceManager.GetString("Transaction_TiempoDeEsperaAgotado", resourceCulture);
            }
        }
    }
}
