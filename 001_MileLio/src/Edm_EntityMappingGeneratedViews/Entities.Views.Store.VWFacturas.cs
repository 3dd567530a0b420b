/*
 * Builds the mapping view for the VW_Facturas store set as an Entity SQL string and returns it
 * paired with that set's name. The view reads the conceptual set MileLioEntities.VWFacturas,
 * renames each property to a bracketed alias in an inner SELECT, and passes those aliases
 * positionally to the MileLioModel.Store.VW_Facturas type constructor. Because it maps from the
 * conceptual side to the store side, it describes how store rows are derived from entity values
 * when changes are written. The query is a plain string that is not checked when this class
 * compiles, so a mismatched name or a wrong argument order shows up only when the mapping views
 * are loaded.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    
    public sealed partial class 
    ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : 
        EntityViewContainer
    {
        /// <summary>
        /// Assembles the whole Entity SQL text in one StringBuilder and pairs it with the store
        /// set's qualified name. The method reads no fields and takes no parameters, so every call
        /// rebuilds an identical string. The result depends only on the literal pieces appended
        /// below and the order in which they are appended. Pieces split identifiers mid-word, such
        /// as "VW_Fa" and "cturas". A change to any column must therefore be made across the
        /// boundary of two Append calls, keeping the concatenated text intact rather than editing a
        /// single line.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView519()
        {
            // The capacity argument sets the initial buffer size so the long run of appends below
            // can fill it without repeated reallocation. If the finished text is longer,
            // StringBuilder grows the buffer on its own, so the value affects only performance and
            // never the content of the query.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(18571);
            // Entity SQL treats "--" as a comment that runs to the end of the line. The "\r\n"
            // right after "Constructing VW_Facturas" ends that comment before the type name
            // starts. If the line break were removed, the comment would swallow the constructor
            // and the rest of the query. The qualified type MileLioModel.Store.VW_Facturas is the
            // store entity type being built. It is a different name from the set key returned at
            // the end.
            builder.Append("\r\n    SELECT VALUE -- Constructing VW_Facturas\r\n        [MileLioModel.Store.VW_Fa");
            // Aliases such as [VW_Facturas.VersionApp] contain a dot, so they are written in
            // square brackets to act as a single identifier. Without the brackets, Entity SQL
            // would read the dot as member access on a nonexistent VW_Facturas variable inside T1.
            builder.Append("cturas](T1.[VW_Facturas.IDDocumento], T1.[VW_Facturas.VersionApp], T1.[VW_Factur");
            builder.Append("as.TipoFactura], T1.[VW_Facturas.Manual], T1.[VW_Facturas.IDCliente], T1.[VW_Fac");
            builder.Append("turas.Direccion], T1.[VW_Facturas.ClienteNombre], T1.[VW_Facturas.ClienteCondici");
            builder.Append("onIVA], T1.[VW_Facturas.ClienteIDTipoDocIdentidad], T1.[VW_Facturas.ClienteRetai");
            builder.Append("lApellido], T1.[VW_Facturas.ClienteNroDocumento], T1.[VW_Facturas.ClienteMayCodi");
            builder.Append("go], T1.[VW_Facturas.ClienteEmpresa], T1.[VW_Facturas.Suspendida], T1.[VW_Factur");
            // The constructor arguments are matched to the store type's properties by position,
            // not by name. Their count and order must match the declared property order of
            // MileLioModel.Store.VW_Facturas. Swapping two arguments of the same type, such as
            // FechaImpresion and FechaDocumento, would still load, but it would silently write
            // each value into the other column.
            builder.Append("as.FechaImpresion], T1.[VW_Facturas.FechaDocumento], T1.[VW_Facturas.IDMoneda], ");
            builder.Append("T1.[VW_Facturas.SerieInterna], T1.[VW_Facturas.NumeroInterno], T1.[VW_Facturas.S");
            builder.Append("eriePreImpresaVia1], T1.[VW_Facturas.NumeroPreImpresoVia1], T1.[VW_Facturas.IDSu");
            builder.Append("cursal], T1.[VW_Facturas.IDSucursalVenta], T1.[VW_Facturas.SucursalNombre], T1.[");
            builder.Append("VW_Facturas.SucursalVentaNombre], T1.[VW_Facturas.IDPOS], T1.[VW_Facturas.CajaAc");
            builder.Append("umula], T1.[VW_Facturas.CajaAcumulaNombre], T1.[VW_Facturas.IDTipoDocumento], T1");
            builder.Append(".[VW_Facturas.Descuento], T1.[VW_Facturas.DescuentoTotalUsuarioSinIVA], T1.[VW_F");
            builder.Append("acturas.DescuentoTotalPromoFinancierasIVAInc], T1.[VW_Facturas.DescuentoTotalPun");
            builder.Append("tosIVAInc], T1.[VW_Facturas.DescuentoTotalPromoReglasSinIVA], T1.[VW_Facturas.De");
            builder.Append("scuentoTotalPromoReglasIVAInc], T1.[VW_Facturas.DescuentoPromoReglas], T1.[VW_Fa");
            // Totals such as Monto, TotalImpuestos, TotalDescuentos and TotalFinalIVAInc are
            // passed straight through as they are read. The view computes none of them from the
            // discount columns before it, so any relation between these amounts comes from the
            // entity values and not from this query.
            builder.Append("cturas.DescuentoTotalPorcentaje], T1.[VW_Facturas.Monto], T1.[VW_Facturas.TotalI");
            builder.Append("mpuestos], T1.[VW_Facturas.TotalDescuentos], T1.[VW_Facturas.TotalDescuentosSinI");
            builder.Append("VA], T1.[VW_Facturas.TotalFinalIVAInc], T1.[VW_Facturas.ImportePendiente], T1.[V");
            builder.Append("W_Facturas.TotalNetoSinIVA], T1.[VW_Facturas.Redondeo], T1.[VW_Facturas.Recargo]");
            builder.Append(", T1.[VW_Facturas.IDVendedor], T1.[VW_Facturas.ID_Envio_Venta], T1.[VW_Facturas.");
            builder.Append("CanalVenta], T1.[VW_Facturas.PeriodoFacturacion], T1.[VW_Facturas.IntervencionIn");
            builder.Append("terfaz], T1.[VW_Facturas.UltimaReimpresion], T1.[VW_Facturas.Observaciones], T1.");
            builder.Append("[VW_Facturas.OrdenCompraCliente], T1.[VW_Facturas.NumRegImpositivo], T1.[VW_Fact");
            builder.Append("uras.Mensaje], T1.[VW_Facturas.EmpresaNombre], T1.[VW_Facturas.NroRegImpositivoS");
            builder.Append("ucursal], T1.[VW_Facturas.ID_EMPRESA], T1.[VW_Facturas.EmpresaNroRegistroImposit");
            builder.Append("ivo], T1.[VW_Facturas.SucursalDireccionCalle], T1.[VW_Facturas.SucursalDireccion");
            builder.Append("Numero], T1.[VW_Facturas.SucursalDireccionApto], T1.[VW_Facturas.SucursalTelefon");
            builder.Append("o1], T1.[VW_Facturas.SucursalTelefono2], T1.[VW_Facturas.SucursalCodigoValidacio");
            builder.Append("nTC], T1.[VW_Facturas.CajeroNombre], T1.[VW_Facturas.CajeroNumero], T1.[VW_Factu");
            builder.Append("ras.CajeroApellido], T1.[VW_Facturas.VendedorNumero], T1.[VW_Facturas.VendedorNo");
            builder.Append("mbreUsuario], T1.[VW_Facturas.VendedorApellido], T1.[VW_Facturas.POSNumero], T1.");
            builder.Append("[VW_Facturas.TarjetaFidelizacionNombre], T1.[VW_Facturas.TarjetaFidelizacionTasa");
            builder.Append("ConversionMLPuntos], T1.[VW_Facturas.TarjetaFidelizacionTasaConversionPuntosML],");
            builder.Append(" T1.[VW_Facturas.TarjetaFidelizacionPuntos], T1.[VW_Facturas.TarjetaFidelizacion");
            builder.Append("Vencimiento], T1.[VW_Facturas.FacturaAnulacionID], T1.[VW_Facturas.FacturaAnulac");
            builder.Append("ionSerieInterna], T1.[VW_Facturas.FacturaAnulacionNumeroInterno], T1.[VW_Factura");
            builder.Append("s.ValorCotizacion], T1.[VW_Facturas.Cotizacion_USD], T1.[VW_Facturas.IDArqueoApe");
            builder.Append("rtura], T1.[VW_Facturas.FactorPuntosGeneradosPromociones], T1.[VW_Facturas.IDFac");
            // From IDFacturaLinea onward the arguments carry Linea-prefixed fields, and later ones
            // carry MedioPago, Vale and TerminoPago fields. All of them share the same flat
            // argument list as the header fields, with no nested construction. One store row
            // therefore holds the header values alongside line, payment and voucher values.
            builder.Append("turaLinea], T1.[VW_Facturas.LineaSKUEmpresa], T1.[VW_Facturas.LineaCantidad], T1");
            builder.Append(".[VW_Facturas.LineaSKUEmpresaCalidadNombre], T1.[VW_Facturas.LineaSKUEmpersaCodi");
            builder.Append("goBarras], T1.[VW_Facturas.LineaProductoCodigoInterno], T1.[VW_Facturas.LineaPro");
            // Names such as LienaTalleValor1 and LineaSKUEmpersaCodigoBarras appear with the same
            // spelling in this list and in the aliases below. An alias is matched only by exact
            // text, so correcting the spelling in one place alone would break the reference
            // between the outer and inner queries.
            builder.Append("ductoNombre], T1.[VW_Facturas.Rubro_Interfaz_Shopping], T1.[VW_Facturas.LienaTal");
            builder.Append("leValor1], T1.[VW_Facturas.LienaTalleValor2], T1.[VW_Facturas.LienaTalleValor3],");
            builder.Append(" T1.[VW_Facturas.TotalLinea], T1.[VW_Facturas.TextoLinea], T1.[VW_Facturas.Linea");
            builder.Append("TextoLote], T1.[VW_Facturas.LineaComentario], T1.[VW_Facturas.LineaSKUEmpresaEsS");
            builder.Append("aldo], T1.[VW_Facturas.LineaPrecioUnitario], T1.[VW_Facturas.LineaDescuento], T1");
            builder.Append(".[VW_Facturas.LineaDescuentoPromoReglas], T1.[VW_Facturas.LineaIDFacturaOrigenVe");
            builder.Append("nta], T1.[VW_Facturas.LineaCambiarPrecio], T1.[VW_Facturas.LineaCambiarDescripci");
            builder.Append("on], T1.[VW_Facturas.LineaImpuesto], T1.[VW_Facturas.LineaProductoTasaImpuestoIn");
            builder.Append("terno], T1.[VW_Facturas.LineaFactorPuntosGeneradosPromociones], T1.[VW_Facturas.");
            builder.Append("MedioPagoID], T1.[VW_Facturas.MedioPagoTipo], T1.[VW_Facturas.MedioPagoTipoNombr");
            builder.Append("e], T1.[VW_Facturas.MedioPagoIDMoneda], T1.[VW_Facturas.MedioPagoMonto], T1.[VW_");
            builder.Append("Facturas.MedioPagoDescripcion], T1.[VW_Facturas.MedioPagoValeMontoIVAInc], T1.[V");
            builder.Append("W_Facturas.MedioPagoValeMontoSinIVA], T1.[VW_Facturas.MedioPagoValeID], T1.[VW_F");
            builder.Append("acturas.MedioPagoValeTasaImpuestoIVA], T1.[VW_Facturas.MedioPagoTCNroTarjetaCred");
            builder.Append("ito], T1.[VW_Facturas.MedioPagoTCAutorizacion], T1.[VW_Facturas.MedioPagoTCLote]");
            builder.Append(", T1.[VW_Facturas.MedioPagoTCNroDocIdentidad], T1.[VW_Facturas.MedioPagoTCTitula");
            builder.Append("rTarjeta], T1.[VW_Facturas.MedioPagoTCNumeroTicket], T1.[VW_Facturas.MedioPagoTC");
            builder.Append("CodigoAutorizacionManual], T1.[VW_Facturas.MedioPagoTCCodComercio], T1.[VW_Factu");
            builder.Append("ras.MedioPagoTCAutorizacionManual], T1.[VW_Facturas.MedioPagoTCMontoInteres], T1");
            builder.Append(".[VW_Facturas.MedioPagoTCCodigoTarjeta], T1.[VW_Facturas.MedioPagoTCNombreTarjet");
            builder.Append("a], T1.[VW_Facturas.MedioPagoTCCuotasPlan], T1.[VW_Facturas.MedioPagoValorCotiza");
            builder.Append("cion], T1.[VW_Facturas.MedioPagoTCEsDebito], T1.[VW_Facturas.IDValeAutogenerado]");
            builder.Append(", T1.[VW_Facturas.ValeAutogeneradoMontoIVAInc], T1.[VW_Facturas.ValeAutogenerado");
            builder.Append("Vencimiento], T1.[VW_Facturas.ValeAutogeneradoSerieInterna], T1.[VW_Facturas.Val");
            builder.Append("eAutogeneradoNumeroInterno], T1.[VW_Facturas.ValeAutogeneradoIDTipoDocumento], T");
            builder.Append("1.[VW_Facturas.ValeAutogeneradoIDMoneda], T1.[VW_Facturas.ValeAutogeneradoMontoS");
            builder.Append("inIVA], T1.[VW_Facturas.IDValeVendido], T1.[VW_Facturas.ValeVendidoMontoIVAInc],");
            builder.Append(" T1.[VW_Facturas.ValeVendidoVencimiento], T1.[VW_Facturas.ValeVendidoSerieIntern");
            builder.Append("a], T1.[VW_Facturas.ValeVendidoNumeroInterno], T1.[VW_Facturas.ValeVendidoIDTipo");
            builder.Append("Documento], T1.[VW_Facturas.ValeVendidoIDMoneda], T1.[VW_Facturas.ValeVendidoMon");
            builder.Append("toSinIVA], T1.[VW_Facturas.ValeVendidoComentarios], T1.[VW_Facturas.TerminoPagoI");
            builder.Append("D], T1.[VW_Facturas.TerminoPagoDescripcion], T1.[VW_Facturas.TerminoPagoMonto], ");
            builder.Append("T1.[VW_Facturas.TerminoPagoValorCotizacion], T1.[VW_Facturas.TerminoPagoIDTermin");
            builder.Append("oPago], T1.[VW_Facturas.TerminoPagoTerminoPagoCodigo], T1.[VW_Facturas.TerminoPa");
            builder.Append("goTerminoPagoNombre], T1.[VW_Facturas.TerminoPagoIDMoneda], T1.[VW_Facturas.Expo");
            // The closing parenthesis ends the constructor call after the ExpoClausulaVta
            // argument. The "\r\n" that follows only separates the FROM clause as whitespace. The
            // number of arguments opened since the start of the constructor must equal the store
            // type's property count.
            builder.Append("ModVta], T1.[VW_Facturas.ExpoViaTransporte], T1.[VW_Facturas.ExpoClausulaVta])\r\n");
            // The inner query produces a row whose fields are the bracketed aliases. The outer
            // query reads them through T1 by name, so the order of columns in this SELECT does not
            // affect the result. Only the order in the constructor list above matters.
            builder.Append("    FROM (\r\n        SELECT \r\n            T.IDDocumento AS [VW_Facturas.IDDocumen");
            // The conceptual property tTipoFactura feeds the store column TipoFactura. The leading
            // "t" exists only on the entity side. Renaming either side means changing the source
            // expression here or the alias used in the constructor list, not both to the same
            // name.
            builder.Append("to], \r\n            T.VersionApp AS [VW_Facturas.VersionApp], \r\n            T.tTi");
            builder.Append("poFactura AS [VW_Facturas.TipoFactura], \r\n            T.Manual AS [VW_Facturas.M");
            builder.Append("anual], \r\n            T.IDCliente AS [VW_Facturas.IDCliente], \r\n            T.Di");
            builder.Append("reccion AS [VW_Facturas.Direccion], \r\n            T.ClienteNombre AS [VW_Factura");
            // The conceptual property tClienteCondicionIVA is exposed under the store name
            // ClienteCondicionIVA. This follows the same t-prefix pattern as TipoFactura, where
            // the entity property carries the prefix and the store column does not.
            builder.Append("s.ClienteNombre], \r\n            T.tClienteCondicionIVA AS [VW_Facturas.ClienteCo");
            builder.Append("ndicionIVA], \r\n            T.ClienteIDTipoDocIdentidad AS [VW_Facturas.ClienteID");
            builder.Append("TipoDocIdentidad], \r\n            T.ClienteRetailApellido AS [VW_Facturas.Cliente");
            builder.Append("RetailApellido], \r\n            T.ClienteNroDocumento AS [VW_Facturas.ClienteNroD");
            builder.Append("ocumento], \r\n            T.ClienteMayCodigo AS [VW_Facturas.ClienteMayCodigo], \r");
            builder.Append("\n            T.ClienteEmpresa AS [VW_Facturas.ClienteEmpresa], \r\n            T.S");
            builder.Append("uspendida AS [VW_Facturas.Suspendida], \r\n            T.FechaImpresion AS [VW_Fac");
            builder.Append("turas.FechaImpresion], \r\n            T.FechaDocumento AS [VW_Facturas.FechaDocum");
            builder.Append("ento], \r\n            T.IDMoneda AS [VW_Facturas.IDMoneda], \r\n            T.Serie");
            builder.Append("Interna AS [VW_Facturas.SerieInterna], \r\n            T.NumeroInterno AS [VW_Fact");
            builder.Append("uras.NumeroInterno], \r\n            T.SeriePreImpresaVia1 AS [VW_Facturas.SeriePr");
            builder.Append("eImpresaVia1], \r\n            T.NumeroPreImpresoVia1 AS [VW_Facturas.NumeroPreImp");
            builder.Append("resoVia1], \r\n            T.IDSucursal AS [VW_Facturas.IDSucursal], \r\n           ");
            builder.Append(" T.IDSucursalVenta AS [VW_Facturas.IDSucursalVenta], \r\n            T.SucursalNom");
            builder.Append("bre AS [VW_Facturas.SucursalNombre], \r\n            T.SucursalVentaNombre AS [VW_");
            builder.Append("Facturas.SucursalVentaNombre], \r\n            T.IDPOS AS [VW_Facturas.IDPOS], \r\n ");
            // Here the names differ in another way. The conceptual IDCajaAcumula maps to the store
            // column CajaAcumula, without the ID prefix. Meanwhile CajaAcumulaNombre on the next
            // line keeps the same name on both sides.
            builder.Append("           T.IDCajaAcumula AS [VW_Facturas.CajaAcumula], \r\n            T.CajaAcu");
            builder.Append("mulaNombre AS [VW_Facturas.CajaAcumulaNombre], \r\n            T.IDTipoDocumento A");
            builder.Append("S [VW_Facturas.IDTipoDocumento], \r\n            T.Descuento AS [VW_Facturas.Descu");
            builder.Append("ento], \r\n            T.DescuentoTotalUsuarioSinIVA AS [VW_Facturas.DescuentoTota");
            builder.Append("lUsuarioSinIVA], \r\n            T.DescuentoTotalPromoFinancierasIVAInc AS [VW_Fac");
            builder.Append("turas.DescuentoTotalPromoFinancierasIVAInc], \r\n            T.DescuentoTotalPunto");
            builder.Append("sIVAInc AS [VW_Facturas.DescuentoTotalPuntosIVAInc], \r\n            T.DescuentoTo");
            builder.Append("talPromoReglasSinIVA AS [VW_Facturas.DescuentoTotalPromoReglasSinIVA], \r\n       ");
            builder.Append("     T.DescuentoTotalPromoReglasIVAInc AS [VW_Facturas.DescuentoTotalPromoReglas");
            builder.Append("IVAInc], \r\n            T.DescuentoPromoReglas AS [VW_Facturas.DescuentoPromoRegl");
            builder.Append("as], \r\n            T.DescuentoTotalPorcentaje AS [VW_Facturas.DescuentoTotalPorc");
            builder.Append("entaje], \r\n            T.Monto AS [VW_Facturas.Monto], \r\n            T.TotalImpu");
            builder.Append("estos AS [VW_Facturas.TotalImpuestos], \r\n            T.TotalDescuentos AS [VW_Fa");
            builder.Append("cturas.TotalDescuentos], \r\n            T.TotalDescuentosSinIVA AS [VW_Facturas.T");
            builder.Append("otalDescuentosSinIVA], \r\n            T.TotalFinalIVAInc AS [VW_Facturas.TotalFin");
            builder.Append("alIVAInc], \r\n            T.ImportePendiente AS [VW_Facturas.ImportePendiente], \r");
            builder.Append("\n            T.TotalNetoSinIVA AS [VW_Facturas.TotalNetoSinIVA], \r\n            T");
            builder.Append(".Redondeo AS [VW_Facturas.Redondeo], \r\n            T.Recargo AS [VW_Facturas.Rec");
            // The conceptual IDEnvioVenta maps to the store column ID_Envio_Venta, which uses
            // underscores. The alias text, not the entity property name, is what the constructor
            // list refers to.
            builder.Append("argo], \r\n            T.IDVendedor AS [VW_Facturas.IDVendedor], \r\n            T.I");
            builder.Append("DEnvioVenta AS [VW_Facturas.ID_Envio_Venta], \r\n            T.CanalVenta AS [VW_F");
            builder.Append("acturas.CanalVenta], \r\n            T.PeriodoFacturacion AS [VW_Facturas.PeriodoF");
            builder.Append("acturacion], \r\n            T.IntervencionInterfaz AS [VW_Facturas.IntervencionIn");
            builder.Append("terfaz], \r\n            T.UltimaReimpresion AS [VW_Facturas.UltimaReimpresion], \r");
            builder.Append("\n            T.Observaciones AS [VW_Facturas.Observaciones], \r\n            T.Ord");
            builder.Append("enCompraCliente AS [VW_Facturas.OrdenCompraCliente], \r\n            T.NumRegImpos");
            builder.Append("itivo AS [VW_Facturas.NumRegImpositivo], \r\n            T.Mensaje AS [VW_Facturas");
            builder.Append(".Mensaje], \r\n            T.EmpresaNombre AS [VW_Facturas.EmpresaNombre], \r\n     ");
            builder.Append("       T.NroRegImpositivoSucursal AS [VW_Facturas.NroRegImpositivoSucursal], \r\n ");
            // The conceptual IDEmpresa maps to the upper-case store name ID_EMPRESA. Entity SQL
            // identifiers are compared case-insensitively, but the alias is still kept identical
            // to its use in the constructor list.
            builder.Append("           T.IDEmpresa AS [VW_Facturas.ID_EMPRESA], \r\n            T.EmpresaNroRe");
            builder.Append("gistroImpositivo AS [VW_Facturas.EmpresaNroRegistroImpositivo], \r\n            T.");
            builder.Append("SucursalDireccionCalle AS [VW_Facturas.SucursalDireccionCalle], \r\n            T.");
            builder.Append("SucursalDireccionNumero AS [VW_Facturas.SucursalDireccionNumero], \r\n            ");
            builder.Append("T.SucursalDireccionApto AS [VW_Facturas.SucursalDireccionApto], \r\n            T.");
            builder.Append("SucursalTelefono1 AS [VW_Facturas.SucursalTelefono1], \r\n            T.SucursalTe");
            builder.Append("lefono2 AS [VW_Facturas.SucursalTelefono2], \r\n            T.SucursalCodigoValida");
            builder.Append("cionTC AS [VW_Facturas.SucursalCodigoValidacionTC], \r\n            T.CajeroNombre");
            builder.Append(" AS [VW_Facturas.CajeroNombre], \r\n            T.CajeroNumero AS [VW_Facturas.Caj");
            builder.Append("eroNumero], \r\n            T.CajeroApellido AS [VW_Facturas.CajeroApellido], \r\n  ");
            builder.Append("          T.VendedorNumero AS [VW_Facturas.VendedorNumero], \r\n            T.Vend");
            builder.Append("edorNombreUsuario AS [VW_Facturas.VendedorNombreUsuario], \r\n            T.Vended");
            builder.Append("orApellido AS [VW_Facturas.VendedorApellido], \r\n            T.POSNumero AS [VW_F");
            builder.Append("acturas.POSNumero], \r\n            T.TarjetaFidelizacionNombre AS [VW_Facturas.Ta");
            builder.Append("rjetaFidelizacionNombre], \r\n            T.TarjetaFidelizacionTasaConversionMLPun");
            builder.Append("tos AS [VW_Facturas.TarjetaFidelizacionTasaConversionMLPuntos], \r\n            T.");
            builder.Append("TarjetaFidelizacionTasaConversionPuntosML AS [VW_Facturas.TarjetaFidelizacionTas");
            builder.Append("aConversionPuntosML], \r\n            T.TarjetaFidelizacionPuntos AS [VW_Facturas.");
            builder.Append("TarjetaFidelizacionPuntos], \r\n            T.TarjetaFidelizacionVencimiento AS [V");
            builder.Append("W_Facturas.TarjetaFidelizacionVencimiento], \r\n            T.FacturaAnulacionID A");
            builder.Append("S [VW_Facturas.FacturaAnulacionID], \r\n            T.FacturaAnulacionSerieInterna");
            builder.Append(" AS [VW_Facturas.FacturaAnulacionSerieInterna], \r\n            T.FacturaAnulacion");
            builder.Append("NumeroInterno AS [VW_Facturas.FacturaAnulacionNumeroInterno], \r\n            T.Va");
            // The conceptual CotizacionUSD maps to Cotizacion_USD on the store side.
            // ValorCotizacion, just before it, keeps one name on both sides.
            builder.Append("lorCotizacion AS [VW_Facturas.ValorCotizacion], \r\n            T.CotizacionUSD AS");
            builder.Append(" [VW_Facturas.Cotizacion_USD], \r\n            T.IDArqueoApertura AS [VW_Facturas.");
            builder.Append("IDArqueoApertura], \r\n            T.FactorPuntosGeneradosPromociones AS [VW_Factu");
            // IDFacturaLinea is the first of the Linea fields read from the same source row T.
            // There is no join to a separate line set, so every line value comes from the
            // conceptual VWFacturas entity itself.
            builder.Append("ras.FactorPuntosGeneradosPromociones], \r\n            T.IDFacturaLinea AS [VW_Fac");
            builder.Append("turas.IDFacturaLinea], \r\n            T.LineaSKUEmpresa AS [VW_Facturas.LineaSKUE");
            builder.Append("mpresa], \r\n            T.LineaCantidad AS [VW_Facturas.LineaCantidad], \r\n       ");
            builder.Append("     T.LineaSKUEmpresaCalidadNombre AS [VW_Facturas.LineaSKUEmpresaCalidadNombre");
            builder.Append("], \r\n            T.LineaSKUEmpersaCodigoBarras AS [VW_Facturas.LineaSKUEmpersaCo");
            builder.Append("digoBarras], \r\n            T.LineaProductoCodigoInterno AS [VW_Facturas.LineaPro");
            builder.Append("ductoCodigoInterno], \r\n            T.LineaProductoNombre AS [VW_Facturas.LineaPr");
            builder.Append("oductoNombre], \r\n            T.Rubro_Interfaz_Shopping AS [VW_Facturas.Rubro_Int");
            builder.Append("erfaz_Shopping], \r\n            T.LienaTalleValor1 AS [VW_Facturas.LienaTalleValo");
            builder.Append("r1], \r\n            T.LienaTalleValor2 AS [VW_Facturas.LienaTalleValor2], \r\n     ");
            builder.Append("       T.LienaTalleValor3 AS [VW_Facturas.LienaTalleValor3], \r\n            T.Tot");
            builder.Append("alLinea AS [VW_Facturas.TotalLinea], \r\n            T.TextoLinea AS [VW_Facturas.");
            builder.Append("TextoLinea], \r\n            T.LineaTextoLote AS [VW_Facturas.LineaTextoLote], \r\n ");
            builder.Append("           T.LineaComentario AS [VW_Facturas.LineaComentario], \r\n            T.L");
            builder.Append("ineaSKUEmpresaEsSaldo AS [VW_Facturas.LineaSKUEmpresaEsSaldo], \r\n            T.L");
            builder.Append("ineaPrecioUnitario AS [VW_Facturas.LineaPrecioUnitario], \r\n            T.LineaDe");
            builder.Append("scuento AS [VW_Facturas.LineaDescuento], \r\n            T.LineaDescuentoPromoRegl");
            builder.Append("as AS [VW_Facturas.LineaDescuentoPromoReglas], \r\n            T.LineaIDFacturaOri");
            builder.Append("genVenta AS [VW_Facturas.LineaIDFacturaOrigenVenta], \r\n            T.LineaCambia");
            builder.Append("rPrecio AS [VW_Facturas.LineaCambiarPrecio], \r\n            T.LineaCambiarDescrip");
            builder.Append("cion AS [VW_Facturas.LineaCambiarDescripcion], \r\n            T.LineaImpuesto AS ");
            builder.Append("[VW_Facturas.LineaImpuesto], \r\n            T.LineaProductoTasaImpuestoInterno AS");
            builder.Append(" [VW_Facturas.LineaProductoTasaImpuestoInterno], \r\n            T.LineaFactorPunt");
            builder.Append("osGeneradosPromociones AS [VW_Facturas.LineaFactorPuntosGeneradosPromociones], \r");
            // The conceptual property tMedioPagoTipo maps to the store column MedioPagoTipo, using
            // the same t-prefix convention as the header fields. MedioPagoTipoNombre, on the next
            // line, is read under its own name.
            builder.Append("\n            T.MedioPagoID AS [VW_Facturas.MedioPagoID], \r\n            T.tMedioP");
            builder.Append("agoTipo AS [VW_Facturas.MedioPagoTipo], \r\n            T.MedioPagoTipoNombre AS [");
            builder.Append("VW_Facturas.MedioPagoTipoNombre], \r\n            T.MedioPagoIDMoneda AS [VW_Factu");
            builder.Append("ras.MedioPagoIDMoneda], \r\n            T.MedioPagoMonto AS [VW_Facturas.MedioPago");
            builder.Append("Monto], \r\n            T.MedioPagoDescripcion AS [VW_Facturas.MedioPagoDescripcio");
            builder.Append("n], \r\n            T.MedioPagoValeMontoIVAInc AS [VW_Facturas.MedioPagoValeMontoI");
            builder.Append("VAInc], \r\n            T.MedioPagoValeMontoSinIVA AS [VW_Facturas.MedioPagoValeMo");
            builder.Append("ntoSinIVA], \r\n            T.MedioPagoValeID AS [VW_Facturas.MedioPagoValeID], \r\n");
            builder.Append("            T.MedioPagoValeTasaImpuestoIVA AS [VW_Facturas.MedioPagoValeTasaImpu");
            builder.Append("estoIVA], \r\n            T.MedioPagoTCNroTarjetaCredito AS [VW_Facturas.MedioPago");
            builder.Append("TCNroTarjetaCredito], \r\n            T.MedioPagoTCAutorizacion AS [VW_Facturas.Me");
            builder.Append("dioPagoTCAutorizacion], \r\n            T.MedioPagoTCLote AS [VW_Facturas.MedioPag");
            builder.Append("oTCLote], \r\n            T.MedioPagoTCNroDocIdentidad AS [VW_Facturas.MedioPagoTC");
            builder.Append("NroDocIdentidad], \r\n            T.MedioPagoTCTitularTarjeta AS [VW_Facturas.Medi");
            builder.Append("oPagoTCTitularTarjeta], \r\n            T.MedioPagoTCNumeroTicket AS [VW_Facturas.");
            builder.Append("MedioPagoTCNumeroTicket], \r\n            T.MedioPagoTCCodigoAutorizacionExterna A");
            builder.Append("S [VW_Facturas.MedioPagoTCCodigoAutorizacionManual], \r\n            T.MedioPagoTC");
            builder.Append("CodComercio AS [VW_Facturas.MedioPagoTCCodComercio], \r\n            T.MedioPagoTC");
            builder.Append("AutorizacionManual AS [VW_Facturas.MedioPagoTCAutorizacionManual], \r\n           ");
            builder.Append(" T.MedioPagoTCMontoInteres AS [VW_Facturas.MedioPagoTCMontoInteres], \r\n         ");
            builder.Append("   T.MedioPagoTCCodigoTarjeta AS [VW_Facturas.MedioPagoTCCodigoTarjeta], \r\n     ");
            builder.Append("       T.MedioPagoTCNombreTarjeta AS [VW_Facturas.MedioPagoTCNombreTarjeta], \r\n ");
            builder.Append("           T.MedioPagoTCCuotasPlan AS [VW_Facturas.MedioPagoTCCuotasPlan], \r\n   ");
            builder.Append("         T.MedioPagoValorCotizacion AS [VW_Facturas.MedioPagoValorCotizacion], \r");
            builder.Append("\n            T.MedioPagoTCEsDebito AS [VW_Facturas.MedioPagoTCEsDebito], \r\n     ");
            // The ValeAutogenerado and ValeVendido groups each carry their own ID, amounts with
            // and without IVA, expiry, series, number, document type and currency. They are kept
            // as separate columns rather than one shared set, so each group is read from its own
            // entity properties.
            builder.Append("       T.IDValeAutogenerado AS [VW_Facturas.IDValeAutogenerado], \r\n            T");
            builder.Append(".ValeAutogeneradoMontoIVAInc AS [VW_Facturas.ValeAutogeneradoMontoIVAInc], \r\n   ");
            builder.Append("         T.ValeAutogeneradoVencimiento AS [VW_Facturas.ValeAutogeneradoVencimien");
            builder.Append("to], \r\n            T.ValeAutogeneradoSerieInterna AS [VW_Facturas.ValeAutogenera");
            builder.Append("doSerieInterna], \r\n            T.ValeAutogeneradoNumeroInterno AS [VW_Facturas.V");
            builder.Append("aleAutogeneradoNumeroInterno], \r\n            T.ValeAutogeneradoIDTipoDocumento A");
            builder.Append("S [VW_Facturas.ValeAutogeneradoIDTipoDocumento], \r\n            T.ValeAutogenerad");
            builder.Append("oIDMoneda AS [VW_Facturas.ValeAutogeneradoIDMoneda], \r\n            T.ValeAutogen");
            builder.Append("eradoMontoSinIVA AS [VW_Facturas.ValeAutogeneradoMontoSinIVA], \r\n            T.I");
            builder.Append("DValeVendido AS [VW_Facturas.IDValeVendido], \r\n            T.ValeVendidoMontoIVA");
            builder.Append("Inc AS [VW_Facturas.ValeVendidoMontoIVAInc], \r\n            T.ValeVendidoVencimie");
            builder.Append("nto AS [VW_Facturas.ValeVendidoVencimiento], \r\n            T.ValeVendidoSerieInt");
            builder.Append("erna AS [VW_Facturas.ValeVendidoSerieInterna], \r\n            T.ValeVendidoNumero");
            builder.Append("Interno AS [VW_Facturas.ValeVendidoNumeroInterno], \r\n            T.ValeVendidoID");
            builder.Append("TipoDocumento AS [VW_Facturas.ValeVendidoIDTipoDocumento], \r\n            T.ValeV");
            builder.Append("endidoIDMoneda AS [VW_Facturas.ValeVendidoIDMoneda], \r\n            T.ValeVendido");
            builder.Append("MontoSinIVA AS [VW_Facturas.ValeVendidoMontoSinIVA], \r\n            T.ValeVendido");
            // TerminoPago fields follow the same pattern as the rest: each entity property is
            // copied unchanged into a bracketed alias of the same suffix. No conversion or default
            // value is applied, so a null in the entity passes through as null.
            builder.Append("Comentarios AS [VW_Facturas.ValeVendidoComentarios], \r\n            T.TerminoPago");
            builder.Append("ID AS [VW_Facturas.TerminoPagoID], \r\n            T.TerminoPagoDescripcion AS [VW");
            builder.Append("_Facturas.TerminoPagoDescripcion], \r\n            T.TerminoPagoMonto AS [VW_Factu");
            builder.Append("ras.TerminoPagoMonto], \r\n            T.TerminoPagoValorCotizacion AS [VW_Factura");
            builder.Append("s.TerminoPagoValorCotizacion], \r\n            T.TerminoPagoIDTerminoPago AS [VW_F");
            builder.Append("acturas.TerminoPagoIDTerminoPago], \r\n            T.TerminoPagoTerminoPagoCodigo ");
            builder.Append("AS [VW_Facturas.TerminoPagoTerminoPagoCodigo], \r\n            T.TerminoPagoTermin");
            builder.Append("oPagoNombre AS [VW_Facturas.TerminoPagoTerminoPagoNombre], \r\n            T.Termi");
            // The three Expo fields close the column list before the constant marker. Each alias
            // here must keep its comma separator, since a missing comma between two AS clauses
            // makes the whole view fail to parse.
            builder.Append("noPagoIDMoneda AS [VW_Facturas.TerminoPagoIDMoneda], \r\n            T.ExpoModVta ");
            builder.Append("AS [VW_Facturas.ExpoModVta], \r\n            T.ExpoViaTransporte AS [VW_Facturas.E");
            builder.Append("xpoViaTransporte], \r\n            T.ExpoClausulaVta AS [VW_Facturas.ExpoClausulaV");
            // The constant _from0 column is not passed to the constructor. It only marks that the
            // row came from this single source set. Every column is read from VWFacturas in the
            // MileLioEntities container with no filter and no join, so each row of that set turns
            // into exactly one store row. If the set is empty, the view yields no rows.
            builder.Append("ta], \r\n            True AS _from0\r\n        FROM MileLioEntities.VWFacturas AS T\r\n");
            // The derived table is named T1, which is the variable every T1.[...] reference in the
            // constructor list reads from. Renaming the alias here requires renaming each of those
            // references.
            builder.Append("    ) AS T1");
            // The key pairs the store container name with the set name VW_Facturas. This
            // identifies the extent that the view defines, and it is separate from the type name
            // used inside the query. ToString copies the finished text into an immutable string,
            // which is returned as the value.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.VW_Facturas", builder.ToString());
        }
    }
}
