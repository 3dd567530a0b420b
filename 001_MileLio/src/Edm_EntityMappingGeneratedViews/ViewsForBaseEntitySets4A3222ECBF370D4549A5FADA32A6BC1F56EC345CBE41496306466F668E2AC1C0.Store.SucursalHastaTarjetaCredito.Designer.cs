namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Collections.Generic;
    using System.Data.Mapping;

    using System.Text;

    /// <summary>
    /// Represents the view for class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {

        /// <summary>
        /// Gets the view identified by 140.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView140()
        {
            StringBuilder builder = new StringBuilder(4072);
            builder.Append("\r\n    SELECT VALUE -- Constructing Sucursal\r\n        [IPointModel.Store.Sucursal");
            builder.Append("](T1.[Sucursal.ID_Sucursal], T1.Sucursal_Codigo, T1.Sucursal_Nombre, T1.[Sucursa");
            builder.Append("l.Descripcion_Abreviada], T1.[Sucursal.Prefijo_Numeracion], T1.[Sucursal.Outlet_");
            builder.Append("Usa_Presupuesto], T1.[Sucursal.Presupuesto_Total_Outlet], T1.[Sucursal.Prioridad");
            builder.Append("_Repo], T1.[Sucursal.Es_Shopping], T1.[Sucursal.Tipo_Sucursal], T1.[Sucursal.Top");
            builder.Append("e_Stock_Central_Mostrar], T1.[Sucursal.Tope_Stock_Mostrar], T1.[Sucursal.Usa_Cuo");
            builder.Append("tas_Internas], T1.[Sucursal.ID_Sucursal_Prespuesto_outlet], T1.[Sucursal.ID_Dire");
            builder.Append("ccion], T1.[Sucursal.ID_Empresa], T1.[Sucursal.ID_Zona], T1.[Sucursal.ID_Imagen]");
            builder.Append(", T1.[Sucursal.ID_Deposito_Ventas], T1.[Sucursal.ID_Deposito_Transferencias], T1");
            builder.Append(".[Sucursal.Mensaje_Pantalla], T1.[Sucursal.Mensaje_Impresion], T1.[Sucursal.Cod_");
            builder.Append("Valid_TC], T1.[Sucursal.Cont_Nro_Aux], T1.[Sucursal.Cont_Nro_CC], T1.[Sucursal.P");
            builder.Append("rioridad_Entrega], T1.[Sucursal.Usr_Creacion], T1.[Sucursal.Fecha_Creacion], T1.");
            builder.Append("[Sucursal.Usr_Modificacion], T1.[Sucursal.Fecha_Modificacion], T1.[Sucursal.Row_");
            builder.Append("Version], T1.Sucursal_Dato1, T1.Sucursal_Dato2, T1.Sucursal_Dato3, T1.Sucursal_D");
            builder.Append("ato4, T1.Sucursal_Dato5, T1.Sucursal_Dato6, T1.Sucursal_Borrado, T1.Sucursal_Tel");
            builder.Append("efono1, T1.Sucursal_Telefono2, T1.[Sucursal.Es_Consignacion], T1.[Sucursal.ID_Im");
            builder.Append("agen_Reportes], T1.[Sucursal.Ubicacion_Latitud], T1.[Sucursal.Ubicacion_Longitud");
            builder.Append("])\r\n    FROM (\r\n        SELECT \r\n            T.IDSucursal AS [Sucursal.ID_Sucurs");
            builder.Append("al], \r\n            T.Codigo AS Sucursal_Codigo, \r\n            T.Nombre AS Sucurs");
            builder.Append("al_Nombre, \r\n            T.DescripcionAbreviada AS [Sucursal.Descripcion_Abrevia");
            builder.Append("da], \r\n            T.PrefijoNumeracion AS [Sucursal.Prefijo_Numeracion], \r\n     ");
            builder.Append("       T.OutletUsaPresupuesto AS [Sucursal.Outlet_Usa_Presupuesto], \r\n          ");
            builder.Append("  T.PresupuestoTotalOutlet AS [Sucursal.Presupuesto_Total_Outlet], \r\n           ");
            builder.Append(" T.PrioridadRepo AS [Sucursal.Prioridad_Repo], \r\n            T.EsShopping AS [Su");
            builder.Append("cursal.Es_Shopping], \r\n            T.tTipoSucursal AS [Sucursal.Tipo_Sucursal], ");
            builder.Append("\r\n            T.TopeStockCentralMostrar AS [Sucursal.Tope_Stock_Central_Mostrar]");
            builder.Append(", \r\n            T.TopeStockMostrar AS [Sucursal.Tope_Stock_Mostrar], \r\n         ");
            builder.Append("   T.UsaCuotasInternas AS [Sucursal.Usa_Cuotas_Internas], \r\n            T.IDSucu");
            builder.Append("rsalPrespuestoOutlet AS [Sucursal.ID_Sucursal_Prespuesto_outlet], \r\n            ");
            builder.Append("T.IDDireccion AS [Sucursal.ID_Direccion], \r\n            T.IDEmpresa AS [Sucursal");
            builder.Append(".ID_Empresa], \r\n            T.IDZona AS [Sucursal.ID_Zona], \r\n            T.IDIm");
            builder.Append("agen AS [Sucursal.ID_Imagen], \r\n            T.IDDepositoVentas AS [Sucursal.ID_D");
            builder.Append("eposito_Ventas], \r\n            T.IDDepositoTransferencias AS [Sucursal.ID_Deposi");
            builder.Append("to_Transferencias], \r\n            T.MensajePantalla AS [Sucursal.Mensaje_Pantall");
            builder.Append("a], \r\n            T.MensajeImpresion AS [Sucursal.Mensaje_Impresion], \r\n        ");
            builder.Append("    T.CodigoValidacionTC AS [Sucursal.Cod_Valid_TC], \r\n            T.Cont_Nro_Au");
            builder.Append("x AS [Sucursal.Cont_Nro_Aux], \r\n            T.Cont_Nro_CC AS [Sucursal.Cont_Nro_");
            builder.Append("CC], \r\n            T.PrioridadEntrega AS [Sucursal.Prioridad_Entrega], \r\n       ");
            builder.Append("     T.UsrCreacion AS [Sucursal.Usr_Creacion], \r\n            T.FechaCreacion AS ");
            builder.Append("[Sucursal.Fecha_Creacion], \r\n            T.UsrModificacion AS [Sucursal.Usr_Modi");
            builder.Append("ficacion], \r\n            T.FechaModificacion AS [Sucursal.Fecha_Modificacion], \r");
            builder.Append("\n            T.RowVersion AS [Sucursal.Row_Version], \r\n            T.Dato1 AS Su");
            builder.Append("cursal_Dato1, \r\n            T.Dato2 AS Sucursal_Dato2, \r\n            T.Dato3 AS ");
            builder.Append("Sucursal_Dato3, \r\n            T.Dato4 AS Sucursal_Dato4, \r\n            T.Dato5 A");
            builder.Append("S Sucursal_Dato5, \r\n            T.Dato6 AS Sucursal_Dato6, \r\n            T.Borra");
            builder.Append("do AS Sucursal_Borrado, \r\n            T.Telefono1 AS Sucursal_Telefono1, \r\n     ");
            builder.Append("       T.Telefono2 AS Sucursal_Telefono2, \r\n            T.EsConsignacion AS [Suc");
            builder.Append("ursal.Es_Consignacion], \r\n            T.IDImagenReportes AS [Sucursal.ID_Imagen_");
            builder.Append("Reportes], \r\n            T.UbicacionLatitud AS [Sucursal.Ubicacion_Latitud], \r\n ");
            builder.Append("           T.UbicacionLongitud AS [Sucursal.Ubicacion_Longitud], \r\n            T");
            builder.Append("rue AS _from0\r\n        FROM IPointEntities.SucursalSet AS T\r\n    ) AS T1");
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Sucursal", builder.ToString());
        }

        /// <summary>
        /// Gets the view identified by 141.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView141()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Sucursal_Datos", "\r\n    SELECT VALUE -- Constructing Sucursal_Datos\r\n        [IPointModel.Store.Sucursal_Datos](T1.[Sucursal_Datos.ID_Sucursal_Datos], T1.[Sucursal_Datos.Promedio_Cant_Encargados], T1.[Sucursal_Datos.Promedio_Cant_Vendedores], T1.[Sucursal_Datos.Vigencia_Hasta], T1.[Sucursal_Datos.superficie], T1.[Sucursal_Datos.ID_Sucursal], T1.[Sucursal_Datos.ID_USUARIO_ENCARGADO], T1.[Sucursal_Datos.Usr_Creacion], T1.[Sucursal_Datos.Fecha_Creacion], T1.[Sucursal_Datos.Usr_Modificacion], T1.[Sucursal_Datos.Fecha_Modificacion], T1.[Sucursal_Datos.Row_Version], T1.[Sucursal_Datos.Dato1], T1.[Sucursal_Datos.Dato2], T1.[Sucursal_Datos.Dato3], T1.[Sucursal_Datos.Dato4], T1.[Sucursal_Datos.Dato5], T1.[Sucursal_Datos.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDSucursalDatos AS [Sucursal_Datos.ID_Sucursal_Datos], \r\n            T.PromedioCantEncargados AS [Sucursal_Datos.Promedio_Cant_Encargados], \r\n            T.PromedioCantVendedores AS [Sucursal_Datos.Promedio_Cant_Vendedores], \r\n            T.VigenciaHasta AS [Sucursal_Datos.Vigencia_Hasta], \r\n            T.Superficie AS [Sucursal_Datos.superficie], \r\n            T.IDSucursal AS [Sucursal_Datos.ID_Sucursal], \r\n            T.IDUsuarioEncargado AS [Sucursal_Datos.ID_USUARIO_ENCARGADO], \r\n            T.UsrCreacion AS [Sucursal_Datos.Usr_Creacion], \r\n            T.FechaCreacion AS [Sucursal_Datos.Fecha_Creacion], \r\n            T.UsrModificacion AS [Sucursal_Datos.Usr_Modificacion], \r\n            T.FechaModificacion AS [Sucursal_Datos.Fecha_Modificacion], \r\n            T.RowVersion AS [Sucursal_Datos.Row_Version], \r\n            T.Dato1 AS [Sucursal_Datos.Dato1], \r\n            T.Dato2 AS [Sucursal_Datos.Dato2], \r\n            T.Dato3 AS [Sucursal_Datos.Dato3], \r\n            T.Dato4 AS [Sucursal_Datos.Dato4], \r\n            T.Dato5 AS [Sucursal_Datos.Dato5], \r\n            T.Dato6 AS [Sucursal_Datos.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.SucursalDatosSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view identified by 142.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView142()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Sucursal_Empleados_Fijos", "\r\n    SELECT VALUE -- Constructing Sucursal_Empleados_Fijos\r\n        [IPointModel.Store.Sucursal_Empleados_Fijos](T1.[Sucursal_Empleados_Fijos.ID_Sucursal_Empl_Fijos], T1.[Sucursal_Empleados_Fijos.ID_Sucursal], T1.[Sucursal_Empleados_Fijos.ID_Empleado], T1.[Sucursal_Empleados_Fijos.Comentarios], T1.[Sucursal_Empleados_Fijos.Usr_Creacion], T1.[Sucursal_Empleados_Fijos.Fecha_Creacion], T1.[Sucursal_Empleados_Fijos.Usr_Modificacion], T1.[Sucursal_Empleados_Fijos.Fecha_Modificacion], T1.[Sucursal_Empleados_Fijos.Row_Version], T1.[Sucursal_Empleados_Fijos.ID_Tipo_Empleado], T1.[Sucursal_Empleados_Fijos.Fecha_Comienzo_Cargo])\r\n    FROM (\r\n        SELECT \r\n            T.IDSucursalEmplFijos AS [Sucursal_Empleados_Fijos.ID_Sucursal_Empl_Fijos], \r\n            T.IDSucursal AS [Sucursal_Empleados_Fijos.ID_Sucursal], \r\n            T.IDEmpleado AS [Sucursal_Empleados_Fijos.ID_Empleado], \r\n            T.Comentarios AS [Sucursal_Empleados_Fijos.Comentarios], \r\n            T.UsrCreacion AS [Sucursal_Empleados_Fijos.Usr_Creacion], \r\n            T.FechaCreacion AS [Sucursal_Empleados_Fijos.Fecha_Creacion], \r\n            T.UsrModificacion AS [Sucursal_Empleados_Fijos.Usr_Modificacion], \r\n            T.FechaModificacion AS [Sucursal_Empleados_Fijos.Fecha_Modificacion], \r\n            T.RowVersion AS [Sucursal_Empleados_Fijos.Row_Version], \r\n            T.IDTipoEmpleado AS [Sucursal_Empleados_Fijos.ID_Tipo_Empleado], \r\n            T.FechaComienzoCargo AS [Sucursal_Empleados_Fijos.Fecha_Comienzo_Cargo], \r\n            True AS _from0\r\n        FROM IPointEntities.SucursalEmpleadosFijosSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view identified by 143.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView143()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Sucursal_Numerador_Doc", "\r\n    SELECT VALUE -- Constructing Sucursal_Numerador_Doc\r\n        [IPointModel.Store.Sucursal_Numerador_Doc](T1.[Sucursal_Numerador_Doc.ID_Numerador_Sucursal], T1.[Sucursal_Numerador_Doc.ID_Tipo_Documento], T1.[Sucursal_Numerador_Doc.ID_Sucursal], T1.[Sucursal_Numerador_Doc.ES_TEMPORAL], T1.[Sucursal_Numerador_Doc.Serie_Int], T1.[Sucursal_Numerador_Doc.Numero_Int], T1.[Sucursal_Numerador_Doc.Usr_Creacion], T1.[Sucursal_Numerador_Doc.Fecha_Creacion], T1.[Sucursal_Numerador_Doc.Usr_Modificacion], T1.[Sucursal_Numerador_Doc.Fecha_Modificacion], T1.[Sucursal_Numerador_Doc.Row_Version])\r\n    FROM (\r\n        SELECT \r\n            T.IDNumeradorSucursal AS [Sucursal_Numerador_Doc.ID_Numerador_Sucursal], \r\n            T.IDTipoDocumento AS [Sucursal_Numerador_Doc.ID_Tipo_Documento], \r\n            T.IDSucursal AS [Sucursal_Numerador_Doc.ID_Sucursal], \r\n            T.EsTemporal AS [Sucursal_Numerador_Doc.ES_TEMPORAL], \r\n            T.SerieInt AS [Sucursal_Numerador_Doc.Serie_Int], \r\n            T.NumeroInt AS [Sucursal_Numerador_Doc.Numero_Int], \r\n            T.UsrCreacion AS [Sucursal_Numerador_Doc.Usr_Creacion], \r\n            T.FechaCreacion AS [Sucursal_Numerador_Doc.Fecha_Creacion], \r\n            T.UsrModificacion AS [Sucursal_Numerador_Doc.Usr_Modificacion], \r\n            T.FechaModificacion AS [Sucursal_Numerador_Doc.Fecha_Modificacion], \r\n            T.RowVersion AS [Sucursal_Numerador_Doc.Row_Version], \r\n            True AS _from0\r\n        FROM IPointEntities.SucursalNumeradorDocSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view identified by 144.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView144()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Surtido", "\r\n    SELECT VALUE -- Constructing Surtido\r\n        [IPointModel.Store.Surtido](T1.[Surtido.ID_Surtido], T1.Surtido_Fecha, T1.Surtido_Numero, T1.[Surtido.ID_Usuario_Asignado], T1.[Surtido.Usr_Creacion], T1.[Surtido.Fecha_Creacion], T1.[Surtido.Usr_Modificacion], T1.[Surtido.Fecha_Modificacion], T1.[Surtido.Row_Version], T1.Surtido_Dato1, T1.Surtido_Dato2, T1.Surtido_Dato3, T1.Surtido_Dato4, T1.Surtido_Dato5, T1.Surtido_Dato6, T1.[Surtido.ID_Usuario_Controler1], T1.[Surtido.ID_Usuario_Controler2])\r\n    FROM (\r\n        SELECT \r\n            T.IDSurtido AS [Surtido.ID_Surtido], \r\n            T.Fecha AS Surtido_Fecha, \r\n            T.Numero AS Surtido_Numero, \r\n            T.IDUsuarioAsignado AS [Surtido.ID_Usuario_Asignado], \r\n            T.UsrCreacion AS [Surtido.Usr_Creacion], \r\n            T.FechaCreacion AS [Surtido.Fecha_Creacion], \r\n            T.UsrModificacion AS [Surtido.Usr_Modificacion], \r\n            T.FechaModificacion AS [Surtido.Fecha_Modificacion], \r\n            T.RowVersion AS [Surtido.Row_Version], \r\n            T.Dato1 AS Surtido_Dato1, \r\n            T.Dato2 AS Surtido_Dato2, \r\n            T.Dato3 AS Surtido_Dato3, \r\n            T.Dato4 AS Surtido_Dato4, \r\n            T.Dato5 AS Surtido_Dato5, \r\n            T.Dato6 AS Surtido_Dato6, \r\n            T.IDUsuarioControlador1 AS [Surtido.ID_Usuario_Controler1], \r\n            T.IDUsuarioControlador2 AS [Surtido.ID_Usuario_Controler2], \r\n            True AS _from0\r\n        FROM IPointEntities.SurtidoSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view identified by 145.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView145()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Surtido_Linea", "\r\n    SELECT VALUE -- Constructing Surtido_Linea\r\n        [IPointModel.Store.Surtido_Linea](T1.[Surtido_Linea.ID_Surtido_Linea], T1.[Surtido_Linea.Orden], T1.[Surtido_Linea.Cantidad], T1.[Surtido_Linea.Cantidad_Confirmadas], T1.[Surtido_Linea.ID_Carton], T1.[Surtido_Linea.ID_SKU_Empresa], T1.[Surtido_Linea.ID_Deposito_Ubicacion], T1.[Surtido_Linea.Usr_Creacion], T1.[Surtido_Linea.Fecha_Creacion], T1.[Surtido_Linea.Usr_Modificacion], T1.[Surtido_Linea.Fecha_Modificacion], T1.[Surtido_Linea.Row_Version], T1.[Surtido_Linea.Dato1], T1.[Surtido_Linea.Dato2], T1.[Surtido_Linea.Dato3], T1.[Surtido_Linea.Dato4], T1.[Surtido_Linea.Dato5], T1.[Surtido_Linea.Dato6], T1.[Surtido_Linea.ID_Surtido])\r\n    FROM (\r\n        SELECT \r\n            T.IDSurtidoLinea AS [Surtido_Linea.ID_Surtido_Linea], \r\n            T.Orden AS [Surtido_Linea.Orden], \r\n            T.Cantidad AS [Surtido_Linea.Cantidad], \r\n            T.CantidadConfirmadas AS [Surtido_Linea.Cantidad_Confirmadas], \r\n            T.IDCarton AS [Surtido_Linea.ID_Carton], \r\n            T.IDSKUEmpresa AS [Surtido_Linea.ID_SKU_Empresa], \r\n            T.IDDepositoUbicacion AS [Surtido_Linea.ID_Deposito_Ubicacion], \r\n            T.UsrCreacion AS [Surtido_Linea.Usr_Creacion], \r\n            T.FechaCreacion AS [Surtido_Linea.Fecha_Creacion], \r\n            T.UsrModificacion AS [Surtido_Linea.Usr_Modificacion], \r\n            T.FechaModificacion AS [Surtido_Linea.Fecha_Modificacion], \r\n            T.RowVersion AS [Surtido_Linea.Row_Version], \r\n            T.Dato1 AS [Surtido_Linea.Dato1], \r\n            T.Dato2 AS [Surtido_Linea.Dato2], \r\n            T.Dato3 AS [Surtido_Linea.Dato3], \r\n            T.Dato4 AS [Surtido_Linea.Dato4], \r\n            T.Dato5 AS [Surtido_Linea.Dato5], \r\n            T.Dato6 AS [Surtido_Linea.Dato6], \r\n            T.IDSurtido AS [Surtido_Linea.ID_Surtido], \r\n            True AS _from0\r\n        FROM IPointEntities.SurtidoLineaSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view identified by 146.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView146()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Talle", "\r\n    SELECT VALUE -- Constructing Talle\r\n        [IPointModel.Store.Talle](T1.[Talle.ID_Talle], T1.Talle_Codigo, T1.[Talle.Valor_1], T1.[Talle.Valor_2], T1.[Talle.Valor_3], T1.Talle_Orden, T1.[Talle.Usr_Creacion], T1.[Talle.Fecha_Creacion], T1.[Talle.Usr_Modificacion], T1.[Talle.Fecha_Modificacion], T1.[Talle.Row_Version], T1.Talle_Dato1, T1.Talle_Dato2, T1.Talle_Dato3, T1.Talle_Dato4, T1.Talle_Dato5, T1.Talle_Dato6, T1.Talle_Borrado)\r\n    FROM (\r\n        SELECT \r\n            T.IDTalle AS [Talle.ID_Talle], \r\n            T.Codigo AS Talle_Codigo, \r\n            T.Valor1 AS [Talle.Valor_1], \r\n            T.Valor2 AS [Talle.Valor_2], \r\n            T.Valor3 AS [Talle.Valor_3], \r\n            T.Orden AS Talle_Orden, \r\n            T.UsrCreacion AS [Talle.Usr_Creacion], \r\n            T.FechaCreacion AS [Talle.Fecha_Creacion], \r\n            T.UsrModificacion AS [Talle.Usr_Modificacion], \r\n            T.FechaModificacion AS [Talle.Fecha_Modificacion], \r\n            T.RowVersion AS [Talle.Row_Version], \r\n            T.Dato1 AS Talle_Dato1, \r\n            T.Dato2 AS Talle_Dato2, \r\n            T.Dato3 AS Talle_Dato3, \r\n            T.Dato4 AS Talle_Dato4, \r\n            T.Dato5 AS Talle_Dato5, \r\n            T.Dato6 AS Talle_Dato6, \r\n            T.Borrado AS Talle_Borrado, \r\n            True AS _from0\r\n        FROM IPointEntities.TalleSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view identified by 147.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView147()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Talleria_Producto", "\r\n    SELECT VALUE -- Constructing Talleria_Producto\r\n        [IPointModel.Store.Talleria_Producto](T1.[Talleria_Producto.ID_Talleria], T1.[Talleria_Producto.Nombre], T1.[Talleria_Producto.Descripcion], T1.[Talleria_Producto.Usr_Creacion], T1.[Talleria_Producto.Fecha_Creacion], T1.[Talleria_Producto.Usr_Modificacion], T1.[Talleria_Producto.Fecha_Modificacion], T1.[Talleria_Producto.Row_Version], T1.[Talleria_Producto.Dato1], T1.[Talleria_Producto.Dato2], T1.[Talleria_Producto.Dato3], T1.[Talleria_Producto.Dato4], T1.[Talleria_Producto.Dato5], T1.[Talleria_Producto.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDTalleria AS [Talleria_Producto.ID_Talleria], \r\n            T.Nombre AS [Talleria_Producto.Nombre], \r\n            T.Descripcion AS [Talleria_Producto.Descripcion], \r\n            T.UsrCreacion AS [Talleria_Producto.Usr_Creacion], \r\n            T.FechaCreacion AS [Talleria_Producto.Fecha_Creacion], \r\n            T.UsrModificacion AS [Talleria_Producto.Usr_Modificacion], \r\n            T.FechaModificacion AS [Talleria_Producto.Fecha_Modificacion], \r\n            T.RowVersion AS [Talleria_Producto.Row_Version], \r\n            T.Dato1 AS [Talleria_Producto.Dato1], \r\n            T.Dato2 AS [Talleria_Producto.Dato2], \r\n            T.Dato3 AS [Talleria_Producto.Dato3], \r\n            T.Dato4 AS [Talleria_Producto.Dato4], \r\n            T.Dato5 AS [Talleria_Producto.Dato5], \r\n            T.Dato6 AS [Talleria_Producto.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.TalleriaProductoSet AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Gets the view identified by 148.
        /// </summary>
        /// <returns>The identified view.</returns>
        private KeyValuePair<string, string> GetView148()
        {
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Tarjeta_Credito", "\r\n    SELECT VALUE -- Constructing Tarjeta_Credito\r\n        [IPointModel.Store.Tarjeta_Credito](T1.[Tarjeta_Credito.ID_Tarjeta_Credito], T1.[Tarjeta_Credito.Nombre], T1.[Tarjeta_Credito.Codigo], T1.[Tarjeta_Credito.ID_Financiera], T1.[Tarjeta_Credito.ID_Imagen], T1.[Tarjeta_Credito.Tipo], T1.[Tarjeta_Credito.Costo_Transaccion], T1.[Tarjeta_Credito.ID_CLIENTE], T1.[Tarjeta_Credito.Usr_Creacion], T1.[Tarjeta_Credito.Fecha_Creacion], T1.[Tarjeta_Credito.Usr_Modificacion], T1.[Tarjeta_Credito.Fecha_Modificacion], T1.[Tarjeta_Credito.Row_Version], T1.[Tarjeta_Credito.Dato1], T1.[Tarjeta_Credito.Dato2], T1.[Tarjeta_Credito.Dato3], T1.[Tarjeta_Credito.Dato4], T1.[Tarjeta_Credito.Dato5], T1.[Tarjeta_Credito.Dato6], T1.[Tarjeta_Credito.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDTarjetaCredito AS [Tarjeta_Credito.ID_Tarjeta_Credito], \r\n            T.Nombre AS [Tarjeta_Credito.Nombre], \r\n            T.Codigo AS [Tarjeta_Credito.Codigo], \r\n            T.IDFinanciera AS [Tarjeta_Credito.ID_Financiera], \r\n            T.IDImagen AS [Tarjeta_Credito.ID_Imagen], \r\n            T.tTipo AS [Tarjeta_Credito.Tipo], \r\n            T.CostoTransaccion AS [Tarjeta_Credito.Costo_Transaccion], \r\n            T.IDCliente AS [Tarjeta_Credito.ID_CLIENTE], \r\n            T.UsrCreacion AS [Tarjeta_Credito.Usr_Creacion], \r\n            T.FechaCreacion AS [Tarjeta_Credito.Fecha_Creacion], \r\n            T.UsrModificacion AS [Tarjeta_Credito.Usr_Modificacion], \r\n            T.FechaModificacion AS [Tarjeta_Credito.Fecha_Modificacion], \r\n            T.RowVersion AS [Tarjeta_Credito.Row_Version], \r\n            T.Dato1 AS [Tarjeta_Credito.Dato1], \r\n            T.Dato2 AS [Tarjeta_Credito.Dato2], \r\n            T.Dato3 AS [Tarjeta_Credito.Dato3], \r\n            T.Dato4 AS [Tarjeta_Credito.Dato4], \r\n            T.Dato5 AS [Tarjeta_Credito.Dato5], \r\n            T.Dato6 AS [Tarjeta_Credito.Dato6], \r\n            T.Borrado AS [Tarjeta_Credito.Borrado], \r\n            True AS _from0\r\n        FROM IPointEntities.TarjetaCreditoSet AS T\r\n    ) AS T1");
        }
    }
}
