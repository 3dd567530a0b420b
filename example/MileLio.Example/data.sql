-- The sample shop of the example host and the tests, loaded after 001_MileLio/Database/*.sql. Ids are explicit and
-- stable (the example and the tests name them); 90_data.sql holds the reference rows (SISTEMA user 1, Administrador
-- role 1 with every function, USD currency 3, internal document / movement types).
-- Login: user 'demo', password 'demo', branch 1, POS 1 (new BranchFacade("demo", "demo", 1, 1)).
begin;
set constraints all deferred;

-- Commercial group, country, tax (IVA 22 %), zone and addresses.
insert into dbo."Grupo_Comercial" ("ID_Grupo_Comercial", "Nombre", "Descripcion", "Usr_Creacion", "Fecha_Creacion") overriding system value
values (1, 'Grupo Demo', 'Grupo comercial de ejemplo', 1, localtimestamp);
insert into dbo."Pais" ("ID_Pais", "Nombre", "Usr_Creacion", "Fecha_Creacion") overriding system value values (1, 'Uruguay', 1, localtimestamp);
insert into dbo."Impuesto" ("ID_Impuesto", "Codigo", "Nombre", "Tasa", "Tipo", "ID_Impuesto_Implementacion", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 'IVA', 'IVA Básico', 22, 'IVA', 1, 1, localtimestamp, false);
insert into dbo."Zona" ("ID_Zona", "Nombre", "Codigo", "Usr_Creacion", "Fecha_Creacion", "Borrado") overriding system value
values (1, 'Montevideo', 'MVD', 1, localtimestamp, false);
insert into dbo."Direccion" ("ID_Direccion", "Calle", "Numero", "Ciudad", "Localidad", "Pais", "Codigo_Postal", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values
  (1, 'Av. 18 de Julio', '1000', 'Montevideo', 'Centro', 'Uruguay', '11100', 1, localtimestamp, false),
  (2, 'Av. 18 de Julio', '1234', 'Montevideo', 'Centro', 'Uruguay', '11100', 1, localtimestamp, false);

-- Local currency (Uruguayan peso, id 1); the dollar is 90_data's id 3.
insert into dbo."Moneda" ("ID_Moneda", "Nombre", "Simbolo", "Codigo", "Tipo_Redondeo", "Usr_Creacion", "Fecha_Creacion", "Borrado") overriding system value
values (1, 'Peso uruguayo', '$', 'UYU', 0, 1, localtimestamp, false);

-- Company 1 and its accounting configuration.
insert into dbo."Empresa" ("ID_Empresa", "Codigo", "Nombre", "Razon_Social", "Nro_Reg_Impositivo", "Es_Franquicia", "Usa_Presupuesto_Liquidacion",
  "Tipo_Calculo_Cuota_Vendedores", "ID_Direccion", "ID_Grupo_Comercial", "ID_Moneda_Local", "ID_ImpuestoIVA", "Cod_Valid_TC", "ID_Pais",
  "Usr_Creacion", "Fecha_Creacion", "Borrado", "Tipo_Documento_Reg_Impositivo_Default")
overriding system value values (1, 'DEMO', 'MileLio Demo', 'MileLio Demo S.A.', '210000000012', false, false, 0, 1, 1, 1, 1, 'EMP1', 1, 1,
  localtimestamp, false, 0);
insert into dbo."Conf_Contable_Empresa" ("ID_EMPRESA", "Nombre_Auxiliar_Sucursales", "Usr_Creacion", "Fecha_Creacion") values (1, null, 1, localtimestamp);

-- Branch 1 with its sales warehouse 1 and that warehouse's default location 1 (aisle / rack / shelf 1).
insert into dbo."Sucursal" ("ID_Sucursal", "Codigo", "Nombre", "Descripcion_Abreviada", "Prefijo_Numeracion", "Outlet_Usa_Presupuesto", "Es_Shopping",
  "Tipo_Sucursal", "Usa_Cuotas_Internas", "ID_Direccion", "ID_Empresa", "ID_Zona", "ID_Deposito_Ventas", "Cod_Valid_TC", "Prioridad_Entrega",
  "Usr_Creacion", "Fecha_Creacion", "Borrado", "Telefono1", "Es_Consignacion")
overriding system value values (1, '001', 'Sucursal Centro', 'Centro', 'A', false, false, 0, false, 2, 1, 1, 1, 'SUC1', 1, 1, localtimestamp, false,
  '29000000', false);
insert into dbo."Deposito" ("ID_Deposito", "Codigo", "Nombre", "Es_Logico", "ID_Sucursal", "ID_Unicacion_Default", "Usr_Creacion", "Fecha_Creacion",
  "Borrado", "DEPOSITO_CON_INTERFAZ_STOCK", "Envio_Web")
overriding system value values (1, 'VTA', 'Depósito de ventas', false, 1, 1, 1, localtimestamp, false, false, false);
insert into dbo."Deposito_Pasillo" ("ID_Deposito_Pasillo", "Nombre", "Orden", "ID_Deposito", "Activo", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 'P1', 1, 1, true, 1, localtimestamp, false);
insert into dbo."Deposito_Estanteria" ("ID_Deposito_Estanteria", "Nombre", "Orden", "Lado", "ID_Deposito_Pasillo", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 'E1', 1, 0, 1, 1, localtimestamp, false);
insert into dbo."Deposito_Estante" ("ID_Deposito_Estante", "Nombre", "Orden", "ID_Deposito_Estanteria", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 'S1', 1, 1, 1, localtimestamp, false);
insert into dbo."Deposito_Ubicacion" ("ID_Deposito_Ubicacion", "ID_Deposito", "ID_Deposito_Pasillo", "ID_Deposito_Estanteria", "ID_Deposito_Estante",
  "Codigo_Barras", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 1, 1, 1, 1, 'UBI-1', 1, localtimestamp, false);

-- Sales stock movement types (sale out 100, return in 101) and the sales cash movement type 100.
insert into dbo."Tipo_Movimiento_Stock" ("ID_Tipo_Movimiento_Stock", "Codigo", "Nombre", "Signo", "Interno_Sistema", "Requiere_Documento",
  "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values
  (100, 'VENTA', 'Venta', 1, false, true, 1, localtimestamp, false),
  (101, 'DEVOLUCION_VENTA', 'Devolución de venta', 0, false, true, 1, localtimestamp, false);
insert into dbo."Tipo_Movimiento_Caja" ("ID_Tipo_Movimiento_Caja", "Codigo", "Nombre", "Interno_Sistema", "Habilitado_Mov_Manual", "Requiere_Autorizacion",
  "Requiere_Descripcion", "Signo", "Es_Deposito", "ID_Usuario_Autoriza", "ID_Rol_Autoriza", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (100, 'VENTA_CONTADO', 'Venta contado', false, false, false, false, 0, false, 1, 1, 1, localtimestamp, false),
  (101, 'DEVOLUCION_CONTADO', 'Devolución contado', false, false, false, false, 1, false, 1, 1, 1, localtimestamp, false);

-- Document type 100: cash invoice that moves stock (out 100 / in 101) and cash (100); Modo_Impresion 0 (Print_None)
-- as PrintFactura and RealPrintDocument require, Modo 0 (preprinted form, neither fiscal nor CFE nor manual).
insert into dbo."Tipo_Documento" ("ID_Tipo_Documento", "Tipo", "Codigo", "Nombre", "Interno_Sistema", "Admite_Cancelacion", "Calcula_Impuestos",
  "Genera_Asiento", "Mueve_Stock", "Ventas", "Prefijo", "Es_Contado", "Es_Devolucion", "Cant_Vias_Imprimir", "Cant_Lineas_Formulario",
  "PreImpreso_Correlativo", "Requiere_Factura", "Dias_Vencimiento", "ID_Tipo_Movimiento_Stock", "ID_Tipo_Movimiento_Stock1", "ID_Tipo_Movimiento_Caja",
  "Condicion_IVA", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Modo_Impresion", "Modo", "ID_Tipo_Doc_Contra_Doc")
overriding system value values (100, 0, 'FAC_CONTADO', 'Factura contado', false, true, true, false, true, true, 'FC', true, false, 1, 0, false, false, 0,
  100, 101, 100, 0, 1, localtimestamp, false, 0, 0, 102),
-- 101, the same sale as a fiscal ticket (Modo 1), printed by the fiscal printer plug-in its printer mapping names, and
-- 102, the cash credit note that voids either (stock back in 101, cash out 101).
  (101, 0, 'TICKET_FISCAL', 'Ticket fiscal contado', false, true, true, false, true, true, 'TF', true, false, 1, 0, false, false, 0,
  100, 101, 100, 0, 1, localtimestamp, false, 0, 1, 102),
  (102, 0, 'NC_CONTADO', 'Nota de crédito contado', false, false, true, false, true, true, 'NC', true, true, 1, 0, false, false, 0,
  100, 101, 101, 0, 1, localtimestamp, false, 0, 0, null);
-- 103, the exchange voucher (Tipo 2, valid 30 days, with VAT) a cash invoice gives as change beyond the cash paid.
insert into dbo."Tipo_Documento" ("ID_Tipo_Documento", "Tipo", "Codigo", "Nombre", "Interno_Sistema", "Admite_Cancelacion", "Calcula_Impuestos",
  "Genera_Asiento", "Mueve_Stock", "Ventas", "Prefijo", "Es_Contado", "Es_Devolucion", "Cant_Vias_Imprimir", "Cant_Lineas_Formulario",
  "PreImpreso_Correlativo", "Requiere_Factura", "Dias_Vencimiento", "Condicion_IVA", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Modo_Impresion", "Modo")
overriding system value values (103, 2, 'VALE_CAMBIO', 'Vale de cambio', false, true, true, false, false, false, 'VC', true, false, 1, 0, false, false, 30,
  0, 1, localtimestamp, false, 0, 0);
update dbo."Tipo_Documento" set "ID_Tipo_Doc_Generacion_Vale" = 103 where "ID_Tipo_Documento" = 100;

-- Till 1, printer (form numerator) 1 and the fiscal printer's numerator 2 of the branch; POS 1 (fiscal number 1) accumulates into till 1, bills in pesos
-- with the fiscal ticket 101 (its sales menu: 101, then 100).
insert into dbo."Caja" ("ID_Caja", "Nombre_caja", "ID_Sucursal", "Monto_Total", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Generar_Asiento_Resumido")
overriding system value values (1, 'Caja 1', 1, 0, 1, localtimestamp, false, false);
insert into dbo."Impresora" ("ID_Impresora", "Ultima_Serie_Impresa", "Ultimo_Numero_Impreso", "Nombre", "ID_Sucursal", "Interno_Sistema",
  "Nro_Unico_Empresa", "Usr_Creacion", "Fecha_Creacion")
overriding system value values (1, 'A', 0, 'Tickets POS 1', 1, false, false, 1, localtimestamp),
  (2, '0001', 0, 'Impresora fiscal POS 1', 1, false, false, 1, localtimestamp);
insert into dbo."POS" ("ID_POS", "Numero", "Descripcion", "Es_Fijo", "ID_Sucursal", "ID_Caja_Acumula", "ID_Impresora_facturas", "Puede_Cerrar_Vta",
  "ID_Moneda_Fact_Default", "ID_Tipo_Documento_Fact_Default", "Cod_Valid_TC", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Admite_Facturar_Empleados",
  "Caja_Tipo_Supermercado", "Numero_Fiscal")
overriding system value values (1, 1, 'POS 1', true, 1, 1, 1, true, 1, 101, 'CAJA1', 1, localtimestamp, false, false, false, 1);
insert into dbo."Tipo_Documento_Usuario" ("ID_POS", "ID_Tipo_Documento", "ID_Moneda", "Orden", "Usr_Creacion", "Fecha_Creacion")
values (1, 101, 1, 1, 1, localtimestamp), (1, 100, 1, 2, 1, localtimestamp);

-- Seller 'demo' (password 'demo'): user 2 on customer / retail customer / employee 1 (enabled), with the
-- Administrador role (every function, LOGIN_SALES and LOGIN_MANAGER among them) on branch 1 and on the group.
insert into dbo."Tipo_Documento_Identidad" ("ID_Tipo_Documento_Identidad", "Nombre", "Mascara", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 'CI', null, 1, localtimestamp, false);
insert into dbo."Tipo_Empleado" ("ID_Tipo_Empleado", "Nombre", "Descripcion", "Usr_Creacion", "Fecha_Creacion", "Borrado", "CONTROL_HORARIO", "VENDEDOR_FACTURA")
overriding system value values (1, 'Vendedor', 'Vendedor de salón', 1, localtimestamp, false, false, true);
insert into dbo."Cliente" ("ID_Cliente", "Nombre", "Email", "Suspendido", "ID_Empresa", "ID_Sucursal_Creacion", "Condicion_IVA", "Borrado",
  "Usr_Creacion", "Fecha_Creacion", "Estado_Avisos")
overriding system value values (1, 'Ana', 'demo@example.com', false, 1, 1, 0, false, 1, localtimestamp, 0);
insert into dbo."Cliente_Retail" ("ID_Cliente", "Apellido", "ID_Tipo_Doc_Identidad", "Documento_Identidad", "Estado_Civil", "Sexo")
values (1, 'Demo', 1, '11111111', 1, 1);
insert into dbo."Empleado" ("ID_Cliente", "Numero_Empleado", "Empleado_Habilitado", "Limite_Mes_Monto", "Limite_Mes_Unidades", "Monto_Restante_Mes",
  "Unidades_Restantes_Mes", "ID_Tipo_Empleado", "Fecha_Inicio_Trabajo")
values (1, 1, true, 0, 0, 0, 0, 1, '2020-01-01');
insert into dbo."Usuario" ("ID_Usuario", "Nombre_Usuario", "Password", "Tope_Descuento_Linea_Factura", "Tope_Descuento_Total_Factura", "ID_Cliente",
  "Usr_Creacion", "Fecha_Creacion", "Borrado", "Codigo_Barras")
overriding system value values (2, 'demo', 'demo', 100, 100, 1, 1, localtimestamp, false, null);
insert into dbo."Permiso_Seguridad" ("ID_Permiso_Seguridad", "ID_Entidad_Sistema", "ID_Usuario", "ID_Rol", "Entidad", "Usr_Creacion", "Fecha_Creacion")
overriding system value values (1, 1, 2, 1, 2, 1, localtimestamp), (2, 1, 2, 1, 0, 1, localtimestamp);

-- Payment types: 1 cash (Medio_Pago 0 EFECTIVO), 2 credit card (1 TARJETA), 3 exchange voucher (3 VALE, which the till
-- report names its vouchers after).
insert into dbo."Tipo_Medio_Pago" ("ID_Tipo_Medio_Pago", "Nombre", "Medio_Pago", "Codigo", "Descripcion", "Es_Depositable", "Habilitado_Cobranza",
  "Cierre_Caja_Negativo", "Solicitar_En_Arqueo", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Modificar_Cobranza_Caja_Cerrada")
overriding system value values
  (1, 'Efectivo', 0, 'EFECTIVO', 'Efectivo', true, true, false, true, 1, localtimestamp, false, false),
  (2, 'Tarjeta de crédito', 1, 'TARJETA', 'Tarjeta de crédito', false, true, false, true, 1, localtimestamp, false, false),
  (3, 'Vale', 3, 'VALE', 'Vale de cambio', false, true, false, true, 1, localtimestamp, false, false);

-- Card brand VISA (its issuer as wholesale customer 2, financial entity 1) with a one-instalment plan 1, offered at
-- branch 1: a card payment needs a plan (FacturaMedioPago.Validate).
insert into dbo."Datos_Empresa_Contacto" ("ID_Contacto", "Usr_Creacion", "Fecha_Creacion") overriding system value values (1, 1, localtimestamp);
insert into dbo."Datos_Empresa" ("ID_Datos_Empresa", "ID_Contacto", "Usr_Creacion", "Fecha_Creacion") overriding system value values (1, 1, 1, localtimestamp);
insert into dbo."Cliente" ("ID_Cliente", "Nombre", "Suspendido", "ID_Empresa", "Condicion_IVA", "Borrado", "Usr_Creacion", "Fecha_Creacion", "Estado_Avisos")
overriding system value values (2, 'VISA', false, 1, 0, false, 1, localtimestamp, 0);
insert into dbo."Cliente_Mayorista" ("ID_Cliente", "Codigo", "ID_Datos_Empresa", "Prioridad_Entrega") values (2, 'VISA', 1, 0);
insert into dbo."Financiera" ("ID_Financiera", "Codigo", "Nombre", "Usr_Creacion", "Fecha_Creacion") overriding system value
values (1, 'VISA', 'VISA', 1, localtimestamp);
insert into dbo."Tarjeta_Credito" ("ID_Tarjeta_Credito", "Nombre", "Codigo", "ID_Financiera", "Tipo", "Costo_Transaccion", "ID_CLIENTE", "Usr_Creacion",
  "Fecha_Creacion", "Borrado")
overriding system value values (1, 'VISA', 'VISA', 1, 0, 0, 2, 1, localtimestamp, false);
insert into dbo."Plan_Pagos" ("ID_Plan_Pagos", "Nombre", "Cuotas", "Interes", "ID_Tarjeta_Credito", "ID_Empresa", "ID_IVA_INTERES", "Mostrar_Como_Promo",
  "Ptaje_Interes_Abs_Banco", "Ptaje_Interes_Abs_Empresa", "Dias_Para_Cobro", "Arancel", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 'VISA 1 pago', 1, 0, 1, 1, 1, false, 0, 0, 30, 0, 1, localtimestamp, false);
insert into dbo."Plan_Pagos_Sucursal" ("ID_Plan_Pagos", "ID_Sucursal") values (1, 1);

-- Card validator of the branch: TransAct T4 API (VALIDADOR_TX_CREDITO), its codes for VISA and the peso, the
-- financial switch address and the POS's (empty) connection string; CreateCreditValidator reads all of them.
insert into dbo."Sistema_Externo" ("ID_Sistema_Externo", "Nombre", "ID_EMPRESA", "Usr_Creacion", "Fecha_Creacion") overriding system value
values (1, 'TRANSACT_T4_API_CREDIT_VALIDATOR', 1, 1, localtimestamp);
insert into dbo."MAPEO_CODIGOS_SISTEMA" ("ID_MAPEO", "ID_Sistema_Externo", "CODIGO_Externo", "Descripcion_Externa", "CODIGO_IPOINT", "Entidad",
  "ID_SUCURSAL", "Usr_Creacion", "Fecha_Creacion")
overriding system value values (1, 1, '1', 'VISA', 'VISA', 0, null, 1, localtimestamp), (2, 1, '858', 'Peso uruguayo', 'UYU', 3, null, 1, localtimestamp);

-- Products: management unit / product type / unit / quality 1, products 1 and 2 with SKU / SKU_Empresa 1 and 2 and
-- their internal barcodes.
insert into dbo."Tipo_Producto" ("ID_Tipo_Producto", "Nombre", "Codigo", "Usr_Creacion", "Fecha_Creacion", "Borrado") overriding system value
values (1, 'Mercadería', 'MER', 1, localtimestamp, false);
insert into dbo."Unidad" ("ID_Unidad", "Codigo", "Nombre", "Usr_Creacion", "Fecha_Creacion", "Cant_Decimales") overriding system value
values (1, 'UN', 'Unidad', 1, localtimestamp, 0);
insert into dbo."Unidad_Gestion" ("ID_Unidad_Gestion", "Nivel", "Nombre", "Codigo", "Usa_Talles", "Es_Abstracta", "Largo_Max_Cod_Prod", "Largo_Max_Talle",
  "Largo_Max_Calidad", "Largo_Max_Cod_Temporada", "ID_Unidad_Medida_Default", "ID_Tipo_Producto_Default", "Usr_Creacion", "Fecha_Creacion",
  "Cod_Prod_Automatico", "ID_Impuesto_Default")
overriding system value values (1, 0, 'General', 'GEN', false, false, 10, 3, 2, 3, 1, 1, 1, localtimestamp, false, 1);
insert into dbo."Calidad" ("ID_Calidad", "Codigo", "Nombre", "Orden", "Descuento", "Es_Vendible", "Usr_Creacion", "Fecha_Creacion", "Borrado",
  "Solicitar_Precio_Al_Facturar")
overriding system value values (1, '1', 'Primera', 1, 0, true, 1, localtimestamp, false, false);
insert into dbo."Producto" ("ID_Producto", "Codigo_Interno", "Nombre", "Descripcion", "Requiere_Talle", "Cambiar_Desc", "Cambiar_Precio", "Usa_Lote",
  "Stock_A_Nivel_Producto", "Contabiliza_Stock_Defecto", "Temporalidad", "ID_Tipo_Producto", "ID_Unidad_Gestion", "ID_Unidad_Medida",
  "ID_Unidad_Vta_Defecto", "ID_Unidad_Stock_Defecto", "Temporada_A_Nivel_Producto", "Usr_Creacion", "Fecha_Creacion", "Borrado",
  "Habilitado_Canales_Web", "Estadistica_Reportes")
overriding system value values
  (1, 'P001', 'Remera básica', 'Remera de algodón', false, false, false, false, false, true, 0, 1, 1, 1, 1, 1, false, 1, localtimestamp, false, false, true),
  (2, 'P002', 'Pantalón', 'Pantalón de jean', false, false, false, false, false, true, 0, 1, 1, 1, 1, 1, false, 1, localtimestamp, false, false, true);
insert into dbo."Producto_Empresa" ("ID_Producto_Empresa", "A_Liquidar", "Es_Saldo", "Edad_Requerida_VTA", "Saldo_Nivel_Producto", "Habilitado_Venta",
  "Importado", "TAG_ON", "Costo_A_Nivel_Producto", "Precio_Comp_Nivel_Prod", "Precio_Prov_Nivel_Prod", "Garantia_Dias", "ID_Producto", "ID_Empresa",
  "ID_Impuesto", "Activo", "ACTIVE_FOR_REPLICATION", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values
  (1, false, false, 0, false, true, false, false, false, false, false, 0, 1, 1, 1, true, true, 1, localtimestamp, false),
  (2, false, false, 0, false, true, false, false, false, false, false, 0, 2, 1, 1, true, true, 1, localtimestamp, false);
insert into dbo."SKU" ("ID_SKU", "Contabiliza_Stock", "ID_Producto", "Usr_Creacion", "Fecha_Creacion", "Borrado") overriding system value
values (1, true, 1, 1, localtimestamp, false), (2, true, 2, 1, localtimestamp, false);
insert into dbo."SKU_Empresa" ("ID_SKU_Empresa", "ID_SKU", "Es_Saldo", "Estado", "ID_Producto_Empresa", "ID_Empresa", "ID_Unidad_Stock", "ID_Unidad_Venta",
  "ID_Calidad", "ACTIVE_FOR_REPLICATION", "Usr_Creacion", "Fecha_Creacion", "Borrado")
overriding system value values (1, 1, false, 0, 1, 1, 1, 1, 1, true, 1, localtimestamp, false), (2, 2, false, 0, 2, 1, 1, 1, 1, true, 1, localtimestamp, false);
insert into dbo."Codigo_Barra" ("ID_Codigo_Barra", "Codigo_Barras", "Es_Interno", "ID_SKU_Empresa", "Usr_Creacion", "Fecha_Creacion") overriding system value
values (1, '7730000000011', true, 1, 1, localtimestamp), (2, '7730000000028', true, 2, 1, localtimestamp);

-- Price list 1 (fixed prices in pesos, authorised, public, no base list), in force at branch 1 since 2020 (search
-- order 1): 500 and 1200.
insert into dbo."Lista_Precio" ("ID_Lista_Precio", "Nombre", "Descripcion", "ID_Empresa", "Estado", "Tipo_Lista", "Tipo_Precios", "Tipo_Redondeo",
  "ID_Lista_Precio_Base", "ID_Moneda", "ACTIVE_FOR_REPLICATION", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Activa")
overriding system value values (1, 'Precios de venta', 'Lista de precios al público', 1, 1, 0, 0, 0, null, 1, true, 1, localtimestamp, false, true);
insert into dbo."Lista_Precio_Sucursal" ("ID_Lista_Precio_Sucursal", "Vigencia_Desde", "Vigencia_Hasta", "ID_Lista_Precio", "ID_Sucursal",
  "Orden_busqueda", "Usr_Creacion", "Fecha_Creacion")
overriding system value values (1, '2020-01-01', null, 1, 1, 1, 1, localtimestamp);
insert into dbo."Precio_SKU" ("ID_Precio_SKU", "Porcentaje", "Precio", "ID_Lista_Precio", "ID_SKU_Empresa", "Usr_Creacion", "Fecha_Creacion")
overriding system value values (1, 0, 500, 1, 1, 1, localtimestamp), (2, 0, 1200, 1, 2, 1, localtimestamp);

-- Dollar rates: the branch's buying/selling rate and the interbank rate (payments and change in dollars).
insert into dbo."Moneda_Cotizacion" ("ID_Moneda_Cotizacion", "Fecha", "Compra", "Venta", "ID_Moneda", "ID_Sucursal", "Usr_Creacion", "Fecha_Creacion")
overriding system value values (1, '2020-01-01', 40, 42, 3, 1, 1, localtimestamp);
insert into dbo."Cotizacion_Interbancaria" ("ID_Cotizacion_Interbancaria", "ID_PAIS", "ID_MONEDA", "FECHA", "VALOR", "Usr_Creacion", "Fecha_Creacion")
overriding system value values (1, 1, 3, '2020-01-01', 41, 1, localtimestamp);

-- Parameter values (Entidad 1 = company 1, 2 = branch 1, 4 = POS 1): the invoice line text, the days an expired voucher
-- is still taken, the card validator and its settings, the folder of the extension DLLs (the fiscal printer plug-in;
-- relative to the program's folder), the exchange ticket's header and footer, and the company's rounding for a sale
-- that comes to 0 (a voucher worth more than it): none.
insert into dbo."Parametro_Inst" ("ID_Parametro", "Entidad", "ID_Entidad_Sistema", "ID_Parametro_Valor", "Valor_Primitivo", "Usr_Creacion", "Fecha_Creacion")
select p."ID_Parametro", v.entidad, v.id_entidad, pv."ID_Parametro_Valor", v.valor, 1, localtimestamp
from (values
  ('TXT_LIN_FACTURA', 2, 1, null, '{0} {1} x{2}/\CodigoSKU;NombreProducto;Cantidad'),
  ('DIAS_ACEPT_VALE_VENC', 2, 1, null, '5'),
  ('VALIDADOR_TX_CREDITO', 2, 1, 'TRANSACT_T4_API_CREDIT_VALIDATOR', null),
  ('SERVER_SWITCH_FINANCIERO', 2, 1, null, '127.0.0.1'),
  ('RUTA_ARCH_CONECION_VAL_TC', 4, 1, null, ''),
  ('DIR_DLLS_EXTENSION', 2, 1, null, 'Extensiones'),
  ('TICKET_CAMBIO_HEADER', 2, 1, null, 'TICKET DE CAMBIO'),
  ('TICKET_CAMBIO_FOOTER', 2, 1, null, 'Cambios dentro de 30 días#con este ticket'),
  ('REDONDEO_WHEN_ZERO', 1, 1, null, '0')
) as v(codigo, entidad, id_entidad, lov, valor)
join dbo."Parametro" p on p."Codigo" = v.codigo
left join dbo."Parametro_Valor" pv on pv."ID_Parametro" = p."ID_Parametro" and pv."Codigo" = v.lov;

-- Printer mapping of POS 1 (the XML ConfiguracionCommonMgr.SaveMapeoImpresoraLocal writes): document type 100 on
-- printer 1 with report layout 1 and so is the credit note 102, the fiscal ticket 101 on the fiscal printer plug-in
-- (Imprimible 3, a Hasar SMH/P-250F at 127.0.0.1; numerator 2 keeps the number it gives) as are the exchange tickets
-- (-1000), and the card vouchers (-2000) on the system printer VOUCHERS.
insert into dbo."Reporte_Layout" ("ID_Reporte_Layout", "Nombre", "Tipo", "Layout", "Usr_Creacion", "Fecha_Creacion") overriding system value
values (1, 'Ticket de venta', 6, '[EmpresaNombre] [SucursalNombre]
[TipoDocumentoNombre] [SerieInterna]-[NumeroInterno] [FechaDocumento]
Total [MonedaSimbolo] [TotalFinalIVAIncl]', 1, localtimestamp);
insert into dbo."Propiedades_Sucursal" ("ID_SUCURSAL", "ID_POS", "Clave", "Valor", "EDITABLE_USUARIO") values (1, 1, 'PROPIEDAD_SUCURSAL_MAPEO_IMPRESORAS',
'<?xml version="1.0" encoding="utf-16"?>
<ArrayOfMapeoImpresoraLocal xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
  <MapeoImpresoraLocal>
    <IDTipoDocumento>100</IDTipoDocumento>
    <IDImpresoraVirtual>1</IDImpresoraVirtual>
    <NombreImpresoraSistema>TICKETS</NombreImpresoraSistema>
    <ImplImprimible xsi:nil="true" />
    <IDReporteLayout>1</IDReporteLayout>
  </MapeoImpresoraLocal>
  <MapeoImpresoraLocal>
    <IDTipoDocumento>101</IDTipoDocumento>
    <IDImpresoraVirtual>2</IDImpresoraVirtual>
    <NombreImpresoraSistema>Impresora Fiscal</NombreImpresoraSistema>
    <ModeloImpresora>SMH250</ModeloImpresora>
    <DireccionIPImpresora>127.0.0.1</DireccionIPImpresora>
    <ImplImprimible>3</ImplImprimible>
    <IDReporteLayout xsi:nil="true" />
  </MapeoImpresoraLocal>
  <MapeoImpresoraLocal>
    <IDTipoDocumento>102</IDTipoDocumento>
    <IDImpresoraVirtual>1</IDImpresoraVirtual>
    <NombreImpresoraSistema>TICKETS</NombreImpresoraSistema>
    <ImplImprimible xsi:nil="true" />
    <IDReporteLayout xsi:nil="true" />
  </MapeoImpresoraLocal>
  <MapeoImpresoraLocal>
    <IDTipoDocumento>-1000</IDTipoDocumento>
    <IDImpresoraVirtual xsi:nil="true" />
    <NombreImpresoraSistema>Impresora Fiscal</NombreImpresoraSistema>
    <ModeloImpresora>SMH250</ModeloImpresora>
    <DireccionIPImpresora>127.0.0.1</DireccionIPImpresora>
    <ImplImprimible>3</ImplImprimible>
    <IDReporteLayout xsi:nil="true" />
  </MapeoImpresoraLocal>
  <MapeoImpresoraLocal>
    <IDTipoDocumento>-2000</IDTipoDocumento>
    <IDImpresoraVirtual xsi:nil="true" />
    <NombreImpresoraSistema>VOUCHERS</NombreImpresoraSistema>
    <ImplImprimible xsi:nil="true" />
    <IDReporteLayout xsi:nil="true" />
  </MapeoImpresoraLocal>
</ArrayOfMapeoImpresoraLocal>', true);

-- Accounts of company 1 and the accounting configuration a till closing's entry reads (pesos): cash, the VISA card,
-- the VAT, the sales and their discounts of management unit 1, the exchange voucher 103 (issued and taken on one account),
-- the customers on account, the card surcharge and the rounding.
insert into dbo."Cuenta_Contable" ("ID_Cuenta_Contable", "Codigo", "Nombre", "Usr_Creacion", "Fecha_Creacion", "Borrado", "Mueve_por_Aux_Sucursal",
  "Mueve_por_CC_Sucursal", "ID_Empresa", "Netear_Cuenta")
overriding system value values (1, '1111', 'Caja', 1, localtimestamp, false, false, false, 1, false),
  (2, '1121', 'Tarjetas a cobrar', 1, localtimestamp, false, false, false, 1, false),
  (3, '2141', 'IVA ventas', 1, localtimestamp, false, false, false, 1, false),
  (4, '4111', 'Ventas', 1, localtimestamp, false, false, false, 1, false),
  (5, '4191', 'Descuentos sobre ventas', 1, localtimestamp, false, false, false, 1, false),
  (6, '2151', 'Vales emitidos', 1, localtimestamp, false, false, false, 1, false),
  (7, '1131', 'Deudores por ventas', 1, localtimestamp, false, false, false, 1, false),
  (8, '1132', 'Deudores mayoristas', 1, localtimestamp, false, false, false, 1, false),
  (9, '1133', 'Deudores empleados', 1, localtimestamp, false, false, false, 1, false),
  (10, '4211', 'Recargos financieros', 1, localtimestamp, false, false, false, 1, false),
  (11, '4921', 'Redondeos', 1, localtimestamp, false, false, false, 1, false);
insert into dbo."Tipo_Medio_Pago_Empresa" ("ID_Tipo_Medio_Pago", "ID_Empresa", "ID_Moneda", "ID_Cuenta_Contable", "Usr_Creacion", "Fecha_Creacion",
  "Remesa_Automatica") values (1, 1, 1, 1, 1, localtimestamp, false);
insert into dbo."Conf_Contable_TC" ("ID_Tarjeta_Credito", "ID_Cuenta_Contable", "ID_Empresa", "ID_Moneda", "Usr_Creacion", "Fecha_Creacion")
values (1, 2, 1, 1, 1, localtimestamp);
insert into dbo."Impuesto_Empresa" ("ID_Impuesto", "ID_Empresa", "ID_Moneda", "ID_Cuenta_Contable", "Usr_Creacion", "Fecha_Creacion")
values (1, 1, 1, 3, 1, localtimestamp);
insert into dbo."Conf_Contable_UG" ("ID_EMPRESA", "ID_UNIDAD_GESTION", "ID_CALIDAD", "ID_MONEDA", "ID_CUENTA_CONTABLE", "Usr_Creacion", "Fecha_Creacion",
  "Es_Saldo", "ID_IMPUESTO", "ID_CUENTA_DESCUENTOS") values (1, 1, null, 1, 4, 1, localtimestamp, false, 1, 5);
insert into dbo."Conf_Contable_Vale" ("ID_Tipo_Documento", "ID_Cuenta_Emision", "ID_Cuenta_Cobro", "ID_Empresa", "ID_Moneda", "Usr_Creacion",
  "Fecha_Creacion", "ID_CUENTA_DESCUENTOS") values (103, 6, 6, 1, 1, 1, localtimestamp, 5);
-- General accounts (TipoCuentaContableGeneral): customers on account by kind (2 wholesale, 3 retail, 4 employees),
-- 5 rounding, 6 card surcharge.
insert into dbo."Conf_Contable_Empresa_Gen" ("ID_EMPRESA", "TIPO_CUENTA", "ID_MONEDA", "ID_CUENTA_CONTABLE", "Usr_Creacion", "Fecha_Creacion")
values (1, 2, 1, 8, 1, localtimestamp), (1, 3, 1, 7, 1, localtimestamp), (1, 4, 1, 9, 1, localtimestamp), (1, 5, 1, 11, 1, localtimestamp),
  (1, 6, 1, 10, 1, localtimestamp);

commit;

-- Identity sequences past the explicit ids.
do $$
declare r record;
begin
  for r in select c.table_name, c.column_name from information_schema.columns c
           where c.table_schema = 'dbo' and c.is_identity = 'YES' loop
    execute format('select setval(pg_get_serial_sequence(%L, %L), greatest(coalesce((select max(%I) from dbo.%I), 0), 1), (select max(%I) from dbo.%I) is not null)',
                   'dbo.' || quote_ident(r.table_name), r.column_name, r.column_name, r.table_name, r.column_name, r.table_name);
  end loop;
end $$;
