namespace MileLio.Commons.Properties {
    /// <summary>
    ///   Clase de recurso fuertemente tipado, para buscar cadenas traducidas, etc.
    /// </summary>
    // StronglyTypedResourceBuilder generó automáticamente esta clase
    // a través de una herramienta como ResGen o Visual Studio.
    // Para agregar o quitar un miembro, edite el archivo .ResX y, a continuación, vuelva a ejecutar ResGen
    // con la opción /str o recrear el proyecto de VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class FuncionesSeguridadCodes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="La propiedad de acceso se usa desde varios ensamblados.")]
        internal FuncionesSeguridadCodes() {
        }
        
        /// <summary>
        ///   Devuelve la instancia de ResourceManager almacenada en caché utilizada por esta clase.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MileLio.Commons.Properties.FuncionesSeguridadCodes", typeof(FuncionesSeguridadCodes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Reemplaza la propiedad CurrentUICulture del subproceso actual para todas las
        ///   búsquedas de recursos mediante esta clase de recurso fuertemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ACEPTAR_DEVOLUCION_SIN_BOLETA {
            get {
                return ResourceManager.GetString("ACEPTAR_DEVOLUCION_SIN_BOLETA", resourceCulture);
            }
        }

        public static string ACEPTAR_VALE_VENCIDO {
            get {
                return ResourceManager.GetString("ACEPTAR_VALE_VENCIDO", resourceCulture);
            }
        }

        public static string ADM_CASO_USO_VIEW {
            get {
                return ResourceManager.GetString("ADM_CASO_USO_VIEW", resourceCulture);
            }
        }

        public static string ALTA_CLIENTE_MAYORISTA {
            get {
                return ResourceManager.GetString("ALTA_CLIENTE_MAYORISTA", resourceCulture);
            }
        }

        public static string ANULACION_FORMULARIOS {
            get {
                return ResourceManager.GetString("ANULACION_FORMULARIOS", resourceCulture);
            }
        }

        public static string ANULAR_DOCUMENTO {
            get {
                return ResourceManager.GetString("ANULAR_DOCUMENTO", resourceCulture);
            }
        }

        public static string APLICAR_RECARGO_CON_DESCUENTO_NEGATIVO {
            get {
                return ResourceManager.GetString("APLICAR_RECARGO_CON_DESCUENTO_NEGATIVO", resourceCulture);
            }
        }

        public static string ARQUEO_CIEGO {
            get {
                return ResourceManager.GetString("ARQUEO_CIEGO", resourceCulture);
            }
        }

        public static string ARQUEO_VISTO {
            get {
                return ResourceManager.GetString("ARQUEO_VISTO", resourceCulture);
            }
        }

        public static string AUDIT_AUTORIZACIONES {
            get {
                return ResourceManager.GetString("AUDIT_AUTORIZACIONES", resourceCulture);
            }
        }

        public static string AUDIT_CAJA {
            get {
                return ResourceManager.GetString("AUDIT_CAJA", resourceCulture);
            }
        }

        public static string AUDIT_REMITO {
            get {
                return ResourceManager.GetString("AUDIT_REMITO", resourceCulture);
            }
        }

        public static string AUDITORIA_FACTURAS {
            get {
                return ResourceManager.GetString("AUDITORIA_FACTURAS", resourceCulture);
            }
        }

        public static string BORRAR_DOCUMENTO_MANUAL_O_NO_IMPRESO {
            get {
                return ResourceManager.GetString("BORRAR_DOCUMENTO_MANUAL_O_NO_IMPRESO", resourceCulture);
            }
        }

        public static string BORRAR_ENTREGA_PARCIAL {
            get {
                return ResourceManager.GetString("BORRAR_ENTREGA_PARCIAL", resourceCulture);
            }
        }

        public static string BORRAR_REMITO_MANUAL {
            get {
                return ResourceManager.GetString("BORRAR_REMITO_MANUAL", resourceCulture);
            }
        }

        public static string BORRAR_REMITO_NO_MANUAL {
            get {
                return ResourceManager.GetString("BORRAR_REMITO_NO_MANUAL", resourceCulture);
            }
        }

        public static string CAMBIAR_FECHA {
            get {
                return ResourceManager.GetString("CAMBIAR_FECHA", resourceCulture);
            }
        }

        public static string CAMBIAR_LISTA_PRECIO_BASE {
            get {
                return ResourceManager.GetString("CAMBIAR_LISTA_PRECIO_BASE", resourceCulture);
            }
        }

        public static string CAMBIAR_MONTO_VALE {
            get {
                return ResourceManager.GetString("CAMBIAR_MONTO_VALE", resourceCulture);
            }
        }

        public static string CAMBIAR_NOMBRE_USUARIO {
            get {
                return ResourceManager.GetString("CAMBIAR_NOMBRE_USUARIO", resourceCulture);
            }
        }

        public static string CAMBIAR_PRECIOS_FACTURA {
            get {
                return ResourceManager.GetString("CAMBIAR_PRECIOS_FACTURA", resourceCulture);
            }
        }

        public static string CAMBIO_LIBRETA {
            get {
                return ResourceManager.GetString("CAMBIO_LIBRETA", resourceCulture);
            }
        }

        public static string CAMBIO_PUESTO_CTRL_HORARIO {
            get {
                return ResourceManager.GetString("CAMBIO_PUESTO_CTRL_HORARIO", resourceCulture);
            }
        }

        public static string COMPENSACION_DISTINTO_PRECIO {
            get {
                return ResourceManager.GetString("COMPENSACION_DISTINTO_PRECIO", resourceCulture);
            }
        }

        public static string COMPENSACION_IGUAL_CANT_PRECIO {
            get {
                return ResourceManager.GetString("COMPENSACION_IGUAL_CANT_PRECIO", resourceCulture);
            }
        }

        public static string COMPENSAR_MEDIOS_PAGO {
            get {
                return ResourceManager.GetString("COMPENSAR_MEDIOS_PAGO", resourceCulture);
            }
        }

        public static string CONFIGURACION {
            get {
                return ResourceManager.GetString("CONFIGURACION", resourceCulture);
            }
        }

        public static string CONSULTA_ARQUEOS {
            get {
                return ResourceManager.GetString("CONSULTA_ARQUEOS", resourceCulture);
            }
        }

        public static string CONSULTA_AUTORIZACIONES {
            get {
                return ResourceManager.GetString("CONSULTA_AUTORIZACIONES", resourceCulture);
            }
        }

        public static string CONSULTAR_FACTURAS_VENTA {
            get {
                return ResourceManager.GetString("CONSULTAR_FACTURAS_VENTA", resourceCulture);
            }
        }

        public static string CONVERTIR_CLIENTE_A_EMPLEADO {
            get {
                return ResourceManager.GetString("CONVERTIR_CLIENTE_A_EMPLEADO", resourceCulture);
            }
        }

        public static string CREAR_CASO_USO_VIEW {
            get {
                return ResourceManager.GetString("CREAR_CASO_USO_VIEW", resourceCulture);
            }
        }

        public static string DTO_LIBRE_CON_AUTOMATICOS {
            get {
                return ResourceManager.GetString("DTO_LIBRE_CON_AUTOMATICOS", resourceCulture);
            }
        }

        public static string EDICION_PRECIOS_COMPRA_PROVEEDOR {
            get {
                return ResourceManager.GetString("EDICION_PRECIOS_COMPRA_PROVEEDOR", resourceCulture);
            }
        }

        public static string EDIT_PRODUCTO {
            get {
                return ResourceManager.GetString("EDIT_PRODUCTO", resourceCulture);
            }
        }

        public static string ELIMINACION_FORZADA_REMITO {
            get {
                return ResourceManager.GetString("ELIMINACION_FORZADA_REMITO", resourceCulture);
            }
        }

        public static string ELIMINAR_FACTURA_CAJA_CERRADA {
            get {
                return ResourceManager.GetString("ELIMINAR_FACTURA_CAJA_CERRADA", resourceCulture);
            }
        }

        public static string ELIMINAR_FIRMA_CFE_ERROR {
            get {
                return ResourceManager.GetString("ELIMINAR_FIRMA_CFE_ERROR", resourceCulture);
            }
        }

        public static string ELIMINAR_RECIBO_CAJA_CERRADA {
            get {
                return ResourceManager.GetString("ELIMINAR_RECIBO_CAJA_CERRADA", resourceCulture);
            }
        }

        public static string EXPORNAR_MOV_DIF_CAJA {
            get {
                return ResourceManager.GetString("EXPORNAR_MOV_DIF_CAJA", resourceCulture);
            }
        }

        public static string FACTURACION_MINORISTA {
            get {
                return ResourceManager.GetString("FACTURACION_MINORISTA", resourceCulture);
            }
        }

        public static string FACTURACION_MINORISTA_MANUAL {
            get {
                return ResourceManager.GetString("FACTURACION_MINORISTA_MANUAL", resourceCulture);
            }
        }

        public static string FACTURACION_REMITOS {
            get {
                return ResourceManager.GetString("FACTURACION_REMITOS", resourceCulture);
            }
        }

        public static string FACTURAR_CON_STOCK_INSUFICIENTE {
            get {
                return ResourceManager.GetString("FACTURAR_CON_STOCK_INSUFICIENTE", resourceCulture);
            }
        }

        public static string FACTURAR_ESTADO_AVISOS_DEUDOR {
            get {
                return ResourceManager.GetString("FACTURAR_ESTADO_AVISOS_DEUDOR", resourceCulture);
            }
        }

        public static string GEN_CONTRA_DOC_CAJA_CERRADA {
            get {
                return ResourceManager.GetString("GEN_CONTRA_DOC_CAJA_CERRADA", resourceCulture);
            }
        }

        public static string GENERACION_MASIVA_VALES {
            get {
                return ResourceManager.GetString("GENERACION_MASIVA_VALES", resourceCulture);
            }
        }

        public static string IMPRIMIR_ETIQUETA_CON_DTO {
            get {
                return ResourceManager.GetString("IMPRIMIR_ETIQUETA_CON_DTO", resourceCulture);
            }
        }

        public static string ING_SIST_FECHA_DISTINTA_SERVIDOR {
            get {
                return ResourceManager.GetString("ING_SIST_FECHA_DISTINTA_SERVIDOR", resourceCulture);
            }
        }

        public static string INGRESO_FACTURAS_PROVEEDOR {
            get {
                return ResourceManager.GetString("INGRESO_FACTURAS_PROVEEDOR", resourceCulture);
            }
        }

        public static string INGRESO_RECIBOS_PROVEEDOR {
            get {
                return ResourceManager.GetString("INGRESO_RECIBOS_PROVEEDOR", resourceCulture);
            }
        }

        public static string INVENTARIO {
            get {
                return ResourceManager.GetString("INVENTARIO", resourceCulture);
            }
        }

        public static string LOGIN_MANAGER {
            get {
                return ResourceManager.GetString("LOGIN_MANAGER", resourceCulture);
            }
        }

        public static string LOGIN_SALES {
            get {
                return ResourceManager.GetString("LOGIN_SALES", resourceCulture);
            }
        }

        public static string MANEJO_CAJA {
            get {
                return ResourceManager.GetString("MANEJO_CAJA", resourceCulture);
            }
        }

        public static string MARCAR_FACTURA_NO_IMPRESA {
            get {
                return ResourceManager.GetString("MARCAR_FACTURA_NO_IMPRESA", resourceCulture);
            }
        }

        public static string MNG_CONFIG_EMPRESA {
            get {
                return ResourceManager.GetString("MNG_CONFIG_EMPRESA", resourceCulture);
            }
        }

        public static string MNG_CONFIG_GRAL {
            get {
                return ResourceManager.GetString("MNG_CONFIG_GRAL", resourceCulture);
            }
        }

        public static string MNG_CONFIG_IMP_EXP {
            get {
                return ResourceManager.GetString("MNG_CONFIG_IMP_EXP", resourceCulture);
            }
        }

        public static string MNG_CONFIG_PAGOS {
            get {
                return ResourceManager.GetString("MNG_CONFIG_PAGOS", resourceCulture);
            }
        }

        public static string MNG_CONFIG_PARAMETROS {
            get {
                return ResourceManager.GetString("MNG_CONFIG_PARAMETROS", resourceCulture);
            }
        }

        public static string MNG_CONFIG_PRODUCTO {
            get {
                return ResourceManager.GetString("MNG_CONFIG_PRODUCTO", resourceCulture);
            }
        }

        public static string MNG_CONFIG_SEGURIDAD {
            get {
                return ResourceManager.GetString("MNG_CONFIG_SEGURIDAD", resourceCulture);
            }
        }

        public static string MNG_MTO_CLIENTES {
            get {
                return ResourceManager.GetString("MNG_MTO_CLIENTES", resourceCulture);
            }
        }

        public static string MNG_MTO_COMISIONES {
            get {
                return ResourceManager.GetString("MNG_MTO_COMISIONES", resourceCulture);
            }
        }

        public static string MNG_MTO_CONSULTAS_SQL {
            get {
                return ResourceManager.GetString("MNG_MTO_CONSULTAS_SQL", resourceCulture);
            }
        }

        public static string MNG_MTO_EMPLEADOS {
            get {
                return ResourceManager.GetString("MNG_MTO_EMPLEADOS", resourceCulture);
            }
        }

        public static string MNG_MTO_PRODUCTOS {
            get {
                return ResourceManager.GetString("MNG_MTO_PRODUCTOS", resourceCulture);
            }
        }

        public static string MNG_MTO_PROMOCIONES {
            get {
                return ResourceManager.GetString("MNG_MTO_PROMOCIONES", resourceCulture);
            }
        }

        public static string MNG_MTO_PROVEEDORES {
            get {
                return ResourceManager.GetString("MNG_MTO_PROVEEDORES", resourceCulture);
            }
        }

        public static string MNG_MTO_SUC_CONFIG {
            get {
                return ResourceManager.GetString("MNG_MTO_SUC_CONFIG", resourceCulture);
            }
        }

        public static string MNG_MTO_SUC_IMG_POS {
            get {
                return ResourceManager.GetString("MNG_MTO_SUC_IMG_POS", resourceCulture);
            }
        }

        public static string MNG_MTO_SUC_MSG_FACT {
            get {
                return ResourceManager.GetString("MNG_MTO_SUC_MSG_FACT", resourceCulture);
            }
        }

        public static string MNG_MTO_SUC_OBJ {
            get {
                return ResourceManager.GetString("MNG_MTO_SUC_OBJ", resourceCulture);
            }
        }

        public static string MNG_MTO_VARIABLES_NEGOCIO {
            get {
                return ResourceManager.GetString("MNG_MTO_VARIABLES_NEGOCIO", resourceCulture);
            }
        }

        public static string MNG_STOCK_APERTURA_PACK {
            get {
                return ResourceManager.GetString("MNG_STOCK_APERTURA_PACK", resourceCulture);
            }
        }

        public static string MNG_STOCK_CONSULTAS {
            get {
                return ResourceManager.GetString("MNG_STOCK_CONSULTAS", resourceCulture);
            }
        }

        public static string MNG_STOCK_INVENTARIO {
            get {
                return ResourceManager.GetString("MNG_STOCK_INVENTARIO", resourceCulture);
            }
        }

        public static string MNG_STOCK_MOV_HOLD {
            get {
                return ResourceManager.GetString("MNG_STOCK_MOV_HOLD", resourceCulture);
            }
        }

        public static string MNG_STOCK_MOV_MANUAL {
            get {
                return ResourceManager.GetString("MNG_STOCK_MOV_MANUAL", resourceCulture);
            }
        }

        public static string MNG_STOCK_ROTACION {
            get {
                return ResourceManager.GetString("MNG_STOCK_ROTACION", resourceCulture);
            }
        }

        public static string MODIFICAR_CATEGORIA_CLIENTES {
            get {
                return ResourceManager.GetString("MODIFICAR_CATEGORIA_CLIENTES", resourceCulture);
            }
        }

        public static string MODIFICAR_CLASIFICACION_CLIENTE_RETAIL {
            get {
                return ResourceManager.GetString("MODIFICAR_CLASIFICACION_CLIENTE_RETAIL", resourceCulture);
            }
        }

        public static string MODIFICAR_COBRANZA {
            get {
                return ResourceManager.GetString("MODIFICAR_COBRANZA", resourceCulture);
            }
        }

        public static string MODIFICAR_COTIZACION_FACTURACION {
            get {
                return ResourceManager.GetString("MODIFICAR_COTIZACION_FACTURACION", resourceCulture);
            }
        }

        public static string MODIFICAR_CREDITO_CLIENTES {
            get {
                return ResourceManager.GetString("MODIFICAR_CREDITO_CLIENTES", resourceCulture);
            }
        }

        public static string MODIFICAR_DESTINO_REMITO {
            get {
                return ResourceManager.GetString("MODIFICAR_DESTINO_REMITO", resourceCulture);
            }
        }

        public static string MODIFICAR_FACTURA_EN_MODO_SUPERMERCADO {
            get {
                return ResourceManager.GetString("MODIFICAR_FACTURA_EN_MODO_SUPERMERCADO", resourceCulture);
            }
        }

        public static string MODIFICAR_PUNTOS_FIDELIZACION_CLIENTE {
            get {
                return ResourceManager.GetString("MODIFICAR_PUNTOS_FIDELIZACION_CLIENTE", resourceCulture);
            }
        }

        public static string MODIFICAR_RECEPCION_MERCADERIA {
            get {
                return ResourceManager.GetString("MODIFICAR_RECEPCION_MERCADERIA", resourceCulture);
            }
        }

        public static string MODIFICAR_VENDEDOR_FACT_FINALIZADAS {
            get {
                return ResourceManager.GetString("MODIFICAR_VENDEDOR_FACT_FINALIZADAS", resourceCulture);
            }
        }

        public static string OMS_CANCELAR_ORDEN_WEB {
            get {
                return ResourceManager.GetString("OMS_CANCELAR_ORDEN_WEB", resourceCulture);
            }
        }

        public static string OMS_EDITAR_ORDEN_WEB {
            get {
                return ResourceManager.GetString("OMS_EDITAR_ORDEN_WEB", resourceCulture);
            }
        }

        public static string OMS_HABILITADO {
            get {
                return ResourceManager.GetString("OMS_HABILITADO", resourceCulture);
            }
        }

        public static string OMS_VER_TODAS_LAS_ORDENES {
            get {
                return ResourceManager.GetString("OMS_VER_TODAS_LAS_ORDENES", resourceCulture);
            }
        }

        public static string ORDENES {
            get {
                return ResourceManager.GetString("ORDENES", resourceCulture);
            }
        }

        public static string PAGAR_VALE_POR_CI {
            get {
                return ResourceManager.GetString("PAGAR_VALE_POR_CI", resourceCulture);
            }
        }

        public static string PEDIDOS {
            get {
                return ResourceManager.GetString("PEDIDOS", resourceCulture);
            }
        }

        public static string PERMITIR_FACTURAR_CLIENTE_CON_MORA {
            get {
                return ResourceManager.GetString("PERMITIR_FACTURAR_CLIENTE_CON_MORA", resourceCulture);
            }
        }

        public static string PERMITIR_FACTURAR_CLIENTE_SIN_CREDITO {
            get {
                return ResourceManager.GetString("PERMITIR_FACTURAR_CLIENTE_SIN_CREDITO", resourceCulture);
            }
        }

        public static string PRESTAMO_MERCADERIA {
            get {
                return ResourceManager.GetString("PRESTAMO_MERCADERIA", resourceCulture);
            }
        }

        public static string PUEDE_VER_VENTAS {
            get {
                return ResourceManager.GetString("PUEDE_VER_VENTAS", resourceCulture);
            }
        }

        public static string RECEPCIONAR_REMITO_DESDE_MANAGER {
            get {
                return ResourceManager.GetString("RECEPCIONAR_REMITO_DESDE_MANAGER", resourceCulture);
            }
        }

        public static string REGISTRO_PAGOS {
            get {
                return ResourceManager.GetString("REGISTRO_PAGOS", resourceCulture);
            }
        }

        public static string REIMPRESION_CHEQUES {
            get {
                return ResourceManager.GetString("REIMPRESION_CHEQUES", resourceCulture);
            }
        }

        public static string REIMPRESION_DOCUMENTOS {
            get {
                return ResourceManager.GetString("REIMPRESION_DOCUMENTOS", resourceCulture);
            }
        }

        public static string REIMPRIMIR_CFE {
            get {
                return ResourceManager.GetString("REIMPRIMIR_CFE", resourceCulture);
            }
        }

        public static string REMITO_RECEP_COMPLETO {
            get {
                return ResourceManager.GetString("REMITO_RECEP_COMPLETO", resourceCulture);
            }
        }

        public static string REMITOS {
            get {
                return ResourceManager.GetString("REMITOS", resourceCulture);
            }
        }

        public static string SERVIR_PEDIDOS_PRODUCTO {
            get {
                return ResourceManager.GetString("SERVIR_PEDIDOS_PRODUCTO", resourceCulture);
            }
        }

        public static string SLS_STOCK_APERTURA_PACK {
            get {
                return ResourceManager.GetString("SLS_STOCK_APERTURA_PACK", resourceCulture);
            }
        }

        public static string SLS_STOCK_PASAJE_CALIDAD {
            get {
                return ResourceManager.GetString("SLS_STOCK_PASAJE_CALIDAD", resourceCulture);
            }
        }

        public static string TRANSFERENCIA_ENTRE_DEPOSITOS {
            get {
                return ResourceManager.GetString("TRANSFERENCIA_ENTRE_DEPOSITOS", resourceCulture);
            }
        }

        public static string VENTA_VALES {
            get {
                return ResourceManager.GetString("VENTA_VALES", resourceCulture);
            }
        }

        public static string VENTA_VALES_MANUAL {
            get {
                return ResourceManager.GetString("VENTA_VALES_MANUAL", resourceCulture);
            }
        }

        public static string VER_COSTOS {
            get {
                return ResourceManager.GetString("VER_COSTOS", resourceCulture);
            }
        }

        public static string VER_ESTADO_CUENTA_PROVEEDOR {
            get {
                return ResourceManager.GetString("VER_ESTADO_CUENTA_PROVEEDOR", resourceCulture);
            }
        }

        public static string VER_EXCEPCIONES_EMPL {
            get {
                return ResourceManager.GetString("VER_EXCEPCIONES_EMPL", resourceCulture);
            }
        }

        public static string VER_FACTURAS_PROVEEDOR {
            get {
                return ResourceManager.GetString("VER_FACTURAS_PROVEEDOR", resourceCulture);
            }
        }

        public static string VER_SALDO_CLIENTES {
            get {
                return ResourceManager.GetString("VER_SALDO_CLIENTES", resourceCulture);
            }
        }

        public static string VTA_MAYORISTA {
            get {
                return ResourceManager.GetString("VTA_MAYORISTA", resourceCulture);
            }
        }

        public static string VTA_RETAIL {
            get {
                return ResourceManager.GetString("VTA_RETAIL", resourceCulture);
            }
        }
    }
}
