/*
 * Supplies precompiled Entity Framework mapping views for six entity sets of the MileLioEntities
 * container, as one part of a partial EntityViewContainer class. Each private GetView method
 * returns a pair: the container-qualified entity set name and an Entity SQL query. The query reads
 * one MileLioModelStoreContainer table, renames each column to an entity-prefixed alias in an
 * inner SELECT, and passes those aliases to the entity type's constructor in the outer SELECT
 * VALUE. The methods share no state, so they can be called in any order, and each builds new
 * strings on every call. The queries are plain strings, so the C# compiler does not check them.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the DepositoSet view from the Deposito table, passing 21 values to the Deposito
        /// constructor. There is no WHERE clause, so every row is returned whatever its Borrado
        /// value. The store column is read as ID_Unicacion_Default, spelled exactly so, and becomes
        /// IDUbicacionDefault. Renaming that table column therefore means editing this string too.
        /// </summary>
        private KeyValuePair<string, string> GetView286()
        {
            // Each view pairs an entity set name with the Entity SQL that builds it. The
            // constructor argument list is positional: its order must match the property order of
            // MileLioModel.Deposito, so adding, removing or reordering a column in the table or
            // model means regenerating these views together with the model.
            return new KeyValuePair<string, string>
            (@"MileLioEntities.DepositoSet", @"
    SELECT VALUE -- Constructing DepositoSet
        [MileLioModel.Deposito](T1.Deposito_IDDeposito, T1.Deposito_Codigo, T1.Deposito_Nombre, T1.Deposito_EsLogico, T1.Deposito_IDDireccion, T1.Deposito_IDSucursal, T1.Deposito_IDUbicacionDefault, T1.Deposito_UsrCreacion, T1.Deposito_FechaCreacion, T1.Deposito_UsrModificacion, T1.Deposito_FechaModificacion, T1.Deposito_Dato1, T1.Deposito_Dato2, T1.Deposito_Dato3, T1.Deposito_Dato4, T1.Deposito_Dato5, T1.Deposito_Dato6, T1.Deposito_RowVersion, T1.Deposito_Borrado, T1.Deposito_DepositoConInterfazStock, T1.Deposito_EnvioWeb)
    FROM (
        SELECT 
            T.ID_Deposito AS Deposito_IDDeposito, 
            T.Codigo AS Deposito_Codigo, 
            T.Nombre AS Deposito_Nombre, 
            T.Es_Logico AS Deposito_EsLogico, 
            T.ID_Direccion AS Deposito_IDDireccion, 
            T.ID_Sucursal AS Deposito_IDSucursal, 
            T.ID_Unicacion_Default AS Deposito_IDUbicacionDefault, 
            T.Usr_Creacion AS Deposito_UsrCreacion, 
            T.Fecha_Creacion AS Deposito_FechaCreacion, 
            T.Usr_Modificacion AS Deposito_UsrModificacion, 
            T.Fecha_Modificacion AS Deposito_FechaModificacion, 
            T.Dato1 AS Deposito_Dato1, 
            T.Dato2 AS Deposito_Dato2, 
            T.Dato3 AS Deposito_Dato3, 
            T.Dato4 AS Deposito_Dato4, 
            T.Dato5 AS Deposito_Dato5, 
            T.Dato6 AS Deposito_Dato6, 
            T.Row_Version AS Deposito_RowVersion, 
            T.Borrado AS Deposito_Borrado, 
            T.DEPOSITO_CON_INTERFAZ_STOCK AS Deposito_DepositoConInterfazStock, 
            T.Envio_Web AS Deposito_EnvioWeb, 
            True AS _from0
        FROM MileLioModelStoreContainer.Deposito AS T
    ) AS T1");
        }

        /// <summary>
        /// Builds the DepositoEstanteSet view from Deposito_Estante with 16 constructor arguments:
        /// key, Nombre, Orden, the parent column, four audit columns, Dato1 to Dato6, RowVersion
        /// and Borrado. The store column ID_Deposito_Estanteria surfaces as IDEstanteria, so the
        /// property name and the column name differ.
        /// </summary>
        private KeyValuePair<string, string> GetView287()
        {
            // The inner SELECT also yields _from0, a constant True that the constructor call never
            // reads. With a single source table every row carries the same value, so it does not
            // affect the built entity.
            return new KeyValuePair<string, string>
            (@"MileLioEntities.DepositoEstanteSet", @"
    SELECT VALUE -- Constructing DepositoEstanteSet
        [MileLioModel.DepositoEstante](T1.DepositoEstante_IDDepositoEstante, T1.DepositoEstante_Nombre, T1.DepositoEstante_Orden, T1.DepositoEstante_IDEstanteria, T1.DepositoEstante_UsrCreacion, T1.DepositoEstante_FechaCreacion, T1.DepositoEstante_UsrModificacion, T1.DepositoEstante_FechaModificacion, T1.DepositoEstante_Dato1, T1.DepositoEstante_Dato2, T1.DepositoEstante_Dato3, T1.DepositoEstante_Dato4, T1.DepositoEstante_Dato5, T1.DepositoEstante_Dato6, T1.DepositoEstante_RowVersion, T1.DepositoEstante_Borrado)
    FROM (
        SELECT 
            T.ID_Deposito_Estante AS DepositoEstante_IDDepositoEstante, 
            T.Nombre AS DepositoEstante_Nombre, 
            T.Orden AS DepositoEstante_Orden, 
            T.ID_Deposito_Estanteria AS DepositoEstante_IDEstanteria, 
            T.Usr_Creacion AS DepositoEstante_UsrCreacion, 
            T.Fecha_Creacion AS DepositoEstante_FechaCreacion, 
            T.Usr_Modificacion AS DepositoEstante_UsrModificacion, 
            T.Fecha_Modificacion AS DepositoEstante_FechaModificacion, 
            T.Dato1 AS DepositoEstante_Dato1, 
            T.Dato2 AS DepositoEstante_Dato2, 
            T.Dato3 AS DepositoEstante_Dato3, 
            T.Dato4 AS DepositoEstante_Dato4, 
            T.Dato5 AS DepositoEstante_Dato5, 
            T.Dato6 AS DepositoEstante_Dato6, 
            T.Row_Version AS DepositoEstante_RowVersion, 
            T.Borrado AS DepositoEstante_Borrado, 
            True AS _from0
        FROM MileLioModelStoreContainer.Deposito_Estante AS T
    ) AS T1");
        }

        /// <summary>
        /// Builds the DepositoEstanteriaSet view from Deposito_Estanteria, passing 17 values. Two
        /// columns change name on the way: Lado becomes tLado, and ID_Deposito_Pasillo becomes
        /// IDPasillo. Both new names are used exactly as the model spells them.
        /// </summary>
        private KeyValuePair<string, string> GetView288()
        {
            // The outer list reads only the aliases, never the store columns. If a table column is
            // renamed, only the T.column side of its AS line needs to change; the alias and its
            // position stay as they are.
            return new KeyValuePair<string, string>
            (@"MileLioEntities.DepositoEstanteriaSet", @"
    SELECT VALUE -- Constructing DepositoEstanteriaSet
        [MileLioModel.DepositoEstanteria](T1.DepositoEstanteria_IDDepositoEstanteria, T1.DepositoEstanteria_Nombre, T1.DepositoEstanteria_Orden, T1.DepositoEstanteria_tLado, T1.DepositoEstanteria_IDPasillo, T1.DepositoEstanteria_UsrCreacion, T1.DepositoEstanteria_FechaCreacion, T1.DepositoEstanteria_UsrModificacion, T1.DepositoEstanteria_FechaModificacion, T1.DepositoEstanteria_Dato1, T1.DepositoEstanteria_Dato2, T1.DepositoEstanteria_Dato3, T1.DepositoEstanteria_Dato4, T1.DepositoEstanteria_Dato5, T1.DepositoEstanteria_Dato6, T1.DepositoEstanteria_RowVersion, T1.DepositoEstanteria_Borrado)
    FROM (
        SELECT 
            T.ID_Deposito_Estanteria AS DepositoEstanteria_IDDepositoEstanteria, 
            T.Nombre AS DepositoEstanteria_Nombre, 
            T.Orden AS DepositoEstanteria_Orden, 
            T.Lado AS DepositoEstanteria_tLado, 
            T.ID_Deposito_Pasillo AS DepositoEstanteria_IDPasillo, 
            T.Usr_Creacion AS DepositoEstanteria_UsrCreacion, 
            T.Fecha_Creacion AS DepositoEstanteria_FechaCreacion, 
            T.Usr_Modificacion AS DepositoEstanteria_UsrModificacion, 
            T.Fecha_Modificacion AS DepositoEstanteria_FechaModificacion, 
            T.Dato1 AS DepositoEstanteria_Dato1, 
            T.Dato2 AS DepositoEstanteria_Dato2, 
            T.Dato3 AS DepositoEstanteria_Dato3, 
            T.Dato4 AS DepositoEstanteria_Dato4, 
            T.Dato5 AS DepositoEstanteria_Dato5, 
            T.Dato6 AS DepositoEstanteria_Dato6, 
            T.Row_Version AS DepositoEstanteria_RowVersion, 
            T.Borrado AS DepositoEstanteria_Borrado, 
            True AS _from0
        FROM MileLioModelStoreContainer.Deposito_Estanteria AS T
    ) AS T1");
        }

        /// <summary>
        /// Builds the DepositoPasilloSet view from Deposito_Pasillo with 17 values, including the
        /// parent ID_Deposito and the Activo column. The view tests neither Activo nor Borrado, so
        /// rows come back whatever those columns hold. Any filtering on them happens in queries
        /// built over the set.
        /// </summary>
        private KeyValuePair<string, string> GetView289()
        {
            // Example of the naming scheme: T.ID_Deposito is aliased DepositoPasillo_IDDeposito
            // and then passed as the fourth constructor argument. This fills the fourth property
            // of MileLioModel.DepositoPasillo.
            return new KeyValuePair<string, string>
            (@"MileLioEntities.DepositoPasilloSet", @"
    SELECT VALUE -- Constructing DepositoPasilloSet
        [MileLioModel.DepositoPasillo](T1.DepositoPasillo_IDDepositoPasillo, T1.DepositoPasillo_Nombre, T1.DepositoPasillo_Orden, T1.DepositoPasillo_IDDeposito, T1.DepositoPasillo_Activo, T1.DepositoPasillo_UsrCreacion, T1.DepositoPasillo_FechaCreacion, T1.DepositoPasillo_UsrModificacion, T1.DepositoPasillo_FechaModificacion, T1.DepositoPasillo_Dato1, T1.DepositoPasillo_Dato2, T1.DepositoPasillo_Dato3, T1.DepositoPasillo_Dato4, T1.DepositoPasillo_Dato5, T1.DepositoPasillo_Dato6, T1.DepositoPasillo_RowVersion, T1.DepositoPasillo_Borrado)
    FROM (
        SELECT 
            T.ID_Deposito_Pasillo AS DepositoPasillo_IDDepositoPasillo, 
            T.Nombre AS DepositoPasillo_Nombre, 
            T.Orden AS DepositoPasillo_Orden, 
            T.ID_Deposito AS DepositoPasillo_IDDeposito, 
            T.Activo AS DepositoPasillo_Activo, 
            T.Usr_Creacion AS DepositoPasillo_UsrCreacion, 
            T.Fecha_Creacion AS DepositoPasillo_FechaCreacion, 
            T.Usr_Modificacion AS DepositoPasillo_UsrModificacion, 
            T.Fecha_Modificacion AS DepositoPasillo_FechaModificacion, 
            T.Dato1 AS DepositoPasillo_Dato1, 
            T.Dato2 AS DepositoPasillo_Dato2, 
            T.Dato3 AS DepositoPasillo_Dato3, 
            T.Dato4 AS DepositoPasillo_Dato4, 
            T.Dato5 AS DepositoPasillo_Dato5, 
            T.Dato6 AS DepositoPasillo_Dato6, 
            T.Row_Version AS DepositoPasillo_RowVersion, 
            T.Borrado AS DepositoPasillo_Borrado, 
            True AS _from0
        FROM MileLioModelStoreContainer.Deposito_Pasillo AS T
    ) AS T1");
        }

        /// <summary>
        /// Builds the DepositoUbicacionSet view from Deposito_Ubicacion with 18 values. Four
        /// reference columns are copied side by side: deposit, aisle, shelving and shelf. They are
        /// copied without any join, so nothing in this view checks that the aisle, shelving and
        /// shelf belong to the same deposit.
        /// </summary>
        private KeyValuePair<string, string> GetView290()
        {
            // Example trace: the Codigo_Barras column is aliased DepositoUbicacion_CodigoBarras
            // and sits sixth in the constructor list. So it lands in the sixth property,
            // CodigoBarras, and a null in the column reaches that property unchanged.
            return new KeyValuePair<string, string>
            (@"MileLioEntities.DepositoUbicacionSet", @"
    SELECT VALUE -- Constructing DepositoUbicacionSet
        [MileLioModel.DepositoUbicacion](T1.DepositoUbicacion_IDDepositoUbicacion, T1.DepositoUbicacion_IDDeposito, T1.DepositoUbicacion_IDPasillo, T1.DepositoUbicacion_IDEstanteria, T1.DepositoUbicacion_IDEstante, T1.DepositoUbicacion_CodigoBarras, T1.DepositoUbicacion_UsrCreacion, T1.DepositoUbicacion_FechaCreacion, T1.DepositoUbicacion_UsrModificacion, T1.DepositoUbicacion_FechaModificacion, T1.DepositoUbicacion_Dato1, T1.DepositoUbicacion_Dato2, T1.DepositoUbicacion_Dato3, T1.DepositoUbicacion_Dato4, T1.DepositoUbicacion_Dato5, T1.DepositoUbicacion_Dato6, T1.DepositoUbicacion_RowVersion, T1.DepositoUbicacion_Borrado)
    FROM (
        SELECT 
            T.ID_Deposito_Ubicacion AS DepositoUbicacion_IDDepositoUbicacion, 
            T.ID_Deposito AS DepositoUbicacion_IDDeposito, 
            T.ID_Deposito_Pasillo AS DepositoUbicacion_IDPasillo, 
            T.ID_Deposito_Estanteria AS DepositoUbicacion_IDEstanteria, 
            T.ID_Deposito_Estante AS DepositoUbicacion_IDEstante, 
            T.Codigo_Barras AS DepositoUbicacion_CodigoBarras, 
            T.Usr_Creacion AS DepositoUbicacion_UsrCreacion, 
            T.Fecha_Creacion AS DepositoUbicacion_FechaCreacion, 
            T.Usr_Modificacion AS DepositoUbicacion_UsrModificacion, 
            T.Fecha_Modificacion AS DepositoUbicacion_FechaModificacion, 
            T.Dato1 AS DepositoUbicacion_Dato1, 
            T.Dato2 AS DepositoUbicacion_Dato2, 
            T.Dato3 AS DepositoUbicacion_Dato3, 
            T.Dato4 AS DepositoUbicacion_Dato4, 
            T.Dato5 AS DepositoUbicacion_Dato5, 
            T.Dato6 AS DepositoUbicacion_Dato6, 
            T.Row_Version AS DepositoUbicacion_RowVersion, 
            T.Borrado AS DepositoUbicacion_Borrado, 
            True AS _from0
        FROM MileLioModelStoreContainer.Deposito_Ubicacion AS T
    ) AS T1");
        }

        /// <summary>
        /// Builds the DireccionSet view from the Direccion table with 21 values. These are the key,
        /// eight address parts from Apartamento to Pais, four audit columns, Dato1 to Dato6,
        /// RowVersion and Borrado. Like the other views, it returns every table row unfiltered.
        /// </summary>
        private KeyValuePair<string, string> GetView291()
        {
            // The first string must be the entity container name and the set name joined by a dot,
            // exactly as the model declares them. The FROM clause, in turn, names the store
            // container and table. A change to either name on the model side means updating this
            // pair.
            return new KeyValuePair<string, string>
            (@"MileLioEntities.DireccionSet", @"
    SELECT VALUE -- Constructing DireccionSet
        [MileLioModel.Direccion](T1.Direccion_IDDireccion, T1.Direccion_Apartamento, T1.Direccion_Calle, T1.Direccion_Ciudad, T1.Direccion_CodigoPostal, T1.Direccion_Estado, T1.Direccion_Localidad, T1.Direccion_Numero, T1.Direccion_Pais, T1.Direccion_UsrCreacion, T1.Direccion_FechaCreacion, T1.Direccion_UsrModificacion, T1.Direccion_FechaModificacion, T1.Direccion_Dato1, T1.Direccion_Dato2, T1.Direccion_Dato3, T1.Direccion_Dato4, T1.Direccion_Dato5, T1.Direccion_Dato6, T1.Direccion_RowVersion, T1.Direccion_Borrado)
    FROM (
        SELECT 
            T.ID_Direccion AS Direccion_IDDireccion, 
            T.Apartamento AS Direccion_Apartamento, 
            T.Calle AS Direccion_Calle, 
            T.Ciudad AS Direccion_Ciudad, 
            T.Codigo_Postal AS Direccion_CodigoPostal, 
            T.Estado AS Direccion_Estado, 
            T.Localidad AS Direccion_Localidad, 
            T.Numero AS Direccion_Numero, 
            T.Pais AS Direccion_Pais, 
            T.Usr_Creacion AS Direccion_UsrCreacion, 
            T.Fecha_Creacion AS Direccion_FechaCreacion, 
            T.Usr_Modificacion AS Direccion_UsrModificacion, 
            T.Fecha_Modificacion AS Direccion_FechaModificacion, 
            T.Dato1 AS Direccion_Dato1, 
            T.Dato2 AS Direccion_Dato2, 
            T.Dato3 AS Direccion_Dato3, 
            T.Dato4 AS Direccion_Dato4, 
            T.Dato5 AS Direccion_Dato5, 
            T.Dato6 AS Direccion_Dato6, 
            T.Row_Version AS Direccion_RowVersion, 
            T.Borrado AS Direccion_Borrado, 
            True AS _from0
        FROM MileLioModelStoreContainer.Direccion AS T
    ) AS T1");
        }
    }
}
