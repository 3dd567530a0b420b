/*
 * Supplies Entity Framework with Entity SQL views that rebuild each store-side row type from its
 * matching conceptual entity set. Each GetViewNN method returns a pair. The key names a set in
 * IPointModelStoreContainer. The value is a query that reads IPointEntities.<Name>Set, renames
 * each conceptual property to the store property it feeds, and passes those columns by position to
 * the IPointModel.Store type constructor. The methods share no state, can be called in any order,
 * and build their text again on every call. The longer queries are assembled with a StringBuilder,
 * but the resulting text has the same shape as the single literals.
 */
using System.Collections.Generic;

namespace Edm_EntityMappingGeneratedViews
{
    #region Views

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : System.Data.Mapping.EntityViewContainer
    {
        /// <summary>
        /// Maps the conceptual CurvaTallesItemSet onto the store set Curva_Talles_Item. The key is
        /// the name this view is looked up by, so it must match the store container and set name
        /// exactly. The constructor call passes fourteen arguments: three identifying and quantity
        /// columns, the creation and modification columns, Row_Version and Dato1 to Dato6.
        /// </summary>
        private KeyValuePair<string, string> GetView30()
        {
            // The inner SELECT gives each source property a bracketed, dotted alias such as
            // [Curva_Talles_Item.ID_Curva_Talles], and the outer SELECT VALUE reads those same
            // aliases. Renaming one side without the other breaks the query. The constant True AS
            // _from0 column is produced but never passed to the constructor. The \r\n sequences
            // and spaces only lay out the text and do not change its meaning.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Curva_Talles_Item", "\r\n    SELECT VALUE -- Constructing Curva_Talles_Item\r\n        [IPointModel.Store.Curva_Talles_Item](T1.[Curva_Talles_Item.ID_Curva_Talles], T1.[Curva_Talles_Item.ID_Talle], T1.[Curva_Talles_Item.Cantidad], T1.[Curva_Talles_Item.Usr_Creacion], T1.[Curva_Talles_Item.Fecha_Creacion], T1.[Curva_Talles_Item.Usr_Modificacion], T1.[Curva_Talles_Item.Fecha_Modificacion], T1.[Curva_Talles_Item.Row_Version], T1.[Curva_Talles_Item.Dato1], T1.[Curva_Talles_Item.Dato2], T1.[Curva_Talles_Item.Dato3], T1.[Curva_Talles_Item.Dato4], T1.[Curva_Talles_Item.Dato5], T1.[Curva_Talles_Item.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDCurvaTalles AS [Curva_Talles_Item.ID_Curva_Talles], \r\n            T.IDTalle AS [Curva_Talles_Item.ID_Talle], \r\n            T.Cantidad AS [Curva_Talles_Item.Cantidad], \r\n            T.UsrCreacion AS [Curva_Talles_Item.Usr_Creacion], \r\n            T.FechaCreacion AS [Curva_Talles_Item.Fecha_Creacion], \r\n            T.UsrModificacion AS [Curva_Talles_Item.Usr_Modificacion], \r\n            T.FechaModificacion AS [Curva_Talles_Item.Fecha_Modificacion], \r\n            T.RowVersion AS [Curva_Talles_Item.Row_Version], \r\n            T.Dato1 AS [Curva_Talles_Item.Dato1], \r\n            T.Dato2 AS [Curva_Talles_Item.Dato2], \r\n            T.Dato3 AS [Curva_Talles_Item.Dato3], \r\n            T.Dato4 AS [Curva_Talles_Item.Dato4], \r\n            T.Dato5 AS [Curva_Talles_Item.Dato5], \r\n            T.Dato6 AS [Curva_Talles_Item.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.CurvaTallesItemSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Builds Datos_Empresa rows from DatosEmpresaSet with thirteen arguments: two identifiers,
        /// four creation and modification columns, Row_Version and Dato1 to Dato6. Each inner
        /// column keeps its conceptual name to the left of AS; for example, IDDatosEmpresa feeds
        /// ID_Datos_Empresa.
        /// </summary>
        private KeyValuePair<string, string> GetView31()
        {
            // A property added to the store type must be added both to the constructor list and to
            // the inner SELECT, at the matching position in the list.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Datos_Empresa", "\r\n    SELECT VALUE -- Constructing Datos_Empresa\r\n        [IPointModel.Store.Datos_Empresa](T1.[Datos_Empresa.ID_Datos_Empresa], T1.[Datos_Empresa.ID_Contacto], T1.[Datos_Empresa.Usr_Creacion], T1.[Datos_Empresa.Fecha_Creacion], T1.[Datos_Empresa.Usr_Modificacion], T1.[Datos_Empresa.Fecha_Modificacion], T1.[Datos_Empresa.Row_Version], T1.[Datos_Empresa.Dato1], T1.[Datos_Empresa.Dato2], T1.[Datos_Empresa.Dato3], T1.[Datos_Empresa.Dato4], T1.[Datos_Empresa.Dato5], T1.[Datos_Empresa.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDDatosEmpresa AS [Datos_Empresa.ID_Datos_Empresa], \r\n            T.IDContacto AS [Datos_Empresa.ID_Contacto], \r\n            T.UsrCreacion AS [Datos_Empresa.Usr_Creacion], \r\n            T.FechaCreacion AS [Datos_Empresa.Fecha_Creacion], \r\n            T.UsrModificacion AS [Datos_Empresa.Usr_Modificacion], \r\n            T.FechaModificacion AS [Datos_Empresa.Fecha_Modificacion], \r\n            T.RowVersion AS [Datos_Empresa.Row_Version], \r\n            T.Dato1 AS [Datos_Empresa.Dato1], \r\n            T.Dato2 AS [Datos_Empresa.Dato2], \r\n            T.Dato3 AS [Datos_Empresa.Dato3], \r\n            T.Dato4 AS [Datos_Empresa.Dato4], \r\n            T.Dato5 AS [Datos_Empresa.Dato5], \r\n            T.Dato6 AS [Datos_Empresa.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.DatosEmpresaSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Produces the Datos_Empresa_Contacto view, whose query text is assembled from fragments
        /// instead of written as one literal.
        /// </summary>
        private KeyValuePair<string, string> GetView32()
        {
            // The capacity 2070 only presizes the buffer for the joined text. If edits make the
            // text longer, the builder still grows, so the number affects allocation but not the
            // result.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2070);
            // Fragments split identifiers mid-word: [IPointModel. ends this append and Store.
            // begins the next. Only the concatenation reaches the parser, so edits must keep the
            // joined string intact rather than each fragment readable.
            builder.Append("\r\n    SELECT VALUE -- Constructing Datos_Empresa_Contacto\r\n        [IPointModel.");
            builder.Append("Store.Datos_Empresa_Contacto](T1.[Datos_Empresa_Contacto.ID_Contacto], T1.[Datos");
            builder.Append("_Empresa_Contacto.Nombre], T1.[Datos_Empresa_Contacto.Apellido], T1.[Datos_Empre");
            builder.Append("sa_Contacto.Cargo], T1.[Datos_Empresa_Contacto.EMail], T1.[Datos_Empresa_Contact");
            builder.Append("o.Telefono], T1.[Datos_Empresa_Contacto.Celular], T1.[Datos_Empresa_Contacto.Usr");
            builder.Append("_Creacion], T1.[Datos_Empresa_Contacto.Fecha_Creacion], T1.[Datos_Empresa_Contac");
            builder.Append("to.Usr_Modificacion], T1.[Datos_Empresa_Contacto.Fecha_Modificacion], T1.[Datos_");
            builder.Append("Empresa_Contacto.Row_Version], T1.[Datos_Empresa_Contacto.Dato1], T1.[Datos_Empr");
            builder.Append("esa_Contacto.Dato2], T1.[Datos_Empresa_Contacto.Dato3], T1.[Datos_Empresa_Contac");
            builder.Append("to.Dato4], T1.[Datos_Empresa_Contacto.Dato5], T1.[Datos_Empresa_Contacto.Dato6])");
            // This append closes the constructor list and starts the inner SELECT. Each property
            // of DatosEmpresaContactoSet, such as IDContacto, Nombre and EMail, is aliased to the
            // bracketed name the constructor arguments above read.
            builder.Append("\r\n    FROM (\r\n        SELECT \r\n            T.IDContacto AS [Datos_Empresa_Contac");
            builder.Append("to.ID_Contacto], \r\n            T.Nombre AS [Datos_Empresa_Contacto.Nombre], \r\n  ");
            builder.Append("          T.Apellido AS [Datos_Empresa_Contacto.Apellido], \r\n            T.Cargo");
            builder.Append(" AS [Datos_Empresa_Contacto.Cargo], \r\n            T.EMail AS [Datos_Empresa_Cont");
            builder.Append("acto.EMail], \r\n            T.Telefono AS [Datos_Empresa_Contacto.Telefono], \r\n  ");
            builder.Append("          T.Celular AS [Datos_Empresa_Contacto.Celular], \r\n            T.UsrCrea");
            builder.Append("cion AS [Datos_Empresa_Contacto.Usr_Creacion], \r\n            T.FechaCreacion AS ");
            builder.Append("[Datos_Empresa_Contacto.Fecha_Creacion], \r\n            T.UsrModificacion AS [Dat");
            builder.Append("os_Empresa_Contacto.Usr_Modificacion], \r\n            T.FechaModificacion AS [Dat");
            builder.Append("os_Empresa_Contacto.Fecha_Modificacion], \r\n            T.RowVersion AS [Datos_Em");
            builder.Append("presa_Contacto.Row_Version], \r\n            T.Dato1 AS [Datos_Empresa_Contacto.Da");
            builder.Append("to1], \r\n            T.Dato2 AS [Datos_Empresa_Contacto.Dato2], \r\n            T.D");
            builder.Append("ato3 AS [Datos_Empresa_Contacto.Dato3], \r\n            T.Dato4 AS [Datos_Empresa_");
            builder.Append("Contacto.Dato4], \r\n            T.Dato5 AS [Datos_Empresa_Contacto.Dato5], \r\n    ");
            // The boundary between this fragment and the next falls between \r and \n. This is
            // harmless, because only the joined text is parsed.
            builder.Append("        T.Dato6 AS [Datos_Empresa_Contacto.Dato6], \r\n            True AS _from0\r");
            builder.Append("\n        FROM IPointEntities.DatosEmpresaContactoSet AS T\r\n    ) AS T1");
            // The key is a separate literal and not part of the builder text, so the set name and
            // the query body can be changed independently.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Datos_Empresa_Contacto", builder.ToString());
        }
        /// <summary>
        /// Maps DatosEmpresaDireccionSet to the store set Datos_Empresa_Direccion with fifteen
        /// arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView33()
        {
            // The conceptual tTipo feeds the store property Tipo, and IDDatosEmpresa feeds
            // ID_Datos_Empresa. Source names to the left of AS must match the conceptual entity,
            // and aliases must match what the constructor reads, so the two sides need not look
            // alike.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Datos_Empresa_Direccion", "\r\n    SELECT VALUE -- Constructing Datos_Empresa_Direccion\r\n        [IPointModel.Store.Datos_Empresa_Direccion](T1.[Datos_Empresa_Direccion.ID_Direccion], T1.[Datos_Empresa_Direccion.ID_Datos_Empresa], T1.[Datos_Empresa_Direccion.Tipo], T1.[Datos_Empresa_Direccion.Nombre_Sucursal], T1.[Datos_Empresa_Direccion.Usr_Creacion], T1.[Datos_Empresa_Direccion.Fecha_Creacion], T1.[Datos_Empresa_Direccion.Usr_Modificacion], T1.[Datos_Empresa_Direccion.Fecha_Modificacion], T1.[Datos_Empresa_Direccion.Row_Version], T1.[Datos_Empresa_Direccion.Dato1], T1.[Datos_Empresa_Direccion.Dato2], T1.[Datos_Empresa_Direccion.Dato3], T1.[Datos_Empresa_Direccion.Dato4], T1.[Datos_Empresa_Direccion.Dato5], T1.[Datos_Empresa_Direccion.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDDireccion AS [Datos_Empresa_Direccion.ID_Direccion], \r\n            T.IDDatosEmpresa AS [Datos_Empresa_Direccion.ID_Datos_Empresa], \r\n            T.tTipo AS [Datos_Empresa_Direccion.Tipo], \r\n            T.NombreSucursal AS [Datos_Empresa_Direccion.Nombre_Sucursal], \r\n            T.UsrCreacion AS [Datos_Empresa_Direccion.Usr_Creacion], \r\n            T.FechaCreacion AS [Datos_Empresa_Direccion.Fecha_Creacion], \r\n            T.UsrModificacion AS [Datos_Empresa_Direccion.Usr_Modificacion], \r\n            T.FechaModificacion AS [Datos_Empresa_Direccion.Fecha_Modificacion], \r\n            T.RowVersion AS [Datos_Empresa_Direccion.Row_Version], \r\n            T.Dato1 AS [Datos_Empresa_Direccion.Dato1], \r\n            T.Dato2 AS [Datos_Empresa_Direccion.Dato2], \r\n            T.Dato3 AS [Datos_Empresa_Direccion.Dato3], \r\n            T.Dato4 AS [Datos_Empresa_Direccion.Dato4], \r\n            T.Dato5 AS [Datos_Empresa_Direccion.Dato5], \r\n            T.Dato6 AS [Datos_Empresa_Direccion.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.DatosEmpresaDireccionSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps DepositoSet to the store set Deposito with twenty-one arguments. These include
        /// Borrado, DepositoConInterfazStock and EnvioWeb after the six Dato columns.
        /// </summary>
        private KeyValuePair<string, string> GetView34()
        {
            // This query mixes two alias styles: bare identifiers such as Deposito_Codigo and
            // Deposito_Dato1, and bracketed dotted names such as [Deposito.ID_Deposito]. Brackets
            // are needed only where the alias contains a dot. IDUbicacionDefault is read into the
            // alias [Deposito.ID_Unicacion_Default], and the constructor call references that
            // exact spelling.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Deposito", "\r\n    SELECT VALUE -- Constructing Deposito\r\n        [IPointModel.Store.Deposito](T1.[Deposito.ID_Deposito], T1.Deposito_Codigo, T1.Deposito_Nombre, T1.[Deposito.Es_Logico], T1.[Deposito.ID_Direccion], T1.[Deposito.ID_Sucursal], T1.[Deposito.ID_Unicacion_Default], T1.[Deposito.Usr_Creacion], T1.[Deposito.Fecha_Creacion], T1.[Deposito.Usr_Modificacion], T1.[Deposito.Fecha_Modificacion], T1.[Deposito.Row_Version], T1.Deposito_Dato1, T1.Deposito_Dato2, T1.Deposito_Dato3, T1.Deposito_Dato4, T1.Deposito_Dato5, T1.Deposito_Dato6, T1.Deposito_Borrado, T1.[Deposito.DEPOSITO_CON_INTERFAZ_STOCK], T1.[Deposito.Envio_Web])\r\n    FROM (\r\n        SELECT \r\n            T.IDDeposito AS [Deposito.ID_Deposito], \r\n            T.Codigo AS Deposito_Codigo, \r\n            T.Nombre AS Deposito_Nombre, \r\n            T.EsLogico AS [Deposito.Es_Logico], \r\n            T.IDDireccion AS [Deposito.ID_Direccion], \r\n            T.IDSucursal AS [Deposito.ID_Sucursal], \r\n            T.IDUbicacionDefault AS [Deposito.ID_Unicacion_Default], \r\n            T.UsrCreacion AS [Deposito.Usr_Creacion], \r\n            T.FechaCreacion AS [Deposito.Fecha_Creacion], \r\n            T.UsrModificacion AS [Deposito.Usr_Modificacion], \r\n            T.FechaModificacion AS [Deposito.Fecha_Modificacion], \r\n            T.RowVersion AS [Deposito.Row_Version], \r\n            T.Dato1 AS Deposito_Dato1, \r\n            T.Dato2 AS Deposito_Dato2, \r\n            T.Dato3 AS Deposito_Dato3, \r\n            T.Dato4 AS Deposito_Dato4, \r\n            T.Dato5 AS Deposito_Dato5, \r\n            T.Dato6 AS Deposito_Dato6, \r\n            T.Borrado AS Deposito_Borrado, \r\n            T.DepositoConInterfazStock AS [Deposito.DEPOSITO_CON_INTERFAZ_STOCK], \r\n            T.EnvioWeb AS [Deposito.Envio_Web], \r\n            True AS _from0\r\n        FROM IPointEntities.DepositoSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps DepositoEstanteSet to Deposito_Estante. The conceptual IDEstanteria becomes the
        /// store column ID_Deposito_Estanteria.
        /// </summary>
        private KeyValuePair<string, string> GetView35()
        {
            // Sixteen arguments are passed, ending with Borrado after Dato1 to Dato6. The position
            // of each argument, not its alias, decides which store property it fills.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Deposito_Estante", "\r\n    SELECT VALUE -- Constructing Deposito_Estante\r\n        [IPointModel.Store.Deposito_Estante](T1.[Deposito_Estante.ID_Deposito_Estante], T1.[Deposito_Estante.Nombre], T1.[Deposito_Estante.Orden], T1.[Deposito_Estante.ID_Deposito_Estanteria], T1.[Deposito_Estante.Usr_Creacion], T1.[Deposito_Estante.Fecha_Creacion], T1.[Deposito_Estante.Usr_Modificacion], T1.[Deposito_Estante.Fecha_Modificacion], T1.[Deposito_Estante.Row_Version], T1.[Deposito_Estante.Dato1], T1.[Deposito_Estante.Dato2], T1.[Deposito_Estante.Dato3], T1.[Deposito_Estante.Dato4], T1.[Deposito_Estante.Dato5], T1.[Deposito_Estante.Dato6], T1.[Deposito_Estante.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDDepositoEstante AS [Deposito_Estante.ID_Deposito_Estante], \r\n            T.Nombre AS [Deposito_Estante.Nombre], \r\n            T.Orden AS [Deposito_Estante.Orden], \r\n            T.IDEstanteria AS [Deposito_Estante.ID_Deposito_Estanteria], \r\n            T.UsrCreacion AS [Deposito_Estante.Usr_Creacion], \r\n            T.FechaCreacion AS [Deposito_Estante.Fecha_Creacion], \r\n            T.UsrModificacion AS [Deposito_Estante.Usr_Modificacion], \r\n            T.FechaModificacion AS [Deposito_Estante.Fecha_Modificacion], \r\n            T.RowVersion AS [Deposito_Estante.Row_Version], \r\n            T.Dato1 AS [Deposito_Estante.Dato1], \r\n            T.Dato2 AS [Deposito_Estante.Dato2], \r\n            T.Dato3 AS [Deposito_Estante.Dato3], \r\n            T.Dato4 AS [Deposito_Estante.Dato4], \r\n            T.Dato5 AS [Deposito_Estante.Dato5], \r\n            T.Dato6 AS [Deposito_Estante.Dato6], \r\n            T.Borrado AS [Deposito_Estante.Borrado], \r\n            True AS _from0\r\n        FROM IPointEntities.DepositoEstanteSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps DepositoEstanteriaSet to Deposito_Estanteria. IDPasillo is renamed
        /// ID_Deposito_Pasillo.
        /// </summary>
        private KeyValuePair<string, string> GetView36()
        {
            // The conceptual tLado supplies the store column Lado, the same t-prefix rename as
            // tTipo to Tipo in the Datos_Empresa_Direccion view. Seventeen arguments are passed.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Deposito_Estanteria", "\r\n    SELECT VALUE -- Constructing Deposito_Estanteria\r\n        [IPointModel.Store.Deposito_Estanteria](T1.[Deposito_Estanteria.ID_Deposito_Estanteria], T1.[Deposito_Estanteria.Nombre], T1.[Deposito_Estanteria.Orden], T1.[Deposito_Estanteria.Lado], T1.[Deposito_Estanteria.ID_Deposito_Pasillo], T1.[Deposito_Estanteria.Usr_Creacion], T1.[Deposito_Estanteria.Fecha_Creacion], T1.[Deposito_Estanteria.Usr_Modificacion], T1.[Deposito_Estanteria.Fecha_Modificacion], T1.[Deposito_Estanteria.Row_Version], T1.[Deposito_Estanteria.Dato1], T1.[Deposito_Estanteria.Dato2], T1.[Deposito_Estanteria.Dato3], T1.[Deposito_Estanteria.Dato4], T1.[Deposito_Estanteria.Dato5], T1.[Deposito_Estanteria.Dato6], T1.[Deposito_Estanteria.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDDepositoEstanteria AS [Deposito_Estanteria.ID_Deposito_Estanteria], \r\n            T.Nombre AS [Deposito_Estanteria.Nombre], \r\n            T.Orden AS [Deposito_Estanteria.Orden], \r\n            T.tLado AS [Deposito_Estanteria.Lado], \r\n            T.IDPasillo AS [Deposito_Estanteria.ID_Deposito_Pasillo], \r\n            T.UsrCreacion AS [Deposito_Estanteria.Usr_Creacion], \r\n            T.FechaCreacion AS [Deposito_Estanteria.Fecha_Creacion], \r\n            T.UsrModificacion AS [Deposito_Estanteria.Usr_Modificacion], \r\n            T.FechaModificacion AS [Deposito_Estanteria.Fecha_Modificacion], \r\n            T.RowVersion AS [Deposito_Estanteria.Row_Version], \r\n            T.Dato1 AS [Deposito_Estanteria.Dato1], \r\n            T.Dato2 AS [Deposito_Estanteria.Dato2], \r\n            T.Dato3 AS [Deposito_Estanteria.Dato3], \r\n            T.Dato4 AS [Deposito_Estanteria.Dato4], \r\n            T.Dato5 AS [Deposito_Estanteria.Dato5], \r\n            T.Dato6 AS [Deposito_Estanteria.Dato6], \r\n            T.Borrado AS [Deposito_Estanteria.Borrado], \r\n            True AS _from0\r\n        FROM IPointEntities.DepositoEstanteriaSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Maps DepositoPasilloSet to Deposito_Pasillo. Both Activo and Borrado pass through
        /// unchanged except for their aliases.
        /// </summary>
        private KeyValuePair<string, string> GetView37()
        {
            // The seventeen arguments are, in order: identifier, Nombre, Orden, ID_Deposito,
            // Activo, the four creation and modification columns, Row_Version, Dato1 to Dato6 and
            // Borrado.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Deposito_Pasillo", "\r\n    SELECT VALUE -- Constructing Deposito_Pasillo\r\n        [IPointModel.Store.Deposito_Pasillo](T1.[Deposito_Pasillo.ID_Deposito_Pasillo], T1.[Deposito_Pasillo.Nombre], T1.[Deposito_Pasillo.Orden], T1.[Deposito_Pasillo.ID_Deposito], T1.[Deposito_Pasillo.Activo], T1.[Deposito_Pasillo.Usr_Creacion], T1.[Deposito_Pasillo.Fecha_Creacion], T1.[Deposito_Pasillo.Usr_Modificacion], T1.[Deposito_Pasillo.Fecha_Modificacion], T1.[Deposito_Pasillo.Row_Version], T1.[Deposito_Pasillo.Dato1], T1.[Deposito_Pasillo.Dato2], T1.[Deposito_Pasillo.Dato3], T1.[Deposito_Pasillo.Dato4], T1.[Deposito_Pasillo.Dato5], T1.[Deposito_Pasillo.Dato6], T1.[Deposito_Pasillo.Borrado])\r\n    FROM (\r\n        SELECT \r\n            T.IDDepositoPasillo AS [Deposito_Pasillo.ID_Deposito_Pasillo], \r\n            T.Nombre AS [Deposito_Pasillo.Nombre], \r\n            T.Orden AS [Deposito_Pasillo.Orden], \r\n            T.IDDeposito AS [Deposito_Pasillo.ID_Deposito], \r\n            T.Activo AS [Deposito_Pasillo.Activo], \r\n            T.UsrCreacion AS [Deposito_Pasillo.Usr_Creacion], \r\n            T.FechaCreacion AS [Deposito_Pasillo.Fecha_Creacion], \r\n            T.UsrModificacion AS [Deposito_Pasillo.Usr_Modificacion], \r\n            T.FechaModificacion AS [Deposito_Pasillo.Fecha_Modificacion], \r\n            T.RowVersion AS [Deposito_Pasillo.Row_Version], \r\n            T.Dato1 AS [Deposito_Pasillo.Dato1], \r\n            T.Dato2 AS [Deposito_Pasillo.Dato2], \r\n            T.Dato3 AS [Deposito_Pasillo.Dato3], \r\n            T.Dato4 AS [Deposito_Pasillo.Dato4], \r\n            T.Dato5 AS [Deposito_Pasillo.Dato5], \r\n            T.Dato6 AS [Deposito_Pasillo.Dato6], \r\n            T.Borrado AS [Deposito_Pasillo.Borrado], \r\n            True AS _from0\r\n        FROM IPointEntities.DepositoPasilloSet AS T\r\n    ) AS T1");
        }
        /// <summary>
        /// Builds the Deposito_Ubicacion view from fragments, like the Datos_Empresa_Contacto view.
        /// </summary>
        private KeyValuePair<string, string> GetView38()
        {
            // Capacity 2068 is only a starting size. The builder extends itself if edits make the
            // appended text longer.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2068);
            // Fragments cut names at arbitrary points: Store is split into Stor here and e on the
            // next append. Any edit must therefore be checked on the joined text.
            builder.Append("\r\n    SELECT VALUE -- Constructing Deposito_Ubicacion\r\n        [IPointModel.Stor");
            builder.Append("e.Deposito_Ubicacion](T1.[Deposito_Ubicacion.ID_Deposito_Ubicacion], T1.[Deposit");
            builder.Append("o_Ubicacion.ID_Deposito], T1.[Deposito_Ubicacion.ID_Deposito_Pasillo], T1.[Depos");
            builder.Append("ito_Ubicacion.ID_Deposito_Estanteria], T1.[Deposito_Ubicacion.ID_Deposito_Estant");
            builder.Append("e], T1.[Deposito_Ubicacion.Codigo_Barras], T1.[Deposito_Ubicacion.Usr_Creacion],");
            builder.Append(" T1.[Deposito_Ubicacion.Fecha_Creacion], T1.[Deposito_Ubicacion.Usr_Modificacion");
            builder.Append("], T1.[Deposito_Ubicacion.Fecha_Modificacion], T1.[Deposito_Ubicacion.Row_Versio");
            builder.Append("n], T1.[Deposito_Ubicacion.Dato1], T1.[Deposito_Ubicacion.Dato2], T1.[Deposito_U");
            builder.Append("bicacion.Dato3], T1.[Deposito_Ubicacion.Dato4], T1.[Deposito_Ubicacion.Dato5], T");
            // This append closes the constructor argument list and opens the FROM subquery. The
            // parenthesis after Borrado must stay paired with the one after the type name.
            builder.Append("1.[Deposito_Ubicacion.Dato6], T1.[Deposito_Ubicacion.Borrado])\r\n    FROM (\r\n    ");
            // The inner SELECT maps IDDeposito, IDPasillo, IDEstanteria and IDEstante to four
            // separate identifier columns, so each row carries all four side by side.
            builder.Append("    SELECT \r\n            T.IDDepositoUbicacion AS [Deposito_Ubicacion.ID_Deposit");
            builder.Append("o_Ubicacion], \r\n            T.IDDeposito AS [Deposito_Ubicacion.ID_Deposito], \r\n");
            builder.Append("            T.IDPasillo AS [Deposito_Ubicacion.ID_Deposito_Pasillo], \r\n         ");
            builder.Append("   T.IDEstanteria AS [Deposito_Ubicacion.ID_Deposito_Estanteria], \r\n            ");
            builder.Append("T.IDEstante AS [Deposito_Ubicacion.ID_Deposito_Estante], \r\n            T.CodigoB");
            builder.Append("arras AS [Deposito_Ubicacion.Codigo_Barras], \r\n            T.UsrCreacion AS [Dep");
            builder.Append("osito_Ubicacion.Usr_Creacion], \r\n            T.FechaCreacion AS [Deposito_Ubicac");
            builder.Append("ion.Fecha_Creacion], \r\n            T.UsrModificacion AS [Deposito_Ubicacion.Usr_");
            builder.Append("Modificacion], \r\n            T.FechaModificacion AS [Deposito_Ubicacion.Fecha_Mo");
            builder.Append("dificacion], \r\n            T.RowVersion AS [Deposito_Ubicacion.Row_Version], \r\n ");
            builder.Append("           T.Dato1 AS [Deposito_Ubicacion.Dato1], \r\n            T.Dato2 AS [Depo");
            builder.Append("sito_Ubicacion.Dato2], \r\n            T.Dato3 AS [Deposito_Ubicacion.Dato3], \r\n  ");
            builder.Append("          T.Dato4 AS [Deposito_Ubicacion.Dato4], \r\n            T.Dato5 AS [Depos");
            builder.Append("ito_Ubicacion.Dato5], \r\n            T.Dato6 AS [Deposito_Ubicacion.Dato6], \r\n   ");
            builder.Append("         T.Borrado AS [Deposito_Ubicacion.Borrado], \r\n            True AS _from0");
            // The last fragment names the source set DepositoUbicacionSet and closes the subquery
            // as T1, the alias the outer constructor arguments read from.
            builder.Append("\r\n        FROM IPointEntities.DepositoUbicacionSet AS T\r\n    ) AS T1");
            // ToString runs on every call, so each call returns a new string with identical
            // content.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Deposito_Ubicacion", builder.ToString());
        }
        /// <summary>
        /// Maps DireccionSet to the store set Direccion with twenty-one arguments.
        /// </summary>
        private KeyValuePair<string, string> GetView39()
        {
            // Address fields such as Calle, Ciudad and Pais use bare aliases like Direccion_Calle.
            // The identifier, Codigo_Postal, creation and modification columns and Row_Version use
            // bracketed names. Each alias still appears once in the inner SELECT and once in the
            // constructor list, at the matching position.
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Direccion", "\r\n    SELECT VALUE -- Constructing Direccion\r\n        [IPointModel.Store.Direccion](T1.[Direccion.ID_Direccion], T1.Direccion_Apartamento, T1.Direccion_Calle, T1.Direccion_Ciudad, T1.[Direccion.Codigo_Postal], T1.Direccion_Estado, T1.Direccion_Localidad, T1.Direccion_Numero, T1.Direccion_Pais, T1.[Direccion.Usr_Creacion], T1.[Direccion.Fecha_Creacion], T1.[Direccion.Usr_Modificacion], T1.[Direccion.Fecha_Modificacion], T1.[Direccion.Row_Version], T1.Direccion_Dato1, T1.Direccion_Dato2, T1.Direccion_Dato3, T1.Direccion_Dato4, T1.Direccion_Dato5, T1.Direccion_Dato6, T1.Direccion_Borrado)\r\n    FROM (\r\n        SELECT \r\n            T.IDDireccion AS [Direccion.ID_Direccion], \r\n            T.Apartamento AS Direccion_Apartamento, \r\n            T.Calle AS Direccion_Calle, \r\n            T.Ciudad AS Direccion_Ciudad, \r\n            T.CodigoPostal AS [Direccion.Codigo_Postal], \r\n            T.Estado AS Direccion_Estado, \r\n            T.Localidad AS Direccion_Localidad, \r\n            T.Numero AS Direccion_Numero, \r\n            T.Pais AS Direccion_Pais, \r\n            T.UsrCreacion AS [Direccion.Usr_Creacion], \r\n            T.FechaCreacion AS [Direccion.Fecha_Creacion], \r\n            T.UsrModificacion AS [Direccion.Usr_Modificacion], \r\n            T.FechaModificacion AS [Direccion.Fecha_Modificacion], \r\n            T.RowVersion AS [Direccion.Row_Version], \r\n            T.Dato1 AS Direccion_Dato1, \r\n            T.Dato2 AS Direccion_Dato2, \r\n            T.Dato3 AS Direccion_Dato3, \r\n            T.Dato4 AS Direccion_Dato4, \r\n            T.Dato5 AS Direccion_Dato5, \r\n            T.Dato6 AS Direccion_Dato6, \r\n            T.Borrado AS Direccion_Borrado, \r\n            True AS _from0\r\n        FROM IPointEntities.DireccionSet AS T\r\n    ) AS T1");
        }
    }
    #endregion
}
