namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;
    
    /// <summary>
    /// Mapping Views type ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0. Stores SQL View Generation information for the store to conceptual mapping.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Returns the query view for the store extent 'Conf_Contable_UG', built from the entity set 'ConfiguracionContableUnidadGestionSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView175()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2607);
            builder.Append("\r\n");
            builder.Append("    SELECT VALUE -- Constructing Conf_Contable_UG\r\n");
            builder.Append("        [MileLioModel.Store.Conf_Contable_UG](T1.[Conf_Contable_UG.ID_Conf_Contable_UG], T1.[Conf_Contab");
            builder.Append("le_UG.ID_EMPRESA], T1.[Conf_Contable_UG.ID_UNIDAD_GESTION], T1.[Conf_Contable_UG.ID_CALIDAD], T1.[Conf_Co");
            builder.Append("ntable_UG.ID_MONEDA], T1.[Conf_Contable_UG.MARKUP_OBJETIVO], T1.[Conf_Contable_UG.ID_CUENTA_CONTABLE], T1.");
            builder.Append("[Conf_Contable_UG.Usr_Creacion], T1.[Conf_Contable_UG.Fecha_Creacion], T1.[Conf_Contable_UG.Usr_Modificacion");
            builder.Append("], T1.[Conf_Contable_UG.Fecha_Modificacion], T1.[Conf_Contable_UG.Row_Version], T1.[Conf_Contable_UG.Dato1],");
            builder.Append(" T1.[Conf_Contable_UG.Dato2], T1.[Conf_Contable_UG.Dato3], T1.[Conf_Contable_UG.Dato4], T1.[Conf_Contable_U");
            builder.Append("G.Dato5], T1.[Conf_Contable_UG.Dato6], T1.[Conf_Contable_UG.Es_Saldo], T1.[Conf_Contable_UG.ID_IMPUESTO], T");
            builder.Append("1.[Conf_Contable_UG.ID_CUENTA_DESCUENTOS], T1.[Conf_Contable_UG.ID_CUENTA_CONTABLE_COMPRAS], T1.[Conf_Contabl");
            builder.Append("e_UG.ID_CUENTA_DESCUENTOS_COMPRAS])\r\n");
            builder.Append("    FROM (\r\n");
            builder.Append("        SELECT \r\n");
            builder.Append("            T.IDConfiguracionContableUnidadGestion AS [Conf_Contable_UG.ID_Conf_Contable_UG], \r\n");
            builder.Append("            T.IDEmpresa AS [Conf_Contable_UG.ID_EMPRESA], \r\n");
            builder.Append("            T.IDUnidadGestion AS [Conf_Contable_UG.ID_UNIDAD_GESTION], \r\n");
            builder.Append("            T.IDCalidad AS [Conf_Contable_UG.ID_CALIDAD], \r\n");
            builder.Append("            T.IDMoneda AS [Conf_Contable_UG.ID_MONEDA], \r\n");
            builder.Append("            T.MarkupObjetivo AS [Conf_Contable_UG.MARKUP_OBJETIVO], \r\n");
            builder.Append("            T.IDCuentaContable AS [Conf_Contable_UG.ID_CUENTA_CONTABLE], \r\n");
            builder.Append("            T.UsrCreacion AS [Conf_Contable_UG.Usr_Creacion], \r\n");
            builder.Append("            T.FechaCreacion AS [Conf_Contable_UG.Fecha_Creacion], \r\n");
            builder.Append("            T.UsrModificacion AS [Conf_Contable_UG.Usr_Modificacion], \r\n");
            builder.Append("            T.FechaModificacion AS [Conf_Contable_UG.Fecha_Modificacion], \r\n");
            builder.Append("            T.RowVersion AS [Conf_Contable_UG.Row_Version], \r\n");
            builder.Append("            T.Dato1 AS [Conf_Contable_UG.Dato1], \r\n");
            builder.Append("            T.Dato2 AS [Conf_Contable_UG.Dato2], \r\n");
            builder.Append("            T.Dato3 AS [Conf_Contable_UG.Dato3], \r\n");
            builder.Append("            T.Dato4 AS [Conf_Contable_UG.Dato4], \r\n");
            builder.Append("            T.Dato5 AS [Conf_Contable_UG.Dato5], \r\n");
            builder.Append("            T.Dato6 AS [Conf_Contable_UG.Dato6], \r\n");
            builder.Append("            T.EsSaldo AS [Conf_Contable_UG.Es_Saldo], \r\n");
            builder.Append("            T.IDImpuestoIVA AS [Conf_Contable_UG.ID_IMPUESTO], \r\n");
            builder.Append("            T.IDCuentaDescuentos AS [Conf_Contable_UG.ID_CUENTA_DESCUENTOS], \r\n");
            builder.Append("            T.IDCuentaContableCompras AS [Conf_Contable_UG.ID_CUENTA_CONTABLE_COMPRAS], \r\n");
            builder.Append("            T.IDCuentaDescuentosCompras AS [Conf_Contable_UG.ID_CUENTA_DESCUENTOS_COMPRAS], \r\n");
            builder.Append("            True AS _from0\r\n");
            builder.Append("        FROM MileLioEntities.ConfiguracionContableUnidadGestionSet AS T\r\n");
            builder.Append("    ) AS T1");
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Conf_Contable_UG", builder.ToString());
        }
        
        /// <summary>
        /// Returns the query view for the store extent 'Impuesto_Empresa', built from the entity set 'ImpuestoEmpresaSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView176()
        {
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Impuesto_Empresa", "\r\n    SELECT VALUE -- Constru" +
                        "cting Impuesto_Empresa\r\n        [MileLioModel.Store.Impuesto_Empresa](T1.[Impuesto_Empresa.ID_Impuesto" +
                        "_Empresa], T1.[Impuesto_Empresa.ID_Impuesto], T1.[Impuesto_Empresa.ID_Empresa], T1.[Impuesto_Empresa.ID_Mone" +
                        "da], T1.[Impuesto_Empresa.ID_Cuenta_Contable], T1.[Impuesto_Empresa.Usr_Creacion], T1.[Impuesto_Empresa.Fech" +
                        "a_Creacion], T1.[Impuesto_Empresa.Usr_Modificacion], T1.[Impuesto_Empresa.Fecha_Modificacion], T1.[Impuesto_" +
                        "Empresa.Row_Version], T1.[Impuesto_Empresa.Dato1], T1.[Impuesto_Empresa.Dato2], T1.[Impuesto_Empresa.Dato3], " +
                        "T1.[Impuesto_Empresa.Dato4], T1.[Impuesto_Empresa.Dato5], T1.[Impuesto_Empresa.Dato6], T1.[Impuesto_Empresa.ID" +
                        "_Cuenta_Contable_Compra])\r\n    FROM (\r\n        SELECT \r\n            T.IDImpuestoEmpresa AS [Impuesto_" +
                        "Empresa.ID_Impuesto_Empresa], \r\n            T.IDImpuesto AS [Impuesto_Empresa.ID_Impuesto], \r\n     " +
                        "       T.IDEmpresa AS [Impuesto_Empresa.ID_Empresa], \r\n            T.IDMoneda AS [Impuesto_Empresa.I" +
                        "D_Moneda], \r\n            T.IDCuentaContable AS [Impuesto_Empresa.ID_Cuenta_Contable], \r\n            T.UsrCrea" +
                        "cion AS [Impuesto_Empresa.Usr_Creacion], \r\n            T.FechaCreacion AS [Impuesto_Empresa.Fecha_Creacion]" +
                        ", \r\n            T.UsrModificacion AS [Impuesto_Empresa.Usr_Modificacion], \r\n            T.FechaModifi" +
                        "cacion AS [Impuesto_Empresa.Fecha_Modificacion], \r\n            T.RowVersion AS [Impuesto_Empresa.Row_V" +
                        "ersion], \r\n            T.Dato1 AS [Impuesto_Empresa.Dato1], \r\n            T.Dato2 AS [Impuesto_Empresa" +
                        ".Dato2], \r\n            T.Dato3 AS [Impuesto_Empresa.Dato3], \r\n            T.Dato4 AS [Impuesto_Empresa." +
                        "Dato4], \r\n            T.Dato5 AS [Impuesto_Empresa.Dato5], \r\n            T.Dato6 AS [Impuesto_Empresa" +
                        ".Dato6], \r\n            T.IDCuentaContableCompra AS [Impuesto_Empresa.ID_Cuenta_Contable_Compra], \r\n  " +
                        "          True AS _from0\r\n        FROM MileLioEntities.ImpuestoEmpresaSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the query view for the store extent 'Tipo_Medio_Pago_Empresa', built from the entity set 'TipoMedioPagoEmpresaSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView177()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2288);
            builder.Append("\r\n");
            builder.Append("    SELECT VALUE -- Constructing Tipo_Medio_Pago_Empresa\r\n");
            builder.Append("        [MileLioModel.Store.Tipo_Medio_Pago_Empresa](T1.[Tipo_Medio_Pago_Empresa.ID_Tipo_Medio_Pago_Empresa" +
                        "], T1.[Tipo_Medio_Pago_Empresa.ID_Tipo_Medio_Pago], T1.[Tipo_Medio_Pago_Empresa.ID_Empresa], T1.[Tipo_Medio_Pag" +
                        "o_Empresa.ID_Moneda], T1.[Tipo_Medio_Pago_Empresa.ID_Cuenta_Contable], T1.[Tipo_Medio_Pago_Empresa.Mensaje_C" +
                        "obranza], T1.[Tipo_Medio_Pago_Empresa.Usr_Creacion], T1.[Tipo_Medio_Pago_Empresa.Fecha_Creacion], T1.[Tipo_Medio" +
                        "_Pago_Empresa.Usr_Modificacion], T1.[Tipo_Medio_Pago_Empresa.Fecha_Modificacion], T1.[Tipo_Medio_Pago_Empresa.Ro" +
                        "w_Version], T1.[Tipo_Medio_Pago_Empresa.Dato1], T1.[Tipo_Medio_Pago_Empresa.Dato2], T1.[Tipo_Medio_Pago_Empresa.D" +
                        "ato3], T1.[Tipo_Medio_Pago_Empresa.Dato4], T1.[Tipo_Medio_Pago_Empresa.Dato5], T1.[Tipo_Medio_Pago_Empresa.Dato6]" +
                        ", T1.[Tipo_Medio_Pago_Empresa.Remesa_Automatica])\r\n");
            builder.Append("    FROM (\r\n");
            builder.Append("        SELECT \r\n");
            builder.Append("            T.IDTipoMedioPagoEmpresa AS [Tipo_Medio_Pago_Empresa.ID_Tipo_Medio_Pago_Empresa], \r\n");
            builder.Append("            T.IDTipoMedioPago AS [Tipo_Medio_Pago_Empresa.ID_Tipo_Medio_Pago], \r\n");
            builder.Append("            T.IDEmpresa AS [Tipo_Medio_Pago_Empresa.ID_Empresa], \r\n");
            builder.Append("            T.IDMoneda AS [Tipo_Medio_Pago_Empresa.ID_Moneda], \r\n");
            builder.Append("            T.IDCuentaContable AS [Tipo_Medio_Pago_Empresa.ID_Cuenta_Contable], \r\n");
            builder.Append("            T.MensajeCobranza AS [Tipo_Medio_Pago_Empresa.Mensaje_Cobranza], \r\n");
            builder.Append("            T.UsrCreacion AS [Tipo_Medio_Pago_Empresa.Usr_Creacion], \r\n");
            builder.Append("            T.FechaCreacion AS [Tipo_Medio_Pago_Empresa.Fecha_Creacion], \r\n");
            builder.Append("            T.UsrModificacion AS [Tipo_Medio_Pago_Empresa.Usr_Modificacion], \r\n");
            builder.Append("            T.FechaModificacion AS [Tipo_Medio_Pago_Empresa.Fecha_Modificacion], \r\n");
            builder.Append("            T.RowVersion AS [Tipo_Medio_Pago_Empresa.Row_Version], \r\n");
            builder.Append("            T.Dato1 AS [Tipo_Medio_Pago_Empresa.Dato1], \r\n");
            builder.Append("            T.Dato2 AS [Tipo_Medio_Pago_Empresa.Dato2], \r\n");
            builder.Append("            T.Dato3 AS [Tipo_Medio_Pago_Empresa.Dato3], \r\n");
            builder.Append("            T.Dato4 AS [Tipo_Medio_Pago_Empresa.Dato4], \r\n");
            builder.Append("            T.Dato5 AS [Tipo_Medio_Pago_Empresa.Dato5], \r\n");
            builder.Append("            T.Dato6 AS [Tipo_Medio_Pago_Empresa.Dato6], \r\n");
            builder.Append("            T.RemesaAutomatica AS [Tipo_Medio_Pago_Empresa.Remesa_Automatica], \r\n");
            builder.Append("            True AS _from0\r\n");
            builder.Append("        FROM MileLioEntities.TipoMedioPagoEmpresaSet AS T\r\n");
            builder.Append("    ) AS T1");
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Tipo_Medio_Pago_Empresa", builder.ToString());
        }
        
        /// <summary>
        /// Returns the query view for the store extent 'Tipo_Movimiento_Caja_Empresa', built from the entity set 'TipoMovimientoCajaEmpresaSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView178()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2238);
            builder.Append("\r\n");
            builder.Append("    SELECT VALUE -- Constructing Tipo_Movimiento_Caja_Empresa\r\n");
            builder.Append("        [MileLioModel.Store.Tipo_Movimiento_Caja_Empresa](T1.[Tipo_Movimiento_Caja_Empresa.ID_Tipo_Movim" +
                        "iento_Caja_Empresa], T1.[Tipo_Movimiento_Caja_Empresa.ID_Tipo_Movimiento_Caja], T1.[Tipo_Movimiento_Caja_Empresa" +
                        ".ID_Empresa], T1.[Tipo_Movimiento_Caja_Empresa.ID_Moneda], T1.[Tipo_Movimiento_Caja_Empresa.ID_Cuenta_Contab" +
                        "le], T1.[Tipo_Movimiento_Caja_Empresa.Usr_Creacion], T1.[Tipo_Movimiento_Caja_Empresa.Fecha_Creacion], T1.[Tipo_" +
                        "Movimiento_Caja_Empresa.Usr_Modificacion], T1.[Tipo_Movimiento_Caja_Empresa.Fecha_Modificacion], T1.[Tipo_Movimie" +
                        "nto_Caja_Empresa.Row_Version], T1.[Tipo_Movimiento_Caja_Empresa.Dato1], T1.[Tipo_Movimiento_Caja_Empresa.Dato2], " +
                        "T1.[Tipo_Movimiento_Caja_Empresa.Dato3], T1.[Tipo_Movimiento_Caja_Empresa.Dato4], T1.[Tipo_Movimiento_Caja_Empresa" +
                        ".Dato5], T1.[Tipo_Movimiento_Caja_Empresa.Dato6])\r\n");
            builder.Append("    FROM (\r\n");
            builder.Append("        SELECT \r\n");
            builder.Append("            T.IDTipoMovimientoCajaEmpresa AS [Tipo_Movimiento_Caja_Empresa.ID_Tipo_Movimiento_Caja_Empresa" +
                        "], \r\n");
            builder.Append("            T.IDTipoMovimientoCaja AS [Tipo_Movimiento_Caja_Empresa.ID_Tipo_Movimiento_Caja], \r\n");
            builder.Append("            T.IDEmpresa AS [Tipo_Movimiento_Caja_Empresa.ID_Empresa], \r\n");
            builder.Append("            T.IDMoneda AS [Tipo_Movimiento_Caja_Empresa.ID_Moneda], \r\n");
            builder.Append("            T.IDCuentaContable AS [Tipo_Movimiento_Caja_Empresa.ID_Cuenta_Contable], \r\n");
            builder.Append("            T.UsrCreacion AS [Tipo_Movimiento_Caja_Empresa.Usr_Creacion], \r\n");
            builder.Append("            T.FechaCreacion AS [Tipo_Movimiento_Caja_Empresa.Fecha_Creacion], \r\n");
            builder.Append("            T.UsrModificacion AS [Tipo_Movimiento_Caja_Empresa.Usr_Modificacion], \r\n");
            builder.Append("            T.FechaModificacion AS [Tipo_Movimiento_Caja_Empresa.Fecha_Modificacion], \r\n");
            builder.Append("            T.RowVersion AS [Tipo_Movimiento_Caja_Empresa.Row_Version], \r\n");
            builder.Append("            T.Dato1 AS [Tipo_Movimiento_Caja_Empresa.Dato1], \r\n");
            builder.Append("            T.Dato2 AS [Tipo_Movimiento_Caja_Empresa.Dato2], \r\n");
            builder.Append("            T.Dato3 AS [Tipo_Movimiento_Caja_Empresa.Dato3], \r\n");
            builder.Append("            T.Dato4 AS [Tipo_Movimiento_Caja_Empresa.Dato4], \r\n");
            builder.Append("            T.Dato5 AS [Tipo_Movimiento_Caja_Empresa.Dato5], \r\n");
            builder.Append("            T.Dato6 AS [Tipo_Movimiento_Caja_Empresa.Dato6], \r\n");
            builder.Append("            True AS _from0\r\n");
            builder.Append("        FROM MileLioEntities.TipoMovimientoCajaEmpresaSet AS T\r\n");
            builder.Append("    ) AS T1");
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Tipo_Movimiento_Caja_Empresa", builder.ToString());
        }
        
        /// <summary>
        /// Returns the query view for the store extent 'Pais', built from the entity set 'PaisSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView179()
        {
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Pais", "\r\n    SELECT VALUE -- Constructing Pais\r\n        [MileLioModel.Store.Pais](T1.[Pais.ID_Pais], T1." +
                        "Pais_Nombre, T1.[Pais.Usr_Creacion], T1.[Pais.Fecha_Creacion], T1.[Pais.Usr_Modificacion], T1.[Pais.Fecha_Modif" +
                        "icacion], T1.[Pais.Row_Version], T1.Pais_Dato1, T1.Pais_Dato2, T1.Pais_Dato3, T1.Pais_Dato4, T1.Pais_Dato5, T1.P" +
                        "ais_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.IDPais AS [Pais.ID_Pais], \r\n            T.Nombre A" +
                        "S Pais_Nombre, \r\n            T.UsrCreacion AS [Pais.Usr_Creacion], \r\n            T.FechaCreacion AS [Pais" +
                        ".Fecha_Creacion], \r\n            T.UsrModificacion AS [Pais.Usr_Modificacion], \r\n            T.FechaModif" +
                        "icacion AS [Pais.Fecha_Modificacion], \r\n            T.RowVersion AS [Pais.Row_Version], \r\n            T" +
                        ".Dato1 AS Pais_Dato1, \r\n            T.Dato2 AS Pais_Dato2, \r\n            T.Dato3 AS Pais_Dato3, \r\n    " +
                        "        T.Dato4 AS Pais_Dato4, \r\n            T.Dato5 AS Pais_Dato5, \r\n            T.Dato6 AS Pais_Dato" +
                        "6, \r\n            True AS _from0\r\n        FROM MileLioEntities.PaisSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Returns the query view for the store extent 'Identificacion_Tarjeta_Banco', built from the entity set 'IdentificacionTarjetaBancoSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView180()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2302);
            builder.Append("\r\n");
            builder.Append("    SELECT VALUE -- Constructing Identificacion_Tarjeta_Banco\r\n");
            builder.Append("        [MileLioModel.Store.Identificacion_Tarjeta_Banco](T1.[Identificacion_Tarjeta_Banco.ID_Identificacion" +
                        "_Tarjeta_Banco], T1.[Identificacion_Tarjeta_Banco.BIN_Tarjeta], T1.[Identificacion_Tarjeta_Banco.Largo_Numero], " +
                        "T1.[Identificacion_Tarjeta_Banco.ID_Tarjeta], T1.[Identificacion_Tarjeta_Banco.ID_Banco], T1.[Identificacion_Tarje" +
                        "ta_Banco.ID_Pais], T1.[Identificacion_Tarjeta_Banco.Usr_Creacion], T1.[Identificacion_Tarjeta_Banco.Fecha_Creacio" +
                        "n], T1.[Identificacion_Tarjeta_Banco.Usr_Modificacion], T1.[Identificacion_Tarjeta_Banco.Fecha_Modificacion], T1.[" +
                        "Identificacion_Tarjeta_Banco.Row_Version], T1.[Identificacion_Tarjeta_Banco.Dato1], T1.[Identificacion_Tarjeta_Ban" +
                        "co.Dato2], T1.[Identificacion_Tarjeta_Banco.Dato3], T1.[Identificacion_Tarjeta_Banco.Dato4], T1.[Identificacion_Ta" +
                        "rjeta_Banco.Dato5], T1.[Identificacion_Tarjeta_Banco.Dato6])\r\n");
            builder.Append("    FROM (\r\n");
            builder.Append("        SELECT \r\n");
            builder.Append("            T.IDIdentificacionTarjetaBanco AS [Identificacion_Tarjeta_Banco.ID_Identificacion_Tarjeta_Banco" +
                        "], \r\n");
            builder.Append("            T.BINTarjeta AS [Identificacion_Tarjeta_Banco.BIN_Tarjeta], \r\n");
            builder.Append("            T.LargoNumero AS [Identificacion_Tarjeta_Banco.Largo_Numero], \r\n");
            builder.Append("            T.IDTarjetaCredito AS [Identificacion_Tarjeta_Banco.ID_Tarjeta], \r\n");
            builder.Append("            T.IDBanco AS [Identificacion_Tarjeta_Banco.ID_Banco], \r\n");
            builder.Append("            T.IDPais AS [Identificacion_Tarjeta_Banco.ID_Pais], \r\n");
            builder.Append("            T.UsrCreacion AS [Identificacion_Tarjeta_Banco.Usr_Creacion], \r\n");
            builder.Append("            T.FechaCreacion AS [Identificacion_Tarjeta_Banco.Fecha_Creacion], \r\n");
            builder.Append("            T.UsrModificacion AS [Identificacion_Tarjeta_Banco.Usr_Modificacion], \r\n");
            builder.Append("            T.FechaModificacion AS [Identificacion_Tarjeta_Banco.Fecha_Modificacion], \r\n");
            builder.Append("            T.RowVersion AS [Identificacion_Tarjeta_Banco.Row_Version], \r\n");
            builder.Append("            T.Dato1 AS [Identificacion_Tarjeta_Banco.Dato1], \r\n");
            builder.Append("            T.Dato2 AS [Identificacion_Tarjeta_Banco.Dato2], \r\n");
            builder.Append("            T.Dato3 AS [Identificacion_Tarjeta_Banco.Dato3], \r\n");
            builder.Append("            T.Dato4 AS [Identificacion_Tarjeta_Banco.Dato4], \r\n");
            builder.Append("            T.Dato5 AS [Identificacion_Tarjeta_Banco.Dato5], \r\n");
            builder.Append("            T.Dato6 AS [Identificacion_Tarjeta_Banco.Dato6], \r\n");
            builder.Append("            True AS _from0\r\n");
            builder.Append("        FROM MileLioEntities.IdentificacionTarjetaBancoSet AS T\r\n");
            builder.Append("    ) AS T1");
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Identificacion_Tarjeta_Banco", builder.ToString());
        }
        
        /// <summary>
        /// Returns the query view for the store extent 'Anulacion_Formulario', built from the entity set 'AnulacionFormularioSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView181()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2416);
            builder.Append("\r\n");
            builder.Append("    SELECT VALUE -- Constructing Anulacion_Formulario\r\n");
            builder.Append("        [MileLioModel.Store.Anulacion_Formulario](T1.[Anulacion_Formulario.ID_Anulacion_Formulario], T1" +
                        ".[Anulacion_Formulario.Fecha_Hora], T1.[Anulacion_Formulario.Serie_Pre_Imp_Original], T1.[Anulacion_Formulario.N" +
                        "umero_Pre_Imp_Original], T1.[Anulacion_Formulario.ID_Motivo_Reimp_Doc], T1.[Anulacion_Formulario.ID_POS], T1.[Anu" +
                        "lacion_Formulario.comentario], T1.[Anulacion_Formulario.Usr_Creacion], T1.[Anulacion_Formulario.Fecha_Creacion], " +
                        "T1.[Anulacion_Formulario.Usr_Modificacion], T1.[Anulacion_Formulario.Fecha_Modificacion], T1.[Anulacion_Formulario." +
                        "Row_Version], T1.[Anulacion_Formulario.Dato1], T1.[Anulacion_Formulario.Dato2], T1.[Anulacion_Formulario.Da" +
                        "to3], T1.[Anulacion_Formulario.Dato4], T1.[Anulacion_Formulario.Dato5], T1.[Anulacion_Formulario.Dato6], T1.[Anula" +
                        "cion_Formulario.ID_ARQUEO_APERTURA], T1.[Anulacion_Formulario.ID_Impresora])\r\n");
            builder.Append("    FROM (\r\n");
            builder.Append("        SELECT \r\n");
            builder.Append("            T.IDAnulacionFormulario AS [Anulacion_Formulario.ID_Anulacion_Formulario], \r\n");
            builder.Append("            T.FechaHora AS [Anulacion_Formulario.Fecha_Hora], \r\n");
            builder.Append("            T.SeriePreImpOriginal AS [Anulacion_Formulario.Serie_Pre_Imp_Original], \r\n");
            builder.Append("            T.NumeroPreImpOriginal AS [Anulacion_Formulario.Numero_Pre_Imp_Original], \r\n");
            builder.Append("            T.IDMotivoReimpresionDocumento AS [Anulacion_Formulario.ID_Motivo_Reimp_Doc], \r\n");
            builder.Append("            T.IDPOS AS [Anulacion_Formulario.ID_POS], \r\n");
            builder.Append("            T.Comentario AS [Anulacion_Formulario.comentario], \r\n");
            builder.Append("            T.UsrCreacion AS [Anulacion_Formulario.Usr_Creacion], \r\n");
            builder.Append("            T.FechaCreacion AS [Anulacion_Formulario.Fecha_Creacion], \r\n");
            builder.Append("            T.UsrModificacion AS [Anulacion_Formulario.Usr_Modificacion], \r\n");
            builder.Append("            T.FechaModificacion AS [Anulacion_Formulario.Fecha_Modificacion], \r\n");
            builder.Append("            T.RowVersion AS [Anulacion_Formulario.Row_Version], \r\n");
            builder.Append("            T.Dato1 AS [Anulacion_Formulario.Dato1], \r\n");
            builder.Append("            T.Dato2 AS [Anulacion_Formulario.Dato2], \r\n");
            builder.Append("            T.Dato3 AS [Anulacion_Formulario.Dato3], \r\n");
            builder.Append("            T.Dato4 AS [Anulacion_Formulario.Dato4], \r\n");
            builder.Append("            T.Dato5 AS [Anulacion_Formulario.Dato5], \r\n");
            builder.Append("            T.Dato6 AS [Anulacion_Formulario.Dato6], \r\n");
            builder.Append("            T.IDArqueoApertura AS [Anulacion_Formulario.ID_ARQUEO_APERTURA], \r\n");
            builder.Append("            T.IDFormulario AS [Anulacion_Formulario.ID_Impresora], \r\n");
            builder.Append("            True AS _from0\r\n");
            builder.Append("        FROM MileLioEntities.AnulacionFormularioSet AS T\r\n");
            builder.Append("    ) AS T1");
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Anulacion_Formulario", builder.ToString());
        }
        
        /// <summary>
        /// Returns the query view for the store extent 'Caja_Fondo_Fijo', built from the entity set 'CajaFondoFijoSet'.
        /// </summary>
        private KeyValuePair<string, string> GetView182()
        {
            return new KeyValuePair<string, string>("MileLioModelStoreContainer.Caja_Fondo_Fijo", "\r\n    SELECT VALUE -- Constructing Caja_Fondo_Fijo\r\n        [MileLioModel.Store.Caja_Fondo_Fijo](T1.[Caja_Fondo_" +
                        "Fijo.ID_Caja_Fondo_Fijo], T1.[Caja_Fondo_Fijo.Monto], T1.[Caja_Fondo_Fijo.ID_Caja], T1.[Caja_Fondo_Fijo.ID_Moned" +
                        "a], T1.[Caja_Fondo_Fijo.Usr_Creacion], T1.[Caja_Fondo_Fijo.Fecha_Creacion], T1.[Caja_Fondo_Fijo.Usr_Modificacio" +
                        "n], T1.[Caja_Fondo_Fijo.Fecha_Modificacion], T1.[Caja_Fondo_Fijo.Row_Version], T1.[Caja_Fondo_Fijo.Dato1], T1.[Caj" +
                        "a_Fondo_Fijo.Dato2], T1.[Caja_Fondo_Fijo.Dato3], T1.[Caja_Fondo_Fijo.Dato4], T1.[Caja_Fondo_Fijo.Dato5], T1.[Caja_" +
                        "Fondo_Fijo.Dato6], T1.[Caja_Fondo_Fijo.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDCajaFondoFijo AS [Caja" +
                        "_Fondo_Fijo.ID_Caja_Fondo_Fijo], \r\n            T.Monto AS [Caja_Fondo_Fijo.Monto], \r\n            T.IDCaja AS" +
                        " [Caja_Fondo_Fijo.ID_Caja], \r\n            T.IDMoneda AS [Caja_Fondo_Fijo.ID_Moneda], \r\n            T.UsrCre" +
                        "acion AS [Caja_Fondo_Fijo.Usr_Creacion], \r\n            T.FechaCreacion AS [Caja_Fondo_Fijo.Fecha_Creacion], \r\n       " +
                        "     T.UsrModificacion AS [Caja_Fondo_Fijo.Usr_Modificacion], \r\n            T.FechaModificacion AS [Caja_F" +
                        "ondo_Fijo.Fecha_Modificacion], \r\n            T.RowVersion AS [Caja_Fondo_Fijo.Row_Version], \r\n            T.Dato1 AS " +
                        "[Caja_Fondo_Fijo.Dato1], \r\n            T.Dato2 AS [Caja_Fondo_Fijo.Dato2], \r\n            T.Dato3 AS [Caja_Fondo_Fij" +
                        "o.Dato3], \r\n            T.Dato4 AS [Caja_Fondo_Fijo.Dato4], \r\n            T.Dato5 AS [Caja_Fondo_Fijo.Dato5], " +
                        "\r\n            T.Dato6 AS [Caja_Fondo_Fijo.Dato6], \r\n            T.Borrado AS [Caja_Fondo_Fijo.Borrado], \r\n            True " +
                        "AS _from0\r\n        FROM MileLioEntities.CajaFondoFijoSet AS T\r\n    ) AS T1");
        }
    }
}
