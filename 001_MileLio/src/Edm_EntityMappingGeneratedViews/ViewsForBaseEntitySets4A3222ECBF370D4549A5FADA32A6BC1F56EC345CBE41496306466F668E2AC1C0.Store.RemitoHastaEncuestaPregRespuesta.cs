/*
 * Supplies Entity Framework mapping views for seven store-side entity sets. Each private method
 * pairs a store container set name with an Entity SQL query that rebuilds that table's rows from
 * the conceptual entity sets of MileLioEntities. The methods share no state and need no call
 * order: each builds its query text on its own and returns it as a KeyValuePair, with the store
 * set as the key and the query as the value. Three views (Remito, RECIBO, C_Factura_Compra) read
 * the same DocumentoSet and split it by exact entity type, so each document reaches only the table
 * for its own type. The other four copy every row of their own set, column by column.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        
        /// <summary>
        /// Builds the view for the Remito store table. It keeps only DocumentoSet entities whose
        /// type is exactly MileLioModel.Remito, projects each of their properties under an alias,
        /// and passes those aliases into the MileLioModel.Store.Remito constructor. Entity SQL
        /// matches a named type constructor's arguments by position. The T1 columns in the
        /// constructor call must therefore follow the store type's property order, so adding or
        /// moving a column means editing both the inner SELECT and the constructor list.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView45()
        {
            // 4340 is only the starting capacity. If the appended text is longer, the builder
            // grows, so a wrong figure costs an extra allocation but never changes the returned
            // string.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(4340);
            // TREAT reads Remito-only properties from an element of DocumentoSet. The WHERE clause
            // keeps only exact Remito instances, so the cast succeeds for every row that reaches
            // the projection. IDDocumento is read straight from T without TREAT, so it belongs to
            // the set's element type itself. Example: if DocumentoSet holds one Remito and one
            // Recibo, only the Remito passes IS OF (ONLY ...) and becomes a single Remito row.
            // Because of ONLY, an entity of a type derived from Remito would be left out too.
            builder.Append("\r\n    SELECT VALUE -- Constructing Remito\r\n        [MileLioModel.Store.R" +
                    "emito](T1.[Remito.ID_Documento], T1.Remito_Estado, T1.Remito_Descripcion, T1.[" +
                    "Remito.Importe_Agencia], T1.[Remito.Importe_Flete], T1.[Remito.ID_Transporte], " +
                    "T1.[Remito.ID_Pedido], T1.[Remito.ID_Deposito_Origen], T1.[Remito.ID_Deposito_D" +
                    "estino], T1.[Remito.ID_Cliente], T1.[Remito.ID_Proveedor], T1.[Remito.Hubo_Dife" +
                    "rencias_SKU], T1.[Remito.Hubo_Diferencias_UF], T1.[Remito.ID_Usuario_Confirmacio" +
                    "n], T1.[Remito.ID_Usuario_Salida], T1.[Remito.ID_Usuario_Recepcion], T1.[Remito." +
                    "Costos_Adicionales], T1.[Remito.Desc_Costos_Adicionales], T1.[Remito.Requiere_Se" +
                    "guro], T1.[Remito.Revisado_auditoria], T1.[Remito.Orden_Entrega_Transporte], T1." +
                    "[Remito.ID_Factura], T1.[Remito.Fecha_Enviar], T1.[Remito.Fecha_Confirmado], T1." +
                    "[Remito.Mail_Notificaciones], T1.[Remito.Fecha_Estimada_Arribo], T1.[Remito.Crea" +
                    "do_En_Destino], T1.[Remito.ID_Direccion_Destino], T1.[Remito.ID_ARQUEO_APERTURA]" +
                    ", T1.[Remito.FECHA_ENTREGADO], T1.[Remito.FECHA_RECIBIDO], T1.Remito_Bultos, T1.[" +
                    "Remito.ID_ORDEN_ANULACION], T1.[Remito.ID_Orden_Web])\r\n    FROM (\r\n        SELECT" +
                    " \r\n            T.IDDocumento AS [Remito.ID_Documento], \r\n            TREAT(T AS" +
                    " [MileLioModel.Remito]).tEstado AS Remito_Estado, \r\n            TREAT(T AS [IPoin" +
                    "tModel.Remito]).Descripcion AS Remito_Descripcion, \r\n            TREAT(T AS [IPoi" +
                    "ntModel.Remito]).ImporteAgencia AS [Remito.Importe_Agencia], \r\n            TREAT" +
                    "(T AS [MileLioModel.Remito]).ImporteFlete AS [Remito.Importe_Flete], \r\n         " +
                    "   TREAT(T AS [MileLioModel.Remito]).IDTransporte AS [Remito.ID_Transporte], \r\n  " +
                    "          TREAT(T AS [MileLioModel.Remito]).IDPedido AS [Remito.ID_Pedido], \r\n   " +
                    "         TREAT(T AS [MileLioModel.Remito]).IDDepositoOrigen AS [Remito.ID_Deposito_" +
                    "Origen], \r\n            TREAT(T AS [MileLioModel.Remito]).IDDepositoDestino AS [" +
                    "Remito.ID_Deposito_Destino], \r\n            TREAT(T AS [MileLioModel.Remito]).IDCl" +
                    "iente AS [Remito.ID_Cliente], \r\n            TREAT(T AS [MileLioModel.Remito]).IDPr" +
                    "oveedor AS [Remito.ID_Proveedor], \r\n            TREAT(T AS [MileLioModel.Remito])" +
                    ".HuboDiferenciasSKU AS [Remito.Hubo_Diferencias_SKU], \r\n            TREAT(T AS [I" +
                    "PointModel.Remito]).HuboDiferenciasUF AS [Remito.Hubo_Diferencias_UF], \r\n        " +
                    "    TREAT(T AS [MileLioModel.Remito]).IDUsuarioConfirmacion AS [Remito.ID_Usuario_" +
                    "Confirmacion], \r\n            TREAT(T AS [MileLioModel.Remito]).IDUsuarioSalida AS " +
                    "[Remito.ID_Usuario_Salida], \r\n            TREAT(T AS [MileLioModel.Remito]).IDUsua" +
                    "rioRecepcion AS [Remito.ID_Usuario_Recepcion], \r\n            TREAT(T AS [MileLioMod" +
                    "el.Remito]).CostosAdicionales AS [Remito.Costos_Adicionales], \r\n            TREAT" +
                    "(T AS [MileLioModel.Remito]).DescCostosAdicionales AS [Remito.Desc_Costos_Adiciona" +
                    "les], \r\n            TREAT(T AS [MileLioModel.Remito]).RequiereSeguro AS [Remito" +
                    ".Requiere_Seguro], \r\n            TREAT(T AS [MileLioModel.Remito]).Revisadoauditori" +
                    "a AS [Remito.Revisado_auditoria], \r\n            TREAT(T AS [MileLioModel.Remito]).O" +
                    "rdenEntregaTransporte AS [Remito.Orden_Entrega_Transporte], \r\n            TREAT(" +
                    "T AS [MileLioModel.Remito]).IDFactura AS [Remito.ID_Factura], \r\n            TREAT(" +
                    "T AS [MileLioModel.Remito]).FechaEnviar AS [Remito.Fecha_Enviar], \r\n            TRE" +
                    "AT(T AS [MileLioModel.Remito]).FechaConfirmado AS [Remito.Fecha_Confirmado], \r\n   " +
                    "         TREAT(T AS [MileLioModel.Remito]).MailNotificaciones AS [Remito.Mail_Notifi" +
                    "caciones], \r\n            TREAT(T AS [MileLioModel.Remito]).FechaEstimadaArribo AS [" +
                    "Remito.Fecha_Estimada_Arribo], \r\n            TREAT(T AS [MileLioModel.Remito]).Cre" +
                    "adoEnDestino AS [Remito.Creado_En_Destino], \r\n            TREAT(T AS [MileLioModel.Re" +
                    "mito]).IDDireccionDestino AS [Remito.ID_Direccion_Destino], \r\n            TREAT(T A" +
                    "S [MileLioModel.Remito]).IDArqueoApertura AS [Remito.ID_ARQUEO_APERTURA], \r\n     " +
                    "       TREAT(T AS [MileLioModel.Remito]).FechaEntregado AS [Remito.FECHA_ENTREGADO], \r\n " +
                    "           TREAT(T AS [MileLioModel.Remito]).FechaRecibido AS [Remito.FECHA_RECIBIDO], \r\n            TREAT(T AS [MileLioModel.Remito]).Bultos AS Remito_Bultos, \r\n            TREAT(T AS [MileLioModel.Remito]).IDOrdenAnulacion AS [Remito.ID_ORDEN_ANULACION], \r\n            TREAT(T AS [MileLioModel.Remito]).IDOrdenWeb AS [Remito.ID_Orden_Web], \r\n            True AS _from0\r\n        FROM MileLioEntities.DocumentoSet AS" +
                    " T\r\n        WHERE T IS OF (ONLY [MileLioModel.Remito])\r\n    ) AS T1");
            // The key names the store set in Container.Set form and pairs this query with the
            // Remito table. The leading line breaks and indentation in the text are whitespace to
            // Entity SQL, and "-- Constructing Remito" is an Entity SQL line comment, so neither
            // affects the query.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Remito", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for the RECIBO store table from the Recibo entities in DocumentoSet. It
        /// follows the same steps as the Remito view: filter to the exact type, read each property
        /// through TREAT, then call the store type's constructor with the columns by position.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView46()
        {
            // The query is a chain of string literals joined with +, which C# evaluates as one
            // constant string, so no StringBuilder is needed. The constructor takes eleven
            // columns, and each alias from the inner SELECT appears once in it. Values pass
            // through without arithmetic. Example: a Recibo with MontoTotal 100 and
            // MontoPendienteAsignar 40 becomes a RECIBO row with Monto_Total 100 and
            // Monto_Pendiente_Asignar 40. Aliases without a dot, such as RECIBO_Observaciones,
            // need no brackets. Those containing a dot are bracketed so the dot is not read as
            // member access.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.RECIBO", "\r\n    SELECT VALUE -- Constructing RECIBO\r\n        [MileLioModel.Store.RECIBO](T1.[R" +
                    "ECIBO.ID_DOCUMENTO], T1.[RECIBO.ID_CLIENTE], T1.[RECIBO.ID_ARQUEO_APERTURA], T1" +
                    ".[RECIBO.Monto_Total], T1.[RECIBO.Monto_Pendiente_Asignar], T1.[RECIBO.Importe_D" +
                    "escuento_Total], T1.RECIBO_Observaciones, T1.[RECIBO.ID_Usuario_Cobrador], T1.[" +
                    "RECIBO.ACTIVE_FOR_REPLICATION], T1.[RECIBO.ID_Sucursal_Recibo], T1.[RECIBO.ID_PR" +
                    "OVEEDOR])\r\n    FROM (\r\n        SELECT \r\n            T.IDDocumento AS [RECIBO.I" +
                    "D_DOCUMENTO], \r\n            TREAT(T AS [MileLioModel.Recibo]).IDCliente AS [RECIBO" +
                    ".ID_CLIENTE], \r\n            TREAT(T AS [MileLioModel.Recibo]).IDArqueoApertura AS" +
                    " [RECIBO.ID_ARQUEO_APERTURA], \r\n            TREAT(T AS [MileLioModel.Recibo]).Monto" +
                    "Total AS [RECIBO.Monto_Total], \r\n            TREAT(T AS [MileLioModel.Recibo]).Mont" +
                    "oPendienteAsignar AS [RECIBO.Monto_Pendiente_Asignar], \r\n            TREAT(T AS" +
                    " [MileLioModel.Recibo]).ImporteDescuentoTotal AS [RECIBO.Importe_Descuento_Total]," +
                    " \r\n            TREAT(T AS [MileLioModel.Recibo]).Observaciones AS RECIBO_Observac" +
                    "iones, \r\n            TREAT(T AS [MileLioModel.Recibo]).IDUsuarioCobrador AS [RECI" +
                    "BO.ID_Usuario_Cobrador], \r\n            TREAT(T AS [MileLioModel.Recibo]).ActiveFor" +
                    "Replication AS [RECIBO.ACTIVE_FOR_REPLICATION], \r\n            TREAT(T AS [MileLioMod" +
                    "el.Recibo]).IDSucursalRecibo AS [RECIBO.ID_Sucursal_Recibo], \r\n            TREAT(T " +
                    "AS [MileLioModel.Recibo]).IDProveedor AS [RECIBO.ID_PROVEEDOR], \r\n            True A" +
                    "S _from0\r\n        FROM MileLioEntities.DocumentoSet AS T\r\n        WHERE T IS OF (ONLY" +
                    " [MileLioModel.Recibo])\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for the C_Factura_Compra store table from the entities in DocumentoSet
        /// whose type is exactly MileLioModel.FacturaCompra. Like the other DocumentoSet views, it
        /// reads IDDocumento from the base element and every other value through TREAT.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView47()
        {
            // The initial capacity of 4940 only sizes the first buffer. The returned text is the
            // same whether the query is shorter or longer than that.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(4940);
            // Store column names need not match property names, because the alias decides which
            // constructor argument a property fills. Example: FacturaAnulacionSerie feeds
            // Serie_Factura_Anulacion, and FacturaAnulacionNumero feeds Numero_Factura_Anulacion.
            // Renaming a conceptual property therefore means changing only its TREAT(...).Property
            // reference, not the alias or the constructor list. Totals such as Monto,
            // TotalImpuestos and TotalFinalIvaIncl are copied as stored, with no recomputation in
            // the view.
            builder.Append("\r\n    SELECT VALUE -- Constructing C_Factura_Compra\r\n        [MileLioModel.Store" +
                    ".C_Factura_Compra](T1.[C_Factura_Compra.ID_Documento], T1.[C_Factura_Compra.Mont" +
                    "o], T1.[C_Factura_Compra.Total_Impuestos], T1.[C_Factura_Compra.Total_Descuentos" +
                    "], T1.[C_Factura_Compra.Total_Final_Iva_Incl], T1.[C_Factura_Compra.Importe_Pend" +
                    "iente], T1.[C_Factura_Compra.Redondeo], T1.[C_Factura_Compra.Recargo], T1.[C_Fact" +
                    "ura_Compra.Descuento1], T1.[C_Factura_Compra.Descuento2], T1.[C_Factura_Compra.D" +
                    "escuento3], T1.[C_Factura_Compra.Ptaje_Total_Dto], T1.[C_Factura_Compra.ID_Sucur" +
                    "sal_Imputacion], T1.[C_Factura_Compra.ID_Proveedor], T1.[C_Factura_Compra.ID_Cli" +
                    "ente], T1.[C_Factura_Compra.Aprobada], T1.[C_Factura_Compra.Emisor_Num_Reg_Impos" +
                    "itivo], T1.[C_Factura_Compra.Emisor_Empresa], T1.[C_Factura_Compra.Emisor_Direcc" +
                    "ion], T1.[C_Factura_Compra.Observaciones], T1.[C_Factura_Compra.Fecha_Vencimient" +
                    "o], T1.[C_Factura_Compra.ID_Usuario_Cajero], T1.[C_Factura_Compra.ID_Usuario_Rec" +
                    "epcion], T1.[C_Factura_Compra.ID_Orden_Compra], T1.[C_Factura_Compra.Valor_Cotiz" +
                    "acion], T1.[C_Factura_Compra.Cotizacion_USD], T1.[C_Factura_Compra.ID_ARQUEO_APE" +
                    "RTURA], T1.[C_Factura_Compra.Serie_Factura_Anulacion], T1.[C_Factura_Compra.Nume" +
                    "ro_Factura_Anulacion], T1.[C_Factura_Compra.ID_TERMINO_PAGO], T1.[C_Factura_Comp" +
                    "ra.ACTIVE_FOR_REPLICATION], T1.[C_Factura_Compra.RATIO_COSTO_PLAZA])\r\n    FROM (" +
                    "\r\n        SELECT \r\n            T.IDDocumento AS [C_Factura_Compra.ID_Documento]," +
                    " \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).Monto AS [C_Factura_Compr" +
                    "a.Monto], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).TotalImpuestos A" +
                    "S [C_Factura_Compra.Total_Impuestos], \r\n            TREAT(T AS [MileLioModel.Fact" +
                    "uraCompra]).TotalDescuentos AS [C_Factura_Compra.Total_Descuentos], \r\n            " +
                    "TREAT(T AS [MileLioModel.FacturaCompra]).TotalFinalIvaIncl AS [C_Factura_Compra" +
                    ".Total_Final_Iva_Incl], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).Im" +
                    "portePendiente AS [C_Factura_Compra.Importe_Pendiente], \r\n            TREAT(T AS" +
                    " [MileLioModel.FacturaCompra]).Redondeo AS [C_Factura_Compra.Redondeo], \r\n        " +
                    "    TREAT(T AS [MileLioModel.FacturaCompra]).Recargo AS [C_Factura_Compra.Recarg" +
                    "o], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).Descuento1 AS [C_Factu" +
                    "ra_Compra.Descuento1], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).Des" +
                    "cuento2 AS [C_Factura_Compra.Descuento2], \r\n            TREAT(T AS [MileLioModel." +
                    "FacturaCompra]).Descuento3 AS [C_Factura_Compra.Descuento3], \r\n            TREAT" +
                    "(T AS [MileLioModel.FacturaCompra]).PtajeTotalDto AS [C_Factura_Compra.Ptaje_Tota" +
                    "l_Dto], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).IDSucursalImputaci" +
                    "on AS [C_Factura_Compra.ID_Sucursal_Imputacion], \r\n            TREAT(T AS [IPoin" +
                    "tModel.FacturaCompra]).IDProveedor AS [C_Factura_Compra.ID_Proveedor], \r\n        " +
                    "    TREAT(T AS [MileLioModel.FacturaCompra]).IDCliente AS [C_Factura_Compra.ID_C" +
                    "liente], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).Aprobada AS [C_Fa" +
                    "ctura_Compra.Aprobada], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).Em" +
                    "isorNumRegImpositivo AS [C_Factura_Compra.Emisor_Num_Reg_Impositivo], \r\n         " +
                    "   TREAT(T AS [MileLioModel.FacturaCompra]).EmisorEmpresa AS [C_Factura_Compra.E" +
                    "misor_Empresa], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).EmisorDire" +
                    "ccion AS [C_Factura_Compra.Emisor_Direccion], \r\n            TREAT(T AS [MileLioMo" +
                    "del.FacturaCompra]).Observaciones AS [C_Factura_Compra.Observaciones], \r\n        " +
                    "    TREAT(T AS [MileLioModel.FacturaCompra]).FechaVencimiento AS [C_Factura_Comp" +
                    "ra.Fecha_Vencimiento], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).IDU" +
                    "suarioCajero AS [C_Factura_Compra.ID_Usuario_Cajero], \r\n            TREAT(T AS [" +
                    "MileLioModel.FacturaCompra]).IDUsuarioRecepcion AS [C_Factura_Compra.ID_Usuario_R" +
                    "ecepcion], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).IDOrdenCompra A" +
                    "S [C_Factura_Compra.ID_Orden_Compra], \r\n            TREAT(T AS [MileLioModel.Fact" +
                    "uraCompra]).ValorCotizacion AS [C_Factura_Compra.Valor_Cotizacion], \r\n            T" +
                    "REAT(T AS [MileLioModel.FacturaCompra]).CotizacionUSD AS [C_Factura_Compra.Cot" +
                    "izacion_USD], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).IDArqueoAper" +
                    "tura AS [C_Factura_Compra.ID_ARQUEO_APERTURA], \r\n            TREAT(T AS [MileLioM" +
                    "odel.FacturaCompra]).FacturaAnulacionSerie AS [C_Factura_Compra.Serie_Factura_An" +
                    "ulacion], \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).FacturaAnulacion" +
                    "Numero AS [C_Factura_Compra.Numero_Factura_Anulacion], \r\n            TREAT(T AS " +
                    "[MileLioModel.FacturaCompra]).IDTerminoPago AS [C_Factura_Compra.ID_TERMINO_PAGO]" +
                    ", \r\n            TREAT(T AS [MileLioModel.FacturaCompra]).ActiveForReplication AS " +
                    "[C_Factura_Compra.ACTIVE_FOR_REPLICATION], \r\n            TREAT(T AS [MileLioModel" +
                    ".FacturaCompra]).RatioCostoPlaza AS [C_Factura_Compra.RATIO_COSTO_PLAZA], \r\n     " +
                    "       True AS _from0\r\n        FROM MileLioEntities.DocumentoSet AS T\r\n        W" +
                    "HERE T IS OF (ONLY [MileLioModel.FacturaCompra])\r\n    ) AS T1");
            // The key pairs this query with the C_Factura_Compra set of the store container. The
            // builder's accumulated text becomes the view value.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.C_Factura_Compra", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for the Documento_Formulario store table from DocumentoFormularioSet.
        /// Unlike the three document views above, it applies no type filter and no TREAT.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView48()
        {
            // 2313 is the builder's starting capacity. It affects allocation only, never the query
            // produced.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2313);
            // Every property is read directly from T and there is no WHERE clause, so each entity
            // in DocumentoFormularioSet yields exactly one row, and an empty set yields no rows.
            // The ID_Documento column carries the IDDocumento value unchanged, which is the same
            // key the document views above project as their own ID column. Example: an entity with
            // NroVia 2 and NroHoja 1 becomes a row with Nro_Via 2 and Nro_Hoja 1. The nineteen
            // other aliases follow the same one-to-one pattern, ending with Row_Version.
            builder.Append("\r\n    SELECT VALUE -- Constructing Documento_Formulario\r\n        [MileLioModel" +
                    ".Store.Documento_Formulario](T1.[Documento_Formulario.ID_Documento_Formulario], " +
                    "T1.[Documento_Formulario.ID_Documento], T1.[Documento_Formulario.Nro_Via], T1.[D" +
                    "ocumento_Formulario.Nro_Hoja], T1.[Documento_Formulario.Total_Monto], T1.[Docume" +
                    "nto_Formulario.Serie_Pre_Imp], T1.[Documento_Formulario.Numero_Pre_Imp], T1.[Doc" +
                    "umento_Formulario.Usr_Creacion], T1.[Documento_Formulario.Fecha_Creacion], T1.[D" +
                    "ocumento_Formulario.Usr_Modificacion], T1.[Documento_Formulario.Fecha_Modificaci" +
                    "on], T1.[Documento_Formulario.ID_Impresora], T1.[Documento_Formulario.Renumerando" +
                    "], T1.[Documento_Formulario.Dato1], T1.[Documento_Formulario.Dato2], T1.[Documen" +
                    "to_Formulario.Dato3], T1.[Documento_Formulario.Dato4], T1.[Documento_Formulario.D" +
                    "ato5], T1.[Documento_Formulario.Dato6], T1.[Documento_Formulario.Row_Version])\r\n  " +
                    "  FROM (\r\n        SELECT \r\n            T.IDDocumentoFormulario AS [Documento_F" +
                    "ormulario.ID_Documento_Formulario], \r\n            T.IDDocumento AS [Documento_Fo" +
                    "rmulario.ID_Documento], \r\n            T.NroVia AS [Documento_Formulario.Nro_Via]" +
                    ", \r\n            T.NroHoja AS [Documento_Formulario.Nro_Hoja], \r\n            T.Tota" +
                    "lMonto AS [Documento_Formulario.Total_Monto], \r\n            T.SeriePreImp AS [Do" +
                    "cumento_Formulario.Serie_Pre_Imp], \r\n            T.NumeroPreImp AS [Documento_Fo" +
                    "rmulario.Numero_Pre_Imp], \r\n            T.UsrCreacion AS [Documento_Formulario.Usr_" +
                    "Creacion], \r\n            T.FechaCreacion AS [Documento_Formulario.Fecha_Creacion]," +
                    " \r\n            T.UsrModificacion AS [Documento_Formulario.Usr_Modificacion], \r\n  " +
                    "          T.FechaModificacion AS [Documento_Formulario.Fecha_Modificacion], \r\n     " +
                    "       T.IDFormulario AS [Documento_Formulario.ID_Impresora], \r\n            T.Ren" +
                    "umerando AS [Documento_Formulario.Renumerando], \r\n            T.Dato1 AS [Documen" +
                    "to_Formulario.Dato1], \r\n            T.Dato2 AS [Documento_Formulario.Dato2], \r\n " +
                    "           T.Dato3 AS [Documento_Formulario.Dato3], \r\n            T.Dato4 AS [Docum" +
                    "ento_Formulario.Dato4], \r\n            T.Dato5 AS [Documento_Formulario.Dato5], \r\n" +
                    "            T.Dato6 AS [Documento_Formulario.Dato6], \r\n            T.RowVersion A" +
                    "S [Documento_Formulario.Row_Version], \r\n            True AS _from0\r\n        FRO" +
                    "M MileLioEntities.DocumentoFormularioSet AS T\r\n    ) AS T1");
            // The key pairs this query with the Documento_Formulario set of the store container.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Documento_Formulario", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for the Empresa store table from EmpresaSet. Each entity is mapped field
        /// for field, with no filter, cast or computed column.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView49()
        {
            // 3166 sizes the initial buffer only, and the builder grows past it if needed.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3166);
            // Borrado is copied into Empresa_Borrado like any other column, and no WHERE clause
            // tests it. Entities with Borrado set still appear as rows, so any exclusion of them
            // has to happen outside this view. Several aliases shorten or reorder property names.
            // Example: CodigoValidacionTC fills Cod_Valid_TC, tTipoCalculoCuotaVendedores fills
            // Tipo_Calculo_Cuota_Vendedores, and IDTipoDocumentoIdentidadDefault fills
            // ID_Tipo_Documento_Id_Default. The constructor order is what ties each value to its
            // store column.
            builder.Append("\r\n    SELECT VALUE -- Constructing Empresa\r\n        [MileLioModel.Store.Empres" +
                    "a](T1.[Empresa.ID_Empresa], T1.Empresa_Codigo, T1.Empresa_Nombre, T1.[Empresa.R" +
                    "azon_Social], T1.[Empresa.Nro_Reg_Impositivo], T1.Empresa_Descripcion, T1.[Empre" +
                    "sa.Es_Franquicia], T1.[Empresa.Usa_Presupuesto_Liquidacion], T1.[Empresa.Tipo_Ca" +
                    "lculo_Cuota_Vendedores], T1.[Empresa.ID_Direccion], T1.[Empresa.ID_Lista_Precio_" +
                    "Val_Saldos], T1.[Empresa.ID_Grupo_Comercial], T1.[Empresa.ID_Imagen], T1.[Empresa" +
                    ".ID_Moneda_Local], T1.[Empresa.ID_ImpuestoIVA], T1.[Empresa.Impl_Gadget_Cotizacione" +
                    "s], T1.[Empresa.Cod_Valid_TC], T1.[Empresa.ID_Pais], T1.[Empresa.MARKUP_OBJETIVO" +
                    "], T1.[Empresa.Usr_Creacion], T1.[Empresa.Fecha_Creacion], T1.[Empresa.Usr_Modif" +
                    "icacion], T1.[Empresa.Fecha_Modificacion], T1.[Empresa.Row_Version], T1.Empresa_" +
                    "Dato1, T1.Empresa_Dato2, T1.Empresa_Dato3, T1.Empresa_Dato4, T1.Empresa_Dato5, T" +
                    "1.Empresa_Dato6, T1.Empresa_Borrado, T1.[Empresa.Tipo_Documento_Reg_Impositivo_D" +
                    "efault], T1.[Empresa.ID_Tipo_Documento_Id_Default], T1.[Empresa.ID_Termino_Pago_" +
                    "Default])\r\n    FROM (\r\n        SELECT \r\n            T.IDEmpresa AS [Empresa.ID_E" +
                    "mpresa], \r\n            T.Codigo AS Empresa_Codigo, \r\n            T.Nombre AS Emp" +
                    "resa_Nombre, \r\n            T.RazonSocial AS [Empresa.Razon_Social], \r\n           " +
                    " T.NroRegImpositivo AS [Empresa.Nro_Reg_Impositivo], \r\n            T.Descripcio" +
                    "n AS Empresa_Descripcion, \r\n            T.EsFranquicia AS [Empresa.Es_Franquicia" +
                    "], \r\n            T.UsaPresupuestoLiquidacion AS [Empresa.Usa_Presupuesto_Liquida" +
                    "cion], \r\n            T.tTipoCalculoCuotaVendedores AS [Empresa.Tipo_Calculo_Cuot" +
                    "a_Vendedores], \r\n            T.IDDireccion AS [Empresa.ID_Direccion], \r\n         " +
                    "   T.IDListaPrecioValSaldos AS [Empresa.ID_Lista_Precio_Val_Saldos], \r\n           " +
                    " T.IDGrupoComercial AS [Empresa.ID_Grupo_Comercial], \r\n            T.IDImagen AS [" +
                    "Empresa.ID_Imagen], \r\n            T.IDMonedaLocal AS [Empresa.ID_Moneda_Local], " +
                    "\r\n            T.IDImpuestoIVA AS [Empresa.ID_ImpuestoIVA], \r\n            T.ImplGad" +
                    "getCotizaciones AS [Empresa.Impl_Gadget_Cotizaciones], \r\n            T.CodigoVali" +
                    "dacionTC AS [Empresa.Cod_Valid_TC], \r\n            T.IDPais AS [Empresa.ID_Pais], \r\n" +
                    "            T.MarkupObjetivo AS [Empresa.MARKUP_OBJETIVO], \r\n            T.UsrCreac" +
                    "ion AS [Empresa.Usr_Creacion], \r\n            T.FechaCreacion AS [Empresa.Fecha_Cr" +
                    "eacion], \r\n            T.UsrModificacion AS [Empresa.Usr_Modificacion], \r\n       " +
                    "     T.FechaModificacion AS [Empresa.Fecha_Modificacion], \r\n            T.RowVersion" +
                    " AS [Empresa.Row_Version], \r\n            T.Dato1 AS Empresa_Dato1, \r\n            T" +
                    ".Dato2 AS Empresa_Dato2, \r\n            T.Dato3 AS Empresa_Dato3, \r\n            T.Dato" +
                    "4 AS Empresa_Dato4, \r\n            T.Dato5 AS Empresa_Dato5, \r\n            T.Dato6 AS " +
                    "Empresa_Dato6, \r\n            T.Borrado AS Empresa_Borrado, \r\n            T.tTi" +
                    "poDocumentoRegImpositivoDefault AS [Empresa.Tipo_Documento_Reg_Impositivo_Default]" +
                    ", \r\n            T.IDTipoDocumentoIdentidadDefault AS [Empresa.ID_Tipo_Documento_Id" +
                    "_Default], \r\n            T.IDTerminoPagoDefault AS [Empresa.ID_Termino_Pago_Default]" +
                    ", \r\n            True AS _from0\r\n        FROM MileLioEntities.EmpresaSet AS T\r\n   " +
                    " ) AS T1");
            // The key pairs this query with the Empresa set of the store container. The builder's
            // text is the returned view.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Empresa", builder.ToString());
        }
        
        /// <summary>
        /// Builds the view for the Encuesta store table from EncuestaSet. The query is short enough
        /// to be returned as one constant literal.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView50()
        {
            // Ten columns pass through unchanged. They are the identifier, PorProducto, Nombre,
            // Descripcion, Fecha and the five audit and concurrency fields from UsrCreacion to
            // RowVersion. With no WHERE clause, each entity in EncuestaSet gives one row. The
            // column order in the constructor call must match the order in which the store type
            // declares its properties.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Encuesta", "\r\n    SELECT VALUE -- Constructing Encuesta\r\n        [MileLioModel.Store.Encuesta](T1.[" +
                    "Encuesta.ID_Encuesta], T1.[Encuesta.Por_Producto], T1.Encuesta_Nombre, T1.Encuest" +
                    "a_Descripcion, T1.Encuesta_Fecha, T1.[Encuesta.Usr_Creacion], T1.[Encuesta.Fecha_" +
                    "Creacion], T1.[Encuesta.Usr_Modificacion], T1.[Encuesta.Fecha_Modificacion], T1.[" +
                    "Encuesta.Row_Version])\r\n    FROM (\r\n        SELECT \r\n            T.IDEncuesta " +
                    "AS [Encuesta.ID_Encuesta], \r\n            T.PorProducto AS [Encuesta.Por_Producto]," +
                    " \r\n            T.Nombre AS Encuesta_Nombre, \r\n            T.Descripcion AS Encue" +
                    "sta_Descripcion, \r\n            T.Fecha AS Encuesta_Fecha, \r\n            T.UsrCreaci" +
                    "on AS [Encuesta.Usr_Creacion], \r\n            T.FechaCreacion AS [Encuesta.Fecha_Cre" +
                    "acion], \r\n            T.UsrModificacion AS [Encuesta.Usr_Modificacion], \r\n        " +
                    "    T.FechaModificacion AS [Encuesta.Fecha_Modificacion], \r\n            T.RowVersi" +
                    "on AS [Encuesta.Row_Version], \r\n            True AS _from0\r\n        FROM MileLioE" +
                    "ntities.EncuestaSet AS T\r\n    ) AS T1");
        }
        
        /// <summary>
        /// Builds the view for the Encuesta_Preg_Respuesta store table from
        /// EncuestaPregRespuestaSet. It uses the same unfiltered, one-row-per-entity pattern as the
        /// Encuesta view.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView51()
        {
            // Nine columns pass through with no filter or conversion. Example: an entity with
            // Orden 3 and IDTipoPregunta 7 becomes a row with Orden 3 and ID_Enc_Tipo_Pregunta 7.
            // The property IDTipoPregunta fills a store column whose name carries an extra Enc
            // segment, and it is the alias that links them. Valor is copied as stored, and
            // RowVersion is copied to Row_Version like the audit fields.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Encuesta_Preg_Respuesta", "\r\n    SELECT VALUE -- Constructing Encuesta_Preg_Respuesta\r\n        [I" +
                    "PointModel.Store.Encuesta_Preg_Respuesta](T1.[Encuesta_Preg_Respuesta.ID_Enc_Pr" +
                    "eg_Respuesta], T1.[Encuesta_Preg_Respuesta.Valor], T1.[Encuesta_Preg_Respuesta.O" +
                    "rden], T1.[Encuesta_Preg_Respuesta.ID_Enc_Tipo_Pregunta], T1.[Encuesta_Preg_Resp" +
                    "uesta.Usr_Creacion], T1.[Encuesta_Preg_Respuesta.Fecha_Creacion], T1.[Encuesta_P" +
                    "reg_Respuesta.Usr_Modificacion], T1.[Encuesta_Preg_Respuesta.Fecha_Modificacion]" +
                    ", T1.[Encuesta_Preg_Respuesta.Row_Version])\r\n    FROM (\r\n        SELECT \r\n      " +
                    "      T.IDEncPregRespuesta AS [Encuesta_Preg_Respuesta.ID_Enc_Preg_Respuesta], \r\n    " +
                    "        T.Valor AS [Encuesta_Preg_Respuesta.Valor], \r\n            T.Orden AS [En" +
                    "cuesta_Preg_Respuesta.Orden], \r\n            T.IDTipoPregunta AS [Encuesta_Preg_Re" +
                    "spuesta.ID_Enc_Tipo_Pregunta], \r\n            T.UsrCreacion AS [Encuesta_Preg_Respu" +
                    "esta.Usr_Creacion], \r\n            T.FechaCreacion AS [Encuesta_Preg_Respuesta.Fec" +
                    "ha_Creacion], \r\n            T.UsrModificacion AS [Encuesta_Preg_Respuesta.Usr_Mo" +
                    "dificacion], \r\n            T.FechaModificacion AS [Encuesta_Preg_Respuesta.Fecha_" +
                    "Modificacion], \r\n            T.RowVersion AS [Encuesta_Preg_Respuesta.Row_Version]" +
                    ", \r\n            True AS _from0\r\n        FROM MileLioEntities.EncuestaPregRespue" +
                    "staSet AS T\r\n    ) AS T1");
        }
    }
}
