/*
 * Supplies the Entity Framework mapping view for the store-side VW_Facturas_Compra extent: an
 * Entity SQL query string paired with that extent's name. The query reads the conceptual entity
 * set IPointEntities.VWFacturasCompra. An inner SELECT projects each property under a bracketed
 * alias of the form [VW_Facturas_Compra.X]. The outer SELECT VALUE passes those aliased columns to
 * the constructor of the store type IPointModel.Store.VW_Facturas_Compra. The method takes no
 * input and keeps no state, so every call rebuilds the same text from fixed fragments.
 */
namespace Edm_EntityMappingGeneratedViews
{
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Returns a pair whose key names the store extent and whose value is the full Entity SQL
        /// text. It has no branches or parameters, so the result never varies between calls. The
        /// base type EntityViewContainer from System.Data.Mapping is the Entity Framework mechanism
        /// that hands such key and view pairs to the runtime. Changing either the key or the text
        /// here changes which view the runtime uses for VW_Facturas_Compra, or whether it finds
        /// one.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView529()
        {
            // 10258 is only the starting capacity. If the appended text is longer the builder
            // grows, and if shorter the extra space stays unused, so the returned string never
            // depends on this number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(10258);
            // The query is cut into fragments that often break inside identifiers, such as "Stor"
            // here continuing as "e.VW_Facturas_Compra" on the next line. Only the concatenated
            // text matters, so an edit must keep the joined string exact across fragment
            // boundaries. The embedded \r\n sequences and runs of spaces are plain whitespace to
            // Entity SQL.
            builder.Append("\r\n    SELECT VALUE -- Constructing VW_Facturas_Compra\r\n        [IPointModel.Stor");
            // The outer query uses an Entity SQL type constructor, whose arguments bind by
            // position to the properties of the store type. The T1 column references in this list
            // must therefore stay in that type's property order: swapping two arguments would
            // assign values to the wrong properties or fail type checking.
            builder.Append("e.VW_Facturas_Compra](T1.[VW_Facturas_Compra.IDDocumento], T1.[VW_Facturas_Compr");
            builder.Append("a.VersionApp], T1.[VW_Facturas_Compra.IDCliente], T1.[VW_Facturas_Compra.EmisorD");
            builder.Append("ireccion], T1.[VW_Facturas_Compra.EmisorEmpresa], T1.[VW_Facturas_Compra.EmisorN");
            builder.Append("umRegImpositivo], T1.[VW_Facturas_Compra.IDProveedor], T1.[VW_Facturas_Compra.Pr");
            builder.Append("oveedorNombre], T1.[VW_Facturas_Compra.ProveedorCodigo], T1.[VW_Facturas_Compra.");
            builder.Append("FechaImpresion], T1.[VW_Facturas_Compra.FechaDocumento], T1.[VW_Facturas_Compra.");
            builder.Append("IDMoneda], T1.[VW_Facturas_Compra.SerieInterna], T1.[VW_Facturas_Compra.NumeroIn");
            builder.Append("terno], T1.[VW_Facturas_Compra.IDSucursal], T1.[VW_Facturas_Compra.SucursalNombr");
            builder.Append("e], T1.[VW_Facturas_Compra.IDPOS], T1.[VW_Facturas_Compra.IDCajaAcumula], T1.[VW");
            builder.Append("_Facturas_Compra.CajaAcumulaNombre], T1.[VW_Facturas_Compra.IDTipoDocumento], T1");
            // Each constructor argument is a bare column reference with no arithmetic, conversion
            // or default. Discounts, totals, rounding and surcharge values reach the store type
            // exactly as the conceptual properties hold them, so their types must be compatible on
            // both sides.
            builder.Append(".[VW_Facturas_Compra.Descuento1], T1.[VW_Facturas_Compra.Descuento2], T1.[VW_Fac");
            builder.Append("turas_Compra.Descuento3], T1.[VW_Facturas_Compra.DescuentoTotalPorcentaje], T1.[");
            builder.Append("VW_Facturas_Compra.Monto], T1.[VW_Facturas_Compra.TotalImpuestos], T1.[VW_Factur");
            builder.Append("as_Compra.TotalDescuentosIVAInc], T1.[VW_Facturas_Compra.TotalFinalIVAInc], T1.[");
            builder.Append("VW_Facturas_Compra.ImportePendiente], T1.[VW_Facturas_Compra.Redondeo], T1.[VW_F");
            builder.Append("acturas_Compra.Recargo], T1.[VW_Facturas_Compra.UltimaReimpresion], T1.[VW_Factu");
            builder.Append("ras_Compra.Observaciones], T1.[VW_Facturas_Compra.OrdenCompraCliente], T1.[VW_Fa");
            builder.Append("cturas_Compra.EmpresaNombre], T1.[VW_Facturas_Compra.NroRegImpositivoSucursal], ");
            builder.Append("T1.[VW_Facturas_Compra.ID_EMPRESA], T1.[VW_Facturas_Compra.EmpresaNroRegistroImp");
            builder.Append("ositivo], T1.[VW_Facturas_Compra.SucursalTelefono1], T1.[VW_Facturas_Compra.Sucu");
            builder.Append("rsalTelefono2], T1.[VW_Facturas_Compra.SucursalCodigoValidacionTC], T1.[VW_Factu");
            builder.Append("ras_Compra.CajeroNombre], T1.[VW_Facturas_Compra.CajeroNumero], T1.[VW_Facturas_");
            builder.Append("Compra.CajeroApellido], T1.[VW_Facturas_Compra.POSNumero], T1.[VW_Facturas_Compr");
            builder.Append("a.FacturaAnulacionSerieInterna], T1.[VW_Facturas_Compra.FacturaAnulacionNumeroIn");
            builder.Append("terno], T1.[VW_Facturas_Compra.ValorCotizacion], T1.[VW_Facturas_Compra.IDArqueo");
            // From IDFacturaLinea onward the arguments carry line-level fields. Names such as
            // LineaSKUEmpersaCodigoBarras and LienaTalleValor1 are spelled the same way in the
            // inner aliases. An outer reference resolves only by exact alias text, so any rename
            // has to be made on both sides at once.
            builder.Append("Apertura], T1.[VW_Facturas_Compra.IDFacturaLinea], T1.[VW_Facturas_Compra.LineaS");
            builder.Append("KUEmpresa], T1.[VW_Facturas_Compra.LineaCantidad], T1.[VW_Facturas_Compra.LineaS");
            builder.Append("KUEmpresaCalidadNombre], T1.[VW_Facturas_Compra.LineaSKUEmpersaCodigoBarras], T1");
            builder.Append(".[VW_Facturas_Compra.LineaProductoCodigoInterno], T1.[VW_Facturas_Compra.LineaPr");
            builder.Append("oductoNombre], T1.[VW_Facturas_Compra.LienaTalleValor1], T1.[VW_Facturas_Compra.");
            builder.Append("LienaTalleValor2], T1.[VW_Facturas_Compra.LienaTalleValor3], T1.[VW_Facturas_Com");
            builder.Append("pra.TotalLinea], T1.[VW_Facturas_Compra.TextoLinea], T1.[VW_Facturas_Compra.Line");
            builder.Append("aTextoLote], T1.[VW_Facturas_Compra.LineaComentario], T1.[VW_Facturas_Compra.Lin");
            builder.Append("eaPrecioUnitario], T1.[VW_Facturas_Compra.LineaDescuento1], T1.[VW_Facturas_Comp");
            builder.Append("ra.LineaDescuento2], T1.[VW_Facturas_Compra.LineaDescuento3], T1.[VW_Facturas_Co");
            builder.Append("mpra.LineaCambiarPrecio], T1.[VW_Facturas_Compra.LineaCambiarDescripcion], T1.[V");
            // The payment-method group starts here. The outer argument MedioPagoTipo reads an
            // alias that the inner projection fills from the conceptual property tMedioPagoTipo,
            // as shown further down.
            builder.Append("W_Facturas_Compra.LineaImpuesto], T1.[VW_Facturas_Compra.MedioPagoID], T1.[VW_Fa");
            builder.Append("cturas_Compra.MedioPagoTipo], T1.[VW_Facturas_Compra.MedioPagoTipoNombre], T1.[V");
            builder.Append("W_Facturas_Compra.MedioPagoIDMoneda], T1.[VW_Facturas_Compra.MedioPagoMonto], T1");
            builder.Append(".[VW_Facturas_Compra.MedioPagoDescripcion], T1.[VW_Facturas_Compra.MedioPagoTCNr");
            builder.Append("oTarjetaCredito], T1.[VW_Facturas_Compra.MedioPagoTCTitularTarjeta], T1.[VW_Fact");
            builder.Append("uras_Compra.MedioPagoTCCodigoTarjeta], T1.[VW_Facturas_Compra.MedioPagoTCNombreT");
            builder.Append("arjeta], T1.[VW_Facturas_Compra.MedioPagoValorCotizacion], T1.[VW_Facturas_Compr");
            // The three TerminoPago columns are the last constructor arguments. The closing
            // parenthesis after TerminoPagoTerminoPagoNombre on the next line ends the constructor
            // call before FROM begins.
            builder.Append("a.MedioPagoTCEsDebito], T1.[VW_Facturas_Compra.TerminoPagoIDTerminoPago], T1.[VW");
            builder.Append("_Facturas_Compra.TerminoPagoTerminoPagoCodigo], T1.[VW_Facturas_Compra.TerminoPa");
            // The FROM clause is a derived table, T1, whose inner SELECT renames each property of
            // T to a dotted alias. The square brackets are required because each alias contains a
            // period, which Entity SQL would otherwise read as member access on a column.
            builder.Append("goTerminoPagoNombre])\r\n    FROM (\r\n        SELECT \r\n            T.IDDocumento AS");
            // Each inner line pairs one conceptual property of T with the alias the outer
            // constructor reads. The inner projection lists the same columns in the same order as
            // the outer argument list, one entry per argument.
            builder.Append(" [VW_Facturas_Compra.IDDocumento], \r\n            T.VersionApp AS [VW_Facturas_Co");
            builder.Append("mpra.VersionApp], \r\n            T.IDCliente AS [VW_Facturas_Compra.IDCliente], \r");
            builder.Append("\n            T.EmisorDireccion AS [VW_Facturas_Compra.EmisorDireccion], \r\n      ");
            builder.Append("      T.EmisorEmpresa AS [VW_Facturas_Compra.EmisorEmpresa], \r\n            T.Emi");
            builder.Append("sorNumRegImpositivo AS [VW_Facturas_Compra.EmisorNumRegImpositivo], \r\n          ");
            builder.Append("  T.IDProveedor AS [VW_Facturas_Compra.IDProveedor], \r\n            T.ProveedorNo");
            builder.Append("mbre AS [VW_Facturas_Compra.ProveedorNombre], \r\n            T.ProveedorCodigo AS");
            builder.Append(" [VW_Facturas_Compra.ProveedorCodigo], \r\n            T.FechaImpresion AS [VW_Fac");
            builder.Append("turas_Compra.FechaImpresion], \r\n            T.FechaDocumento AS [VW_Facturas_Com");
            builder.Append("pra.FechaDocumento], \r\n            T.IDMoneda AS [VW_Facturas_Compra.IDMoneda], ");
            builder.Append("\r\n            T.SerieInterna AS [VW_Facturas_Compra.SerieInterna], \r\n           ");
            builder.Append(" T.NumeroInterno AS [VW_Facturas_Compra.NumeroInterno], \r\n            T.IDSucurs");
            builder.Append("al AS [VW_Facturas_Compra.IDSucursal], \r\n            T.SucursalNombre AS [VW_Fac");
            builder.Append("turas_Compra.SucursalNombre], \r\n            T.IDPOS AS [VW_Facturas_Compra.IDPOS");
            builder.Append("], \r\n            T.IDCajaAcumula AS [VW_Facturas_Compra.IDCajaAcumula], \r\n      ");
            builder.Append("      T.CajaAcumulaNombre AS [VW_Facturas_Compra.CajaAcumulaNombre], \r\n         ");
            builder.Append("   T.IDTipoDocumento AS [VW_Facturas_Compra.IDTipoDocumento], \r\n            T.De");
            builder.Append("scuento1 AS [VW_Facturas_Compra.Descuento1], \r\n            T.Descuento2 AS [VW_F");
            builder.Append("acturas_Compra.Descuento2], \r\n            T.Descuento3 AS [VW_Facturas_Compra.De");
            builder.Append("scuento3], \r\n            T.DescuentoTotalPorcentaje AS [VW_Facturas_Compra.Descu");
            builder.Append("entoTotalPorcentaje], \r\n            T.Monto AS [VW_Facturas_Compra.Monto], \r\n   ");
            builder.Append("         T.TotalImpuestos AS [VW_Facturas_Compra.TotalImpuestos], \r\n            ");
            builder.Append("T.TotalDescuentosIVAInc AS [VW_Facturas_Compra.TotalDescuentosIVAInc], \r\n       ");
            builder.Append("     T.TotalFinalIVAInc AS [VW_Facturas_Compra.TotalFinalIVAInc], \r\n            ");
            builder.Append("T.ImportePendiente AS [VW_Facturas_Compra.ImportePendiente], \r\n            T.Red");
            builder.Append("ondeo AS [VW_Facturas_Compra.Redondeo], \r\n            T.Recargo AS [VW_Facturas_");
            builder.Append("Compra.Recargo], \r\n            T.UltimaReimpresion AS [VW_Facturas_Compra.Ultima");
            builder.Append("Reimpresion], \r\n            T.Observaciones AS [VW_Facturas_Compra.Observaciones");
            builder.Append("], \r\n            T.OrdenCompraCliente AS [VW_Facturas_Compra.OrdenCompraCliente]");
            builder.Append(", \r\n            T.EmpresaNombre AS [VW_Facturas_Compra.EmpresaNombre], \r\n       ");
            builder.Append("     T.NroRegImpositivoSucursal AS [VW_Facturas_Compra.NroRegImpositivoSucursal]");
            builder.Append(", \r\n            T.ID_EMPRESA AS [VW_Facturas_Compra.ID_EMPRESA], \r\n            T");
            builder.Append(".EmpresaNroRegistroImpositivo AS [VW_Facturas_Compra.EmpresaNroRegistroImpositiv");
            builder.Append("o], \r\n            T.SucursalTelefono1 AS [VW_Facturas_Compra.SucursalTelefono1],");
            builder.Append(" \r\n            T.SucursalTelefono2 AS [VW_Facturas_Compra.SucursalTelefono2], \r\n");
            builder.Append("            T.SucursalCodigoValidacionTC AS [VW_Facturas_Compra.SucursalCodigoVa");
            builder.Append("lidacionTC], \r\n            T.CajeroNombre AS [VW_Facturas_Compra.CajeroNombre], ");
            builder.Append("\r\n            T.CajeroNumero AS [VW_Facturas_Compra.CajeroNumero], \r\n           ");
            builder.Append(" T.CajeroApellido AS [VW_Facturas_Compra.CajeroApellido], \r\n            T.POSNum");
            builder.Append("ero AS [VW_Facturas_Compra.POSNumero], \r\n            T.FacturaAnulacionSerieInte");
            builder.Append("rna AS [VW_Facturas_Compra.FacturaAnulacionSerieInterna], \r\n            T.Factur");
            builder.Append("aAnulacionNumeroInterno AS [VW_Facturas_Compra.FacturaAnulacionNumeroInterno], \r");
            builder.Append("\n            T.ValorCotizacion AS [VW_Facturas_Compra.ValorCotizacion], \r\n      ");
            builder.Append("      T.IDArqueoApertura AS [VW_Facturas_Compra.IDArqueoApertura], \r\n           ");
            builder.Append(" T.IDFacturaLinea AS [VW_Facturas_Compra.IDFacturaLinea], \r\n            T.LineaS");
            builder.Append("KUEmpresa AS [VW_Facturas_Compra.LineaSKUEmpresa], \r\n            T.LineaCantidad");
            builder.Append(" AS [VW_Facturas_Compra.LineaCantidad], \r\n            T.LineaSKUEmpresaCalidadNo");
            builder.Append("mbre AS [VW_Facturas_Compra.LineaSKUEmpresaCalidadNombre], \r\n            T.Linea");
            builder.Append("SKUEmpersaCodigoBarras AS [VW_Facturas_Compra.LineaSKUEmpersaCodigoBarras], \r\n  ");
            builder.Append("          T.LineaProductoCodigoInterno AS [VW_Facturas_Compra.LineaProductoCodig");
            builder.Append("oInterno], \r\n            T.LineaProductoNombre AS [VW_Facturas_Compra.LineaProdu");
            builder.Append("ctoNombre], \r\n            T.LienaTalleValor1 AS [VW_Facturas_Compra.LienaTalleVa");
            builder.Append("lor1], \r\n            T.LienaTalleValor2 AS [VW_Facturas_Compra.LienaTalleValor2]");
            builder.Append(", \r\n            T.LienaTalleValor3 AS [VW_Facturas_Compra.LienaTalleValor3], \r\n ");
            builder.Append("           T.TotalLinea AS [VW_Facturas_Compra.TotalLinea], \r\n            T.Text");
            builder.Append("oLinea AS [VW_Facturas_Compra.TextoLinea], \r\n            T.LineaTextoLote AS [VW");
            builder.Append("_Facturas_Compra.LineaTextoLote], \r\n            T.LineaComentario AS [VW_Factura");
            builder.Append("s_Compra.LineaComentario], \r\n            T.LineaPrecioUnitario AS [VW_Facturas_C");
            builder.Append("ompra.LineaPrecioUnitario], \r\n            T.LineaDescuento1 AS [VW_Facturas_Comp");
            builder.Append("ra.LineaDescuento1], \r\n            T.LineaDescuento2 AS [VW_Facturas_Compra.Line");
            builder.Append("aDescuento2], \r\n            T.LineaDescuento3 AS [VW_Facturas_Compra.LineaDescue");
            builder.Append("nto3], \r\n            T.LineaCambiarPrecio AS [VW_Facturas_Compra.LineaCambiarPre");
            builder.Append("cio], \r\n            T.LineaCambiarDescripcion AS [VW_Facturas_Compra.LineaCambia");
            builder.Append("rDescripcion], \r\n            T.LineaImpuesto AS [VW_Facturas_Compra.LineaImpuest");
            builder.Append("o], \r\n            T.MedioPagoID AS [VW_Facturas_Compra.MedioPagoID], \r\n         ");
            // This is the one projection whose source name differs from its alias: the conceptual
            // property tMedioPagoTipo supplies the column named VW_Facturas_Compra.MedioPagoTipo.
            // Renaming either side without the other breaks the link between the entity property
            // and the store column.
            builder.Append("   T.tMedioPagoTipo AS [VW_Facturas_Compra.MedioPagoTipo], \r\n            T.Medio");
            builder.Append("PagoTipoNombre AS [VW_Facturas_Compra.MedioPagoTipoNombre], \r\n            T.Medi");
            builder.Append("oPagoIDMoneda AS [VW_Facturas_Compra.MedioPagoIDMoneda], \r\n            T.MedioPa");
            builder.Append("goMonto AS [VW_Facturas_Compra.MedioPagoMonto], \r\n            T.MedioPagoDescrip");
            builder.Append("cion AS [VW_Facturas_Compra.MedioPagoDescripcion], \r\n            T.MedioPagoTCNr");
            builder.Append("oTarjetaCredito AS [VW_Facturas_Compra.MedioPagoTCNroTarjetaCredito], \r\n        ");
            builder.Append("    T.MedioPagoTCTitularTarjeta AS [VW_Facturas_Compra.MedioPagoTCTitularTarjeta");
            builder.Append("], \r\n            T.MedioPagoTCCodigoTarjeta AS [VW_Facturas_Compra.MedioPagoTCCo");
            builder.Append("digoTarjeta], \r\n            T.MedioPagoTCNombreTarjeta AS [VW_Facturas_Compra.Me");
            builder.Append("dioPagoTCNombreTarjeta], \r\n            T.MedioPagoValorCotizacion AS [VW_Factura");
            builder.Append("s_Compra.MedioPagoValorCotizacion], \r\n            T.MedioPagoTCEsDebito AS [VW_F");
            builder.Append("acturas_Compra.MedioPagoTCEsDebito], \r\n            T.TerminoPagoIDTerminoPago AS");
            builder.Append(" [VW_Facturas_Compra.TerminoPagoIDTerminoPago], \r\n            T.TerminoPagoTermi");
            builder.Append("noPagoCodigo AS [VW_Facturas_Compra.TerminoPagoTerminoPagoCodigo], \r\n           ");
            builder.Append(" T.TerminoPagoTerminoPagoNombre AS [VW_Facturas_Compra.TerminoPagoTerminoPagoNom");
            // True AS _from0 adds a constant column that the outer constructor never reads, so it
            // does not reach the store type. The FROM over IPointEntities.VWFacturasCompra has no
            // WHERE, join or grouping. Each entity in the set therefore yields exactly one
            // constructed row, and an empty set yields an empty view.
            builder.Append("bre], \r\n            True AS _from0\r\n        FROM IPointEntities.VWFacturasCompra");
            // T1 is the alias that qualifies every outer constructor argument. Renaming it means
            // changing each T1. reference in the argument list as well, or the outer references no
            // longer resolve.
            builder.Append(" AS T\r\n    ) AS T1");
            // ToString joins the fragments in append order into the final query. The key combines
            // the store container name and the extent name,
            // IPointModelStoreContainer.VW_Facturas_Compra. It must match the store entity set the
            // runtime looks up, or this query is not tied to that extent.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.VW_Facturas_Compra", builder.ToString());
        }
    }
}
