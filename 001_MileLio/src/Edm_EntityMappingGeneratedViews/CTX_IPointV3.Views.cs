/*
 * Holds one pre-built Entity Framework mapping view, an Entity SQL query that turns rows of the
 * store view VW_Facturas into IPointModel.VWFacturas entities. GetView520 builds the query text in
 * a StringBuilder from fixed literal fragments and returns it paired with the name of the entity
 * set it serves. The inner SELECT renames each store column to a VWFacturas_-prefixed alias. The
 * outer SELECT VALUE passes those aliases, by position, into the entity type's constructor. No
 * state is shared between calls, and each call rebuilds the same string.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Collections.Generic;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Returns a pair whose key is the entity set name and whose value is the Entity SQL text
        /// for that set. Every appended piece is a literal, so each call yields an identical
        /// string. Nothing is cached, so each call allocates a new builder and a new string. The
        /// method is private, so it is reached only from inside this class.
        /// </summary>
        private KeyValuePair<string, string> GetView520()
        {
            // 17603 is only the builder's starting capacity, not a limit or a length check. If the
            // fragments add up to more, StringBuilder grows on its own; if they add up to less,
            // the extra room goes unused. The query text can be edited without adjusting this
            // number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(17603);
            // The text "-- Constructing VWFacturas" is an Entity SQL line comment that runs to the
            // next \r\n, so that line break is what ends it. Without it, the constructor call and
            // the rest of the query would become comment text. SELECT VALUE yields each
            // constructed entity itself rather than a row that wraps it. The other \r\n sequences
            // and indentation are layout only.
            builder.Append("\r\n    SELECT VALUE -- Constructing VWFacturas\r\n        [IPointModel.VWFacturas](");
            // Fragments are cut at a fixed width, often in the middle of an identifier; here
            // VWFactura and s_Suspendida are split across two appends. They are joined with no
            // separator, so any edit must keep the concatenated text exact. An added space or a
            // dropped character at a boundary splits or renames an alias, and the query then fails
            // to resolve. The constructor arguments are positional, so this list must follow the
            // order in which the entity type declares its properties.
            builder.Append("T1.VWFacturas_IDDocumento, T1.VWFacturas_IDCliente, T1.VWFacturas_ClienteNombre,");
            builder.Append(" T1.VWFacturas_ClienteRetailApellido, T1.VWFacturas_ClienteEmpresa, T1.VWFactura");
            builder.Append("s_Suspendida, T1.VWFacturas_FechaImpresion, T1.VWFacturas_FechaDocumento, T1.VWF");
            builder.Append("acturas_IDMoneda, T1.VWFacturas_SerieInterna, T1.VWFacturas_NumeroInterno, T1.VW");
            builder.Append("Facturas_SeriePreImpresaVia1, T1.VWFacturas_NumeroPreImpresoVia1, T1.VWFacturas_");
            builder.Append("IDSucursal, T1.VWFacturas_SucursalNombre, T1.VWFacturas_IDTipoDocumento, T1.VWFa");
            builder.Append("cturas_Descuento, T1.VWFacturas_Monto, T1.VWFacturas_TotalImpuestos, T1.VWFactur");
            builder.Append("as_TotalDescuentos, T1.VWFacturas_TotalDescuentosSinIVA, T1.VWFacturas_TotalFina");
            builder.Append("lIVAInc, T1.VWFacturas_Redondeo, T1.VWFacturas_Recargo, T1.VWFacturas_IDVendedor");
            builder.Append(", T1.VWFacturas_VendedorNombreUsuario, T1.VWFacturas_UltimaReimpresion, T1.VWFac");
            builder.Append("turas_IDFacturaLinea, T1.VWFacturas_LineaCantidad, T1.VWFacturas_LineaSKUEmpresa");
            // LineaSKUEmpersaCodigoBarras and the LienaTalleValor1 to LienaTalleValor3 names are
            // spelled the same way in the store column, in the inner alias and in this list, which
            // is why each reference resolves. Respelling one of them in only one place would leave
            // a reference with no matching alias or column.
            builder.Append("CalidadNombre, T1.VWFacturas_LineaSKUEmpersaCodigoBarras, T1.VWFacturas_LineaPro");
            builder.Append("ductoNombre, T1.VWFacturas_LienaTalleValor1, T1.VWFacturas_LienaTalleValor2, T1.");
            builder.Append("VWFacturas_LienaTalleValor3, T1.VWFacturas_TotalLinea, T1.VWFacturas_TextoLinea,");
            builder.Append(" T1.VWFacturas_LineaSKUEmpresaEsSaldo, T1.VWFacturas_tMedioPagoTipo, T1.VWFactur");
            builder.Append("as_MedioPagoMonto, T1.VWFacturas_MedioPagoDescripcion, T1.VWFacturas_IDValeAutog");
            builder.Append("enerado, T1.VWFacturas_ValeAutogeneradoMontoIVAInc, T1.VWFacturas_ValeAutogenera");
            builder.Append("doSerieInterna, T1.VWFacturas_ValeAutogeneradoNumeroInterno, T1.VWFacturas_IDVal");
            builder.Append("eVendido, T1.VWFacturas_ValeVendidoMontoIVAInc, T1.VWFacturas_ValeVendidoSerieIn");
            // VWFacturas_tTipoFactura is fed from the store column TipoFactura in the inner
            // select. The t appears only in the alias.
            builder.Append("terna, T1.VWFacturas_ValeVendidoNumeroInterno, T1.VWFacturas_tTipoFactura, T1.VW");
            builder.Append("Facturas_IDPOS, T1.VWFacturas_MedioPagoID, T1.VWFacturas_Observaciones, T1.VWFac");
            builder.Append("turas_NumRegImpositivo, T1.VWFacturas_Mensaje, T1.VWFacturas_EmpresaNombre, T1.V");
            builder.Append("WFacturas_NroRegImpositivoSucursal, T1.VWFacturas_SucursalDireccionCalle, T1.VWF");
            builder.Append("acturas_SucursalDireccionNumero, T1.VWFacturas_SucursalDireccionApto, T1.VWFactu");
            builder.Append("ras_CajeroNombre, T1.VWFacturas_CajeroNumero, T1.VWFacturas_VendedorNumero, T1.V");
            builder.Append("WFacturas_POSNumero, T1.VWFacturas_TarjetaFidelizacionNombre, T1.VWFacturas_Tarj");
            builder.Append("etaFidelizacionPuntos, T1.VWFacturas_LineaPrecioUnitario, T1.VWFacturas_LineaDes");
            builder.Append("cuento, T1.VWFacturas_LineaIDFacturaOrigenVenta, T1.VWFacturas_LineaCambiarPreci");
            builder.Append("o, T1.VWFacturas_LineaCambiarDescripcion, T1.VWFacturas_LineaImpuesto, T1.VWFact");
            builder.Append("uras_MedioPagoValeMontoIVAInc, T1.VWFacturas_MedioPagoValeTasaImpuestoIVA, T1.VW");
            builder.Append("Facturas_MedioPagoTipoNombre, T1.VWFacturas_MedioPagoTCNroTarjetaCredito, T1.VWF");
            builder.Append("acturas_MedioPagoTCLote, T1.VWFacturas_MedioPagoTCNroDocIdentidad, T1.VWFacturas");
            builder.Append("_MedioPagoTCTitularTarjeta, T1.VWFacturas_MedioPagoTCNumeroTicket, T1.VWFacturas");
            builder.Append("_CajeroApellido, T1.VWFacturas_VendedorApellido, T1.VWFacturas_ValeAutogeneradoV");
            builder.Append("encimiento, T1.VWFacturas_ValeVendidoVencimiento, T1.VWFacturas_ValeAutogenerado");
            builder.Append("MontoSinIVA, T1.VWFacturas_ValeVendidoMontoSinIVA, T1.VWFacturas_MedioPagoValeMo");
            builder.Append("ntoSinIVA, T1.VWFacturas_MedioPagoTCNombreTarjeta, T1.VWFacturas_MedioPagoTCCuot");
            builder.Append("asPlan, T1.VWFacturas_Manual, T1.VWFacturas_SucursalCodigoValidacionTC, T1.VWFac");
            builder.Append("turas_EmpresaNroRegistroImpositivo, T1.VWFacturas_FacturaAnulacionSerieInterna, ");
            builder.Append("T1.VWFacturas_FacturaAnulacionNumeroInterno, T1.VWFacturas_SucursalTelefono1, T1");
            builder.Append(".VWFacturas_SucursalTelefono2, T1.VWFacturas_MedioPagoValeID, T1.VWFacturas_Medi");
            builder.Append("oPagoTCCodigoAutorizacionExterna, T1.VWFacturas_ValeVendidoComentarios, T1.VWFac");
            builder.Append("turas_TotalNetoSinIVA, T1.VWFacturas_MedioPagoTCAutorizacion, T1.VWFacturas_Vers");
            builder.Append("ionApp, T1.VWFacturas_ClienteNroDocumento, T1.VWFacturas_MedioPagoValorCotizacio");
            // VWFacturas_tClienteCondicionIVA is an alias of the store column ClienteCondicionIVA.
            // As with the other t-prefixed names, only the alias carries the prefix.
            builder.Append("n, T1.VWFacturas_MedioPagoTCCodigoTarjeta, T1.VWFacturas_tClienteCondicionIVA, T");
            builder.Append("1.VWFacturas_ClienteIDTipoDocIdentidad, T1.VWFacturas_Direccion, T1.VWFacturas_V");
            builder.Append("alorCotizacion, T1.VWFacturas_FacturaAnulacionID, T1.VWFacturas_IDArqueoApertura");
            builder.Append(", T1.VWFacturas_IDCajaAcumula, T1.VWFacturas_CajaAcumulaNombre, T1.VWFacturas_De");
            builder.Append("scuentoTotalUsuarioSinIVA, T1.VWFacturas_DescuentoTotalPromoFinancierasIVAInc, T");
            builder.Append("1.VWFacturas_DescuentoTotalPromoReglasSinIVA, T1.VWFacturas_DescuentoTotalPromoR");
            builder.Append("eglasIVAInc, T1.VWFacturas_DescuentoPromoReglas, T1.VWFacturas_DescuentoTotalPor");
            builder.Append("centaje, T1.VWFacturas_LineaDescuentoPromoReglas, T1.VWFacturas_FactorPuntosGene");
            builder.Append("radosPromociones, T1.VWFacturas_LineaFactorPuntosGeneradosPromociones, T1.VWFact");
            builder.Append("uras_MedioPagoTCCodComercio, T1.VWFacturas_MedioPagoTCEsDebito, T1.VWFacturas_Te");
            builder.Append("rminoPagoDescripcion, T1.VWFacturas_TerminoPagoMonto, T1.VWFacturas_TerminoPagoV");
            builder.Append("alorCotizacion, T1.VWFacturas_TerminoPagoTerminoPagoCodigo, T1.VWFacturas_Termin");
            builder.Append("oPagoTerminoPagoNombre, T1.VWFacturas_TerminoPagoIDTerminoPago, T1.VWFacturas_Te");
            builder.Append("rminoPagoIDMoneda, T1.VWFacturas_TerminoPagoID, T1.VWFacturas_MedioPagoTCAutoriz");
            builder.Append("acionManual, T1.VWFacturas_IDEmpresa, T1.VWFacturas_ImportePendiente, T1.VWFactu");
            builder.Append("ras_OrdenCompraCliente, T1.VWFacturas_LineaTextoLote, T1.VWFacturas_LineaComenta");
            builder.Append("rio, T1.VWFacturas_MedioPagoIDMoneda, T1.VWFacturas_ValeAutogeneradoIDTipoDocume");
            builder.Append("nto, T1.VWFacturas_ValeAutogeneradoIDMoneda, T1.VWFacturas_ValeVendidoIDTipoDocu");
            builder.Append("mento, T1.VWFacturas_ValeVendidoIDMoneda, T1.VWFacturas_LineaProductoCodigoInter");
            builder.Append("no, T1.VWFacturas_ClienteMayCodigo, T1.VWFacturas_ExpoModVta, T1.VWFacturas_Expo");
            builder.Append("ViaTransporte, T1.VWFacturas_ExpoClausulaVta, T1.VWFacturas_MedioPagoTCMontoInte");
            builder.Append("res, T1.VWFacturas_LineaSKUEmpresa, T1.VWFacturas_TarjetaFidelizacionVencimiento");
            builder.Append(", T1.VWFacturas_DescuentoTotalPuntosIVAInc, T1.VWFacturas_IDSucursalVenta, T1.VW");
            builder.Append("Facturas_SucursalVentaNombre, T1.VWFacturas_IDEnvioVenta, T1.VWFacturas_CanalVen");
            // VWFacturas.Rubro_Interfaz_Shopping is the one alias that contains a dot, so it is
            // bracket-quoted here and again where the inner select defines it. Without the
            // brackets, the dot would be parsed as member access on T1.VWFacturas and the
            // reference would fail. Both bracketed spellings must stay identical.
            builder.Append("ta, T1.[VWFacturas.Rubro_Interfaz_Shopping], T1.VWFacturas_IntervencionInterfaz,");
            builder.Append(" T1.VWFacturas_TarjetaFidelizacionTasaConversionMLPuntos, T1.VWFacturas_TarjetaF");
            builder.Append("idelizacionTasaConversionPuntosML, T1.VWFacturas_CotizacionUSD, T1.VWFacturas_Pe");
            // The closing parenthesis ends the constructor's argument list, and FROM ( opens the
            // derived table that is aliased T1 at the very end. Every T1 reference above must name
            // a column that this inner SELECT produces.
            builder.Append("riodoFacturacion, T1.VWFacturas_LineaProductoTasaImpuestoInterno)\r\n    FROM (\r\n ");
            // In the inner projection, each column of T, the store set VW_Facturas, is renamed to
            // the VWFacturas_ alias that the outer list reads. A store column is referenced
            // directly only inside this inner select, so renaming a database column means changing
            // only the left side of its AS.
            builder.Append("       SELECT \r\n            T.IDDocumento AS VWFacturas_IDDocumento, \r\n         ");
            builder.Append("   T.IDCliente AS VWFacturas_IDCliente, \r\n            T.ClienteNombre AS VWFactu");
            builder.Append("ras_ClienteNombre, \r\n            T.ClienteRetailApellido AS VWFacturas_ClienteRe");
            builder.Append("tailApellido, \r\n            T.ClienteEmpresa AS VWFacturas_ClienteEmpresa, \r\n   ");
            builder.Append("         T.Suspendida AS VWFacturas_Suspendida, \r\n            T.FechaImpresion A");
            builder.Append("S VWFacturas_FechaImpresion, \r\n            T.FechaDocumento AS VWFacturas_FechaD");
            builder.Append("ocumento, \r\n            T.IDMoneda AS VWFacturas_IDMoneda, \r\n            T.Serie");
            builder.Append("Interna AS VWFacturas_SerieInterna, \r\n            T.NumeroInterno AS VWFacturas_");
            builder.Append("NumeroInterno, \r\n            T.SeriePreImpresaVia1 AS VWFacturas_SeriePreImpresa");
            builder.Append("Via1, \r\n            T.NumeroPreImpresoVia1 AS VWFacturas_NumeroPreImpresoVia1, \r");
            builder.Append("\n            T.IDSucursal AS VWFacturas_IDSucursal, \r\n            T.SucursalNomb");
            builder.Append("re AS VWFacturas_SucursalNombre, \r\n            T.IDTipoDocumento AS VWFacturas_I");
            builder.Append("DTipoDocumento, \r\n            T.Descuento AS VWFacturas_Descuento, \r\n           ");
            // Each alias takes its column unchanged, with no cast or expression. Each entity
            // property therefore receives exactly the store column's value, and the property types
            // must be compatible with what the store view provides.
            builder.Append(" T.Monto AS VWFacturas_Monto, \r\n            T.TotalImpuestos AS VWFacturas_Total");
            builder.Append("Impuestos, \r\n            T.TotalDescuentos AS VWFacturas_TotalDescuentos, \r\n    ");
            builder.Append("        T.TotalDescuentosSinIVA AS VWFacturas_TotalDescuentosSinIVA, \r\n         ");
            builder.Append("   T.TotalFinalIVAInc AS VWFacturas_TotalFinalIVAInc, \r\n            T.Redondeo A");
            builder.Append("S VWFacturas_Redondeo, \r\n            T.Recargo AS VWFacturas_Recargo, \r\n        ");
            builder.Append("    T.IDVendedor AS VWFacturas_IDVendedor, \r\n            T.VendedorNombreUsuario");
            builder.Append(" AS VWFacturas_VendedorNombreUsuario, \r\n            T.UltimaReimpresion AS VWFac");
            builder.Append("turas_UltimaReimpresion, \r\n            T.IDFacturaLinea AS VWFacturas_IDFacturaL");
            // Columns prefixed Linea, MedioPago, Vale and TerminoPago appear in the same row as
            // columns such as IDDocumento and ClienteNombre. The query neither filters, groups nor
            // removes duplicates, so each row of VW_Facturas becomes exactly one entity.
            builder.Append("inea, \r\n            T.LineaCantidad AS VWFacturas_LineaCantidad, \r\n            T");
            builder.Append(".LineaSKUEmpresaCalidadNombre AS VWFacturas_LineaSKUEmpresaCalidadNombre, \r\n    ");
            builder.Append("        T.LineaSKUEmpersaCodigoBarras AS VWFacturas_LineaSKUEmpersaCodigoBarras,");
            builder.Append(" \r\n            T.LineaProductoNombre AS VWFacturas_LineaProductoNombre, \r\n      ");
            builder.Append("      T.LienaTalleValor1 AS VWFacturas_LienaTalleValor1, \r\n            T.LienaTa");
            builder.Append("lleValor2 AS VWFacturas_LienaTalleValor2, \r\n            T.LienaTalleValor3 AS VW");
            builder.Append("Facturas_LienaTalleValor3, \r\n            T.TotalLinea AS VWFacturas_TotalLinea, ");
            builder.Append("\r\n            T.TextoLinea AS VWFacturas_TextoLinea, \r\n            T.LineaSKUEmp");
            // The alias VWFacturas_tMedioPagoTipo has a t that the store column MedioPagoTipo
            // lacks. An alias only has to agree between this AS and the matching T1 reference in
            // the constructor list; it does not have to match the store name.
            builder.Append("resaEsSaldo AS VWFacturas_LineaSKUEmpresaEsSaldo, \r\n            T.MedioPagoTipo ");
            builder.Append("AS VWFacturas_tMedioPagoTipo, \r\n            T.MedioPagoMonto AS VWFacturas_Medio");
            builder.Append("PagoMonto, \r\n            T.MedioPagoDescripcion AS VWFacturas_MedioPagoDescripci");
            builder.Append("on, \r\n            T.IDValeAutogenerado AS VWFacturas_IDValeAutogenerado, \r\n     ");
            builder.Append("       T.ValeAutogeneradoMontoIVAInc AS VWFacturas_ValeAutogeneradoMontoIVAInc, ");
            builder.Append("\r\n            T.ValeAutogeneradoSerieInterna AS VWFacturas_ValeAutogeneradoSerie");
            builder.Append("Interna, \r\n            T.ValeAutogeneradoNumeroInterno AS VWFacturas_ValeAutogen");
            builder.Append("eradoNumeroInterno, \r\n            T.IDValeVendido AS VWFacturas_IDValeVendido, \r");
            builder.Append("\n            T.ValeVendidoMontoIVAInc AS VWFacturas_ValeVendidoMontoIVAInc, \r\n  ");
            builder.Append("          T.ValeVendidoSerieInterna AS VWFacturas_ValeVendidoSerieInterna, \r\n   ");
            builder.Append("         T.ValeVendidoNumeroInterno AS VWFacturas_ValeVendidoNumeroInterno, \r\n  ");
            // TipoFactura becomes VWFacturas_tTipoFactura here, which is the name the outer list
            // reads as T1.VWFacturas_tTipoFactura.
            builder.Append("          T.TipoFactura AS VWFacturas_tTipoFactura, \r\n            T.IDPOS AS VWF");
            builder.Append("acturas_IDPOS, \r\n            T.MedioPagoID AS VWFacturas_MedioPagoID, \r\n        ");
            builder.Append("    T.Observaciones AS VWFacturas_Observaciones, \r\n            T.NumRegImpositiv");
            builder.Append("o AS VWFacturas_NumRegImpositivo, \r\n            T.Mensaje AS VWFacturas_Mensaje,");
            builder.Append(" \r\n            T.EmpresaNombre AS VWFacturas_EmpresaNombre, \r\n            T.NroR");
            builder.Append("egImpositivoSucursal AS VWFacturas_NroRegImpositivoSucursal, \r\n            T.Suc");
            builder.Append("ursalDireccionCalle AS VWFacturas_SucursalDireccionCalle, \r\n            T.Sucurs");
            builder.Append("alDireccionNumero AS VWFacturas_SucursalDireccionNumero, \r\n            T.Sucursa");
            builder.Append("lDireccionApto AS VWFacturas_SucursalDireccionApto, \r\n            T.CajeroNombre");
            builder.Append(" AS VWFacturas_CajeroNombre, \r\n            T.CajeroNumero AS VWFacturas_CajeroNu");
            builder.Append("mero, \r\n            T.VendedorNumero AS VWFacturas_VendedorNumero, \r\n           ");
            builder.Append(" T.POSNumero AS VWFacturas_POSNumero, \r\n            T.TarjetaFidelizacionNombre ");
            builder.Append("AS VWFacturas_TarjetaFidelizacionNombre, \r\n            T.TarjetaFidelizacionPunt");
            builder.Append("os AS VWFacturas_TarjetaFidelizacionPuntos, \r\n            T.LineaPrecioUnitario ");
            builder.Append("AS VWFacturas_LineaPrecioUnitario, \r\n            T.LineaDescuento AS VWFacturas_");
            builder.Append("LineaDescuento, \r\n            T.LineaIDFacturaOrigenVenta AS VWFacturas_LineaIDF");
            builder.Append("acturaOrigenVenta, \r\n            T.LineaCambiarPrecio AS VWFacturas_LineaCambiar");
            builder.Append("Precio, \r\n            T.LineaCambiarDescripcion AS VWFacturas_LineaCambiarDescri");
            builder.Append("pcion, \r\n            T.LineaImpuesto AS VWFacturas_LineaImpuesto, \r\n            ");
            builder.Append("T.MedioPagoValeMontoIVAInc AS VWFacturas_MedioPagoValeMontoIVAInc, \r\n           ");
            builder.Append(" T.MedioPagoValeTasaImpuestoIVA AS VWFacturas_MedioPagoValeTasaImpuestoIVA, \r\n  ");
            builder.Append("          T.MedioPagoTipoNombre AS VWFacturas_MedioPagoTipoNombre, \r\n           ");
            builder.Append(" T.MedioPagoTCNroTarjetaCredito AS VWFacturas_MedioPagoTCNroTarjetaCredito, \r\n  ");
            builder.Append("          T.MedioPagoTCLote AS VWFacturas_MedioPagoTCLote, \r\n            T.Medio");
            builder.Append("PagoTCNroDocIdentidad AS VWFacturas_MedioPagoTCNroDocIdentidad, \r\n            T.");
            builder.Append("MedioPagoTCTitularTarjeta AS VWFacturas_MedioPagoTCTitularTarjeta, \r\n           ");
            builder.Append(" T.MedioPagoTCNumeroTicket AS VWFacturas_MedioPagoTCNumeroTicket, \r\n            ");
            builder.Append("T.CajeroApellido AS VWFacturas_CajeroApellido, \r\n            T.VendedorApellido ");
            builder.Append("AS VWFacturas_VendedorApellido, \r\n            T.ValeAutogeneradoVencimiento AS V");
            builder.Append("WFacturas_ValeAutogeneradoVencimiento, \r\n            T.ValeVendidoVencimiento AS");
            builder.Append(" VWFacturas_ValeVendidoVencimiento, \r\n            T.ValeAutogeneradoMontoSinIVA ");
            builder.Append("AS VWFacturas_ValeAutogeneradoMontoSinIVA, \r\n            T.ValeVendidoMontoSinIV");
            builder.Append("A AS VWFacturas_ValeVendidoMontoSinIVA, \r\n            T.MedioPagoValeMontoSinIVA");
            builder.Append(" AS VWFacturas_MedioPagoValeMontoSinIVA, \r\n            T.MedioPagoTCNombreTarjet");
            builder.Append("a AS VWFacturas_MedioPagoTCNombreTarjeta, \r\n            T.MedioPagoTCCuotasPlan ");
            builder.Append("AS VWFacturas_MedioPagoTCCuotasPlan, \r\n            T.Manual AS VWFacturas_Manual");
            builder.Append(", \r\n            T.SucursalCodigoValidacionTC AS VWFacturas_SucursalCodigoValidac");
            builder.Append("ionTC, \r\n            T.EmpresaNroRegistroImpositivo AS VWFacturas_EmpresaNroRegi");
            builder.Append("stroImpositivo, \r\n            T.FacturaAnulacionSerieInterna AS VWFacturas_Factu");
            builder.Append("raAnulacionSerieInterna, \r\n            T.FacturaAnulacionNumeroInterno AS VWFact");
            builder.Append("uras_FacturaAnulacionNumeroInterno, \r\n            T.SucursalTelefono1 AS VWFactu");
            builder.Append("ras_SucursalTelefono1, \r\n            T.SucursalTelefono2 AS VWFacturas_SucursalT");
            builder.Append("elefono2, \r\n            T.MedioPagoValeID AS VWFacturas_MedioPagoValeID, \r\n     ");
            // The alias VWFacturas_MedioPagoTCCodigoAutorizacionExterna is filled from the store
            // column MedioPagoTCCodigoAutorizacionManual. Further down, the store column
            // MedioPagoTCAutorizacionManual feeds its own same-named alias. A change to either
            // store column has to keep these two pairings apart.
            builder.Append("       T.MedioPagoTCCodigoAutorizacionManual AS VWFacturas_MedioPagoTCCodigoAuto");
            builder.Append("rizacionExterna, \r\n            T.ValeVendidoComentarios AS VWFacturas_ValeVendid");
            builder.Append("oComentarios, \r\n            T.TotalNetoSinIVA AS VWFacturas_TotalNetoSinIVA, \r\n ");
            builder.Append("           T.MedioPagoTCAutorizacion AS VWFacturas_MedioPagoTCAutorizacion, \r\n  ");
            builder.Append("          T.VersionApp AS VWFacturas_VersionApp, \r\n            T.ClienteNroDocum");
            builder.Append("ento AS VWFacturas_ClienteNroDocumento, \r\n            T.MedioPagoValorCotizacion");
            builder.Append(" AS VWFacturas_MedioPagoValorCotizacion, \r\n            T.MedioPagoTCCodigoTarjet");
            // ClienteCondicionIVA is aliased with the t prefix, matching the outer reference
            // VWFacturas_tClienteCondicionIVA. ClienteIDTipoDocIdentidad, on the next line, keeps
            // its store name.
            builder.Append("a AS VWFacturas_MedioPagoTCCodigoTarjeta, \r\n            T.ClienteCondicionIVA AS");
            builder.Append(" VWFacturas_tClienteCondicionIVA, \r\n            T.ClienteIDTipoDocIdentidad AS V");
            builder.Append("WFacturas_ClienteIDTipoDocIdentidad, \r\n            T.Direccion AS VWFacturas_Dir");
            builder.Append("eccion, \r\n            T.ValorCotizacion AS VWFacturas_ValorCotizacion, \r\n       ");
            builder.Append("     T.FacturaAnulacionID AS VWFacturas_FacturaAnulacionID, \r\n            T.IDAr");
            // IDCajaAcumula takes its value from the store column CajaAcumula, which has no ID in
            // its name. CajaAcumulaNombre maps name for name.
            builder.Append("queoApertura AS VWFacturas_IDArqueoApertura, \r\n            T.CajaAcumula AS VWFa");
            builder.Append("cturas_IDCajaAcumula, \r\n            T.CajaAcumulaNombre AS VWFacturas_CajaAcumul");
            builder.Append("aNombre, \r\n            T.DescuentoTotalUsuarioSinIVA AS VWFacturas_DescuentoTota");
            builder.Append("lUsuarioSinIVA, \r\n            T.DescuentoTotalPromoFinancierasIVAInc AS VWFactur");
            builder.Append("as_DescuentoTotalPromoFinancierasIVAInc, \r\n            T.DescuentoTotalPromoRegl");
            builder.Append("asSinIVA AS VWFacturas_DescuentoTotalPromoReglasSinIVA, \r\n            T.Descuent");
            builder.Append("oTotalPromoReglasIVAInc AS VWFacturas_DescuentoTotalPromoReglasIVAInc, \r\n       ");
            builder.Append("     T.DescuentoPromoReglas AS VWFacturas_DescuentoPromoReglas, \r\n            T.");
            builder.Append("DescuentoTotalPorcentaje AS VWFacturas_DescuentoTotalPorcentaje, \r\n            T");
            builder.Append(".LineaDescuentoPromoReglas AS VWFacturas_LineaDescuentoPromoReglas, \r\n          ");
            builder.Append("  T.FactorPuntosGeneradosPromociones AS VWFacturas_FactorPuntosGeneradosPromocio");
            builder.Append("nes, \r\n            T.LineaFactorPuntosGeneradosPromociones AS VWFacturas_LineaFa");
            builder.Append("ctorPuntosGeneradosPromociones, \r\n            T.MedioPagoTCCodComercio AS VWFact");
            builder.Append("uras_MedioPagoTCCodComercio, \r\n            T.MedioPagoTCEsDebito AS VWFacturas_M");
            builder.Append("edioPagoTCEsDebito, \r\n            T.TerminoPagoDescripcion AS VWFacturas_Termino");
            builder.Append("PagoDescripcion, \r\n            T.TerminoPagoMonto AS VWFacturas_TerminoPagoMonto");
            builder.Append(", \r\n            T.TerminoPagoValorCotizacion AS VWFacturas_TerminoPagoValorCotiz");
            builder.Append("acion, \r\n            T.TerminoPagoTerminoPagoCodigo AS VWFacturas_TerminoPagoTer");
            builder.Append("minoPagoCodigo, \r\n            T.TerminoPagoTerminoPagoNombre AS VWFacturas_Termi");
            builder.Append("noPagoTerminoPagoNombre, \r\n            T.TerminoPagoIDTerminoPago AS VWFacturas_");
            builder.Append("TerminoPagoIDTerminoPago, \r\n            T.TerminoPagoIDMoneda AS VWFacturas_Term");
            builder.Append("inoPagoIDMoneda, \r\n            T.TerminoPagoID AS VWFacturas_TerminoPagoID, \r\n  ");
            builder.Append("          T.MedioPagoTCAutorizacionManual AS VWFacturas_MedioPagoTCAutorizacionM");
            // ID_EMPRESA is a store name with underscores whose alias drops them, becoming
            // VWFacturas_IDEmpresa. The outer list uses the underscore-free form, so the
            // underscores matter only on the left of AS.
            builder.Append("anual, \r\n            T.ID_EMPRESA AS VWFacturas_IDEmpresa, \r\n            T.Impor");
            builder.Append("tePendiente AS VWFacturas_ImportePendiente, \r\n            T.OrdenCompraCliente A");
            builder.Append("S VWFacturas_OrdenCompraCliente, \r\n            T.LineaTextoLote AS VWFacturas_Li");
            builder.Append("neaTextoLote, \r\n            T.LineaComentario AS VWFacturas_LineaComentario, \r\n ");
            builder.Append("           T.MedioPagoIDMoneda AS VWFacturas_MedioPagoIDMoneda, \r\n            T.");
            builder.Append("ValeAutogeneradoIDTipoDocumento AS VWFacturas_ValeAutogeneradoIDTipoDocumento, \r");
            builder.Append("\n            T.ValeAutogeneradoIDMoneda AS VWFacturas_ValeAutogeneradoIDMoneda, ");
            builder.Append("\r\n            T.ValeVendidoIDTipoDocumento AS VWFacturas_ValeVendidoIDTipoDocume");
            builder.Append("nto, \r\n            T.ValeVendidoIDMoneda AS VWFacturas_ValeVendidoIDMoneda, \r\n  ");
            builder.Append("          T.LineaProductoCodigoInterno AS VWFacturas_LineaProductoCodigoInterno,");
            builder.Append(" \r\n            T.ClienteMayCodigo AS VWFacturas_ClienteMayCodigo, \r\n            ");
            builder.Append("T.ExpoModVta AS VWFacturas_ExpoModVta, \r\n            T.ExpoViaTransporte AS VWFa");
            builder.Append("cturas_ExpoViaTransporte, \r\n            T.ExpoClausulaVta AS VWFacturas_ExpoClau");
            builder.Append("sulaVta, \r\n            T.MedioPagoTCMontoInteres AS VWFacturas_MedioPagoTCMontoI");
            builder.Append("nteres, \r\n            T.LineaSKUEmpresa AS VWFacturas_LineaSKUEmpresa, \r\n       ");
            builder.Append("     T.TarjetaFidelizacionVencimiento AS VWFacturas_TarjetaFidelizacionVencimien");
            builder.Append("to, \r\n            T.DescuentoTotalPuntosIVAInc AS VWFacturas_DescuentoTotalPunto");
            builder.Append("sIVAInc, \r\n            T.IDSucursalVenta AS VWFacturas_IDSucursalVenta, \r\n      ");
            builder.Append("      T.SucursalVentaNombre AS VWFacturas_SucursalVentaNombre, \r\n            T.I");
            // ID_Envio_Venta follows the same pattern as ID_EMPRESA: underscores in the store
            // column, none in the alias VWFacturas_IDEnvioVenta.
            builder.Append("D_Envio_Venta AS VWFacturas_IDEnvioVenta, \r\n            T.CanalVenta AS VWFactur");
            // This is the defining side of the bracket-quoted alias. Rubro_Interfaz_Shopping on T
            // needs no brackets because it contains no dot, while the alias needs them for its
            // dot.
            builder.Append("as_CanalVenta, \r\n            T.Rubro_Interfaz_Shopping AS [VWFacturas.Rubro_Inte");
            builder.Append("rfaz_Shopping], \r\n            T.IntervencionInterfaz AS VWFacturas_IntervencionI");
            builder.Append("nterfaz, \r\n            T.TarjetaFidelizacionTasaConversionMLPuntos AS VWFacturas");
            builder.Append("_TarjetaFidelizacionTasaConversionMLPuntos, \r\n            T.TarjetaFidelizacionT");
            builder.Append("asaConversionPuntosML AS VWFacturas_TarjetaFidelizacionTasaConversionPuntosML, \r");
            // The store column Cotizacion_USD is exposed as VWFacturas_CotizacionUSD, again
            // dropping the underscore.
            builder.Append("\n            T.Cotizacion_USD AS VWFacturas_CotizacionUSD, \r\n            T.Perio");
            builder.Append("doFacturacion AS VWFacturas_PeriodoFacturacion, \r\n            T.LineaProductoTas");
            builder.Append("aImpuestoInterno AS VWFacturas_LineaProductoTasaImpuestoInterno, \r\n            T");
            // True AS _from0 adds a constant column to every row. The outer constructor never
            // reads _from0, so entity values come only from the aliased columns. The source is the
            // store entity set VW_Facturas in IPointModelStoreContainer, read in full with no
            // WHERE clause.
            builder.Append("rue AS _from0\r\n        FROM IPointModelStoreContainer.VW_Facturas AS T\r\n    ) AS");
            // The leading space separates AS, which ends the previous fragment, from T1. Without
            // it the text would read AST1, and the derived table would lose the name that every T1
            // reference relies on.
            builder.Append(" T1");
            // The key is the container-qualified entity set name IPointEntities.VWFacturas, which
            // ties this query to the set it serves. The value is the complete query text. Renaming
            // the set or its container means changing this key to match.
            return new KeyValuePair<string, string>("IPointEntities.VWFacturas", builder.ToString());
        }
    }
}
