-- MileLio views: the EntitySets EFModel.ssdl declares as views (every column of their SSDL EntityType, with its name
-- and type) and the views the code's SQL names. Conventions the code implies:
-- * Tipo_Movimiento_Stock.Signo / Tipo_Movimiento_Caja.Signo: 0 positive, 1 negative (enum Signo; the stock at a date in
--   StockCommonMgr.ConsultaStock counts `Signo == 0 ? 1 : -1`); quantities and amounts are stored unsigned.
-- * A sales document (Factura of a Tipo_Documento with Ventas) counts unless it is suspended (Suspendida: not issued yet,
--   FacturacionCommonMgr.CierreDeCaja); a return (Tipo_Documento.Es_Devolucion) counts negative.
-- * Amounts in local currency (_ML) are the document's amounts times Factura.Valor_Cotizacion (the branch's rate of the
--   document currency, 1 for the local one); in dollars (_USD) the _ML amount over Factura.Cotizacion_USD (the
--   interbank dollar rate, FacturacionMgr.CrearFactura).
-- * "No id" in a key column that must not be null is -1 (the code's GetIDOrMenos1IfNull convention).

-- One row per SKU_Empresa and barcode (ProductoCommonMgr.SKUPorIDConCategorias: "each barcode of the variant appears as its own row"); the
-- search (ProductoCommonMgr.SKUsPorFiltroSinCategorias) matches barcode, name and internal code. SKUs of products without sizes carry Talle -1
-- (ProductoMgr.SKUs sets IDTalle = -1); the season is the product's when Temporada_A_Nivel_Producto, else the SKU's.
create view dbo."ALL_SKU_INFO" as
select se."ID_SKU_Empresa", se."ID_SKU", se."Es_Saldo", se."Estado", p."Estadistica_Reportes", se."ID_Producto_Empresa", se."ID_Empresa",
  se."ID_Unidad_Stock", se."ID_Unidad_Venta", se."ID_Calidad", se."ID_Lote", se."Borrado" as "Borrado_SKU_EMPRESA", s."ID_Producto",
  p."Codigo_Interno", p."Codigo_Origen", p."Codigo_GTIN_EFACTURA", p."Descripcion", p."Descripcion_Abreviada", p."Descripcion_Origen",
  p."Descripcion_Completa", p."Nombre" as "Nombre_Producto", p."Requiere_Talle", p."ID_Talleria_Producto",
  case when p."Temporada_A_Nivel_Producto" then p."ID_Temporada" else coalesce(s."ID_Temporada", p."ID_Temporada") end as "ID_Temporada",
  p."Temporalidad", p."ID_Tipo_Producto", p."ID_Unidad_Gestion", ug."Codigo" as "Unidad_Gestion_Codigo", ug."Nombre" as "Unidad_Gestion_Nombre",
  p."ID_Imagen_Principal", p."Borrado" as "Borrado_Producto", c."Codigo" as "CALIDAD_COD", c."Nombre" as "Calidad_Nombre",
  t."Codigo" as "TALLE_COD", t."Valor_1" as "TALLE_VAL1", t."Valor_2" as "TALLE_VAL2", t."Valor_3" as "TALLE_VAL3", t."Orden" as "TALLE_Orden",
  coalesce(s."ID_Talle", -1) as "ID_Talle", cb."Codigo_Barras", cb."ID_Codigo_Barra", cb."Es_Interno" as "COD_BARRA_ES_INTERNO",
  te."Codigo" as "TEMPORADA_COD", te."Nombre" as "TEMPORADA_NOMBRE", pe."ID_Impuesto", i."Tasa" as "Impuesto_Tasa", i."Nombre" as "Impuesto_Nombre",
  pe."Activo", pe."A_Liquidar", pe."TAG_ON", pe."Importado", pe."Saldo_Nivel_Producto", pe."ID_PROVEEDOR", pe."Fecha_Inicio_Venta",
  s."Contabiliza_Stock" as "contabiliza_stock",
  case when pe."Costo_A_Nivel_Producto" then pe."ID_Costo" else se."ID_Costo_SKU" end as "ID_COSTO_SKU"
from dbo."SKU_Empresa" se
join dbo."SKU" s on s."ID_SKU" = se."ID_SKU"
join dbo."Producto_Empresa" pe on pe."ID_Producto_Empresa" = se."ID_Producto_Empresa"
join dbo."Producto" p on p."ID_Producto" = s."ID_Producto"
join dbo."Codigo_Barra" cb on cb."ID_SKU_Empresa" = se."ID_SKU_Empresa"
join dbo."Unidad_Gestion" ug on ug."ID_Unidad_Gestion" = p."ID_Unidad_Gestion"
join dbo."Calidad" c on c."ID_Calidad" = se."ID_Calidad"
join dbo."Impuesto" i on i."ID_Impuesto" = pe."ID_Impuesto"
left join dbo."Talle" t on t."ID_Talle" = coalesce(s."ID_Talle", -1)
left join dbo."Temporada" te on te."ID_Temporada" = case when p."Temporada_A_Nivel_Producto" then p."ID_Temporada"
                                                          else coalesce(s."ID_Temporada", p."ID_Temporada") end;

-- ALL_SKU_INFO once per category value assigned to the product (Val_Cat_PRD_*), with the SKU's own value in that same
-- category when it has one (Val_Cat_SKU_*).
create view dbo."ALL_SKU_INFO_CON_CATEGORIAS" as
select a."ID_SKU_Empresa", a."ID_SKU", a."Es_Saldo", a."Estado", a."Estadistica_Reportes", a."ID_Producto_Empresa", a."ID_Empresa",
  a."ID_Unidad_Stock", a."ID_Unidad_Venta", a."ID_Calidad", a."ID_Lote", a."Borrado_SKU_EMPRESA", a."ID_Producto", a."Codigo_Interno",
  a."Codigo_Origen", a."Codigo_GTIN_EFACTURA", a."Descripcion", a."Descripcion_Abreviada", a."Descripcion_Origen", a."Descripcion_Completa",
  a."Nombre_Producto", a."Requiere_Talle", a."ID_Talleria_Producto", a."ID_Temporada", a."Temporalidad", a."ID_Tipo_Producto",
  a."ID_Unidad_Gestion", a."Unidad_Gestion_Codigo" as "Unidad_Gesion_Codigo", a."Unidad_Gestion_Nombre", a."ID_Imagen_Principal",
  a."Borrado_Producto",
  vp."Codigo" as "Val_Cat_PRD_COD", vp."COLOR_RGB" as "Val_Cat_PRD_COL_RGB", vp."ID_Categoria_Producto" as "Val_Cat_PRD_ID_CAT_PROD",
  vp."ID_Valor_Categoria" as "Val_Cat_PRD_ID_VAL_CAT", vp."Valor" as "Val_Cat_PRD_VALOR",
  vs."Codigo" as "Val_Cat_SKU_COD", vs."COLOR_RGB" as "Val_Cat_SKU_COL_RGB", vs."ID_Categoria_Producto" as "Val_Cat_SKU_ID_CAT_PROD",
  vs."ID_Valor_Categoria" as "Val_Cat_SKU_ID_VAL_CAT", vs."Valor" as "Val_Cat_SKU_VALOR",
  a."CALIDAD_COD", a."Calidad_Nombre", a."TALLE_COD", a."TALLE_VAL1", a."TALLE_VAL2", a."TALLE_VAL3", a."TALLE_Orden", a."ID_Talle",
  a."Codigo_Barras", a."ID_Codigo_Barra", a."COD_BARRA_ES_INTERNO", a."TEMPORADA_COD", a."TEMPORADA_NOMBRE", a."ID_Impuesto",
  a."Impuesto_Tasa", a."Impuesto_Nombre", a."Activo", a."A_Liquidar", a."TAG_ON", a."Importado", a."Saldo_Nivel_Producto", a."ID_PROVEEDOR",
  a."Fecha_Inicio_Venta", a."contabiliza_stock", a."ID_COSTO_SKU"
from dbo."ALL_SKU_INFO" a
join dbo."Producto_Valores_Asignados" pva on pva."ID_Producto" = a."ID_Producto"
join dbo."Valor_Categoria" vp on vp."ID_Valor_Categoria" = pva."ID_Valor_Categoria"
left join lateral (
  select v.* from dbo."SKU_Valores_Asignados" sva join dbo."Valor_Categoria" v on v."ID_Valor_Categoria" = sva."ID_Valor_Categoria"
  where sva."ID_SKU" = a."ID_SKU" and v."ID_Categoria_Producto" = vp."ID_Categoria_Producto"
  order by v."ID_Valor_Categoria" limit 1) vs on true;

-- Form control (DocumentoCommonMgr.Formularios GetControlFormularios, the till-closing report FacturacionCommonMgr.CierreDeCaja), one row per
-- form: Tipo_Registro (TipoRegistroControl) 0 a printed document's form (Documento_Formulario), 1 another printed
-- document's form (DOCUMENTO_FORMULARIO_OTROS, e.g. the exchange tickets), 4 a voided form (Anulacion_Formulario: voided
-- ranges, reprints and deleted delivery notes write them), 5 the original form of a reprinted document
-- (Reimpresion_Documento). Voided forms name no document: document type 0, number 0.
create view dbo."VW_CONTROL_FORMULARIOS" as
select df."ID_Documento_Formulario" as "ID", p."ID_Sucursal", s."Nombre" as "Sucursal_Nombre", p."ID_POS", p."Numero" as "POS_Numero",
  p."Descripcion" as "POS_Descripcion", d."ID_Tipo_Documento" as "id_Tipo_Documento", td."Nombre" as "Tipo_Documento_Nombre",
  d."Serie_Interna", d."Numero_Interno", df."Serie_Pre_Imp", df."Numero_Pre_Imp", df."Nro_Via", d."Fecha_Impresion", d."Fecha_Documento",
  null::bigint as "ID_motivo_Reimp_Doc", null::text as "Motivo", null::text as "Comentario", 0 as "Tipo_Registro", d."ID_Documento",
  coalesce(f."ID_ARQUEO_APERTURA", r."ID_ARQUEO_APERTURA", rm."ID_ARQUEO_APERTURA", fc."ID_ARQUEO_APERTURA") as "ID_Apertura_Caja",
  df."ID_Impresora", im."Nombre" as "Impresora_Nombre"
from dbo."Documento_Formulario" df
join dbo."Documento" d on d."ID_Documento" = df."ID_Documento"
join dbo."POS" p on p."ID_POS" = d."ID_POS"
join dbo."Sucursal" s on s."ID_Sucursal" = p."ID_Sucursal"
join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
left join dbo."Factura" f on f."ID_Documento" = d."ID_Documento"
left join dbo."RECIBO" r on r."ID_DOCUMENTO" = d."ID_Documento"
left join dbo."Remito" rm on rm."ID_Documento" = d."ID_Documento"
left join dbo."C_Factura_Compra" fc on fc."ID_Documento" = d."ID_Documento"
left join dbo."Impresora" im on im."ID_Impresora" = df."ID_Impresora"
union all
select o."ID_DOCUMENTO_FORMULARIO_OTROS", o."ID_SUCURSAL", s."Nombre", coalesce(o."ID_POS", -1), coalesce(p."Numero", 0), p."Descripcion",
  o."ID_TIPO_DOCUMENTO", td."Nombre", o."DOCUMENTO_SERIE", o."DOCUMENTO_NUMERO", o."FORMULARIO_Serie", o."FORMULARIO_Numero", 1,
  o."Fecha_Creacion", o."Fecha_Creacion", null, null, o."DETALLE", 1, null, o."ID_ARQUEO_APERTURA", o."ID_IMPRESORA", im."Nombre"
from dbo."DOCUMENTO_FORMULARIO_OTROS" o
join dbo."Sucursal" s on s."ID_Sucursal" = o."ID_SUCURSAL"
join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = o."ID_TIPO_DOCUMENTO"
left join dbo."POS" p on p."ID_POS" = o."ID_POS"
left join dbo."Impresora" im on im."ID_Impresora" = o."ID_IMPRESORA"
union all
select a."ID_Anulacion_Formulario", p."ID_Sucursal", s."Nombre", p."ID_POS", p."Numero", p."Descripcion", 0, null, null, 0,
  a."Serie_Pre_Imp_Original", a."Numero_Pre_Imp_Original", 1, a."Fecha_Hora", a."Fecha_Hora", a."ID_Motivo_Reimp_Doc", mr."Motivo",
  a."comentario", 4, null, a."ID_ARQUEO_APERTURA", a."ID_Impresora", im."Nombre"
from dbo."Anulacion_Formulario" a
join dbo."POS" p on p."ID_POS" = a."ID_POS"
join dbo."Sucursal" s on s."ID_Sucursal" = p."ID_Sucursal"
left join dbo."Motivo_Reimpresion_Documento" mr on mr."ID_Motivo_Reimp_Doc" = a."ID_Motivo_Reimp_Doc"
left join dbo."Impresora" im on im."ID_Impresora" = a."ID_Impresora"
union all
select rd."ID_Reimpresion_Documento", p."ID_Sucursal", s."Nombre", p."ID_POS", p."Numero", p."Descripcion", d."ID_Tipo_Documento", td."Nombre",
  d."Serie_Interna", d."Numero_Interno", rd."Serie_Pre_Imp_Original", rd."Numero_Pre_Imp_Original", rd."Via", rd."Fecha_Hora",
  d."Fecha_Documento", rd."ID_Motivo_Reimp_Doc", mr."Motivo", rd."comentario", 5, d."ID_Documento",
  coalesce(f."ID_ARQUEO_APERTURA", r."ID_ARQUEO_APERTURA", rm."ID_ARQUEO_APERTURA"), null, null
from dbo."Reimpresion_Documento" rd
join dbo."Documento" d on d."ID_Documento" = rd."ID_Documento"
join dbo."POS" p on p."ID_POS" = rd."ID_POS"
join dbo."Sucursal" s on s."ID_Sucursal" = p."ID_Sucursal"
join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
left join dbo."Motivo_Reimpresion_Documento" mr on mr."ID_Motivo_Reimp_Doc" = rd."ID_Motivo_Reimp_Doc"
left join dbo."Factura" f on f."ID_Documento" = d."ID_Documento"
left join dbo."RECIBO" r on r."ID_DOCUMENTO" = d."ID_Documento"
left join dbo."Remito" rm on rm."ID_Documento" = d."ID_Documento";

-- What a stock movement was: its type, the document behind it, the branch and warehouse it moved in, the branches a
-- delivery note went from and to (else the movement's branch), its customer and supplier (-1 when none).
create view dbo."VW_DESCRIPCION_MOVIMIENTOS_STOCK" as
select m."ID_Movimiento_Stock", tm."Nombre" || coalesce(' - ' || nullif(m."Observaciones", ''), '') as "Descripcion",
  case when d."ID_Documento" is not null then td."Nombre" || ' ' || coalesce(d."Serie_Interna" || '-', '') || d."Numero_Interno" end as "DOCUMENTO",
  m."ID_Documento", m."ID_SUCURSAL" as "ID_Sucursal_Movimiento", u."ID_Deposito" as "ID_Deposito_Movimiento",
  coalesce(dor."ID_Sucursal", m."ID_SUCURSAL") as "id_sucursal_Origen", coalesce(dde."ID_Sucursal", m."ID_SUCURSAL") as "id_sucursal_Destino",
  coalesce(f."ID_Cliente", rm."ID_Cliente", -1) as "ID_CLIENTE", coalesce(fc."ID_Proveedor", rm."ID_Proveedor", o."ID_Proveedor", -1) as "ID_Proveedor"
from dbo."Movimiento_Stock" m
join dbo."Tipo_Movimiento_Stock" tm on tm."ID_Tipo_Movimiento_Stock" = m."ID_Tipo_Movimiento_Stock"
join dbo."Deposito_Ubicacion" u on u."ID_Deposito_Ubicacion" = m."ID_Deposito_Ubicacion"
left join dbo."Documento" d on d."ID_Documento" = m."ID_Documento"
left join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
left join dbo."Factura" f on f."ID_Documento" = m."ID_Documento"
left join dbo."C_Factura_Compra" fc on fc."ID_Documento" = m."ID_Documento"
left join dbo."Remito" rm on rm."ID_Documento" = m."ID_Documento"
left join dbo."Deposito" dor on dor."ID_Deposito" = rm."ID_Deposito_Origen"
left join dbo."Deposito" dde on dde."ID_Deposito" = rm."ID_Deposito_Destino"
left join dbo."Orden_Entrega_Parcial" oe on oe."ID_Orden_Entrega_Parcial" = m."ID_Entrega_Parcial"
left join dbo."Orden" o on o."ID_Orden" = oe."ID_Orden";

-- Sales invoices flattened as FacturacionCommonMgr.FacturaSelectionData reads them: per invoice one row per line, one per payment and one
-- per payment term (the other part's columns null), or a single header row when it has none of them.
create view dbo."VW_Facturas" as
select f."ID_Documento" as "IDDocumento", d."Version_App" as "VersionApp", f."Tipo" as "TipoFactura", (td."Modo" = 2) as "Manual",
  f."ID_Cliente" as "IDCliente", f."Direccion", cl."Nombre" as "ClienteNombre", cl."Condicion_IVA" as "ClienteCondicionIVA",
  cr."ID_Tipo_Doc_Identidad" as "ClienteIDTipoDocIdentidad", cr."Apellido" as "ClienteRetailApellido", cr."Documento_Identidad" as "ClienteNroDocumento",
  cm."Codigo" as "ClienteMayCodigo", cl."Cliente_Empresa" as "ClienteEmpresa", f."Suspendida", d."Fecha_Impresion" as "FechaImpresion",
  d."Fecha_Documento" as "FechaDocumento", d."ID_Moneda" as "IDMoneda", d."Serie_Interna" as "SerieInterna", d."Numero_Interno" as "NumeroInterno",
  v1."Serie_Pre_Imp" as "SeriePreImpresaVia1", v1."Numero_Pre_Imp" as "NumeroPreImpresoVia1", f."ID_Sucursal_Factura" as "IDSucursal",
  f."ID_Sucursal_Venta" as "IDSucursalVenta", s."Nombre" as "SucursalNombre", sv."Nombre" as "SucursalVentaNombre", d."ID_POS" as "IDPOS",
  p."ID_Caja_Acumula" as "CajaAcumula", ca."Nombre_caja" as "CajaAcumulaNombre", d."ID_Tipo_Documento" as "IDTipoDocumento",
  f."Descuento", f."Total_Dto_Usuario_SIN_IVA" as "DescuentoTotalUsuarioSinIVA",
  f."Total_Dto_Promo_Financieras_IVA_INC" as "DescuentoTotalPromoFinancierasIVAInc", f."Total_Dto_Puntos_IVA_INC" as "DescuentoTotalPuntosIVAInc",
  f."Total_Dto_Promo_Reglas_SIN_IVA" as "DescuentoTotalPromoReglasSinIVA", f."Total_Dto_Promo_Reglas_IVA_inc" as "DescuentoTotalPromoReglasIVAInc",
  f."Dto_Promo_Reglas" as "DescuentoPromoReglas", f."Ptaje_Dto_Total" as "DescuentoTotalPorcentaje", f."Monto",
  f."Total_Impuestos" as "TotalImpuestos", f."Total_Descuentos" as "TotalDescuentos", f."Total_Descuentos_Sin_Iva" as "TotalDescuentosSinIVA",
  f."Total_Final_Iva_Incl" as "TotalFinalIVAInc", f."Importe_Pendiente" as "ImportePendiente", f."Total_Neto_Sin_IVA" as "TotalNetoSinIVA",
  f."Redondeo", f."Recargo", f."ID_Usuario_Vendedor" as "IDVendedor", f."ID_Envio_Venta",
  cv."NOMBRE" as "CanalVenta", f."PERIODO_FACTURACION" as "PeriodoFacturacion", f."Intervencion_Interfaz" as "IntervencionInterfaz",
  d."Ultima_Reimpresion" as "UltimaReimpresion", f."Observaciones", d."Orden_Compra_Cliente" as "OrdenCompraCliente",
  f."Num_Reg_Impositivo" as "NumRegImpositivo", f."Mensaje", e."Nombre" as "EmpresaNombre", e."Nro_Reg_Impositivo" as "NroRegImpositivoSucursal",
  d."ID_Empresa" as "ID_EMPRESA", e."Nro_Reg_Impositivo" as "EmpresaNroRegistroImpositivo", sd."Calle" as "SucursalDireccionCalle",
  sd."Numero" as "SucursalDireccionNumero", sd."Apartamento" as "SucursalDireccionApto", s."Telefono1" as "SucursalTelefono1",
  s."Telefono2" as "SucursalTelefono2", s."Cod_Valid_TC" as "SucursalCodigoValidacionTC", cc."Nombre" as "CajeroNombre",
  coalesce(ec."Numero_Empleado", 0) as "CajeroNumero", crc."Apellido" as "CajeroApellido", coalesce(ev."Numero_Empleado", 0) as "VendedorNumero",
  uv."Nombre_Usuario" as "VendedorNombreUsuario", crv."Apellido" as "VendedorApellido", coalesce(p."Numero", 0) as "POSNumero",
  tf."Nombre" as "TarjetaFidelizacionNombre", tf."Tasa_Conversion_ML_Puntos" as "TarjetaFidelizacionTasaConversionMLPuntos",
  tf."Tasa_Conversion_Puntos_ML" as "TarjetaFidelizacionTasaConversionPuntosML", fid."Puntos" as "TarjetaFidelizacionPuntos",
  fid."Vencimiento" as "TarjetaFidelizacionVencimiento", f."ID_Factura_Anulacion" as "FacturaAnulacionID",
  f."Serie_Factura_Anulacion" as "FacturaAnulacionSerieInterna", f."Numero_Factura_Anulacion" as "FacturaAnulacionNumeroInterno",
  f."Valor_Cotizacion" as "ValorCotizacion", f."Cotizacion_USD", f."ID_ARQUEO_APERTURA" as "IDArqueoApertura",
  f."Factor_Puntos_Generados" as "FactorPuntosGeneradosPromociones",
  x."IDFacturaLinea", x."LineaSKUEmpresa", x."LineaCantidad", x."LineaSKUEmpresaCalidadNombre", x."LineaSKUEmpersaCodigoBarras",
  x."LineaProductoCodigoInterno", x."LineaProductoNombre", x."Rubro_Interfaz_Shopping", x."LienaTalleValor1", x."LienaTalleValor2",
  x."LienaTalleValor3", x."TotalLinea"::numeric(18,4) as "TotalLinea", x."TextoLinea", x."LineaTextoLote", x."LineaComentario", x."LineaSKUEmpresaEsSaldo",
  x."LineaPrecioUnitario"::numeric(18,4) as "LineaPrecioUnitario", x."LineaDescuento"::numeric(18,4) as "LineaDescuento", x."LineaDescuentoPromoReglas", x."LineaIDFacturaOrigenVenta", x."LineaCambiarPrecio",
  x."LineaCambiarDescripcion", x."LineaImpuesto"::numeric(18,4) as "LineaImpuesto", x."LineaProductoTasaImpuestoInterno", x."LineaFactorPuntosGeneradosPromociones",
  x."MedioPagoID", x."MedioPagoTipo", x."MedioPagoTipoNombre", x."MedioPagoIDMoneda", x."MedioPagoMonto"::numeric(18,4) as "MedioPagoMonto", x."MedioPagoDescripcion",
  x."MedioPagoValeMontoIVAInc"::numeric(18,4) as "MedioPagoValeMontoIVAInc", x."MedioPagoValeMontoSinIVA"::numeric(18,4) as "MedioPagoValeMontoSinIVA", x."MedioPagoValeID", x."MedioPagoValeTasaImpuestoIVA",
  x."MedioPagoTCNroTarjetaCredito", x."MedioPagoTCAutorizacion", x."MedioPagoTCLote", x."MedioPagoTCNroDocIdentidad",
  x."MedioPagoTCTitularTarjeta", x."MedioPagoTCNumeroTicket", x."MedioPagoTCCodigoAutorizacionManual", x."MedioPagoTCCodComercio",
  x."MedioPagoTCAutorizacionManual", x."MedioPagoTCMontoInteres"::numeric(18,4) as "MedioPagoTCMontoInteres", x."MedioPagoTCCodigoTarjeta", x."MedioPagoTCNombreTarjeta",
  x."MedioPagoTCCuotasPlan", x."MedioPagoValorCotizacion"::numeric(18,4) as "MedioPagoValorCotizacion", x."MedioPagoTCEsDebito",
  f."ID_Vale_AutoGen" as "IDValeAutogenerado", va."Monto" as "ValeAutogeneradoMontoIVAInc", va."Vencimiento" as "ValeAutogeneradoVencimiento",
  dva."Serie_Interna" as "ValeAutogeneradoSerieInterna", dva."Numero_Interno" as "ValeAutogeneradoNumeroInterno",
  dva."ID_Tipo_Documento" as "ValeAutogeneradoIDTipoDocumento", dva."ID_Moneda" as "ValeAutogeneradoIDMoneda",
  va."Monto_Sin_IVA" as "ValeAutogeneradoMontoSinIVA",
  f."ID_Vale" as "IDValeVendido", vv."Monto" as "ValeVendidoMontoIVAInc", vv."Vencimiento" as "ValeVendidoVencimiento",
  dvv."Serie_Interna" as "ValeVendidoSerieInterna", dvv."Numero_Interno" as "ValeVendidoNumeroInterno",
  dvv."ID_Tipo_Documento" as "ValeVendidoIDTipoDocumento", dvv."ID_Moneda" as "ValeVendidoIDMoneda", vv."Monto_Sin_IVA" as "ValeVendidoMontoSinIVA",
  vv."Comentarios" as "ValeVendidoComentarios",
  x."TerminoPagoID", x."TerminoPagoDescripcion", x."TerminoPagoMonto"::numeric(18,4) as "TerminoPagoMonto", x."TerminoPagoValorCotizacion"::numeric(18,4) as "TerminoPagoValorCotizacion", x."TerminoPagoIDTerminoPago",
  x."TerminoPagoTerminoPagoCodigo", x."TerminoPagoTerminoPagoNombre", x."TerminoPagoIDMoneda",
  f."EXPO_MOD_VTA" as "ExpoModVta", f."EXPO_VIA_TRANSPORTE" as "ExpoViaTransporte", f."EXPO_CLAUSULA_VTA" as "ExpoClausulaVta"
from dbo."Factura" f
join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
join dbo."Sucursal" s on s."ID_Sucursal" = f."ID_Sucursal_Factura"
join dbo."Empresa" e on e."ID_Empresa" = d."ID_Empresa"
left join dbo."Direccion" sd on sd."ID_Direccion" = s."ID_Direccion"
left join dbo."Sucursal" sv on sv."ID_Sucursal" = f."ID_Sucursal_Venta"
left join dbo."POS" p on p."ID_POS" = d."ID_POS"
left join dbo."Caja" ca on ca."ID_Caja" = p."ID_Caja_Acumula"
left join dbo."Cliente" cl on cl."ID_Cliente" = f."ID_Cliente"
left join dbo."Cliente_Retail" cr on cr."ID_Cliente" = f."ID_Cliente"
left join dbo."Cliente_Mayorista" cm on cm."ID_Cliente" = f."ID_Cliente"
left join dbo."CANAL_VENTA" cv on cv."ID_CANAL_VENTA" = f."ID_CANAL_VENTA"
left join dbo."Usuario" uc on uc."ID_Usuario" = f."ID_Usuario_Cajero"
left join dbo."Cliente" cc on cc."ID_Cliente" = uc."ID_Cliente"
left join dbo."Cliente_Retail" crc on crc."ID_Cliente" = uc."ID_Cliente"
left join dbo."Empleado" ec on ec."ID_Cliente" = uc."ID_Cliente"
left join dbo."Usuario" uv on uv."ID_Usuario" = f."ID_Usuario_Vendedor"
left join dbo."Cliente_Retail" crv on crv."ID_Cliente" = uv."ID_Cliente"
left join dbo."Empleado" ev on ev."ID_Cliente" = uv."ID_Cliente"
left join dbo."Fidelizacion_Cliente" fid on fid."ID_Fidelizacion_Cliente" = f."ID_Fidelizacion_Cliente"
left join dbo."Tarjeta_Fidelizacion" tf on tf."ID_Tarjeta_Fidelizacion" = fid."ID_Tarjeta_Fidelizacion"
left join dbo."Vale" va on va."ID_Documento" = f."ID_Vale_AutoGen"
left join dbo."Documento" dva on dva."ID_Documento" = f."ID_Vale_AutoGen"
left join dbo."Vale" vv on vv."ID_Documento" = f."ID_Vale"
left join dbo."Documento" dvv on dvv."ID_Documento" = f."ID_Vale"
left join lateral (select df."Serie_Pre_Imp", df."Numero_Pre_Imp" from dbo."Documento_Formulario" df
                   where df."ID_Documento" = f."ID_Documento" and df."Nro_Via" = 1 order by df."Nro_Hoja" limit 1) v1 on true
left join (
  select fl."ID_Facura" as id, fl."ID_Factura_Linea" as "IDFacturaLinea", fl."ID_SKU_Empresa" as "LineaSKUEmpresa", fl."Cantidad" as "LineaCantidad",
    c."Nombre" as "LineaSKUEmpresaCalidadNombre",
    coalesce(fl."Codigo_Escaneado", (select cb."Codigo_Barras" from dbo."Codigo_Barra" cb where cb."ID_SKU_Empresa" = fl."ID_SKU_Empresa"
                                     order by cb."Es_Interno" desc, cb."ID_Codigo_Barra" limit 1)) as "LineaSKUEmpersaCodigoBarras",
    pr."Codigo_Interno" as "LineaProductoCodigoInterno", pr."Nombre" as "LineaProductoNombre", pr."Rubro_Interfaz_Shopping",
    t."Valor_1" as "LienaTalleValor1", t."Valor_2" as "LienaTalleValor2", t."Valor_3" as "LienaTalleValor3", fl."Total_Linea" as "TotalLinea",
    fl."Texto_Linea" as "TextoLinea", fl."Texto_Lote" as "LineaTextoLote", fl."Comentario" as "LineaComentario", fl."Es_Saldo" as "LineaSKUEmpresaEsSaldo",
    fl."Precio_Unitario" as "LineaPrecioUnitario", fl."Descuento" as "LineaDescuento", fl."Dto_Promo_Reglas" as "LineaDescuentoPromoReglas",
    fl."ID_Factura_Vta_Org" as "LineaIDFacturaOrigenVenta", pr."Cambiar_Precio" as "LineaCambiarPrecio", pr."Cambiar_Desc" as "LineaCambiarDescripcion",
    fl."Impuesto" as "LineaImpuesto", ii."Tasa" as "LineaProductoTasaImpuestoInterno", fl."Factor_Puntos_Generados" as "LineaFactorPuntosGeneradosPromociones",
    null::bigint as "MedioPagoID", null::integer as "MedioPagoTipo", null::text as "MedioPagoTipoNombre", null::bigint as "MedioPagoIDMoneda",
    null::numeric(18,4) as "MedioPagoMonto", null::text as "MedioPagoDescripcion", null::numeric(18,4) as "MedioPagoValeMontoIVAInc",
    null::numeric(18,4) as "MedioPagoValeMontoSinIVA", null::bigint as "MedioPagoValeID", null::double precision as "MedioPagoValeTasaImpuestoIVA",
    null::bigint as "MedioPagoTCNroTarjetaCredito", null::text as "MedioPagoTCAutorizacion", null::integer as "MedioPagoTCLote",
    null::text as "MedioPagoTCNroDocIdentidad", null::text as "MedioPagoTCTitularTarjeta", null::text as "MedioPagoTCNumeroTicket",
    null::boolean as "MedioPagoTCCodigoAutorizacionManual", null::text as "MedioPagoTCCodComercio", null::boolean as "MedioPagoTCAutorizacionManual",
    null::numeric(18,4) as "MedioPagoTCMontoInteres", null::text as "MedioPagoTCCodigoTarjeta", null::text as "MedioPagoTCNombreTarjeta",
    null::integer as "MedioPagoTCCuotasPlan", null::numeric(18,4) as "MedioPagoValorCotizacion", null::integer as "MedioPagoTCEsDebito",
    null::bigint as "TerminoPagoID", null::text as "TerminoPagoDescripcion", null::numeric(18,4) as "TerminoPagoMonto",
    null::numeric(18,4) as "TerminoPagoValorCotizacion", null::bigint as "TerminoPagoIDTerminoPago", null::text as "TerminoPagoTerminoPagoCodigo",
    null::text as "TerminoPagoTerminoPagoNombre", null::bigint as "TerminoPagoIDMoneda"
  from dbo."Factura_Linea" fl
  join dbo."SKU_Empresa" se on se."ID_SKU_Empresa" = fl."ID_SKU_Empresa"
  join dbo."SKU" sk on sk."ID_SKU" = se."ID_SKU"
  join dbo."Producto" pr on pr."ID_Producto" = sk."ID_Producto"
  join dbo."Calidad" c on c."ID_Calidad" = se."ID_Calidad"
  join dbo."Producto_Empresa" pe on pe."ID_Producto_Empresa" = se."ID_Producto_Empresa"
  left join dbo."Impuesto" ii on ii."ID_Impuesto" = pe."ID_Impuesto_Interno"
  left join dbo."Talle" t on t."ID_Talle" = sk."ID_Talle"
  union all
  select mp."ID_Factura", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
    null, null, null, null, null,
    mp."ID_Factura_Medio_pago", tmp."Medio_Pago", tmp."Nombre", mp."ID_Moneda", mp."Monto", mp."Descripcion", vale."Monto", vale."Monto_Sin_IVA",
    mp."Vale_ID_Documento", vi."Tasa", mp."Tarjeta_Credito_Numero", mp."Tarjeta_Credito_Autorizacion", mp."Tarjeta_Credito_Lote",
    mp."Tarjeta_Credito_Doc_Identidad", mp."Tarjeta_Credito_Titular", mp."Tarjeta_Credito_Nro_Ticket", mp."Tarjeta_Credito_Lectura_Manual",
    mp."Tarjeta_Credito_CodComercio", mp."Tarjeta_Credito_Autorizacion_Manual", mp."Tarjeta_Credito_Monto_Interes", tc."Codigo", tc."Nombre",
    pp."Cuotas", mp."Valor_Cotizacion", tc."Tipo",
    null, null, null, null, null, null, null, null
  from dbo."Factura_Medio_Pago" mp
  left join dbo."Tipo_Medio_Pago" tmp on tmp."ID_Tipo_Medio_Pago" = mp."ID_Tipo_Medio_Pago"
  left join dbo."Plan_Pagos" pp on pp."ID_Plan_Pagos" = mp."Tarjeta_Credito_ID_Plan_Pagos"
  left join dbo."Tarjeta_Credito" tc on tc."ID_Tarjeta_Credito" = pp."ID_Tarjeta_Credito"
  left join dbo."Vale" vale on vale."ID_Documento" = mp."Vale_ID_Documento"
  left join dbo."Documento" vd on vd."ID_Documento" = mp."Vale_ID_Documento"
  left join dbo."Impuesto" vi on vi."ID_Impuesto" = vd."ID_ImpuestoIVA"
  union all
  select ftp."ID_Factura", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
    null, null, null, null, null,
    null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
    null, null,
    ftp."ID_Factura_Termino_Pago", ftp."Descripcion", ftp."Monto", ftp."Valor_Cotizacion", ftp."ID_Termino_Pago", tp."Codigo", tp."Nombre", ftp."ID_Moneda"
  from dbo."Factura_Termino_Pago" ftp
  join dbo."Termino_Pago" tp on tp."ID_Termino_Pago" = ftp."ID_Termino_Pago"
) x on x.id = f."ID_Documento";

-- Purchase invoices flattened as FacturacionCommonMgr.FacturasCompra reads them: per invoice one row per line and one per payment
-- (the other part's columns empty: its not-null columns 0), or a single header row; the payment term is the invoice's.
create view dbo."VW_Facturas_Compra" as
select fc."ID_Documento" as "IDDocumento", d."Version_App" as "VersionApp", coalesce(fc."ID_Cliente", -1) as "IDCliente",
  fc."Emisor_Direccion" as "EmisorDireccion", fc."Emisor_Empresa" as "EmisorEmpresa", fc."Emisor_Num_Reg_Impositivo" as "EmisorNumRegImpositivo",
  fc."ID_Proveedor" as "IDProveedor", pv."Nombre" as "ProveedorNombre", pv."Codigo" as "ProveedorCodigo", d."Fecha_Impresion" as "FechaImpresion",
  d."Fecha_Documento" as "FechaDocumento", d."ID_Moneda" as "IDMoneda", d."Serie_Interna" as "SerieInterna", d."Numero_Interno" as "NumeroInterno",
  d."ID_Sucursal_Emision" as "IDSucursal", s."Nombre" as "SucursalNombre", coalesce(d."ID_POS", -1) as "IDPOS",
  p."ID_Caja_Acumula" as "IDCajaAcumula", ca."Nombre_caja" as "CajaAcumulaNombre", d."ID_Tipo_Documento" as "IDTipoDocumento",
  fc."Descuento1", fc."Descuento2", fc."Descuento3", fc."Ptaje_Total_Dto" as "DescuentoTotalPorcentaje", fc."Monto",
  fc."Total_Impuestos" as "TotalImpuestos", fc."Total_Descuentos"::text as "TotalDescuentosIVAInc", fc."Total_Final_Iva_Incl" as "TotalFinalIVAInc",
  fc."Importe_Pendiente" as "ImportePendiente", fc."Redondeo", fc."Recargo", d."Ultima_Reimpresion" as "UltimaReimpresion", fc."Observaciones",
  d."Orden_Compra_Cliente" as "OrdenCompraCliente", e."Nombre" as "EmpresaNombre", e."Nro_Reg_Impositivo" as "NroRegImpositivoSucursal",
  d."ID_Empresa" as "ID_EMPRESA", e."Nro_Reg_Impositivo" as "EmpresaNroRegistroImpositivo", s."Telefono1" as "SucursalTelefono1",
  s."Telefono2" as "SucursalTelefono2", s."Cod_Valid_TC" as "SucursalCodigoValidacionTC", cc."Nombre" as "CajeroNombre",
  coalesce(ec."Numero_Empleado", 0)::integer as "CajeroNumero", crc."Apellido" as "CajeroApellido", coalesce(p."Numero", 0) as "POSNumero",
  fc."Serie_Factura_Anulacion" as "FacturaAnulacionSerieInterna", coalesce(fc."Numero_Factura_Anulacion", 0)::integer as "FacturaAnulacionNumeroInterno",
  fc."Valor_Cotizacion" as "ValorCotizacion", fc."ID_ARQUEO_APERTURA" as "IDArqueoApertura",
  x."IDFacturaLinea", x."LineaSKUEmpresa", coalesce(x."LineaCantidad", 0) as "LineaCantidad", x."LineaSKUEmpresaCalidadNombre",
  x."LineaSKUEmpersaCodigoBarras", x."LineaProductoCodigoInterno", x."LineaProductoNombre", x."LienaTalleValor1", x."LienaTalleValor2",
  x."LienaTalleValor3", coalesce(x."TotalLinea", 0)::numeric(18,4) as "TotalLinea", x."TextoLinea", x."LineaTextoLote", x."LineaComentario",
  coalesce(x."LineaPrecioUnitario", 0)::numeric(18,4) as "LineaPrecioUnitario", x."LineaDescuento1", x."LineaDescuento2", x."LineaDescuento3",
  coalesce(x."LineaCambiarPrecio", 0)::numeric(18,4) as "LineaCambiarPrecio", x."LineaCambiarDescripcion", x."LineaImpuesto",
  x."MedioPagoID", coalesce(x."MedioPagoTipo", 0) as "MedioPagoTipo", x."MedioPagoTipoNombre", x."MedioPagoIDMoneda",
  coalesce(x."MedioPagoMonto", 0)::numeric(18,4) as "MedioPagoMonto", x."MedioPagoDescripcion", coalesce(x."MedioPagoTCNroTarjetaCredito", 0)::numeric(18,4) as "MedioPagoTCNroTarjetaCredito",
  x."MedioPagoTCTitularTarjeta", x."MedioPagoTCCodigoTarjeta", x."MedioPagoTCNombreTarjeta", x."MedioPagoValorCotizacion", x."MedioPagoTCEsDebito",
  fc."ID_TERMINO_PAGO"::text as "TerminoPagoIDTerminoPago", tp."Codigo" as "TerminoPagoTerminoPagoCodigo", tp."Nombre" as "TerminoPagoTerminoPagoNombre"
from dbo."C_Factura_Compra" fc
join dbo."Documento" d on d."ID_Documento" = fc."ID_Documento"
join dbo."Sucursal" s on s."ID_Sucursal" = d."ID_Sucursal_Emision"
join dbo."Empresa" e on e."ID_Empresa" = d."ID_Empresa"
left join dbo."Proveedor" pv on pv."ID_Proveedor" = fc."ID_Proveedor"
left join dbo."POS" p on p."ID_POS" = d."ID_POS"
left join dbo."Caja" ca on ca."ID_Caja" = p."ID_Caja_Acumula"
left join dbo."Usuario" uc on uc."ID_Usuario" = fc."ID_Usuario_Cajero"
left join dbo."Cliente" cc on cc."ID_Cliente" = uc."ID_Cliente"
left join dbo."Cliente_Retail" crc on crc."ID_Cliente" = uc."ID_Cliente"
left join dbo."Empleado" ec on ec."ID_Cliente" = uc."ID_Cliente"
left join dbo."Termino_Pago" tp on tp."ID_Termino_Pago" = fc."ID_TERMINO_PAGO"
left join (
  select l."ID_Factura_Compra" as id, l."ID_Factura_C_Linea" as "IDFacturaLinea", l."ID_SKU_Empresa"::text as "LineaSKUEmpresa",
    l."Cantidad" as "LineaCantidad", c."Nombre" as "LineaSKUEmpresaCalidadNombre",
    coalesce(l."Codigo_Escaneado", (select cb."Codigo_Barras" from dbo."Codigo_Barra" cb where cb."ID_SKU_Empresa" = l."ID_SKU_Empresa"
                                    order by cb."Es_Interno" desc, cb."ID_Codigo_Barra" limit 1)) as "LineaSKUEmpersaCodigoBarras",
    pr."Codigo_Interno" as "LineaProductoCodigoInterno", pr."Nombre" as "LineaProductoNombre", t."Valor_1" as "LienaTalleValor1",
    t."Valor_2" as "LienaTalleValor2", t."Valor_3" as "LienaTalleValor3", l."Total_Linea" as "TotalLinea", l."Texto_Linea" as "TextoLinea",
    l."Texto_Lote" as "LineaTextoLote", l."Comentario" as "LineaComentario", l."Precio_Unitario" as "LineaPrecioUnitario",
    l."Descuento1"::text as "LineaDescuento1", l."Descuento2"::text as "LineaDescuento2", l."Descuento3"::text as "LineaDescuento3",
    (case when l."Precio_Manual" then 1 else 0 end)::numeric(18,4) as "LineaCambiarPrecio", pr."Cambiar_Desc"::text as "LineaCambiarDescripcion",
    l."Impuesto"::text as "LineaImpuesto",
    null::text as "MedioPagoID", null::integer as "MedioPagoTipo", null::text as "MedioPagoTipoNombre", null::text as "MedioPagoIDMoneda",
    null::numeric(18,4) as "MedioPagoMonto", null::text as "MedioPagoDescripcion", null::numeric(18,4) as "MedioPagoTCNroTarjetaCredito",
    null::text as "MedioPagoTCTitularTarjeta", null::text as "MedioPagoTCCodigoTarjeta", null::text as "MedioPagoTCNombreTarjeta",
    null::text as "MedioPagoValorCotizacion", null::text as "MedioPagoTCEsDebito"
  from dbo."C_Factura_Compra_Linea" l
  join dbo."SKU_Empresa" se on se."ID_SKU_Empresa" = l."ID_SKU_Empresa"
  join dbo."SKU" sk on sk."ID_SKU" = se."ID_SKU"
  join dbo."Producto" pr on pr."ID_Producto" = sk."ID_Producto"
  join dbo."Calidad" c on c."ID_Calidad" = se."ID_Calidad"
  left join dbo."Talle" t on t."ID_Talle" = sk."ID_Talle"
  union all
  select mp."ID_Factura_Compra", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
    null, null, mp."ID_Factura_C_Medio_pago"::text, tmp."Medio_Pago", tmp."Nombre", mp."ID_Moneda"::text, mp."Monto", mp."Descripcion",
    mp."Tarjeta_Credito_Numero", mp."Tarjeta_Credito_Titular", tc."Codigo", tc."Nombre", mp."Valor_Cotizacion"::text, tc."Tipo"::text
  from dbo."C_Factura_Compra_Medio_Pago" mp
  join dbo."Tipo_Medio_Pago" tmp on tmp."ID_Tipo_Medio_Pago" = mp."ID_Tipo_Medio_Pago"
  left join dbo."Tarjeta_Credito" tc on tc."ID_Tarjeta_Credito" = mp."ID_Tarjeta_Credito"
) x on x.id = fc."ID_Documento";

-- Cash movements with their type (and its sign), document and its first form, payment type, currency, card plan and
-- the user who booked them (GetMovimientosCajaByFilter, CreateNewArqueoCaja, the till-closing report).
create view dbo."VW_Movimientos_Caja" as
select m."ID_Movimiento_Caja", m."ID_Caja", m."ID_Tipo_Movimiento_Caja", m."Descripcion", m."Fecha_Hora", m."Monto", m."Cotizacion", m."Extornado",
  m."ID_Tipo_Medio_Pago", m."ID_Moneda", m."ID_Documento", m."ID_Arqueo_Apertura", m."ID_Plan_Pagos", m."Nro_Comprobante", m."ID_Factura_Medio_Pago",
  tmc."Codigo" as "Timpo_Mov_Caja_Codigo", tmc."Nombre" as "Timpo_Mov_Caja_Nombre", tmc."Signo" as "Timpo_Mov_Caja_Signo",
  d."Serie_Interna" as "Documento_Serie", d."Numero_Interno" as "Documento_Numero", df."Serie_Pre_Imp", df."Numero_Pre_Imp", m."Manual",
  tmp."Medio_Pago" as "Tipo_Medio_Pago_Medio_Pago", tmp."Nombre" as "Tipo_Medio_Pago_Nombre", mo."Nombre" as "Moneda", mo."Simbolo" as "Moneda_Simbolo",
  td."Nombre" as "Tipo_Documento_Nombre", td."Prefijo" as "Tipo_Documento_Prefijo", (td."Modo" = 2) as "Tipo_Documento_Manual",
  m."ID_Tipo_Doc_Vale" as "ID_Tipo_Documento_Vale", pp."Nombre" as "Plan_Pagos_Nombre", m."Bach_ID", tc."Nombre" as "Tarjeta_Credito",
  u."Nombre_Usuario" as "UsuarioCreacion"
from dbo."Movimiento_Caja" m
join dbo."Tipo_Movimiento_Caja" tmc on tmc."ID_Tipo_Movimiento_Caja" = m."ID_Tipo_Movimiento_Caja"
join dbo."Tipo_Medio_Pago" tmp on tmp."ID_Tipo_Medio_Pago" = m."ID_Tipo_Medio_Pago"
join dbo."Moneda" mo on mo."ID_Moneda" = m."ID_Moneda"
left join dbo."Documento" d on d."ID_Documento" = m."ID_Documento"
left join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
left join lateral (select f."Serie_Pre_Imp", f."Numero_Pre_Imp" from dbo."Documento_Formulario" f where f."ID_Documento" = m."ID_Documento"
                   order by f."Nro_Via", f."Nro_Hoja" limit 1) df on true
left join dbo."Plan_Pagos" pp on pp."ID_Plan_Pagos" = m."ID_Plan_Pagos"
left join dbo."Tarjeta_Credito" tc on tc."ID_Tarjeta_Credito" = pp."ID_Tarjeta_Credito"
left join dbo."Usuario" u on u."ID_Usuario" = m."Usr_Creacion";

-- Notifications with the names the inbox / outbox show (NotificacionesCommonMgr, NotificacionesMgr); a notification
-- about no entity has entity id -1.
create view dbo."VW_Notificaciones" as
select n."ID_Notificacion", n."Titulo", n."Mensaje", n."Tipo_Notificacion", n."Fecha_Limite", n."Fecha_Cerrado", n."ID_Empresa",
  n."ID_Sucursal_Destino", n."ID_Sucursal_Origen", n."Entidad", coalesce(n."ID_Entidad", -1) as "ID_Entidad", n."ID_Usuario_Asignado", n."ID_Area",
  n."Estado", n."Fecha_Notificacion", n."ID_Notificacion_Relacionada", n."Usr_Creacion", n."Usr_Modificacion", n."Row_Version",
  sd."Nombre" as "SucursalDestinoNombre", so."Nombre" as "SucursalOrigenNombre", e."Nombre" as "Empresa", a."Nombre" as "Area",
  u."Nombre_Usuario" as "UsuarioAsignado"
from dbo."Notificacion" n
join dbo."Empresa" e on e."ID_Empresa" = n."ID_Empresa"
left join dbo."Sucursal" sd on sd."ID_Sucursal" = n."ID_Sucursal_Destino"
left join dbo."Sucursal" so on so."ID_Sucursal" = n."ID_Sucursal_Origen"
left join dbo."Area" a on a."ID_Area" = n."ID_Area"
left join dbo."Usuario" u on u."ID_Usuario" = n."ID_Usuario_Asignado";

-- One row per sales document (GetResumenVentas, GetVentasEmpleados): its branch of sale, currency, seller (the employee
-- = customer id of the selling user), units, totals in the document's currency, in local currency (_ML) and in dollars
-- (_USD); a return counts -1 transaction with negative units and amounts. Full price is the list price (Precio_Unitario_
-- Lista, without tax) times the units, with and without the line's tax; the cost is Costo_SKU (per unit, in the
-- document's currency) times the units. Vouchers: Vales_Generados the change voucher the sale generated (ID_Vale_AutoGen),
-- Senias_Generadas the voucher it sold (ID_Vale), Vales_Usados the vouchers it was paid with; Resumen_Vales_ML the
-- vouchers' net effect in local currency (generated + sold - used).
create view dbo."VW_VENTAS_POR_DOCUMENTO" as
with v as (
  select f.*, d."ID_Empresa", d."ID_POS", d."Fecha_Documento", d."Serie_Interna", d."Numero_Interno", d."ID_Tipo_Documento",
    coalesce(d."ID_Moneda", e."ID_Moneda_Local") as id_moneda, case when td."Es_Devolucion" then -1 else 1 end as sg,
    td."Nombre" as td_nombre, td."Es_Contado",
    coalesce(l.unidades, 0) as unidades, coalesce(l.full_price, 0) as full_price, coalesce(l.full_price_sin_iva, 0) as full_price_sin_iva,
    coalesce(l.costo, 0) as costo, coalesce(va."Monto", 0) as vales_generados, coalesce(vv."Monto", 0) as senias_generadas,
    coalesce(vu.vales_usados_ml, 0) as vales_usados_ml, f."Valor_Cotizacion" as cot, nullif(f."Cotizacion_USD", 0) as cot_usd
  from dbo."Factura" f
  join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
  join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
  join dbo."Empresa" e on e."ID_Empresa" = d."ID_Empresa"
  left join (select fl."ID_Facura", sum(fl."Cantidad") as unidades,
               sum(fl."Precio_Unitario_Lista" * (1 + fl."Impuesto" / 100) * fl."Cantidad"::numeric) as full_price,
               sum(fl."Precio_Unitario_Lista" * fl."Cantidad"::numeric) as full_price_sin_iva,
               sum(coalesce(fl."Costo_SKU", 0) * fl."Cantidad"::numeric) as costo
             from dbo."Factura_Linea" fl group by fl."ID_Facura") l on l."ID_Facura" = f."ID_Documento"
  left join dbo."Vale" va on va."ID_Documento" = f."ID_Vale_AutoGen"
  left join dbo."Vale" vv on vv."ID_Documento" = f."ID_Vale"
  left join (select mp."ID_Factura", sum(mp."Monto" * mp."Valor_Cotizacion") as vales_usados_ml
             from dbo."Factura_Medio_Pago" mp join dbo."Tipo_Medio_Pago" t on t."ID_Tipo_Medio_Pago" = mp."ID_Tipo_Medio_Pago"
             where t."Medio_Pago" = 3 or mp."Vale_ID_Documento" is not null group by mp."ID_Factura") vu on vu."ID_Factura" = f."ID_Documento"
  where td."Ventas" and not f."Suspendida"
)
select v."ID_Documento", v."ID_Empresa" as "id_Empresa", coalesce(v."ID_Sucursal_Venta", v."ID_Sucursal_Factura") as "id_sucursal",
  cv."NOMBRE" as "Canal_Venta", s."Nombre" as "Sucursal", s."Codigo" as "Sucursal_Codigo", v."ID_POS" as "id_POS", v."ID_Cliente",
  (array['EXCLUSIVO', 'MULTIMARCA', 'OUTLET', 'MAYORISTA', 'INTERFAZ', 'OTRO', 'CentroDistribucion'])[s."Tipo_Sucursal" + 1] as "Tipo_Sucursal",
  v."Fecha_Documento", v."Serie_Interna", a."Fecha" as "Fecha_Apertura_caja", v.td_nombre as "Tipo_Documento",
  case when v."Es_Contado" then 'CONTADO' else 'CREDITO' end as "CONTADO_CREDITO", cfe."TIPO_CFE"::text as "Tipo_CFE",
  v."Num_Reg_Impositivo" as "RUT_CLIENTE", v."Empresa_Cliente", mo."Simbolo" as "Moneda", v.id_moneda as "ID_Moneda", mo."Nombre" as "Moneda_Nombre",
  v.sg as "Transacciones", u."ID_Cliente" as "ID_Empleado_Vendedor", v."Numero_Interno"::text as "Numero_Interno", v.sg * v.unidades as "Unidades",
  v."Cotizacion_USD", ow."ID_Orden_Web"::text as "Orden_Web", v."Observaciones",
  (v.sg * v."Total_Final_Iva_Incl")::numeric(18,4) as "Total_Final_Iva_Incl", (v.sg * v."Total_Impuestos")::numeric(18,4) as "IVA",
  (v.sg * v.full_price)::numeric(18,4) as "Venta_Full_Price", (v.sg * v.full_price_sin_iva)::numeric(18,4) as "Venta_Full_Price_Sin_IVA",
  (v.sg * v.costo)::numeric(18,4) as "Costo_Venta", (v.sg * v."Total_Descuentos")::numeric(18,4) as "Descuento",
  (v.sg * coalesce(v."Total_Dto_Puntos_IVA_INC", 0))::numeric(18,4) as "Total_Dto_Puntos_IVA_INC", (v.sg * v."Redondeo")::numeric(18,4) as "Redondeo",
  (v.sg * v."Total_Neto_Sin_IVA")::numeric(18,4) as "Total_Sin_IVA", (v.sg * v.vales_generados)::numeric(18,4) as "Vales_Generados", (v.sg * v.senias_generadas)::numeric(18,4) as "Senias_Generadas",
  (v.sg * v.vales_usados_ml)::numeric(18,4) as "Vales_Usados_ML",
  (v.sg * v."Total_Final_Iva_Incl" * v.cot)::numeric(18,4) as "Total_Final_Iva_Incl_ML",
  (v.sg * v."Total_Final_Iva_Incl" * v.cot / v.cot_usd)::numeric(18,4) as "Total_Final_Iva_Incl_USD",
  (v.sg * v."Total_Neto_Sin_IVA" * v.cot)::numeric(18,4) as "Total_Sin_IVA_ML",
  (v.sg * v."Total_Neto_Sin_IVA" * v.cot / v.cot_usd)::numeric(18,4) as "Total_Sin_IVA_USD",
  (v.sg * v."Total_Impuestos" * v.cot)::numeric(18,4) as "IVA_ML", (v.sg * v."Total_Impuestos" * v.cot / v.cot_usd)::numeric(18,4) as "IVA_USD",
  (v.sg * v.full_price * v.cot)::numeric(18,4) as "Venta_Full_Price_ML", (v.sg * v.full_price * v.cot / v.cot_usd)::numeric(18,4) as "Venta_Full_Price_USD",
  (v.sg * v.full_price_sin_iva * v.cot)::numeric(18,4) as "Venta_Full_Price_Sin_IVA_ML",
  (v.sg * v.full_price_sin_iva * v.cot / v.cot_usd)::numeric(18,4) as "Venta_Full_Price_Sin_IVA_USD",
  (v.sg * v.costo * v.cot)::numeric(18,4) as "COSTO_VENTA_ML", (v.sg * v.costo * v.cot / v.cot_usd)::numeric(18,4) as "COSTO_VENTA_USD",
  (v.sg * v."Total_Descuentos" * v.cot)::numeric(18,4) as "Descuento_ML", (v.sg * v."Total_Descuentos" * v.cot / v.cot_usd)::numeric(18,4) as "Descuento_USD",
  (v.sg * v.vales_generados * v.cot)::numeric(18,4) as "Vales_Generados_ML",
  (v.sg * v.vales_generados * v.cot / v.cot_usd)::numeric(18,4) as "Vales_Generados_USD",
  (v.sg * v.senias_generadas * v.cot)::numeric(18,4) as "Senias_Generadas_ML",
  (v.sg * v.senias_generadas * v.cot / v.cot_usd)::numeric(18,4) as "Senias_Generadas_USD",
  (v.sg * v.vales_usados_ml / nullif(v.cot, 0))::numeric(18,4) as "Vales_Usados", (v.sg * v.vales_usados_ml / v.cot_usd)::numeric(18,4) as "Vales_Usados_USD",
  (v.sg * ((v.vales_generados + v.senias_generadas) * v.cot - v.vales_usados_ml))::numeric(18,4) as "Resumen_Vales_ML"
from v
join dbo."Sucursal" s on s."ID_Sucursal" = coalesce(v."ID_Sucursal_Venta", v."ID_Sucursal_Factura")
join dbo."Arqueo_Caja" a on a."ID_Arqueo_Caja" = v."ID_ARQUEO_APERTURA"
left join dbo."Moneda" mo on mo."ID_Moneda" = v.id_moneda
left join dbo."CANAL_VENTA" cv on cv."ID_CANAL_VENTA" = v."ID_CANAL_VENTA"
left join dbo."Usuario" u on u."ID_Usuario" = v."ID_Usuario_Vendedor"
left join dbo."CFE_DATA" cfe on cfe."ID_DOCUMENTO" = v."ID_Documento"
left join lateral (select o."ID_Orden_Web" from dbo."Orden_Web" o where o."ID_Factura" = v."ID_Documento" order by o."ID_Orden_Web" limit 1) ow on true;

-- Pending quantity per supplier order and SKU (ServerFacadeWebCategorias "on order"): ordered minus delivered over the
-- order's partial deliveries (StockCommonMgr.OrdenesPorFiltro / .OrdenesYPacks count deliveries that way), never below zero.
create view dbo."ORDEN_SKU_CANTIDADES" as
select o."ID_Orden", os."ID_SKU_Empresa", greatest(os.cantidad - coalesce(en.entregada, 0), 0) as "Cant_Pendiente",
  o."Finalizada" as "orden_finalizada"
from dbo."Orden" o
join (select "ID_Orden", "ID_SKU_Empresa", sum("Cantidad") as cantidad from dbo."Orden_SKU" group by "ID_Orden", "ID_SKU_Empresa") os
  on os."ID_Orden" = o."ID_Orden"
left join (select e."ID_Orden", es."ID_SKU_Empresa", sum(es."Cant_Entregada") as entregada
           from dbo."Orden_Entrega_Parcial" e join dbo."Orden_Entrega_Parcial_SKU" es on es."ID_Orden_Entrega_Parcial" = e."ID_Orden_Entrega_Parcial"
           group by e."ID_Orden", es."ID_SKU_Empresa") en on en."ID_Orden" = o."ID_Orden" and en."ID_SKU_Empresa" = os."ID_SKU_Empresa";

-- The images that show each SKU (ServerFacadeWebCategorias counts them per product and per SKU): its own (SKU_Imagen),
-- its product's images of a variant value the SKU carries (Producto_Imagen.ID_CATEGORIA_VARIANTE, as
-- GetImagenProductoVariante) and its product's images of no variant.
create view dbo."VW_IMAGENES_SKU" as
select s."ID_Producto", si."ID_SKU", si."ID_Imagen"
from dbo."SKU_Imagen" si join dbo."SKU" s on s."ID_SKU" = si."ID_SKU"
union
select s."ID_Producto", s."ID_SKU", pi."ID_Imagen"
from dbo."Producto_Imagen" pi join dbo."SKU" s on s."ID_Producto" = pi."ID_Producto"
where pi."ID_CATEGORIA_VARIANTE" is null
   or exists (select 1 from dbo."SKU_Valores_Asignados" v where v."ID_SKU" = s."ID_SKU" and v."ID_Valor_Categoria" = pi."ID_CATEGORIA_VARIANTE");
