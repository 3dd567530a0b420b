/*
 * Supplies Entity Framework mapping views. Each private method returns a pair whose key names an
 * entity set in the IPointEntities container. The pair's value is an Entity SQL query that builds
 * that set's entities from a single table of IPointModelStoreContainer. Every query has the same
 * two-level shape: an inner SELECT reads each store column of the table aliased T and renames it
 * to an alias of the form Type_Property, and an outer SELECT VALUE passes those aliases, by
 * position, to the IPointModel type constructor. The class derives from EntityViewContainer, the
 * Entity Framework base type for supplying precomputed views. The methods share no state, so they
 * can be called in any order.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Maps the entity set IPointEntities.SucursalCostoFijoSet onto the store table
        /// Suc_Costo_Fijo. The table name differs from the entity name, and only this view ties the
        /// two together, so renaming either side means editing both the FROM clause and the key.
        /// The constructor receives 15 arguments, ending with RowVersion. Each alias is read
        /// straight from one column with no conversion or filter, so every row of the table becomes
        /// one SucursalCostoFijo entity.
        /// </summary>
        private KeyValuePair<string, string> GetView384()
        {
            // The query text begins with a line break, and the Entity SQL line comment after
            // SELECT VALUE runs only up to the next \r\n. Without that line break, the constructor
            // call and the FROM clause would fall inside the comment and the query would have no
            // projection. Every view below relies on the same embedded line break.
            return new KeyValuePair<string, string>("IPointEntities.SucursalCostoFijoSet", "\r\n    SELECT VALUE -- Constructing SucursalCostoFijoSet\r\n        [IPointModel.SucursalCostoFijo](T1.SucursalCostoFijo_IDCostoFijo, T1.SucursalCostoFijo_Nombre, T1.SucursalCostoFijo_Valor, T1.SucursalCostoFijo_IDSucursalDatos, T1.SucursalCostoFijo_UsrCreacion, T1.SucursalCostoFijo_FechaCreacion, T1.SucursalCostoFijo_UsrModificacion, T1.SucursalCostoFijo_FechaModificacion, T1.SucursalCostoFijo_Dato1, T1.SucursalCostoFijo_Dato2, T1.SucursalCostoFijo_Dato3, T1.SucursalCostoFijo_Dato4, T1.SucursalCostoFijo_Dato5, T1.SucursalCostoFijo_Dato6, T1.SucursalCostoFijo_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Costo_Fijo AS SucursalCostoFijo_IDCostoFijo, \r\n            T.Nombre AS SucursalCostoFijo_Nombre, \r\n            T.Valor AS SucursalCostoFijo_Valor, \r\n            T.ID_Sucursal_Datos AS SucursalCostoFijo_IDSucursalDatos, \r\n            T.Usr_Creacion AS SucursalCostoFijo_UsrCreacion, \r\n            T.Fecha_Creacion AS SucursalCostoFijo_FechaCreacion, \r\n            T.Usr_Modificacion AS SucursalCostoFijo_UsrModificacion, \r\n            T.Fecha_Modificacion AS SucursalCostoFijo_FechaModificacion, \r\n            T.Dato1 AS SucursalCostoFijo_Dato1, \r\n            T.Dato2 AS SucursalCostoFijo_Dato2, \r\n            T.Dato3 AS SucursalCostoFijo_Dato3, \r\n            T.Dato4 AS SucursalCostoFijo_Dato4, \r\n            T.Dato5 AS SucursalCostoFijo_Dato5, \r\n            T.Dato6 AS SucursalCostoFijo_Dato6, \r\n            T.Row_Version AS SucursalCostoFijo_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Suc_Costo_Fijo AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.SucursalSet onto the store table Sucursal, the widest view here. It
        /// assembles the query in a local variable from one literal per line. Every operand of + is
        /// a string literal, so the whole expression is a constant and yields exactly the text a
        /// single literal would. The split only aids reading; the line breaks inside the query
        /// still come from the embedded \r\n sequences, not from the source layout.
        /// </summary>
        private KeyValuePair<string, string> GetView385()
        {
            // The aliases [Sucursal.Cont_Nro_Aux] and [Sucursal.Cont_Nro_CC] contain a dot, so
            // they must stay in square brackets both where they are defined and where T1 refers to
            // them; unbracketed, the dot would read as member access on T1. Entity SQL type
            // constructors bind arguments by position, so the constructor order must follow the
            // declared property order of IPointModel.Sucursal. For example, T1.Sucursal_Codigo is
            // second, so it fills the second property. The store column Tipo_Sucursal becomes the
            // alias Sucursal_tTipoSucursal.
            string view =
                "\r\n    SELECT VALUE -- Constructing SucursalSet\r\n" +
                "        [IPointModel.Sucursal](T1.Sucursal_IDSucursal, T1.Sucursal_Codigo, T1.Sucursal_Nombre, T1.Sucursal_PrefijoNumeracion, T1.Sucursal_OutletUsaPresupuesto, T1.Sucursal_PresupuestoTotalOutlet, T1.Sucursal_PrioridadRepo, T1.Sucursal_EsShopping, T1.Sucursal_tTipoSucursal, T1.Sucursal_TopeStockCentralMostrar, T1.Sucursal_TopeStockMostrar, T1.Sucursal_UsaCuotasInternas, T1.Sucursal_IDSucursalPrespuestoOutlet, T1.Sucursal_IDDireccion, T1.Sucursal_IDEmpresa, T1.Sucursal_IDZona, T1.Sucursal_IDImagen, T1.Sucursal_IDDepositoVentas, T1.Sucursal_MensajePantalla, T1.Sucursal_MensajeImpresion, T1.Sucursal_UsrCreacion, T1.Sucursal_FechaCreacion, T1.Sucursal_UsrModificacion, T1.Sucursal_FechaModificacion, T1.Sucursal_Dato1, T1.Sucursal_Dato2, T1.Sucursal_Dato3, T1.Sucursal_Dato4, T1.Sucursal_Dato5, T1.Sucursal_Dato6, T1.Sucursal_RowVersion, T1.Sucursal_Borrado, T1.Sucursal_CodigoValidacionTC, T1.[Sucursal.Cont_Nro_Aux], T1.[Sucursal.Cont_Nro_CC], T1.Sucursal_PrioridadEntrega, T1.Sucursal_Telefono1, T1.Sucursal_Telefono2, T1.Sucursal_DescripcionAbreviada, T1.Sucursal_IDDepositoTransferencias, T1.Sucursal_EsConsignacion, T1.Sucursal_IDImagenReportes, T1.Sucursal_UbicacionLatitud, T1.Sucursal_UbicacionLongitud)\r\n" +
                "    FROM (\r\n" +
                "        SELECT \r\n" +
                "            T.ID_Sucursal AS Sucursal_IDSucursal, \r\n" +
                "            T.Codigo AS Sucursal_Codigo, \r\n" +
                "            T.Nombre AS Sucursal_Nombre, \r\n" +
                "            T.Prefijo_Numeracion AS Sucursal_PrefijoNumeracion, \r\n" +
                "            T.Outlet_Usa_Presupuesto AS Sucursal_OutletUsaPresupuesto, \r\n" +
                "            T.Presupuesto_Total_Outlet AS Sucursal_PresupuestoTotalOutlet, \r\n" +
                "            T.Prioridad_Repo AS Sucursal_PrioridadRepo, \r\n" +
                "            T.Es_Shopping AS Sucursal_EsShopping, \r\n" +
                "            T.Tipo_Sucursal AS Sucursal_tTipoSucursal, \r\n" +
                "            T.Tope_Stock_Central_Mostrar AS Sucursal_TopeStockCentralMostrar, \r\n" +
                "            T.Tope_Stock_Mostrar AS Sucursal_TopeStockMostrar, \r\n" +
                "            T.Usa_Cuotas_Internas AS Sucursal_UsaCuotasInternas, \r\n" +
                "            T.ID_Sucursal_Prespuesto_outlet AS Sucursal_IDSucursalPrespuestoOutlet, \r\n" +
                "            T.ID_Direccion AS Sucursal_IDDireccion, \r\n" +
                "            T.ID_Empresa AS Sucursal_IDEmpresa, \r\n" +
                "            T.ID_Zona AS Sucursal_IDZona, \r\n" +
                "            T.ID_Imagen AS Sucursal_IDImagen, \r\n" +
                "            T.ID_Deposito_Ventas AS Sucursal_IDDepositoVentas, \r\n" +
                "            T.Mensaje_Pantalla AS Sucursal_MensajePantalla, \r\n" +
                "            T.Mensaje_Impresion AS Sucursal_MensajeImpresion, \r\n" +
                "            T.Usr_Creacion AS Sucursal_UsrCreacion, \r\n" +
                "            T.Fecha_Creacion AS Sucursal_FechaCreacion, \r\n" +
                "            T.Usr_Modificacion AS Sucursal_UsrModificacion, \r\n" +
                "            T.Fecha_Modificacion AS Sucursal_FechaModificacion, \r\n" +
                "            T.Dato1 AS Sucursal_Dato1, \r\n" +
                "            T.Dato2 AS Sucursal_Dato2, \r\n" +
                "            T.Dato3 AS Sucursal_Dato3, \r\n" +
                "            T.Dato4 AS Sucursal_Dato4, \r\n" +
                "            T.Dato5 AS Sucursal_Dato5, \r\n" +
                "            T.Dato6 AS Sucursal_Dato6, \r\n" +
                "            T.Row_Version AS Sucursal_RowVersion, \r\n" +
                "            T.Borrado AS Sucursal_Borrado, \r\n" +
                "            T.Cod_Valid_TC AS Sucursal_CodigoValidacionTC, \r\n" +
                "            T.Cont_Nro_Aux AS [Sucursal.Cont_Nro_Aux], \r\n" +
                "            T.Cont_Nro_CC AS [Sucursal.Cont_Nro_CC], \r\n" +
                "            T.Prioridad_Entrega AS Sucursal_PrioridadEntrega, \r\n" +
                "            T.Telefono1 AS Sucursal_Telefono1, \r\n" +
                "            T.Telefono2 AS Sucursal_Telefono2, \r\n" +
                "            T.Descripcion_Abreviada AS Sucursal_DescripcionAbreviada, \r\n" +
                "            T.ID_Deposito_Transferencias AS Sucursal_IDDepositoTransferencias, \r\n" +
                "            T.Es_Consignacion AS Sucursal_EsConsignacion, \r\n" +
                "            T.ID_Imagen_Reportes AS Sucursal_IDImagenReportes, \r\n" +
                "            T.Ubicacion_Latitud AS Sucursal_UbicacionLatitud, \r\n" +
                "            T.Ubicacion_Longitud AS Sucursal_UbicacionLongitud, \r\n" +
                "            True AS _from0\r\n" +
                "        FROM IPointModelStoreContainer.Sucursal AS T\r\n" +
                "    ) AS T1";
            // The key is the container-qualified set name. It has to match the set in
            // IPointEntities exactly, because the paired query is the view for that one set.
            return new KeyValuePair<string, string>("IPointEntities.SucursalSet", view);
        }

        /// <summary>
        /// Maps IPointEntities.SucursalDatosSet onto Sucursal_Datos with 18 constructor arguments.
        /// Store column spelling is not uniform: superficie is lowercase and ID_USUARIO_ENCARGADO
        /// is uppercase, and both are copied as written into the inner SELECT. The aliases
        /// SucursalDatos_Superficie and SucursalDatos_IDUsuarioEncargado then give them the
        /// entity-side form. If store column names change, only the T.column side of each line
        /// needs editing; the aliases and constructor list stay as they are.
        /// </summary>
        private KeyValuePair<string, string> GetView386()
        {
            return new KeyValuePair<string, string>("IPointEntities.SucursalDatosSet", "\r\n    SELECT VALUE -- Constructing SucursalDatosSet\r\n        [IPointModel.SucursalDatos](T1.SucursalDatos_IDSucursalDatos, T1.SucursalDatos_PromedioCantEncargados, T1.SucursalDatos_PromedioCantVendedores, T1.SucursalDatos_VigenciaHasta, T1.SucursalDatos_Superficie, T1.SucursalDatos_IDSucursal, T1.SucursalDatos_IDUsuarioEncargado, T1.SucursalDatos_UsrCreacion, T1.SucursalDatos_FechaCreacion, T1.SucursalDatos_UsrModificacion, T1.SucursalDatos_FechaModificacion, T1.SucursalDatos_Dato1, T1.SucursalDatos_Dato2, T1.SucursalDatos_Dato3, T1.SucursalDatos_Dato4, T1.SucursalDatos_Dato5, T1.SucursalDatos_Dato6, T1.SucursalDatos_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Sucursal_Datos AS SucursalDatos_IDSucursalDatos, \r\n            T.Promedio_Cant_Encargados AS SucursalDatos_PromedioCantEncargados, \r\n            T.Promedio_Cant_Vendedores AS SucursalDatos_PromedioCantVendedores, \r\n            T.Vigencia_Hasta AS SucursalDatos_VigenciaHasta, \r\n            T.superficie AS SucursalDatos_Superficie, \r\n            T.ID_Sucursal AS SucursalDatos_IDSucursal, \r\n            T.ID_USUARIO_ENCARGADO AS SucursalDatos_IDUsuarioEncargado, \r\n            T.Usr_Creacion AS SucursalDatos_UsrCreacion, \r\n            T.Fecha_Creacion AS SucursalDatos_FechaCreacion, \r\n            T.Usr_Modificacion AS SucursalDatos_UsrModificacion, \r\n            T.Fecha_Modificacion AS SucursalDatos_FechaModificacion, \r\n            T.Dato1 AS SucursalDatos_Dato1, \r\n            T.Dato2 AS SucursalDatos_Dato2, \r\n            T.Dato3 AS SucursalDatos_Dato3, \r\n            T.Dato4 AS SucursalDatos_Dato4, \r\n            T.Dato5 AS SucursalDatos_Dato5, \r\n            T.Dato6 AS SucursalDatos_Dato6, \r\n            T.Row_Version AS SucursalDatos_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Sucursal_Datos AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.SucursalEmpleadosFijosSet onto Sucursal_Empleados_Fijos. This view
        /// has no Dato1 to Dato6 columns, so its 11 arguments place RowVersion ninth, followed by
        /// IDTipoEmpleado and FechaComienzoCargo. Inserting a column into the middle of the
        /// constructor list would shift every later argument onto the wrong property.
        /// </summary>
        private KeyValuePair<string, string> GetView387()
        {
            return new KeyValuePair<string, string>("IPointEntities.SucursalEmpleadosFijosSet", "\r\n    SELECT VALUE -- Constructing SucursalEmpleadosFijosSet\r\n        [IPointModel.SucursalEmpleadosFijos](T1.SucursalEmpleadosFijos_IDSucursalEmplFijos, T1.SucursalEmpleadosFijos_IDSucursal, T1.SucursalEmpleadosFijos_IDEmpleado, T1.SucursalEmpleadosFijos_Comentarios, T1.SucursalEmpleadosFijos_UsrCreacion, T1.SucursalEmpleadosFijos_FechaCreacion, T1.SucursalEmpleadosFijos_UsrModificacion, T1.SucursalEmpleadosFijos_FechaModificacion, T1.SucursalEmpleadosFijos_RowVersion, T1.SucursalEmpleadosFijos_IDTipoEmpleado, T1.SucursalEmpleadosFijos_FechaComienzoCargo)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Sucursal_Empl_Fijos AS SucursalEmpleadosFijos_IDSucursalEmplFijos, \r\n            T.ID_Sucursal AS SucursalEmpleadosFijos_IDSucursal, \r\n            T.ID_Empleado AS SucursalEmpleadosFijos_IDEmpleado, \r\n            T.Comentarios AS SucursalEmpleadosFijos_Comentarios, \r\n            T.Usr_Creacion AS SucursalEmpleadosFijos_UsrCreacion, \r\n            T.Fecha_Creacion AS SucursalEmpleadosFijos_FechaCreacion, \r\n            T.Usr_Modificacion AS SucursalEmpleadosFijos_UsrModificacion, \r\n            T.Fecha_Modificacion AS SucursalEmpleadosFijos_FechaModificacion, \r\n            T.Row_Version AS SucursalEmpleadosFijos_RowVersion, \r\n            T.ID_Tipo_Empleado AS SucursalEmpleadosFijos_IDTipoEmpleado, \r\n            T.Fecha_Comienzo_Cargo AS SucursalEmpleadosFijos_FechaComienzoCargo, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Sucursal_Empleados_Fijos AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.SucursalNumeradorDocSet onto Sucursal_Numerador_Doc with 11
        /// arguments and no Dato columns. The uppercase column ES_TEMPORAL is aliased to
        /// SucursalNumeradorDoc_EsTemporal. The inner SELECT lists columns in the same order as the
        /// constructor, which keeps the two lists easy to check against each other, even though the
        /// outer query refers to inner columns by alias name only.
        /// </summary>
        private KeyValuePair<string, string> GetView388()
        {
            return new KeyValuePair<string, string>("IPointEntities.SucursalNumeradorDocSet", "\r\n    SELECT VALUE -- Constructing SucursalNumeradorDocSet\r\n        [IPointModel.SucursalNumeradorDoc](T1.SucursalNumeradorDoc_IDNumeradorSucursal, T1.SucursalNumeradorDoc_IDTipoDocumento, T1.SucursalNumeradorDoc_IDSucursal, T1.SucursalNumeradorDoc_EsTemporal, T1.SucursalNumeradorDoc_SerieInt, T1.SucursalNumeradorDoc_NumeroInt, T1.SucursalNumeradorDoc_UsrCreacion, T1.SucursalNumeradorDoc_FechaCreacion, T1.SucursalNumeradorDoc_UsrModificacion, T1.SucursalNumeradorDoc_FechaModificacion, T1.SucursalNumeradorDoc_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Numerador_Sucursal AS SucursalNumeradorDoc_IDNumeradorSucursal, \r\n            T.ID_Tipo_Documento AS SucursalNumeradorDoc_IDTipoDocumento, \r\n            T.ID_Sucursal AS SucursalNumeradorDoc_IDSucursal, \r\n            T.ES_TEMPORAL AS SucursalNumeradorDoc_EsTemporal, \r\n            T.Serie_Int AS SucursalNumeradorDoc_SerieInt, \r\n            T.Numero_Int AS SucursalNumeradorDoc_NumeroInt, \r\n            T.Usr_Creacion AS SucursalNumeradorDoc_UsrCreacion, \r\n            T.Fecha_Creacion AS SucursalNumeradorDoc_FechaCreacion, \r\n            T.Usr_Modificacion AS SucursalNumeradorDoc_UsrModificacion, \r\n            T.Fecha_Modificacion AS SucursalNumeradorDoc_FechaModificacion, \r\n            T.Row_Version AS SucursalNumeradorDoc_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Sucursal_Numerador_Doc AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.SurtidoSet onto Surtido with 17 arguments. The store columns
        /// ID_Usuario_Controler1 and ID_Usuario_Controler2 are spelled differently from their
        /// aliases, Surtido_IDUsuarioControlador1 and Surtido_IDUsuarioControlador2. The
        /// constructor refers only to the alias, so the store spelling must stay on the left of AS
        /// while the alias is kept unchanged. These two arguments come last, after RowVersion.
        /// </summary>
        private KeyValuePair<string, string> GetView389()
        {
            return new KeyValuePair<string, string>("IPointEntities.SurtidoSet", "\r\n    SELECT VALUE -- Constructing SurtidoSet\r\n        [IPointModel.Surtido](T1.Surtido_IDSurtido, T1.Surtido_Fecha, T1.Surtido_Numero, T1.Surtido_IDUsuarioAsignado, T1.Surtido_UsrCreacion, T1.Surtido_FechaCreacion, T1.Surtido_UsrModificacion, T1.Surtido_FechaModificacion, T1.Surtido_Dato1, T1.Surtido_Dato2, T1.Surtido_Dato3, T1.Surtido_Dato4, T1.Surtido_Dato5, T1.Surtido_Dato6, T1.Surtido_RowVersion, T1.Surtido_IDUsuarioControlador1, T1.Surtido_IDUsuarioControlador2)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Surtido AS Surtido_IDSurtido, \r\n            T.Fecha AS Surtido_Fecha, \r\n            T.Numero AS Surtido_Numero, \r\n            T.ID_Usuario_Asignado AS Surtido_IDUsuarioAsignado, \r\n            T.Usr_Creacion AS Surtido_UsrCreacion, \r\n            T.Fecha_Creacion AS Surtido_FechaCreacion, \r\n            T.Usr_Modificacion AS Surtido_UsrModificacion, \r\n            T.Fecha_Modificacion AS Surtido_FechaModificacion, \r\n            T.Dato1 AS Surtido_Dato1, \r\n            T.Dato2 AS Surtido_Dato2, \r\n            T.Dato3 AS Surtido_Dato3, \r\n            T.Dato4 AS Surtido_Dato4, \r\n            T.Dato5 AS Surtido_Dato5, \r\n            T.Dato6 AS Surtido_Dato6, \r\n            T.Row_Version AS Surtido_RowVersion, \r\n            T.ID_Usuario_Controler1 AS Surtido_IDUsuarioControlador1, \r\n            T.ID_Usuario_Controler2 AS Surtido_IDUsuarioControlador2, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Surtido AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.SurtidoLineaSet onto Surtido_Linea with 19 arguments. The IDSurtido
        /// argument comes last, after RowVersion, rather than beside the other ID columns at the
        /// start. It reads a column also named ID_Surtido, the same name that the SurtidoSet view
        /// maps to Surtido_IDSurtido.
        /// </summary>
        private KeyValuePair<string, string> GetView390()
        {
            return new KeyValuePair<string, string>("IPointEntities.SurtidoLineaSet", "\r\n    SELECT VALUE -- Constructing SurtidoLineaSet\r\n        [IPointModel.SurtidoLinea](T1.SurtidoLinea_IDSurtidoLinea, T1.SurtidoLinea_Orden, T1.SurtidoLinea_Cantidad, T1.SurtidoLinea_CantidadConfirmadas, T1.SurtidoLinea_IDCarton, T1.SurtidoLinea_IDSKUEmpresa, T1.SurtidoLinea_IDDepositoUbicacion, T1.SurtidoLinea_UsrCreacion, T1.SurtidoLinea_FechaCreacion, T1.SurtidoLinea_UsrModificacion, T1.SurtidoLinea_FechaModificacion, T1.SurtidoLinea_Dato1, T1.SurtidoLinea_Dato2, T1.SurtidoLinea_Dato3, T1.SurtidoLinea_Dato4, T1.SurtidoLinea_Dato5, T1.SurtidoLinea_Dato6, T1.SurtidoLinea_RowVersion, T1.SurtidoLinea_IDSurtido)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Surtido_Linea AS SurtidoLinea_IDSurtidoLinea, \r\n            T.Orden AS SurtidoLinea_Orden, \r\n            T.Cantidad AS SurtidoLinea_Cantidad, \r\n            T.Cantidad_Confirmadas AS SurtidoLinea_CantidadConfirmadas, \r\n            T.ID_Carton AS SurtidoLinea_IDCarton, \r\n            T.ID_SKU_Empresa AS SurtidoLinea_IDSKUEmpresa, \r\n            T.ID_Deposito_Ubicacion AS SurtidoLinea_IDDepositoUbicacion, \r\n            T.Usr_Creacion AS SurtidoLinea_UsrCreacion, \r\n            T.Fecha_Creacion AS SurtidoLinea_FechaCreacion, \r\n            T.Usr_Modificacion AS SurtidoLinea_UsrModificacion, \r\n            T.Fecha_Modificacion AS SurtidoLinea_FechaModificacion, \r\n            T.Dato1 AS SurtidoLinea_Dato1, \r\n            T.Dato2 AS SurtidoLinea_Dato2, \r\n            T.Dato3 AS SurtidoLinea_Dato3, \r\n            T.Dato4 AS SurtidoLinea_Dato4, \r\n            T.Dato5 AS SurtidoLinea_Dato5, \r\n            T.Dato6 AS SurtidoLinea_Dato6, \r\n            T.Row_Version AS SurtidoLinea_RowVersion, \r\n            T.ID_Surtido AS SurtidoLinea_IDSurtido, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Surtido_Linea AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.TalleSet onto Talle with 18 arguments, the last being Borrado. The
        /// store columns Valor_1, Valor_2 and Valor_3 lose their underscore in the aliases
        /// Talle_Valor1 to Talle_Valor3. Orden follows them as the sixth argument.
        /// </summary>
        private KeyValuePair<string, string> GetView391()
        {
            return new KeyValuePair<string, string>("IPointEntities.TalleSet", "\r\n    SELECT VALUE -- Constructing TalleSet\r\n        [IPointModel.Talle](T1.Talle_IDTalle, T1.Talle_Codigo, T1.Talle_Valor1, T1.Talle_Valor2, T1.Talle_Valor3, T1.Talle_Orden, T1.Talle_UsrCreacion, T1.Talle_FechaCreacion, T1.Talle_UsrModificacion, T1.Talle_FechaModificacion, T1.Talle_Dato1, T1.Talle_Dato2, T1.Talle_Dato3, T1.Talle_Dato4, T1.Talle_Dato5, T1.Talle_Dato6, T1.Talle_RowVersion, T1.Talle_Borrado)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Talle AS Talle_IDTalle, \r\n            T.Codigo AS Talle_Codigo, \r\n            T.Valor_1 AS Talle_Valor1, \r\n            T.Valor_2 AS Talle_Valor2, \r\n            T.Valor_3 AS Talle_Valor3, \r\n            T.Orden AS Talle_Orden, \r\n            T.Usr_Creacion AS Talle_UsrCreacion, \r\n            T.Fecha_Creacion AS Talle_FechaCreacion, \r\n            T.Usr_Modificacion AS Talle_UsrModificacion, \r\n            T.Fecha_Modificacion AS Talle_FechaModificacion, \r\n            T.Dato1 AS Talle_Dato1, \r\n            T.Dato2 AS Talle_Dato2, \r\n            T.Dato3 AS Talle_Dato3, \r\n            T.Dato4 AS Talle_Dato4, \r\n            T.Dato5 AS Talle_Dato5, \r\n            T.Dato6 AS Talle_Dato6, \r\n            T.Row_Version AS Talle_RowVersion, \r\n            T.Borrado AS Talle_Borrado, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Talle AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.TalleriaProductoSet onto Talleria_Producto with 14 arguments. It
        /// begins with IDTalleria, read from ID_Talleria, and ends with RowVersion. Unlike Talle,
        /// this view carries no Borrado column, so no soft-delete flag reaches these entities
        /// through this query.
        /// </summary>
        private KeyValuePair<string, string> GetView392()
        {
            return new KeyValuePair<string, string>("IPointEntities.TalleriaProductoSet", "\r\n    SELECT VALUE -- Constructing TalleriaProductoSet\r\n        [IPointModel.TalleriaProducto](T1.TalleriaProducto_IDTalleria, T1.TalleriaProducto_Nombre, T1.TalleriaProducto_Descripcion, T1.TalleriaProducto_UsrCreacion, T1.TalleriaProducto_FechaCreacion, T1.TalleriaProducto_UsrModificacion, T1.TalleriaProducto_FechaModificacion, T1.TalleriaProducto_Dato1, T1.TalleriaProducto_Dato2, T1.TalleriaProducto_Dato3, T1.TalleriaProducto_Dato4, T1.TalleriaProducto_Dato5, T1.TalleriaProducto_Dato6, T1.TalleriaProducto_RowVersion)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Talleria AS TalleriaProducto_IDTalleria, \r\n            T.Nombre AS TalleriaProducto_Nombre, \r\n            T.Descripcion AS TalleriaProducto_Descripcion, \r\n            T.Usr_Creacion AS TalleriaProducto_UsrCreacion, \r\n            T.Fecha_Creacion AS TalleriaProducto_FechaCreacion, \r\n            T.Usr_Modificacion AS TalleriaProducto_UsrModificacion, \r\n            T.Fecha_Modificacion AS TalleriaProducto_FechaModificacion, \r\n            T.Dato1 AS TalleriaProducto_Dato1, \r\n            T.Dato2 AS TalleriaProducto_Dato2, \r\n            T.Dato3 AS TalleriaProducto_Dato3, \r\n            T.Dato4 AS TalleriaProducto_Dato4, \r\n            T.Dato5 AS TalleriaProducto_Dato5, \r\n            T.Dato6 AS TalleriaProducto_Dato6, \r\n            T.Row_Version AS TalleriaProducto_RowVersion, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Talleria_Producto AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.TarjetaCreditoSet onto Tarjeta_Credito with 20 arguments. The store
        /// column Tipo becomes TarjetaCredito_tTipo, the same t-prefixed alias form used for
        /// Tipo_Sucursal in the SucursalSet view. The uppercase ID_CLIENTE becomes
        /// TarjetaCredito_IDCliente, the final argument after Borrado.
        /// </summary>
        private KeyValuePair<string, string> GetView393()
        {
            return new KeyValuePair<string, string>("IPointEntities.TarjetaCreditoSet", "\r\n    SELECT VALUE -- Constructing TarjetaCreditoSet\r\n        [IPointModel.TarjetaCredito](T1.TarjetaCredito_IDTarjetaCredito, T1.TarjetaCredito_Nombre, T1.TarjetaCredito_Codigo, T1.TarjetaCredito_IDFinanciera, T1.TarjetaCredito_IDImagen, T1.TarjetaCredito_tTipo, T1.TarjetaCredito_CostoTransaccion, T1.TarjetaCredito_UsrCreacion, T1.TarjetaCredito_FechaCreacion, T1.TarjetaCredito_UsrModificacion, T1.TarjetaCredito_FechaModificacion, T1.TarjetaCredito_Dato1, T1.TarjetaCredito_Dato2, T1.TarjetaCredito_Dato3, T1.TarjetaCredito_Dato4, T1.TarjetaCredito_Dato5, T1.TarjetaCredito_Dato6, T1.TarjetaCredito_RowVersion, T1.TarjetaCredito_Borrado, T1.TarjetaCredito_IDCliente)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Tarjeta_Credito AS TarjetaCredito_IDTarjetaCredito, \r\n            T.Nombre AS TarjetaCredito_Nombre, \r\n            T.Codigo AS TarjetaCredito_Codigo, \r\n            T.ID_Financiera AS TarjetaCredito_IDFinanciera, \r\n            T.ID_Imagen AS TarjetaCredito_IDImagen, \r\n            T.Tipo AS TarjetaCredito_tTipo, \r\n            T.Costo_Transaccion AS TarjetaCredito_CostoTransaccion, \r\n            T.Usr_Creacion AS TarjetaCredito_UsrCreacion, \r\n            T.Fecha_Creacion AS TarjetaCredito_FechaCreacion, \r\n            T.Usr_Modificacion AS TarjetaCredito_UsrModificacion, \r\n            T.Fecha_Modificacion AS TarjetaCredito_FechaModificacion, \r\n            T.Dato1 AS TarjetaCredito_Dato1, \r\n            T.Dato2 AS TarjetaCredito_Dato2, \r\n            T.Dato3 AS TarjetaCredito_Dato3, \r\n            T.Dato4 AS TarjetaCredito_Dato4, \r\n            T.Dato5 AS TarjetaCredito_Dato5, \r\n            T.Dato6 AS TarjetaCredito_Dato6, \r\n            T.Row_Version AS TarjetaCredito_RowVersion, \r\n            T.Borrado AS TarjetaCredito_Borrado, \r\n            T.ID_CLIENTE AS TarjetaCredito_IDCliente, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Tarjeta_Credito AS T\r\n    ) AS T1");
        }

        /// <summary>
        /// Maps IPointEntities.TarjetaFidelizacionSet onto Tarjeta_Fidelizacion with 17 arguments.
        /// The conversion-rate columns Tasa_Conversion_ML_Puntos and Tasa_Conversion_Puntos_ML
        /// differ only in the order of their last two name parts, so they are easy to swap. They
        /// must remain the fourth and fifth constructor arguments, in that order, or each value
        /// would land in the other's property.
        /// </summary>
        private KeyValuePair<string, string> GetView394()
        {
            return new KeyValuePair<string, string>("IPointEntities.TarjetaFidelizacionSet", "\r\n    SELECT VALUE -- Constructing TarjetaFidelizacionSet\r\n        [IPointModel.TarjetaFidelizacion](T1.TarjetaFidelizacion_IDTarjetaFidelizacion, T1.TarjetaFidelizacion_Nombre, T1.TarjetaFidelizacion_IDEmpresa, T1.TarjetaFidelizacion_TasaConversionMLPuntos, T1.TarjetaFidelizacion_TasaConversionPuntosML, T1.TarjetaFidelizacion_UsrCreacion, T1.TarjetaFidelizacion_FechaCreacion, T1.TarjetaFidelizacion_UsrModificacion, T1.TarjetaFidelizacion_FechaModificacion, T1.TarjetaFidelizacion_Dato1, T1.TarjetaFidelizacion_Dato2, T1.TarjetaFidelizacion_Dato3, T1.TarjetaFidelizacion_Dato4, T1.TarjetaFidelizacion_Dato5, T1.TarjetaFidelizacion_Dato6, T1.TarjetaFidelizacion_RowVersion, T1.TarjetaFidelizacion_Borrado)\r\n    FROM (\r\n        SELECT \r\n            T.ID_Tarjeta_Fidelizacion AS TarjetaFidelizacion_IDTarjetaFidelizacion, \r\n            T.Nombre AS TarjetaFidelizacion_Nombre, \r\n            T.ID_Empresa AS TarjetaFidelizacion_IDEmpresa, \r\n            T.Tasa_Conversion_ML_Puntos AS TarjetaFidelizacion_TasaConversionMLPuntos, \r\n            T.Tasa_Conversion_Puntos_ML AS TarjetaFidelizacion_TasaConversionPuntosML, \r\n            T.Usr_Creacion AS TarjetaFidelizacion_UsrCreacion, \r\n            T.Fecha_Creacion AS TarjetaFidelizacion_FechaCreacion, \r\n            T.Usr_Modificacion AS TarjetaFidelizacion_UsrModificacion, \r\n            T.Fecha_Modificacion AS TarjetaFidelizacion_FechaModificacion, \r\n            T.Dato1 AS TarjetaFidelizacion_Dato1, \r\n            T.Dato2 AS TarjetaFidelizacion_Dato2, \r\n            T.Dato3 AS TarjetaFidelizacion_Dato3, \r\n            T.Dato4 AS TarjetaFidelizacion_Dato4, \r\n            T.Dato5 AS TarjetaFidelizacion_Dato5, \r\n            T.Dato6 AS TarjetaFidelizacion_Dato6, \r\n            T.Row_Version AS TarjetaFidelizacion_RowVersion, \r\n            T.Borrado AS TarjetaFidelizacion_Borrado, \r\n            True AS _from0\r\n        FROM IPointModelStoreContainer.Tarjeta_Fidelizacion AS T\r\n    ) AS T1");
        }
    }
}
