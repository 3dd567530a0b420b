-- MileLio reference rows: what the code looks up by fixed code or id (security functions, parameter definitions,
-- internal document / stock / cash movement types, the USD currency, database settings). Shop data (companies,
-- branches, users, products, parameter values) is not here. Ids are explicit only where the code names them.

-- System user and administrator role: the internal cash movement types need an authorising user and role
-- (Tipo_Movimiento_Caja.ID_Usuario_Autoriza / ID_Rol_Autoriza). SISTEMA has no employee, so it cannot log in.
insert into dbo."Usuario" ("ID_Usuario", "Nombre_Usuario", "Password", "Tope_Descuento_Linea_Factura", "Tope_Descuento_Total_Factura",
  "Usr_Creacion", "Fecha_Creacion", "Borrado") overriding system value
values (1, 'SISTEMA', null, 0, 0, 1, localtimestamp, false);
insert into dbo."Rol" ("ID_Rol", "Nombre", "Descripcion", "Usr_Creacion", "Fecha_Creacion") overriding system value
values (1, 'Administrador', 'Todas las funciones', 1, localtimestamp);

-- Security function groups (ServerFacade.GetAllFuncionAgrupadorRoot lists the roots).
insert into dbo."Funcion_Agrupador" ("ID_Funcion_Agrupador", "Nombre", "ID_Func_Agrup_Padre") overriding system value
values (1, 'Acceso', null), (2, 'Ventas', null), (3, 'Caja', null), (4, 'Stock', null), (5, 'Manager', null), (6, 'Órdenes web', null);

-- Security functions: one per FuncionesSeguridadCodes code (UsuarioTienePermiso looks them up by Nombre).
insert into dbo."Funcion" ("Nombre", "Descripcion", "Tipo_Funcion", "ID_Funcion_Agrupador", "Usr_Creacion", "Fecha_Creacion")
select f.nombre, replace(f.nombre, '_', ' '), 0,
  case when f.nombre like 'LOGIN\_%' then 1
       when f.nombre like 'MNG\_%' then 5
       when f.nombre like 'OMS\_%' then 6
       when f.nombre like 'ARQUEO\_%' or f.nombre in ('MANEJO_CAJA', 'CONSULTA_ARQUEOS', 'AUDIT_CAJA', 'EXPORNAR_MOV_DIF_CAJA',
            'COMPENSAR_MEDIOS_PAGO', 'REGISTRO_PAGOS', 'ELIMINAR_FACTURA_CAJA_CERRADA', 'ELIMINAR_RECIBO_CAJA_CERRADA',
            'GEN_CONTRA_DOC_CAJA_CERRADA') then 3
       when f.nombre like 'SLS\_STOCK\_%' or f.nombre like '%REMITO%' or f.nombre like 'COMPENSACION\_%' or f.nombre in ('INVENTARIO',
            'TRANSFERENCIA_ENTRE_DEPOSITOS', 'PRESTAMO_MERCADERIA', 'REMITOS', 'PEDIDOS', 'ORDENES', 'SERVIR_PEDIDOS_PRODUCTO',
            'BORRAR_ENTREGA_PARCIAL', 'MODIFICAR_RECEPCION_MERCADERIA', 'FACTURAR_CON_STOCK_INSUFICIENTE') then 4
       else 2 end,
  1, localtimestamp
from (values
  ('ACEPTAR_DEVOLUCION_SIN_BOLETA'), ('ACEPTAR_VALE_VENCIDO'), ('ADM_CASO_USO_VIEW'), ('ALTA_CLIENTE_MAYORISTA'), ('ANULACION_FORMULARIOS'),
  ('ANULAR_DOCUMENTO'), ('APLICAR_RECARGO_CON_DESCUENTO_NEGATIVO'), ('ARQUEO_CIEGO'), ('ARQUEO_VISTO'), ('AUDITORIA_FACTURAS'),
  ('AUDIT_AUTORIZACIONES'), ('AUDIT_CAJA'), ('AUDIT_REMITO'), ('BORRAR_DOCUMENTO_MANUAL_O_NO_IMPRESO'), ('BORRAR_ENTREGA_PARCIAL'),
  ('BORRAR_REMITO_MANUAL'), ('BORRAR_REMITO_NO_MANUAL'), ('CAMBIAR_FECHA'), ('CAMBIAR_LISTA_PRECIO_BASE'), ('CAMBIAR_MONTO_VALE'),
  ('CAMBIAR_NOMBRE_USUARIO'), ('CAMBIAR_PRECIOS_FACTURA'), ('CAMBIO_LIBRETA'), ('CAMBIO_PUESTO_CTRL_HORARIO'), ('COMPENSACION_DISTINTO_PRECIO'),
  ('COMPENSACION_IGUAL_CANT_PRECIO'), ('COMPENSAR_MEDIOS_PAGO'), ('CONFIGURACION'), ('CONSULTAR_FACTURAS_VENTA'), ('CONSULTA_ARQUEOS'),
  ('CONSULTA_AUTORIZACIONES'), ('CONVERTIR_CLIENTE_A_EMPLEADO'), ('CREAR_CASO_USO_VIEW'), ('DTO_LIBRE_CON_AUTOMATICOS'), ('EDICION_PRECIOS_COMPRA_PROVEEDOR'),
  ('EDIT_PRODUCTO'), ('ELIMINACION_FORZADA_REMITO'), ('ELIMINAR_FACTURA_CAJA_CERRADA'), ('ELIMINAR_FIRMA_CFE_ERROR'), ('ELIMINAR_RECIBO_CAJA_CERRADA'),
  ('EXPORNAR_MOV_DIF_CAJA'), ('FACTURACION_MINORISTA'), ('FACTURACION_MINORISTA_MANUAL'), ('FACTURACION_REMITOS'), ('FACTURAR_CON_STOCK_INSUFICIENTE'),
  ('FACTURAR_ESTADO_AVISOS_DEUDOR'), ('GENERACION_MASIVA_VALES'), ('GEN_CONTRA_DOC_CAJA_CERRADA'), ('IMPRIMIR_ETIQUETA_CON_DTO'), ('INGRESO_FACTURAS_PROVEEDOR'),
  ('INGRESO_RECIBOS_PROVEEDOR'), ('ING_SIST_FECHA_DISTINTA_SERVIDOR'), ('INVENTARIO'), ('LOGIN_MANAGER'), ('LOGIN_SALES'),
  ('MANEJO_CAJA'), ('MARCAR_FACTURA_NO_IMPRESA'), ('MNG_CONFIG_EMPRESA'), ('MNG_CONFIG_GRAL'), ('MNG_CONFIG_IMP_EXP'),
  ('MNG_CONFIG_PAGOS'), ('MNG_CONFIG_PARAMETROS'), ('MNG_CONFIG_PRODUCTO'), ('MNG_CONFIG_SEGURIDAD'), ('MNG_MTO_CLIENTES'),
  ('MNG_MTO_COMISIONES'), ('MNG_MTO_CONSULTAS_SQL'), ('MNG_MTO_EMPLEADOS'), ('MNG_MTO_PRODUCTOS'), ('MNG_MTO_PROMOCIONES'),
  ('MNG_MTO_PROVEEDORES'), ('MNG_MTO_SUC_CONFIG'), ('MNG_MTO_SUC_IMG_POS'), ('MNG_MTO_SUC_MSG_FACT'), ('MNG_MTO_SUC_OBJ'),
  ('MNG_MTO_VARIABLES_NEGOCIO'), ('MNG_STOCK_APERTURA_PACK'), ('MNG_STOCK_CONSULTAS'), ('MNG_STOCK_INVENTARIO'), ('MNG_STOCK_MOV_HOLD'),
  ('MNG_STOCK_MOV_MANUAL'), ('MNG_STOCK_ROTACION'), ('MODIFICAR_CATEGORIA_CLIENTES'), ('MODIFICAR_CLASIFICACION_CLIENTE_RETAIL'), ('MODIFICAR_COBRANZA'),
  ('MODIFICAR_COTIZACION_FACTURACION'), ('MODIFICAR_CREDITO_CLIENTES'), ('MODIFICAR_DESTINO_REMITO'), ('MODIFICAR_FACTURA_EN_MODO_SUPERMERCADO'), ('MODIFICAR_PUNTOS_FIDELIZACION_CLIENTE'),
  ('MODIFICAR_RECEPCION_MERCADERIA'), ('MODIFICAR_VENDEDOR_FACT_FINALIZADAS'), ('OMS_CANCELAR_ORDEN_WEB'), ('OMS_EDITAR_ORDEN_WEB'), ('OMS_HABILITADO'),
  ('OMS_VER_TODAS_LAS_ORDENES'), ('ORDENES'), ('PAGAR_VALE_POR_CI'), ('PEDIDOS'), ('PERMITIR_FACTURAR_CLIENTE_CON_MORA'),
  ('PERMITIR_FACTURAR_CLIENTE_SIN_CREDITO'), ('PRESTAMO_MERCADERIA'), ('PUEDE_VER_VENTAS'), ('RECEPCIONAR_REMITO_DESDE_MANAGER'), ('REGISTRO_PAGOS'),
  ('REIMPRESION_CHEQUES'), ('REIMPRESION_DOCUMENTOS'), ('REIMPRIMIR_CFE'), ('REMITOS'), ('REMITO_RECEP_COMPLETO'),
  ('SERVIR_PEDIDOS_PRODUCTO'), ('SLS_STOCK_APERTURA_PACK'), ('SLS_STOCK_PASAJE_CALIDAD'), ('TRANSFERENCIA_ENTRE_DEPOSITOS'), ('VENTA_VALES'),
  ('VENTA_VALES_MANUAL'), ('VER_COSTOS'), ('VER_ESTADO_CUENTA_PROVEEDOR'), ('VER_EXCEPCIONES_EMPL'), ('VER_FACTURAS_PROVEEDOR'),
  ('VER_SALDO_CLIENTES'), ('VTA_MAYORISTA'), ('VTA_RETAIL')
) as f(nombre);

-- The administrator role holds every function.
insert into dbo."Rol_Funcion" ("ID_Rol", "ID_Funcion") select 1, "ID_Funcion" from dbo."Funcion";

-- Parameter definitions for the ParametrosCodes the code reads, typed as their callers read them
-- (Tipo_Parametro: 0 Texto, 1 Entero, 2 Decimal, 3 Fecha, 4 Booleano, 5 LOV, 6 Entidad). Values are set per
-- POS / branch / company / commercial group in Parametro_Inst (shop data).
insert into dbo."Parametro" ("Codigo", "Nombre", "Tipo_Parametro", "Categoria", "Usr_Creacion", "Fecha_Creacion")
select p.codigo, p.nombre, p.tipo, p.categoria, 1, localtimestamp
from (values
  ('TXT_LIN_FACTURA', 'Formato del texto de la línea de factura', 0, 'Facturación'),
  ('FACTURA_FOOTER', 'Pie de la factura', 0, 'Facturación'),
  ('ART_FACTURAR_POR_MORA', 'Código de barras del artículo que factura la mora', 0, 'Facturación'),
  ('TASA_MORA_MONEDA_LOCAL', 'Tasa de mora en moneda local', 2, 'Facturación'),
  ('TASA_MORA_MONEDA_EXTRANJERA', 'Tasa de mora en moneda extranjera', 2, 'Facturación'),
  ('REDONDEO_WHEN_ZERO', 'Redondeo cuando el total es cero', 2, 'Facturación'),
  ('CONTROL_FECHA_DOCUMENTO_MANUAL', 'Controlar la fecha de los documentos manuales', 4, 'Facturación'),
  ('GENERAR_NC_ITEMS_NEGATIVOS_CFE', 'Generar nota de crédito por los ítems negativos del CFE', 4, 'Facturación'),
  ('TICKET_CAMBIO_HEADER', 'Encabezado del ticket de cambio (líneas separadas por #)', 0, 'Facturación'),
  ('TICKET_CAMBIO_FOOTER', 'Pie del ticket de cambio (líneas separadas por #)', 0, 'Facturación'),
  ('EXEC_PROG_AFTER_FACTURA', 'Interfaz a ejecutar después de cada factura', 5, 'Interfaces'),
  ('EXEC_PROG_AFTER_FACTURA_PARAMS', 'Parámetros de la interfaz después de cada factura', 0, 'Interfaces'),
  ('EXEC_PROG_AFTER_CIERRE_CAJA', 'Interfaz a ejecutar después del cierre de caja', 5, 'Interfaces'),
  ('EXEC_PROG_AFTER_CIERRE_CAJA_PARAMS', 'Parámetros de la interfaz después del cierre de caja', 0, 'Interfaces'),
  ('DIR_DLLS_EXTENSION', 'Carpeta de las DLL de extensión', 0, 'Interfaces'),
  ('PRODUCT_DATA_EXPORT_SQL_QUERY', 'Consulta SQL de exportación de productos', 0, 'Interfaces'),
  ('COMPANY_SUPPORT_MAIL', 'Correo de soporte de la empresa', 0, 'General'),
  ('COMPARTIR_CLIENTES_EMPRESAS', 'Compartir clientes entre empresas', 4, 'General'),
  ('COMPARTIR_EMPLEADOS_EMPRESAS', 'Compartir empleados entre empresas', 4, 'General'),
  ('SKUFILTER_CALIDADES', 'Calidades habilitadas (filtro de SKU)', 0, 'Productos'),
  ('SKUFILTER_UNIDADES_GESTION', 'Unidades de gestión habilitadas (filtro de SKU)', 0, 'Productos'),
  ('DIAS_ACEPT_VALE_VENC', 'Días que se acepta un vale vencido', 1, 'Vales'),
  ('CUPON_CAMBIO_MAIL_VIGENCIA', 'Vigencia en días del cupón por correo', 1, 'Cupones'),
  ('CUPON_CAMBIO_MAIL_DTO', 'Porcentaje de descuento del cupón por correo', 2, 'Cupones'),
  ('CUPON_CAMBIO_MAIL_IMPORTE', 'Importe del cupón por correo', 2, 'Cupones'),
  ('CUPON_CAMBIO_MAIL_TEXTO_CUPON', 'Texto del cupón por correo', 0, 'Cupones'),
  ('CUPON_CAMBIO_MAIL_REPORTE', 'Reporte del cupón por correo', 6, 'Cupones'),
  ('DIAS_VENCIMIENTO_GENERAR_PUNTOS', 'Días de vencimiento al generar puntos', 1, 'Fidelización'),
  ('DIAS_VENCIMIENTO_USAR_PUNTOS', 'Días de vencimiento al usar puntos', 1, 'Fidelización'),
  ('DEV_PROMO_TARJETA_TIPO_DOC', 'Devolución promoción tarjeta: tipo de documento', 6, 'Promociones'),
  ('DEV_PROMO_TARJETA_MEDIO_PAGO', 'Devolución promoción tarjeta: medio de pago', 6, 'Promociones'),
  ('DEV_PROMO_TARJETA_VENDEDOR', 'Devolución promoción tarjeta: vendedor', 6, 'Promociones'),
  ('DEV_PROMO_TARJETA_CODBARRAS', 'Devolución promoción tarjeta: código de barras', 0, 'Promociones'),
  ('DEV_PROMO_TARJETA_IMPORTE_MAXIMO_FACTURA', 'Devolución promoción tarjeta: importe máximo por factura', 2, 'Promociones'),
  ('TRANSF_SALDO_CIERRE_CAJA', 'Saldo al cierre de caja', 5, 'Caja'),
  ('DIF_MAX_ARQUEO_INGNORA_NOTIFICACION', 'Diferencia de arqueo que no se notifica', 1, 'Caja'),
  ('VALIDADOR_TX_CREDITO', 'Validador de transacciones con tarjeta', 5, 'Tarjetas'),
  ('RUTA_ARCH_CONECION_VAL_TC', 'Conexión del validador de tarjetas (valores separados por ;)', 0, 'Tarjetas'),
  ('SERVER_SWITCH_FINANCIERO', 'Servidor del switch financiero', 0, 'Tarjetas'),
  ('MERCADOPAGO_IDCAJA', 'Mercado Pago: caja', 0, 'Tarjetas'),
  ('MERCADOPAGO_TOKEN', 'Mercado Pago: token', 0, 'Tarjetas'),
  ('SOYSANTANDER_URL', 'Soy Santander: URL', 0, 'Tarjetas'),
  ('SOYSANTANDER_URL_B2C', 'Soy Santander: URL B2C', 0, 'Tarjetas'),
  ('SOYSANTANDER_CLIENTID', 'Soy Santander: client id', 0, 'Tarjetas'),
  ('SOYSANTANDER_ASSERTION', 'Soy Santander: assertion', 0, 'Tarjetas'),
  ('SOYSANTANDER_CAJA', 'Soy Santander: caja', 0, 'Tarjetas'),
  ('FE_FIRMADOR_CFE', 'Firmador de CFE', 5, 'Facturación electrónica'),
  ('FE_CONNECTION_STRING', 'Conexión a la base de e-Factura', 0, 'Facturación electrónica'),
  ('FE_ID_EMPRESA', 'Empresa en la base de e-Factura', 1, 'Facturación electrónica'),
  ('FE_PRODUCTOS_CODIGO_GTIN', 'Enviar el código GTIN de los productos', 4, 'Facturación electrónica'),
  ('FE_MAIL_EMISOR', 'Correo del emisor de e-Factura', 0, 'Facturación electrónica'),
  ('FE_COD_SUCURSAL_DGI', 'Código de la sucursal en DGI', 1, 'Facturación electrónica'),
  ('FE_PATH_FIRMADOR', 'Programa firmador de CFE', 0, 'Facturación electrónica'),
  ('FE_PATH_INS_FIRMADOR', 'Carpeta del firmador de CFE', 0, 'Facturación electrónica'),
  ('FE_ENVIAR_DGI_LINEAS_RESUMIDAS', 'Enviar a DGI las líneas resumidas por producto', 4, 'Facturación electrónica'),
  ('USUARIO_SINCRONIZACION', 'Usuario del servidor central', 0, 'Sincronización'),
  ('PASSWORD_SINCRONIZACION', 'Contraseña del servidor central', 0, 'Sincronización'),
  ('WS_URL', 'URL del servicio web central', 0, 'Sincronización'),
  ('WS_USUARIO', 'Usuario del servicio web central', 0, 'Sincronización')
) as p(codigo, nombre, tipo, categoria);

-- List values of the LOV parameters (codes as ParametrosValues and the callers compare them; FE_FIRMADOR_CFE holds
-- the signer's type name, EXEC_PROG_AFTER_* the code of a shopping interface).
insert into dbo."Parametro_Valor" ("ID_Parametro", "Codigo", "Valor", "Usr_Creacion", "Fecha_Creacion")
select p."ID_Parametro", v.codigo, v.valor, 1, localtimestamp
from (values
  ('VALIDADOR_TX_CREDITO', 'NONE', 'Ninguno'),
  ('VALIDADOR_TX_CREDITO', 'TRANSACT_CREDIT_VALIDATOR', 'TransAct'),
  ('VALIDADOR_TX_CREDITO', 'TRANSACT_T4_API_CREDIT_VALIDATOR', 'TransAct T4 API'),
  ('VALIDADOR_TX_CREDITO', 'TRANSACT_T4_WS_CREDIT_VALIDATOR', 'TransAct T4 WS'),
  ('VALIDADOR_TX_CREDITO', 'GEOITD_CREDIT_VALIDATOR', 'GEOITD'),
  ('VALIDADOR_TX_CREDITO', 'GEOITD_SIN_LECTURA_CREDIT_VALIDATOR', 'GEOITD sin lectura de tarjeta'),
  ('VALIDADOR_TX_CREDITO', 'MOC_CREDIT_VALIDATOR', 'MOC'),
  ('VALIDADOR_TX_CREDITO', 'LAPOS_INGENICO_CREDIT_VALIDATOR', 'LAPOS Ingenico'),
  ('VALIDADOR_TX_CREDITO', 'LAPOS_VERIFONE_CREDIT_VALIDATOR', 'LAPOS Verifone'),
  ('VALIDADOR_TX_CREDITO', 'RESONANCE_CREDIT_VALIDATOR', 'Resonance'),
  ('VALIDADOR_TX_CREDITO', 'POSNET_CREDIT_VALIDATOR', 'PosNet'),
  ('VALIDADOR_TX_CREDITO', 'PRISMA_CREDIT_VALIDATOR', 'Prisma'),
  ('TRANSF_SALDO_CIERRE_CAJA', 'TRANSFIERE', 'Transfiere el saldo'),
  ('TRANSF_SALDO_CIERRE_CAJA', 'TODO_EFECTIVO', 'Remesa todo el efectivo'),
  ('TRANSF_SALDO_CIERRE_CAJA', 'SOLO_FONDO_FIJO', 'Deja solo el fondo fijo'),
  ('EXEC_PROG_AFTER_FACTURA', 'NONE', 'Ninguna'),
  ('EXEC_PROG_AFTER_CIERRE_CAJA', 'NONE', 'Ninguna'),
  ('FE_FIRMADOR_CFE', 'IxdeNix', 'IxdeNix (base Efactura)')
) as v(parametro, codigo, valor)
join dbo."Parametro" p on p."Codigo" = v.parametro;

-- Internal stock movement types, looked up by Codigo (StockCommonMgr, StockMgr). Signo: 0 positive, 1 negative;
-- the pack types book signed quantities (opening takes the pack out with -n, creating with the same sign).
insert into dbo."Tipo_Movimiento_Stock" ("Codigo", "Nombre", "Signo", "Interno_Sistema", "Requiere_Documento", "Usr_Creacion", "Fecha_Creacion", "Borrado")
select m.codigo, m.nombre, m.signo, true, false, 1, localtimestamp, false
from (values
  ('AJUSTE_INV_POS', 'Ajuste de inventario positivo', 0),
  ('AJUSTE_INV_NEG', 'Ajuste de inventario negativo', 1),
  ('AJUSTE_DIF_REMITO_POS', 'Ajuste por diferencia de remito positivo', 0),
  ('AJUSTE_DIF_REMITO_NEG', 'Ajuste por diferencia de remito negativo', 1),
  ('PACK_APERTURA', 'Apertura de pack', 0),
  ('PACK_CREAR', 'Creación de pack', 1),
  ('HOLD', 'Mercadería en hold', 1),
  ('RES_HOLD', 'Resolución de hold', 0),
  ('PASAJE_CALIDAD_POS', 'Pasaje de calidad positivo', 0),
  ('PASAJE_CALIDAD_NEG', 'Pasaje de calidad negativo', 1),
  ('COMPENSACION_STOCK_POSITIVO', 'Compensación de stock positiva', 0),
  ('COMPENSACION_STOCK_NEGATIVO', 'Compensación de stock negativa', 1),
  ('TRANSFERENCIA_STOCK_POSITIVO', 'Transferencia entre depósitos (entrada)', 0),
  ('TRANSFERENCIA_STOCK_NEGATIVO', 'Transferencia entre depósitos (salida)', 1),
  ('PRESTAMO_POSITIVO', 'Devolución de préstamo de mercadería', 0),
  ('PRESTAMO_NEGATIVO', 'Préstamo de mercadería', 1),
  ('RECP_ORDEN', 'Recepción de orden de compra', 0)
) as m(codigo, nombre, signo);

-- Internal cash movement types, looked up by Codigo (FacturacionMgr, SalesMgr.Fact, FacturacionCommonMgr.CalculoDeTotales).
-- The compensations, transfers and differences carry their sign in the amount (positive type); a remittance is
-- booked +amount on the sending till and -amount on the receiving one, so its type is negative.
insert into dbo."Tipo_Movimiento_Caja" ("Codigo", "Nombre", "Interno_Sistema", "Habilitado_Mov_Manual", "Requiere_Autorizacion",
  "Requiere_Descripcion", "Signo", "Es_Deposito", "ID_Usuario_Autoriza", "ID_Rol_Autoriza", "Usr_Creacion", "Fecha_Creacion", "Borrado")
select m.codigo, m.nombre, true, false, false, false, m.signo, false, 1, 1, 1, localtimestamp, false
from (values
  ('REMESA', 'Remesa', 1),
  ('DIF_CAJA', 'Diferencia de caja', 0),
  ('COMP_MONEDA', 'Compensación de moneda', 0),
  ('COMP_MEDIO_PAGO', 'Compensación de medio de pago', 0),
  ('TRANSFER_CAJA', 'Transferencia entre cajas', 0)
) as m(codigo, nombre, signo);

-- Internal document types, looked up by Codigo (Enums TipoDocumento_*_Code; Tipo: 3 pedido, 5 otros).
insert into dbo."Tipo_Documento" ("Tipo", "Codigo", "Nombre", "Prefijo", "Interno_Sistema", "Admite_Cancelacion", "Calcula_Impuestos", "Genera_Asiento",
  "Mueve_Stock", "Ventas", "Es_Contado", "Es_Devolucion", "Cant_Vias_Imprimir", "Cant_Lineas_Formulario", "PreImpreso_Correlativo",
  "Requiere_Factura", "Dias_Vencimiento", "Condicion_IVA", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Modo_Impresion", "Modo")
select d.tipo, d.codigo, d.nombre, d.prefijo, true, false, false, false, false, false, false, false, 1, 0, false, false, 0, 0, 1, localtimestamp,
  false, 1, 0
from (values
  (3, 'PEDIDO_INTERNO', 'Pedido interno', 'PI'),
  (3, 'PEDIDO_EXTERNO', 'Pedido externo', 'PE'),
  (3, 'PEDIDO_CLIENTE', 'Pedido de cliente', 'PC'),
  (3, 'PEDIDO_CONSIGNACION', 'Pedido de consignación', 'PCO'),
  (5, 'PRESTAMO_MERCADERIA', 'Préstamo de mercadería', 'PM'),
  (5, 'TICKET_CAMBIO', 'Ticket de cambio', 'TC'),
  (5, 'CIERRE_Z', 'Cierre Z', 'CZ')
) as d(tipo, codigo, nombre, prefijo);

-- US dollar: the interbank rate of the invoices reads currency id 3 (FacturacionMgr.CrearFactura), change in dollars looks up
-- Codigo 'USD'.
insert into dbo."Moneda" ("ID_Moneda", "Nombre", "Simbolo", "Codigo", "Tipo_Redondeo", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (3, 'Dólar estadounidense', 'U$S', 'USD', 0, 1, localtimestamp, false);

-- The placeholder size of products without sizes: ProductoMgr gives their SKU size -1 (TalleID.SinDefinir); the SKU
-- queries look it up.
insert into dbo."Talle" ("ID_Talle", "Codigo", "Valor_1", "Orden", "Usr_Creacion", "Fecha_Creacion", "Borrado") overriding system value
values (-1, '', 'Sin talle', 0, 1, localtimestamp, false);

-- Customer issue type the CRM call-back uses (ClienteCommonMgr.CRMLlamadosVolverALlamar looks up 'Llamar').
insert into dbo."Tipo_Asunto_Cliente" ("Nombre", "Usr_Creacion", "Fecha_Creacion", "Borrado") values ('Llamar', 1, localtimestamp, false);

-- Areas the notifications are addressed to, by code (NotificacionesCommonMgr.AREA_*_CODE); a customer issue saved
-- without an area goes to area 1 (AsuntoCliente.Validate).
insert into dbo."Area" ("ID_Area", "Codigo", "Nombre", "Usr_Creacion", "Fecha_Creacion", "Borrado") overriding system value
values (1, 'ADM', 'Administración', 1, localtimestamp, false), (2, 'AUDIT_CAJA', 'Auditoría de caja', 1, localtimestamp, false),
  (3, 'AUDIT_STOCK', 'Auditoría de stock', 1, localtimestamp, false), (4, 'AUDIT_FACTURACION', 'Auditoría de facturación', 1, localtimestamp, false),
  (5, 'PEDIDOS', 'Pedidos', 1, localtimestamp, false), (6, 'DEPOSITO', 'Depósito', 1, localtimestamp, false);

-- Database settings: a central database (not a branch: EsSucursalDB is false), not a replication snapshot, so the
-- branch's post-snapshot script does not apply.
insert into dbo."CONFIGURATION_DB" ("CLAVE", "VALOR") values ('ES_SUCURSAL', 'N'), ('POSTSNAPSHOT_EJECUTADO', 'S');

-- Identity sequences past the explicit ids.
select setval(pg_get_serial_sequence('dbo."Usuario"', 'ID_Usuario'), (select max("ID_Usuario") from dbo."Usuario"));
select setval(pg_get_serial_sequence('dbo."Rol"', 'ID_Rol'), (select max("ID_Rol") from dbo."Rol"));
select setval(pg_get_serial_sequence('dbo."Funcion_Agrupador"', 'ID_Funcion_Agrupador'), (select max("ID_Funcion_Agrupador") from dbo."Funcion_Agrupador"));
select setval(pg_get_serial_sequence('dbo."Moneda"', 'ID_Moneda'), (select max("ID_Moneda") from dbo."Moneda"));
select setval(pg_get_serial_sequence('dbo."Area"', 'ID_Area'), (select max("ID_Area") from dbo."Area"));
