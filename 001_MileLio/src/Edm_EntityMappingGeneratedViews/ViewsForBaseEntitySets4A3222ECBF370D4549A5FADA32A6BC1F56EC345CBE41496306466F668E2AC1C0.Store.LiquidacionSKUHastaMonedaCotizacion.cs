#pragma warning disable 1591

namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Implements the <see cref="System.Data.Mapping.EntityViewContainer"/> for the conceptual model to storage model mapping.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the Liquidacion_SKU view with fifteen columns. The key names the store set the
        /// query defines, so it must match the container's set name character for character.
        /// </summary>
        private KeyValuePair<string,string> GetView80()
        {
            // The inner select turns conceptual names such as IDLiquidacionSKU into aliases such
            // as [Liquidacion_SKU.ID_Liquidacion_SKU]; the brackets are needed because a bare dot
            // would be read as member access. The outer constructor takes its arguments by
            // position, so the fifteen T1 references must stay in the store type's property order:
            // moving Precio after ID_SKU_Empresa would put each value in the other's slot. The --
            // Constructing text is an Entity SQL comment that only the following \r\n ends, so
            // removing that line break would comment out the query.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Liquidacion_SKU", "\r\n    SELECT VALUE -- Constructing Liquidacion_SKU\r\n        [IPointModel.Store.Liquidacion_SKU](T1.[Liquidacion_SKU.ID_Liquidacion_SKU], T1.[Liquidacion_SKU.Precio], T1.[Liquidacion_SKU.ID_Liquidacion_Producto], T1.[Liquidacion_SKU.ID_SKU_Empresa], T1.[Liquidacion_SKU.Usr_Creacion], T1.[Liquidacion_SKU.Fecha_Creacion], T1.[Liquidacion_SKU.Usr_Modificacion], T1.[Liquidacion_SKU.Fecha_Modificacion], T1.[Liquidacion_SKU.Row_Version], T1.[Liquidacion_SKU.Dato1], T1.[Liquidacion_SKU.Dato2], T1.[Liquidacion_SKU.Dato3], T1.[Liquidacion_SKU.Dato4], T1.[Liquidacion_SKU.Dato5], T1.[Liquidacion_SKU.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDLiquidacionSKU AS [Liquidacion_SKU.ID_Liquidacion_SKU], \r\n            T.Precio AS [Liquidacion_SKU.Precio], \r\n            T.IDLiquidacionProducto AS [Liquidacion_SKU.ID_Liquidacion_Producto], \r\n            T.IDSKUEmpresa AS [Liquidacion_SKU.ID_SKU_Empresa], \r\n            T.UsrCreacion AS [Liquidacion_SKU.Usr_Creacion], \r\n            T.FechaCreacion AS [Liquidacion_SKU.Fecha_Creacion], \r\n            T.UsrModificacion AS [Liquidacion_SKU.Usr_Modificacion], \r\n            T.FechaModificacion AS [Liquidacion_SKU.Fecha_Modificacion], \r\n            T.RowVersion AS [Liquidacion_SKU.Row_Version], \r\n            T.Dato1 AS [Liquidacion_SKU.Dato1], \r\n            T.Dato2 AS [Liquidacion_SKU.Dato2], \r\n            T.Dato3 AS [Liquidacion_SKU.Dato3], \r\n            T.Dato4 AS [Liquidacion_SKU.Dato4], \r\n            T.Dato5 AS [Liquidacion_SKU.Dato5], \r\n            T.Dato6 AS [Liquidacion_SKU.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.LiquidacionSKUSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Lista_Precio view, the widest in this group at 27 columns, including the
        /// Estado and Tipo fields, two colour columns, the base list, currency and season IDs, and
        /// the Borrado and Activa flags after Dato1 to Dato6.
        /// </summary>
        private KeyValuePair<string,string> GetView81()
        {
            // 2574 is only the starting capacity. If the appended text is longer, the builder
            // grows, so an edit that lengthens the query stays correct and costs at most a
            // reallocation.
            StringBuilder builder = new StringBuilder(2574);
            // Fragments break at fixed widths, even inside identifiers such as List|a_Precio, so
            // the split points carry no meaning. Only the concatenated text counts, and a lost or
            // doubled character at a boundary corrupts a name with no build error.
            builder.Append("\r\n    SELECT VALUE -- Constructing Lista_Precio\r\n        [IPointModel.Store.List");
            builder.Append("a_Precio](T1.[Lista_Precio.ID_Lista_Precio], T1.[Lista_Precio.Nombre], T1.[Lista");
            builder.Append("_Precio.Descripcion], T1.[Lista_Precio.ID_Empresa], T1.[Lista_Precio.Estado], T1");
            builder.Append(".[Lista_Precio.Tipo_Lista], T1.[Lista_Precio.Tipo_Precios], T1.[Lista_Precio.Tip");
            builder.Append("o_Redondeo], T1.[Lista_Precio.Color_Fuente], T1.[Lista_Precio.Color_Fondo], T1.[");
            builder.Append("Lista_Precio.ID_Lista_Precio_Base], T1.[Lista_Precio.ID_Moneda], T1.[Lista_Preci");
            builder.Append("o.ID_Temporada], T1.[Lista_Precio.ACTIVE_FOR_REPLICATION], T1.[Lista_Precio.Usr_");
            builder.Append("Creacion], T1.[Lista_Precio.Fecha_Creacion], T1.[Lista_Precio.Usr_Modificacion],");
            builder.Append(" T1.[Lista_Precio.Fecha_Modificacion], T1.[Lista_Precio.Row_Version], T1.[Lista_");
            builder.Append("Precio.Dato1], T1.[Lista_Precio.Dato2], T1.[Lista_Precio.Dato3], T1.[Lista_Preci");
            builder.Append("o.Dato4], T1.[Lista_Precio.Dato5], T1.[Lista_Precio.Dato6], T1.[Lista_Precio.Bor");
            // The closing parenthesis ends the constructor argument list and FROM ( opens the
            // inner select. Each inner alias from here on must equal the name the outer list uses
            // for it.
            builder.Append("rado], T1.[Lista_Precio.Activa])\r\n    FROM (\r\n        SELECT \r\n            T.IDL");
            builder.Append("istaPrecio AS [Lista_Precio.ID_Lista_Precio], \r\n            T.Nombre AS [Lista_P");
            builder.Append("recio.Nombre], \r\n            T.Descripcion AS [Lista_Precio.Descripcion], \r\n    ");
            // The conceptual properties tEstado, tTipoLista, tTipoPrecios and tTipoRedondeo drop
            // their t prefix in the store columns Estado, Tipo_Lista, Tipo_Precios and
            // Tipo_Redondeo.
            builder.Append("        T.IDEmpresa AS [Lista_Precio.ID_Empresa], \r\n            T.tEstado AS [Li");
            builder.Append("sta_Precio.Estado], \r\n            T.tTipoLista AS [Lista_Precio.Tipo_Lista], \r\n ");
            builder.Append("           T.tTipoPrecios AS [Lista_Precio.Tipo_Precios], \r\n            T.tTipoR");
            builder.Append("edondeo AS [Lista_Precio.Tipo_Redondeo], \r\n            T.ColorFuente AS [Lista_P");
            builder.Append("recio.Color_Fuente], \r\n            T.ColorFondo AS [Lista_Precio.Color_Fondo], \r");
            // IDListaBase maps to ID_Lista_Precio_Base, and ActiveForReplication maps to the
            // upper-case ACTIVE_FOR_REPLICATION. These pairs don't follow the plain
            // insert-underscores rule most other columns follow, so they can't be derived from one
            // another.
            builder.Append("\n            T.IDListaBase AS [Lista_Precio.ID_Lista_Precio_Base], \r\n           ");
            builder.Append(" T.IDMoneda AS [Lista_Precio.ID_Moneda], \r\n            T.IDTemporada AS [Lista_P");
            builder.Append("recio.ID_Temporada], \r\n            T.ActiveForReplication AS [Lista_Precio.ACTIV");
            builder.Append("E_FOR_REPLICATION], \r\n            T.UsrCreacion AS [Lista_Precio.Usr_Creacion], ");
            builder.Append("\r\n            T.FechaCreacion AS [Lista_Precio.Fecha_Creacion], \r\n            T.");
            builder.Append("UsrModificacion AS [Lista_Precio.Usr_Modificacion], \r\n            T.FechaModific");
            builder.Append("acion AS [Lista_Precio.Fecha_Modificacion], \r\n            T.RowVersion AS [Lista");
            builder.Append("_Precio.Row_Version], \r\n            T.Dato1 AS [Lista_Precio.Dato1], \r\n         ");
            builder.Append("   T.Dato2 AS [Lista_Precio.Dato2], \r\n            T.Dato3 AS [Lista_Precio.Dato3");
            builder.Append("], \r\n            T.Dato4 AS [Lista_Precio.Dato4], \r\n            T.Dato5 AS [List");
            builder.Append("a_Precio.Dato5], \r\n            T.Dato6 AS [Lista_Precio.Dato6], \r\n            T.");
            builder.Append("Borrado AS [Lista_Precio.Borrado], \r\n            T.Activa AS [Lista_Precio.Activ");
            // The constant True AS _from0 column is produced by the inner select but never passed
            // to the constructor, so it adds no store property.
            builder.Append("a], \r\n            True AS _from0\r\n        FROM IPointEntities.ListaPrecioSet AS ");
            builder.Append("T\r\n    ) AS T1");
            // ToString joins the fragments into one string, and the key pairs it with the store
            // set Lista_Precio.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Lista_Precio", builder.ToString());
        }
    
        /// <summary>
        /// Builds the Lista_Precio_Base view with thirteen columns. Only ID_Lista_Precio_Base and
        /// ID_Lista_Precio go beyond the shared audit, Row_Version and Dato1 to Dato6 columns.
        /// </summary>
        private KeyValuePair<string,string> GetView82()
        {
            // Reads from ListaPrecioBaseSet. IDListaPrecioBase and IDListaPrecio map one to one
            // onto the two ID columns, first and second in the constructor.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Lista_Precio_Base", "\r\n    SELECT VALUE -- Constructing Lista_Precio_Base\r\n        [IPointModel.Store.Lista_Precio_Base](T1.[Lista_Precio_Base.ID_Lista_Precio_Base], T1.[Lista_Precio_Base.ID_Lista_Precio], T1.[Lista_Precio_Base.Usr_Creacion], T1.[Lista_Precio_Base.Fecha_Creacion], T1.[Lista_Precio_Base.Usr_Modificacion], T1.[Lista_Precio_Base.Fecha_Modificacion], T1.[Lista_Precio_Base.Row_Version], T1.[Lista_Precio_Base.Dato1], T1.[Lista_Precio_Base.Dato2], T1.[Lista_Precio_Base.Dato3], T1.[Lista_Precio_Base.Dato4], T1.[Lista_Precio_Base.Dato5], T1.[Lista_Precio_Base.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDListaPrecioBase AS [Lista_Precio_Base.ID_Lista_Precio_Base], \r\n            T.IDListaPrecio AS [Lista_Precio_Base.ID_Lista_Precio], \r\n            T.UsrCreacion AS [Lista_Precio_Base.Usr_Creacion], \r\n            T.FechaCreacion AS [Lista_Precio_Base.Fecha_Creacion], \r\n            T.UsrModificacion AS [Lista_Precio_Base.Usr_Modificacion], \r\n            T.FechaModificacion AS [Lista_Precio_Base.Fecha_Modificacion], \r\n            T.RowVersion AS [Lista_Precio_Base.Row_Version], \r\n            T.Dato1 AS [Lista_Precio_Base.Dato1], \r\n            T.Dato2 AS [Lista_Precio_Base.Dato2], \r\n            T.Dato3 AS [Lista_Precio_Base.Dato3], \r\n            T.Dato4 AS [Lista_Precio_Base.Dato4], \r\n            T.Dato5 AS [Lista_Precio_Base.Dato5], \r\n            T.Dato6 AS [Lista_Precio_Base.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.ListaPrecioBaseSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Lista_Precio_Sucursal view with seventeen columns: a Vigencia_Desde to
        /// Vigencia_Hasta pair, ID_Lista_Precio, ID_Sucursal and Orden_busqueda, then the audit,
        /// Row_Version and Dato columns.
        /// </summary>
        private KeyValuePair<string,string> GetView83()
        {
            // Capacity 2074 is a starting size in the same way as in GetView81; the query text can
            // exceed it without harm.
            StringBuilder builder = new StringBuilder(2074);
            builder.Append("\r\n    SELECT VALUE -- Constructing Lista_Precio_Sucursal\r\n        [IPointModel.S");
            builder.Append("tore.Lista_Precio_Sucursal](T1.[Lista_Precio_Sucursal.ID_Lista_Precio_Sucursal],");
            builder.Append(" T1.[Lista_Precio_Sucursal.Vigencia_Desde], T1.[Lista_Precio_Sucursal.Vigencia_H");
            builder.Append("asta], T1.[Lista_Precio_Sucursal.ID_Lista_Precio], T1.[Lista_Precio_Sucursal.ID_");
            builder.Append("Sucursal], T1.[Lista_Precio_Sucursal.Orden_busqueda], T1.[Lista_Precio_Sucursal.");
            builder.Append("Usr_Creacion], T1.[Lista_Precio_Sucursal.Fecha_Creacion], T1.[Lista_Precio_Sucur");
            builder.Append("sal.Usr_Modificacion], T1.[Lista_Precio_Sucursal.Fecha_Modificacion], T1.[Lista_");
            builder.Append("Precio_Sucursal.Row_Version], T1.[Lista_Precio_Sucursal.Dato1], T1.[Lista_Precio");
            builder.Append("_Sucursal.Dato2], T1.[Lista_Precio_Sucursal.Dato3], T1.[Lista_Precio_Sucursal.Da");
            builder.Append("to4], T1.[Lista_Precio_Sucursal.Dato5], T1.[Lista_Precio_Sucursal.Dato6])\r\n    F");
            builder.Append("ROM (\r\n        SELECT \r\n            T.IDListaPrecioSucursal AS [Lista_Precio_Suc");
            builder.Append("ursal.ID_Lista_Precio_Sucursal], \r\n            T.VigenciaDesde AS [Lista_Precio_");
            builder.Append("Sucursal.Vigencia_Desde], \r\n            T.VigenciaHasta AS [Lista_Precio_Sucursa");
            builder.Append("l.Vigencia_Hasta], \r\n            T.IDListaPrecio AS [Lista_Precio_Sucursal.ID_Li");
            builder.Append("sta_Precio], \r\n            T.IDSucursal AS [Lista_Precio_Sucursal.ID_Sucursal], ");
            // Ordenbusqueda becomes Orden_busqueda with a lower-case b, so the store name's case
            // must be kept exactly as written in both the alias and the outer reference.
            builder.Append("\r\n            T.Ordenbusqueda AS [Lista_Precio_Sucursal.Orden_busqueda], \r\n     ");
            builder.Append("       T.UsrCreacion AS [Lista_Precio_Sucursal.Usr_Creacion], \r\n            T.Fe");
            builder.Append("chaCreacion AS [Lista_Precio_Sucursal.Fecha_Creacion], \r\n            T.UsrModifi");
            builder.Append("cacion AS [Lista_Precio_Sucursal.Usr_Modificacion], \r\n            T.FechaModific");
            builder.Append("acion AS [Lista_Precio_Sucursal.Fecha_Modificacion], \r\n            T.RowVersion ");
            builder.Append("AS [Lista_Precio_Sucursal.Row_Version], \r\n            T.Dato1 AS [Lista_Precio_S");
            builder.Append("ucursal.Dato1], \r\n            T.Dato2 AS [Lista_Precio_Sucursal.Dato2], \r\n      ");
            builder.Append("      T.Dato3 AS [Lista_Precio_Sucursal.Dato3], \r\n            T.Dato4 AS [Lista_");
            builder.Append("Precio_Sucursal.Dato4], \r\n            T.Dato5 AS [Lista_Precio_Sucursal.Dato5], ");
            builder.Append("\r\n            T.Dato6 AS [Lista_Precio_Sucursal.Dato6], \r\n            True AS _f");
            // The last fragment closes the inner select over ListaPrecioSucursalSet and names it
            // T1, the name every outer reference uses.
            builder.Append("rom0\r\n        FROM IPointEntities.ListaPrecioSucursalSet AS T\r\n    ) AS T1");
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Lista_Precio_Sucursal", builder.ToString());
        }
    
        /// <summary>
        /// Builds the Lista_Precio_Usrs_Aut view. Unlike the other views here, it has no ID column
        /// named after itself. Its first two columns are ID_Lista_Precio and ID_Usuario, followed
        /// by Autorizado, Comentarios, the audit columns, Row_Version and Dato1 to Dato6, fifteen
        /// in all.
        /// </summary>
        private KeyValuePair<string,string> GetView84()
        {
            // Reads from ListaPrecioUsrsAutSet. IDListaPrecio and IDUsuario fill the first two
            // constructor slots, so their order here decides which ID lands in which store column.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Lista_Precio_Usrs_Aut", "\r\n    SELECT VALUE -- Constructing Lista_Precio_Usrs_Aut\r\n        [IPointModel.Store.Lista_Precio_Usrs_Aut](T1.[Lista_Precio_Usrs_Aut.ID_Lista_Precio], T1.[Lista_Precio_Usrs_Aut.ID_Usuario], T1.[Lista_Precio_Usrs_Aut.Autorizado], T1.[Lista_Precio_Usrs_Aut.Comentarios], T1.[Lista_Precio_Usrs_Aut.Usr_Creacion], T1.[Lista_Precio_Usrs_Aut.Fecha_Creacion], T1.[Lista_Precio_Usrs_Aut.Usr_Modificacion], T1.[Lista_Precio_Usrs_Aut.Fecha_Modificacion], T1.[Lista_Precio_Usrs_Aut.Row_Version], T1.[Lista_Precio_Usrs_Aut.Dato1], T1.[Lista_Precio_Usrs_Aut.Dato2], T1.[Lista_Precio_Usrs_Aut.Dato3], T1.[Lista_Precio_Usrs_Aut.Dato4], T1.[Lista_Precio_Usrs_Aut.Dato5], T1.[Lista_Precio_Usrs_Aut.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDListaPrecio AS [Lista_Precio_Usrs_Aut.ID_Lista_Precio], \r\n            T.IDUsuario AS [Lista_Precio_Usrs_Aut.ID_Usuario], \r\n            T.Autorizado AS [Lista_Precio_Usrs_Aut.Autorizado], \r\n            T.Comentarios AS [Lista_Precio_Usrs_Aut.Comentarios], \r\n            T.UsrCreacion AS [Lista_Precio_Usrs_Aut.Usr_Creacion], \r\n            T.FechaCreacion AS [Lista_Precio_Usrs_Aut.Fecha_Creacion], \r\n            T.UsrModificacion AS [Lista_Precio_Usrs_Aut.Usr_Modificacion], \r\n            T.FechaModificacion AS [Lista_Precio_Usrs_Aut.Fecha_Modificacion], \r\n            T.RowVersion AS [Lista_Precio_Usrs_Aut.Row_Version], \r\n            T.Dato1 AS [Lista_Precio_Usrs_Aut.Dato1], \r\n            T.Dato2 AS [Lista_Precio_Usrs_Aut.Dato2], \r\n            T.Dato3 AS [Lista_Precio_Usrs_Aut.Dato3], \r\n            T.Dato4 AS [Lista_Precio_Usrs_Aut.Dato4], \r\n            T.Dato5 AS [Lista_Precio_Usrs_Aut.Dato5], \r\n            T.Dato6 AS [Lista_Precio_Usrs_Aut.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.ListaPrecioUsrsAutSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Lote view with fifteen columns and mixed alias styles. Numero, Cantidad and
        /// Dato1 to Dato6 use plain names such as Lote_Numero, and the rest use dotted, bracketed
        /// names.
        /// </summary>
        private KeyValuePair<string,string> GetView85()
        {
            // Unbracketed aliases such as Lote_Cantidad are valid because they contain no dot.
            // Whichever style an alias uses, the inner AS name and the outer T1 reference must be
            // spelled the same: T.Cantidad AS Lote_Cantidad is read back as T1.Lote_Cantidad.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Lote", "\r\n    SELECT VALUE -- Constructing Lote\r\n        [IPointModel.Store.Lote](T1.[Lote.ID_Lote], T1.Lote_Numero, T1.[Lote.Fecha_Vencimiento], T1.Lote_Cantidad, T1.[Lote.Usr_Creacion], T1.[Lote.Fecha_Creacion], T1.[Lote.Usr_Modificacion], T1.[Lote.Fecha_Modificacion], T1.[Lote.Row_Version], T1.Lote_Dato1, T1.Lote_Dato2, T1.Lote_Dato3, T1.Lote_Dato4, T1.Lote_Dato5, T1.Lote_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.IDLote AS [Lote.ID_Lote], \r\n            T.Numero AS Lote_Numero, \r\n            T.FechaVencimiento AS [Lote.Fecha_Vencimiento], \r\n            T.Cantidad AS Lote_Cantidad, \r\n            T.UsrCreacion AS [Lote.Usr_Creacion], \r\n            T.FechaCreacion AS [Lote.Fecha_Creacion], \r\n            T.UsrModificacion AS [Lote.Usr_Modificacion], \r\n            T.FechaModificacion AS [Lote.Fecha_Modificacion], \r\n            T.RowVersion AS [Lote.Row_Version], \r\n            T.Dato1 AS Lote_Dato1, \r\n            T.Dato2 AS Lote_Dato2, \r\n            T.Dato3 AS Lote_Dato3, \r\n            T.Dato4 AS Lote_Dato4, \r\n            T.Dato5 AS Lote_Dato5, \r\n            T.Dato6 AS Lote_Dato6, \r\n            True AS _from0\r\n        FROM IPointEntities.LoteSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Lugar_Exhibicion view with fifteen columns: Nombre, Descripcion, the audit
        /// columns, Row_Version, Dato1 to Dato6 and Borrado last.
        /// </summary>
        private KeyValuePair<string,string> GetView86()
        {
            // Every alias here is dotted and bracketed, including [Lugar_Exhibicion.Borrado], and
            // the outer list repeats them in the inner select's order.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Lugar_Exhibicion", "\r\n    SELECT VALUE -- Constructing Lugar_Exhibicion\r\n        [IPointModel.Store.Lugar_Exhibicion](T1.[Lugar_Exhibicion.ID_Lugar_Exhibicion], T1.[Lugar_Exhibicion.Nombre], T1.[Lugar_Exhibicion.Descripcion], T1.[Lugar_Exhibicion.Usr_Creacion], T1.[Lugar_Exhibicion.Fecha_Creacion], T1.[Lugar_Exhibicion.Usr_Modificacion], T1.[Lugar_Exhibicion.Fecha_Modificacion], T1.[Lugar_Exhibicion.Row_Version], T1.[Lugar_Exhibicion.Dato1], T1.[Lugar_Exhibicion.Dato2], T1.[Lugar_Exhibicion.Dato3], T1.[Lugar_Exhibicion.Dato4], T1.[Lugar_Exhibicion.Dato5], T1.[Lugar_Exhibicion.Dato6], T1.[Lugar_Exhibicion.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDLugarExhibicion AS [Lugar_Exhibicion.ID_Lugar_Exhibicion], \r\n            T.Nombre AS [Lugar_Exhibicion.Nombre], \r\n            T.Descripcion AS [Lugar_Exhibicion.Descripcion], \r\n            T.UsrCreacion AS [Lugar_Exhibicion.Usr_Creacion], \r\n            T.FechaCreacion AS [Lugar_Exhibicion.Fecha_Creacion], \r\n            T.UsrModificacion AS [Lugar_Exhibicion.Usr_Modificacion], \r\n            T.FechaModificacion AS [Lugar_Exhibicion.Fecha_Modificacion], \r\n            T.RowVersion AS [Lugar_Exhibicion.Row_Version], \r\n            T.Dato1 AS [Lugar_Exhibicion.Dato1], \r\n            T.Dato2 AS [Lugar_Exhibicion.Dato2], \r\n            T.Dato3 AS [Lugar_Exhibicion.Dato3], \r\n            T.Dato4 AS [Lugar_Exhibicion.Dato4], \r\n            T.Dato5 AS [Lugar_Exhibicion.Dato5], \r\n            T.Dato6 AS [Lugar_Exhibicion.Dato6], \r\n            T.Borrado AS [Lugar_Exhibicion.Borrado], \r\n            True AS _from0\r\n        FROM IPointEntities.LugarExhibicionSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Mailing view with nineteen columns, including Destinatarios_Adicionales,
        /// Mail_Body, ID_Campana_Publicitaria and ID_Empresa alongside the audit, Row_Version and
        /// Dato columns.
        /// </summary>
        private KeyValuePair<string,string> GetView87()
        {
            // Nombre, Descripcion, Fecha and Dato1 to Dato6 take plain Mailing_ aliases, and the
            // others take dotted ones. A renamed column must keep its alias style in both the
            // inner and the outer select.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Mailing", "\r\n    SELECT VALUE -- Constructing Mailing\r\n        [IPointModel.Store.Mailing](T1.[Mailing.ID_Mailing], T1.Mailing_Nombre, T1.Mailing_Descripcion, T1.[Mailing.Destinatarios_Adicionales], T1.Mailing_Fecha, T1.[Mailing.Mail_Body], T1.[Mailing.ID_Campana_Publicitaria], T1.[Mailing.ID_Empresa], T1.[Mailing.Usr_Creacion], T1.[Mailing.Fecha_Creacion], T1.[Mailing.Usr_Modificacion], T1.[Mailing.Fecha_Modificacion], T1.[Mailing.Row_Version], T1.Mailing_Dato1, T1.Mailing_Dato2, T1.Mailing_Dato3, T1.Mailing_Dato4, T1.Mailing_Dato5, T1.Mailing_Dato6)\r\n    FROM (\r\n        SELECT \r\n            T.IDMailing AS [Mailing.ID_Mailing], \r\n            T.Nombre AS Mailing_Nombre, \r\n            T.Descripcion AS Mailing_Descripcion, \r\n            T.DestinatariosAdicionales AS [Mailing.Destinatarios_Adicionales], \r\n            T.Fecha AS Mailing_Fecha, \r\n            T.MailBody AS [Mailing.Mail_Body], \r\n            T.IDCampanaPublicitaria AS [Mailing.ID_Campana_Publicitaria], \r\n            T.IDEmpresa AS [Mailing.ID_Empresa], \r\n            T.UsrCreacion AS [Mailing.Usr_Creacion], \r\n            T.FechaCreacion AS [Mailing.Fecha_Creacion], \r\n            T.UsrModificacion AS [Mailing.Usr_Modificacion], \r\n            T.FechaModificacion AS [Mailing.Fecha_Modificacion], \r\n            T.RowVersion AS [Mailing.Row_Version], \r\n            T.Dato1 AS Mailing_Dato1, \r\n            T.Dato2 AS Mailing_Dato2, \r\n            T.Dato3 AS Mailing_Dato3, \r\n            T.Dato4 AS Mailing_Dato4, \r\n            T.Dato5 AS Mailing_Dato5, \r\n            T.Dato6 AS Mailing_Dato6, \r\n            True AS _from0\r\n        FROM IPointEntities.MailingSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Modificacion_Precio_SKU view with eleven columns. Unlike its neighbours here,
        /// it has no Dato1 to Dato6 columns: it has Descripcion, Valor_Nuevo, Valor_Anterior,
        /// ID_SKU_Empresa and ID_Lista_Precio, plus the audit columns and Row_Version.
        /// </summary>
        private KeyValuePair<string,string> GetView88()
        {
            // ValorNuevo and ValorAnterior map to Valor_Nuevo and Valor_Anterior in the third and
            // fourth constructor slots. Listing them in the opposite order would store the new
            // value as the old one.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Modificacion_Precio_SKU", "\r\n    SELECT VALUE -- Constructing Modificacion_Precio_SKU\r\n        [IPointModel.Store.Modificacion_Precio_SKU](T1.[Modificacion_Precio_SKU.ID_Modificacion_Precio_SKU], T1.[Modificacion_Precio_SKU.Descripcion], T1.[Modificacion_Precio_SKU.Valor_Nuevo], T1.[Modificacion_Precio_SKU.Valor_Anterior], T1.[Modificacion_Precio_SKU.ID_SKU_Empresa], T1.[Modificacion_Precio_SKU.ID_Lista_Precio], T1.[Modificacion_Precio_SKU.Usr_Creacion], T1.[Modificacion_Precio_SKU.Fecha_Creacion], T1.[Modificacion_Precio_SKU.Usr_Modificacion], T1.[Modificacion_Precio_SKU.Fecha_Modificacion], T1.[Modificacion_Precio_SKU.Row_Version])\r\n    FROM (\r\n        SELECT \r\n            T.IDModificacionPrecioSKU AS [Modificacion_Precio_SKU.ID_Modificacion_Precio_SKU], \r\n            T.Descripcion AS [Modificacion_Precio_SKU.Descripcion], \r\n            T.ValorNuevo AS [Modificacion_Precio_SKU.Valor_Nuevo], \r\n            T.ValorAnterior AS [Modificacion_Precio_SKU.Valor_Anterior], \r\n            T.IDSKUEmpresa AS [Modificacion_Precio_SKU.ID_SKU_Empresa], \r\n            T.IDListaPrecio AS [Modificacion_Precio_SKU.ID_Lista_Precio], \r\n            T.UsrCreacion AS [Modificacion_Precio_SKU.Usr_Creacion], \r\n            T.FechaCreacion AS [Modificacion_Precio_SKU.Fecha_Creacion], \r\n            T.UsrModificacion AS [Modificacion_Precio_SKU.Usr_Modificacion], \r\n            T.FechaModificacion AS [Modificacion_Precio_SKU.Fecha_Modificacion], \r\n            T.RowVersion AS [Modificacion_Precio_SKU.Row_Version], \r\n            True AS _from0\r\n        FROM IPointEntities.ModificacionPrecioSKUSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Moneda view with seventeen columns: Nombre, Simbolo, Codigo, Tipo_Redondeo,
        /// the audit columns, Row_Version, Dato1 to Dato6 and Borrado.
        /// </summary>
        private KeyValuePair<string,string> GetView89()
        {
            // As in Lista_Precio, the conceptual tTipoRedondeo drops its t prefix to become
            // [Moneda.Tipo_Redondeo]. Borrado here uses the plain alias Moneda_Borrado, while
            // Lugar_Exhibicion uses a dotted one, so each view's style must be checked on its own.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Moneda", "\r\n    SELECT VALUE -- Constructing Moneda\r\n        [IPointModel.Store.Moneda](T1.[Moneda.ID_Moneda], T1.Moneda_Nombre, T1.Moneda_Simbolo, T1.Moneda_Codigo, T1.[Moneda.Tipo_Redondeo], T1.[Moneda.Usr_Creacion], T1.[Moneda.Fecha_Creacion], T1.[Moneda.Usr_Modificacion], T1.[Moneda.Fecha_Modificacion], T1.[Moneda.Row_Version], T1.Moneda_Dato1, T1.Moneda_Dato2, T1.Moneda_Dato3, T1.Moneda_Dato4, T1.Moneda_Dato5, T1.Moneda_Dato6, T1.Moneda_Borrado)\r\n    FROM (\r\n        SELECT \r\n            T.IDMoneda AS [Moneda.ID_Moneda], \r\n            T.Nombre AS Moneda_Nombre, \r\n            T.Simbolo AS Moneda_Simbolo, \r\n            T.Codigo AS Moneda_Codigo, \r\n            T.tTipoRedondeo AS [Moneda.Tipo_Redondeo], \r\n            T.UsrCreacion AS [Moneda.Usr_Creacion], \r\n            T.FechaCreacion AS [Moneda.Fecha_Creacion], \r\n            T.UsrModificacion AS [Moneda.Usr_Modificacion], \r\n            T.FechaModificacion AS [Moneda.Fecha_Modificacion], \r\n            T.RowVersion AS [Moneda.Row_Version], \r\n            T.Dato1 AS Moneda_Dato1, \r\n            T.Dato2 AS Moneda_Dato2, \r\n            T.Dato3 AS Moneda_Dato3, \r\n            T.Dato4 AS Moneda_Dato4, \r\n            T.Dato5 AS Moneda_Dato5, \r\n            T.Dato6 AS Moneda_Dato6, \r\n            T.Borrado AS Moneda_Borrado, \r\n            True AS _from0\r\n        FROM IPointEntities.MonedaSet AS T\r\n    ) AS T1");
        }
    
        /// <summary>
        /// Builds the Moneda_Cotizacion view with seventeen columns: Fecha, Compra, Venta,
        /// ID_Moneda, ID_Sucursal, the audit columns, Row_Version and Dato1 to Dato6.
        /// </summary>
        private KeyValuePair<string,string> GetView90()
        {
            // Fecha is the record's own column, separate from Fecha_Creacion and
            // Fecha_Modificacion. The positional constructor tells them apart only by order, so
            // swapping [Moneda_Cotizacion.Fecha] with [Moneda_Cotizacion.Fecha_Creacion] in the
            // outer list would put each value in the other's slot.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Moneda_Cotizacion", "\r\n    SELECT VALUE -- Constructing Moneda_Cotizacion\r\n        [IPointModel.Store.Moneda_Cotizacion](T1.[Moneda_Cotizacion.ID_Moneda_Cotizacion], T1.[Moneda_Cotizacion.Fecha], T1.[Moneda_Cotizacion.Compra], T1.[Moneda_Cotizacion.Venta], T1.[Moneda_Cotizacion.ID_Moneda], T1.[Moneda_Cotizacion.ID_Sucursal], T1.[Moneda_Cotizacion.Usr_Creacion], T1.[Moneda_Cotizacion.Fecha_Creacion], T1.[Moneda_Cotizacion.Usr_Modificacion], T1.[Moneda_Cotizacion.Fecha_Modificacion], T1.[Moneda_Cotizacion.Row_Version], T1.[Moneda_Cotizacion.Dato1], T1.[Moneda_Cotizacion.Dato2], T1.[Moneda_Cotizacion.Dato3], T1.[Moneda_Cotizacion.Dato4], T1.[Moneda_Cotizacion.Dato5], T1.[Moneda_Cotizacion.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDMonedaCotizacion AS [Moneda_Cotizacion.ID_Moneda_Cotizacion], \r\n            T.Fecha AS [Moneda_Cotizacion.Fecha], \r\n            T.Compra AS [Moneda_Cotizacion.Compra], \r\n            T.Venta AS [Moneda_Cotizacion.Venta], \r\n            T.IDMoneda AS [Moneda_Cotizacion.ID_Moneda], \r\n            T.IDSucursal AS [Moneda_Cotizacion.ID_Sucursal], \r\n            T.UsrCreacion AS [Moneda_Cotizacion.Usr_Creacion], \r\n            T.FechaCreacion AS [Moneda_Cotizacion.Fecha_Creacion], \r\n            T.UsrModificacion AS [Moneda_Cotizacion.Usr_Modificacion], \r\n            T.FechaModificacion AS [Moneda_Cotizacion.Fecha_Modificacion], \r\n            T.RowVersion AS [Moneda_Cotizacion.Row_Version], \r\n            T.Dato1 AS [Moneda_Cotizacion.Dato1], \r\n            T.Dato2 AS [Moneda_Cotizacion.Dato2], \r\n            T.Dato3 AS [Moneda_Cotizacion.Dato3], \r\n            T.Dato4 AS [Moneda_Cotizacion.Dato4], \r\n            T.Dato5 AS [Moneda_Cotizacion.Dato5], \r\n            T.Dato6 AS [Moneda_Cotizacion.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.MonedaCotizacionSet AS T\r\n    ) AS T1");
        }
    }
}
