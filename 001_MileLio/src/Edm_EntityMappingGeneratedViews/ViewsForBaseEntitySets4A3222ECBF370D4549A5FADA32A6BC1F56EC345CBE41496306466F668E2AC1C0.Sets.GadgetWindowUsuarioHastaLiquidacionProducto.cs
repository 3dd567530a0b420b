/*
 * Supplies the Entity SQL text that the Entity Framework mapping layer, through the
 * EntityViewContainer base, uses to read each entity set of the IPointEntities container from a
 * table in IPointModelStoreContainer. Each private GetViewNNN method takes no input, touches no
 * shared state and returns one pair: the key is the entity set name and the value is the query
 * text, so the methods can be called in any order. Every query has one shape. An inner SELECT
 * renames each store column to an alias prefixed with the entity type name, and an outer SELECT
 * VALUE passes those aliases by position to the entity type constructor. One method assembles its
 * text piece by piece with a StringBuilder, and its result has that same shape.
 */
namespace Edm_EntityMappingGeneratedViews
{   
    using System.Collections.Generic;
    using System.Data.Mapping;

    /// <summary>
    /// Represents pre-generated mapping views used to query and update data from the database.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Maps each row of Gadget_Window_Usuario to a GadgetWindowUsuario with eleven constructor
        /// arguments. Unlike most sets here, it reads no Dato1 to Dato6 columns.
        /// </summary>
        private KeyValuePair<string, string> GetView312()
        {
            // Constructor arguments bind by position, so their order must follow the property
            // order of IPointModel.GadgetWindowUsuario. If two aliases of compatible types are
            // swapped, each value loads into the other property. The constant _from0 column is
            // projected by the inner query but is never passed to the constructor.
            return new KeyValuePair<string, string>( "IPointEntities.GadgetWindowUsuarioSet", @"
    SELECT VALUE -- Constructing GadgetWindowUsuarioSet
        [IPointModel.GadgetWindowUsuario](T1.GadgetWindowUsuario_IDGadgetWindowUsuario, T1.GadgetWindowUsuario_Nombre, T1.GadgetWindowUsuario_Numero, T1.GadgetWindowUsuario_Layout, T1.GadgetWindowUsuario_IDUsuario, T1.GadgetWindowUsuario_IDImagenMenu, T1.GadgetWindowUsuario_UsrCreacion, T1.GadgetWindowUsuario_FechaCreacion, T1.GadgetWindowUsuario_UsrModificacion, T1.GadgetWindowUsuario_FechaModificacion, T1.GadgetWindowUsuario_RowVersion)
    FROM (
        SELECT 
            T.ID_Gadget_Window_Usuario AS GadgetWindowUsuario_IDGadgetWindowUsuario, 
            T.Nombre AS GadgetWindowUsuario_Nombre, 
            T.Numero AS GadgetWindowUsuario_Numero, 
            T.Layout AS GadgetWindowUsuario_Layout, 
            T.ID_Usuario AS GadgetWindowUsuario_IDUsuario, 
            T.ID_Imagen_Menu AS GadgetWindowUsuario_IDImagenMenu, 
            T.Usr_Creacion AS GadgetWindowUsuario_UsrCreacion, 
            T.Fecha_Creacion AS GadgetWindowUsuario_FechaCreacion, 
            T.Usr_Modificacion AS GadgetWindowUsuario_UsrModificacion, 
            T.Fecha_Modificacion AS GadgetWindowUsuario_FechaModificacion, 
            T.Row_Version AS GadgetWindowUsuario_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Gadget_Window_Usuario AS T
    ) AS T1");
        }
        /// <summary>
        /// Maps Grupo_Comercial rows to GrupoComercial with fourteen arguments: the key, Nombre,
        /// Descripcion, four audit columns, Dato1 to Dato6 and RowVersion.
        /// </summary>
        private KeyValuePair<string, string> GetView313()
        {
            // Names to the left of each AS must match Grupo_Comercial columns. Aliases to the
            // right only need to match the constructor list above, so renaming an alias means
            // editing both places. There is no WHERE clause, so every row of the table becomes an
            // entity.
            return new KeyValuePair<string, string>( "IPointEntities.GrupoComercialSet", @"
    SELECT VALUE -- Constructing GrupoComercialSet
        [IPointModel.GrupoComercial](T1.GrupoComercial_IDGrupoComercial, T1.GrupoComercial_Nombre, T1.GrupoComercial_Descripcion, T1.GrupoComercial_UsrCreacion, T1.GrupoComercial_FechaCreacion, T1.GrupoComercial_UsrModificacion, T1.GrupoComercial_FechaModificacion, T1.GrupoComercial_Dato1, T1.GrupoComercial_Dato2, T1.GrupoComercial_Dato3, T1.GrupoComercial_Dato4, T1.GrupoComercial_Dato5, T1.GrupoComercial_Dato6, T1.GrupoComercial_RowVersion)
    FROM (
        SELECT 
            T.ID_Grupo_Comercial AS GrupoComercial_IDGrupoComercial, 
            T.Nombre AS GrupoComercial_Nombre, 
            T.Descripcion AS GrupoComercial_Descripcion, 
            T.Usr_Creacion AS GrupoComercial_UsrCreacion, 
            T.Fecha_Creacion AS GrupoComercial_FechaCreacion, 
            T.Usr_Modificacion AS GrupoComercial_UsrModificacion, 
            T.Fecha_Modificacion AS GrupoComercial_FechaModificacion, 
            T.Dato1 AS GrupoComercial_Dato1, 
            T.Dato2 AS GrupoComercial_Dato2, 
            T.Dato3 AS GrupoComercial_Dato3, 
            T.Dato4 AS GrupoComercial_Dato4, 
            T.Dato5 AS GrupoComercial_Dato5, 
            T.Dato6 AS GrupoComercial_Dato6, 
            T.Row_Version AS GrupoComercial_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Grupo_Comercial AS T
    ) AS T1");
        }
        /// <summary>
        /// Same layout as GrupoComercialSet but without Descripcion, giving thirteen arguments read
        /// from Grupo_Sucursales.
        /// </summary>
        private KeyValuePair<string, string> GetView314()
        {
            // Trace of one value: Grupo_Sucursales.Dato3 is aliased GrupoSucursales_Dato3 and
            // fills the ninth constructor slot, after the key, Nombre, the four audit columns,
            // Dato1 and Dato2.
            return new KeyValuePair<string, string>( "IPointEntities.GrupoSucursalesSet", @"
    SELECT VALUE -- Constructing GrupoSucursalesSet
        [IPointModel.GrupoSucursales](T1.GrupoSucursales_IDGrupoSucursales, T1.GrupoSucursales_Nombre, T1.GrupoSucursales_UsrCreacion, T1.GrupoSucursales_FechaCreacion, T1.GrupoSucursales_UsrModificacion, T1.GrupoSucursales_FechaModificacion, T1.GrupoSucursales_Dato1, T1.GrupoSucursales_Dato2, T1.GrupoSucursales_Dato3, T1.GrupoSucursales_Dato4, T1.GrupoSucursales_Dato5, T1.GrupoSucursales_Dato6, T1.GrupoSucursales_RowVersion)
    FROM (
        SELECT 
            T.ID_Grupo_Sucursales AS GrupoSucursales_IDGrupoSucursales, 
            T.Nombre AS GrupoSucursales_Nombre, 
            T.Usr_Creacion AS GrupoSucursales_UsrCreacion, 
            T.Fecha_Creacion AS GrupoSucursales_FechaCreacion, 
            T.Usr_Modificacion AS GrupoSucursales_UsrModificacion, 
            T.Fecha_Modificacion AS GrupoSucursales_FechaModificacion, 
            T.Dato1 AS GrupoSucursales_Dato1, 
            T.Dato2 AS GrupoSucursales_Dato2, 
            T.Dato3 AS GrupoSucursales_Dato3, 
            T.Dato4 AS GrupoSucursales_Dato4, 
            T.Dato5 AS GrupoSucursales_Dato5, 
            T.Dato6 AS GrupoSucursales_Dato6, 
            T.Row_Version AS GrupoSucursales_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Grupo_Sucursales AS T
    ) AS T1");
        }
        /// <summary>
        /// Imagen takes nineteen arguments. The store column Imagen feeds the property alias
        /// Imagen_Img, Formato feeds Imagen_tFormato, and ACTIVE_FOR_REPLICATION and Imagen_URL
        /// follow RowVersion at the end.
        /// </summary>
        private KeyValuePair<string, string> GetView315()
        {
            // The last alias contains a dot, so it stays bracketed both where the inner query
            // defines it and where T1 reads it. Without brackets, T1.Imagen.Imagen_URL would be
            // read as a path through a T1.Imagen member instead of as one column name.
            return new KeyValuePair<string, string>( "IPointEntities.ImagenSet", @"
    SELECT VALUE -- Constructing ImagenSet
        [IPointModel.Imagen](T1.Imagen_IDImagen, T1.Imagen_Nombre, T1.Imagen_Descripcion, T1.Imagen_Img, T1.Imagen_tFormato, T1.Imagen_Thumbnail, T1.Imagen_UsrCreacion, T1.Imagen_FechaCreacion, T1.Imagen_UsrModificacion, T1.Imagen_FechaModificacion, T1.Imagen_Dato1, T1.Imagen_Dato2, T1.Imagen_Dato3, T1.Imagen_Dato4, T1.Imagen_Dato5, T1.Imagen_Dato6, T1.Imagen_RowVersion, T1.Imagen_ActiveForReplication, T1.[Imagen.Imagen_URL])
    FROM (
        SELECT 
            T.ID_Imagen AS Imagen_IDImagen, 
            T.Nombre AS Imagen_Nombre, 
            T.Descripcion AS Imagen_Descripcion, 
            T.Imagen AS Imagen_Img, 
            T.Formato AS Imagen_tFormato, 
            T.Thumbnail AS Imagen_Thumbnail, 
            T.Usr_Creacion AS Imagen_UsrCreacion, 
            T.Fecha_Creacion AS Imagen_FechaCreacion, 
            T.Usr_Modificacion AS Imagen_UsrModificacion, 
            T.Fecha_Modificacion AS Imagen_FechaModificacion, 
            T.Dato1 AS Imagen_Dato1, 
            T.Dato2 AS Imagen_Dato2, 
            T.Dato3 AS Imagen_Dato3, 
            T.Dato4 AS Imagen_Dato4, 
            T.Dato5 AS Imagen_Dato5, 
            T.Dato6 AS Imagen_Dato6, 
            T.Row_Version AS Imagen_RowVersion, 
            T.ACTIVE_FOR_REPLICATION AS Imagen_ActiveForReplication, 
            T.Imagen_URL AS [Imagen.Imagen_URL], 
            True AS _from0
        FROM IPointModelStoreContainer.Imagen AS T
    ) AS T1");
        }
        /// <summary>
        /// The FormularioNumeradorSet entity set is filled from the Impresora table and keyed by
        /// ID_Impresora, so its set name and table name differ. The eighteen arguments end with
        /// RowVersion, Interno_Sistema and Nro_Unico_Empresa.
        /// </summary>
        private KeyValuePair<string, string> GetView316()
        {
            // Ultima_Serie_Impresa and Ultimo_Numero_Impreso are loaded as plain values; this view
            // only reads them and computes nothing from them.
            return new KeyValuePair<string, string>( "IPointEntities.FormularioNumeradorSet", @"
    SELECT VALUE -- Constructing FormularioNumeradorSet
        [IPointModel.FormularioNumerador](T1.FormularioNumerador_IDImpresora, T1.FormularioNumerador_UltimaSerieImpresa, T1.FormularioNumerador_UltimoNumeroImpreso, T1.FormularioNumerador_Nombre, T1.FormularioNumerador_IDSucursal, T1.FormularioNumerador_UsrCreacion, T1.FormularioNumerador_FechaCreacion, T1.FormularioNumerador_UsrModificacion, T1.FormularioNumerador_FechaModificacion, T1.FormularioNumerador_Dato1, T1.FormularioNumerador_Dato2, T1.FormularioNumerador_Dato3, T1.FormularioNumerador_Dato4, T1.FormularioNumerador_Dato5, T1.FormularioNumerador_Dato6, T1.FormularioNumerador_RowVersion, T1.FormularioNumerador_InternoSistema, T1.FormularioNumerador_NroUnicoEmpresa)
    FROM (
        SELECT 
            T.ID_Impresora AS FormularioNumerador_IDImpresora, 
            T.Ultima_Serie_Impresa AS FormularioNumerador_UltimaSerieImpresa, 
            T.Ultimo_Numero_Impreso AS FormularioNumerador_UltimoNumeroImpreso, 
            T.Nombre AS FormularioNumerador_Nombre, 
            T.ID_Sucursal AS FormularioNumerador_IDSucursal, 
            T.Usr_Creacion AS FormularioNumerador_UsrCreacion, 
            T.Fecha_Creacion AS FormularioNumerador_FechaCreacion, 
            T.Usr_Modificacion AS FormularioNumerador_UsrModificacion, 
            T.Fecha_Modificacion AS FormularioNumerador_FechaModificacion, 
            T.Dato1 AS FormularioNumerador_Dato1, 
            T.Dato2 AS FormularioNumerador_Dato2, 
            T.Dato3 AS FormularioNumerador_Dato3, 
            T.Dato4 AS FormularioNumerador_Dato4, 
            T.Dato5 AS FormularioNumerador_Dato5, 
            T.Dato6 AS FormularioNumerador_Dato6, 
            T.Row_Version AS FormularioNumerador_RowVersion, 
            T.Interno_Sistema AS FormularioNumerador_InternoSistema, 
            T.Nro_Unico_Empresa AS FormularioNumerador_NroUnicoEmpresa, 
            True AS _from0
        FROM IPointModelStoreContainer.Impresora AS T
    ) AS T1");
        }
        /// <summary>
        /// Impuesto takes eighteen arguments. Codigo, Nombre, Tasa, Tipo and
        /// ID_Impuesto_Implementacion follow the key, and Borrado comes last, after RowVersion.
        /// </summary>
        private KeyValuePair<string, string> GetView317()
        {
            // Borrado is loaded as an ordinary property and the query filters on nothing, so rows
            // with any Borrado value appear in ImpuestoSet.
            return new KeyValuePair<string, string>( "IPointEntities.ImpuestoSet", @"
    SELECT VALUE -- Constructing ImpuestoSet
        [IPointModel.Impuesto](T1.Impuesto_IDImpuesto, T1.Impuesto_Codigo, T1.Impuesto_Nombre, T1.Impuesto_Tasa, T1.Impuesto_Tipo, T1.Impuesto_IDImpuestoImplementacion, T1.Impuesto_UsrCreacion, T1.Impuesto_FechaCreacion, T1.Impuesto_UsrModificacion, T1.Impuesto_FechaModificacion, T1.Impuesto_Dato1, T1.Impuesto_Dato2, T1.Impuesto_Dato3, T1.Impuesto_Dato4, T1.Impuesto_Dato5, T1.Impuesto_Dato6, T1.Impuesto_RowVersion, T1.Impuesto_Borrado)
    FROM (
        SELECT 
            T.ID_Impuesto AS Impuesto_IDImpuesto, 
            T.Codigo AS Impuesto_Codigo, 
            T.Nombre AS Impuesto_Nombre, 
            T.Tasa AS Impuesto_Tasa, 
            T.Tipo AS Impuesto_Tipo, 
            T.ID_Impuesto_Implementacion AS Impuesto_IDImpuestoImplementacion, 
            T.Usr_Creacion AS Impuesto_UsrCreacion, 
            T.Fecha_Creacion AS Impuesto_FechaCreacion, 
            T.Usr_Modificacion AS Impuesto_UsrModificacion, 
            T.Fecha_Modificacion AS Impuesto_FechaModificacion, 
            T.Dato1 AS Impuesto_Dato1, 
            T.Dato2 AS Impuesto_Dato2, 
            T.Dato3 AS Impuesto_Dato3, 
            T.Dato4 AS Impuesto_Dato4, 
            T.Dato5 AS Impuesto_Dato5, 
            T.Dato6 AS Impuesto_Dato6, 
            T.Row_Version AS Impuesto_RowVersion, 
            T.Borrado AS Impuesto_Borrado, 
            True AS _from0
        FROM IPointModelStoreContainer.Impuesto AS T
    ) AS T1");
        }
        /// <summary>
        /// Reads Indice into fourteen arguments. The store key column is the upper-case ID_INDICE,
        /// the same column name that Indice_Valor uses for its reference.
        /// </summary>
        private KeyValuePair<string, string> GetView318()
        {
            // The store names on the left keep their table spelling, such as ID_INDICE. The
            // aliases on the right follow the entity naming, such as Indice_IDIndice, and only the
            // aliases must match the constructor list.
            return new KeyValuePair<string, string>( "IPointEntities.IndiceSet", @"
    SELECT VALUE -- Constructing IndiceSet
        [IPointModel.Indice](T1.Indice_IDIndice, T1.Indice_Nombre, T1.Indice_Descripcion, T1.Indice_UsrCreacion, T1.Indice_FechaCreacion, T1.Indice_UsrModificacion, T1.Indice_FechaModificacion, T1.Indice_Dato1, T1.Indice_Dato2, T1.Indice_Dato3, T1.Indice_Dato4, T1.Indice_Dato5, T1.Indice_Dato6, T1.Indice_RowVersion)
    FROM (
        SELECT 
            T.ID_INDICE AS Indice_IDIndice, 
            T.Nombre AS Indice_Nombre, 
            T.Descripcion AS Indice_Descripcion, 
            T.Usr_Creacion AS Indice_UsrCreacion, 
            T.Fecha_Creacion AS Indice_FechaCreacion, 
            T.Usr_Modificacion AS Indice_UsrModificacion, 
            T.Fecha_Modificacion AS Indice_FechaModificacion, 
            T.Dato1 AS Indice_Dato1, 
            T.Dato2 AS Indice_Dato2, 
            T.Dato3 AS Indice_Dato3, 
            T.Dato4 AS Indice_Dato4, 
            T.Dato5 AS Indice_Dato5, 
            T.Dato6 AS Indice_Dato6, 
            T.Row_Version AS Indice_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Indice AS T
    ) AS T1");
        }
        /// <summary>
        /// IndiceValor takes sixteen arguments. The key is followed by ID_INDICE, Valor, ID_Empresa
        /// and Fecha_Mes, then the audit, Dato and RowVersion columns.
        /// </summary>
        private KeyValuePair<string, string> GetView319()
        {
            // ID_INDICE is copied into IndiceValor_IDIndice as a scalar value. The view joins
            // nothing, so each entity carries only the key value and no data from Indice.
            return new KeyValuePair<string, string>( "IPointEntities.IndiceValorSet", @"
    SELECT VALUE -- Constructing IndiceValorSet
        [IPointModel.IndiceValor](T1.IndiceValor_IDIndiceValor, T1.IndiceValor_IDIndice, T1.IndiceValor_Valor, T1.IndiceValor_IDEmpresa, T1.IndiceValor_FechaMes, T1.IndiceValor_UsrCreacion, T1.IndiceValor_FechaCreacion, T1.IndiceValor_UsrModificacion, T1.IndiceValor_FechaModificacion, T1.IndiceValor_Dato1, T1.IndiceValor_Dato2, T1.IndiceValor_Dato3, T1.IndiceValor_Dato4, T1.IndiceValor_Dato5, T1.IndiceValor_Dato6, T1.IndiceValor_RowVersion)
    FROM (
        SELECT 
            T.ID_Indice_Valor AS IndiceValor_IDIndiceValor, 
            T.ID_INDICE AS IndiceValor_IDIndice, 
            T.Valor AS IndiceValor_Valor, 
            T.ID_Empresa AS IndiceValor_IDEmpresa, 
            T.Fecha_Mes AS IndiceValor_FechaMes, 
            T.Usr_Creacion AS IndiceValor_UsrCreacion, 
            T.Fecha_Creacion AS IndiceValor_FechaCreacion, 
            T.Usr_Modificacion AS IndiceValor_UsrModificacion, 
            T.Fecha_Modificacion AS IndiceValor_FechaModificacion, 
            T.Dato1 AS IndiceValor_Dato1, 
            T.Dato2 AS IndiceValor_Dato2, 
            T.Dato3 AS IndiceValor_Dato3, 
            T.Dato4 AS IndiceValor_Dato4, 
            T.Dato5 AS IndiceValor_Dato5, 
            T.Dato6 AS IndiceValor_Dato6, 
            T.Row_Version AS IndiceValor_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Indice_Valor AS T
    ) AS T1");
        }
        /// <summary>
        /// Inventario takes twenty arguments, with Filtros last after RowVersion. Several store
        /// names differ from their aliases, for example Estado becomes Inventario_tEstado and
        /// ID_Usr_Responsable becomes Inventario_IDUsuarioResponsable.
        /// </summary>
        private KeyValuePair<string, string> GetView320()
        {
            // The store columns fecha_Inicio and fecha_Fin are spelled with a lower-case f, unlike
            // the Fecha_ audit columns. Keep that spelling when editing the left side of these AS
            // clauses.
            return new KeyValuePair<string, string>( "IPointEntities.InventarioSet", @"
    SELECT VALUE -- Constructing InventarioSet
        [IPointModel.Inventario](T1.Inventario_IDInventario, T1.Inventario_tEstado, T1.Inventario_FechaInicio, T1.Inventario_FechaFin, T1.Inventario_IDUsuarioResponsable, T1.Inventario_IDUnidadGestion, T1.Inventario_IDDeposito, T1.Inventario_IDDepositoUbicacion, T1.Inventario_UsrCreacion, T1.Inventario_FechaCreacion, T1.Inventario_UsrModificacion, T1.Inventario_FechaModificacion, T1.Inventario_Dato1, T1.Inventario_Dato2, T1.Inventario_Dato3, T1.Inventario_Dato4, T1.Inventario_Dato5, T1.Inventario_Dato6, T1.Inventario_RowVersion, T1.Inventario_Filtros)
    FROM (
        SELECT 
            T.ID_Inventario AS Inventario_IDInventario, 
            T.Estado AS Inventario_tEstado, 
            T.fecha_Inicio AS Inventario_FechaInicio, 
            T.fecha_Fin AS Inventario_FechaFin, 
            T.ID_Usr_Responsable AS Inventario_IDUsuarioResponsable, 
            T.ID_Unidad_Gestion AS Inventario_IDUnidadGestion, 
            T.ID_Deposito AS Inventario_IDDeposito, 
            T.ID_Deposito_Ubicacion AS Inventario_IDDepositoUbicacion, 
            T.Usr_Creacion AS Inventario_UsrCreacion, 
            T.Fecha_Creacion AS Inventario_FechaCreacion, 
            T.Usr_Modificacion AS Inventario_UsrModificacion, 
            T.Fecha_Modificacion AS Inventario_FechaModificacion, 
            T.Dato1 AS Inventario_Dato1, 
            T.Dato2 AS Inventario_Dato2, 
            T.Dato3 AS Inventario_Dato3, 
            T.Dato4 AS Inventario_Dato4, 
            T.Dato5 AS Inventario_Dato5, 
            T.Dato6 AS Inventario_Dato6, 
            T.Row_Version AS Inventario_RowVersion, 
            T.Filtros AS Inventario_Filtros, 
            True AS _from0
        FROM IPointModelStoreContainer.Inventario AS T
    ) AS T1");
        }
        /// <summary>
        /// InventarioSKU takes seventeen arguments. Cantidad_Contada and Cantidad_Teorica follow
        /// the key, ID_Inventario and ID_SKU_empresa come next, and Cantidades_Sectores is last.
        /// </summary>
        private KeyValuePair<string, string> GetView321()
        {
            // ID_Inventario and ID_SKU_empresa are loaded as scalar values. No join to Inventario
            // or to any SKU table happens here.
            return new KeyValuePair<string, string>( "IPointEntities.InventarioSKUSet", @"
    SELECT VALUE -- Constructing InventarioSKUSet
        [IPointModel.InventarioSKU](T1.InventarioSKU_IDInventarioSKU, T1.InventarioSKU_CantidadContada, T1.InventarioSKU_CantidadTeorica, T1.InventarioSKU_IDInventario, T1.InventarioSKU_IDSKUempresa, T1.InventarioSKU_UsrCreacion, T1.InventarioSKU_FechaCreacion, T1.InventarioSKU_UsrModificacion, T1.InventarioSKU_FechaModificacion, T1.InventarioSKU_Dato1, T1.InventarioSKU_Dato2, T1.InventarioSKU_Dato3, T1.InventarioSKU_Dato4, T1.InventarioSKU_Dato5, T1.InventarioSKU_Dato6, T1.InventarioSKU_RowVersion, T1.InventarioSKU_CantidadesSectores)
    FROM (
        SELECT 
            T.ID_Inventario_SKU AS InventarioSKU_IDInventarioSKU, 
            T.Cantidad_Contada AS InventarioSKU_CantidadContada, 
            T.Cantidad_Teorica AS InventarioSKU_CantidadTeorica, 
            T.ID_Inventario AS InventarioSKU_IDInventario, 
            T.ID_SKU_empresa AS InventarioSKU_IDSKUempresa, 
            T.Usr_Creacion AS InventarioSKU_UsrCreacion, 
            T.Fecha_Creacion AS InventarioSKU_FechaCreacion, 
            T.Usr_Modificacion AS InventarioSKU_UsrModificacion, 
            T.Fecha_Modificacion AS InventarioSKU_FechaModificacion, 
            T.Dato1 AS InventarioSKU_Dato1, 
            T.Dato2 AS InventarioSKU_Dato2, 
            T.Dato3 AS InventarioSKU_Dato3, 
            T.Dato4 AS InventarioSKU_Dato4, 
            T.Dato5 AS InventarioSKU_Dato5, 
            T.Dato6 AS InventarioSKU_Dato6, 
            T.Row_Version AS InventarioSKU_RowVersion, 
            T.Cantidades_Sectores AS InventarioSKU_CantidadesSectores, 
            True AS _from0
        FROM IPointModelStoreContainer.Inventario_SKU AS T
    ) AS T1");
        }
        /// <summary>
        /// Returns the view for InventarioSKUUnidadFisicaSet, with seventeen constructor arguments.
        /// The query text is concatenated from fixed chunks instead of being written as one
        /// literal, and the joined text has the same shape as the other views.
        /// </summary>
        private KeyValuePair<string, string> GetView322()
        {
            // The value 2099 is only the initial capacity. If the appended text is longer, the
            // builder grows, so editing the query does not require changing this number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2099);
            // Chunk boundaries fall inside identifiers. Here "[IPoint" joins with "Model..." on
            // the next line to form [IPointModel.InventarioSKUUnidadFisica], so an edit to one
            // chunk must keep the joined text of its neighbours intact.
            builder.Append(@"
    SELECT VALUE -- Constructing InventarioSKUUnidadFisicaSet
        [IPoint");
            // The chunks from here to the closing parenthesis are regular strings without line
            // breaks, so the whole constructor argument list joins into one line of query text.
            builder.Append("Model.InventarioSKUUnidadFisica](T1.InventarioSKUUnidadFisica_IDUnidadFisica, T1");
            builder.Append(".InventarioSKUUnidadFisica_IDInventarioSKU, T1.InventarioSKUUnidadFisica_Teorica");
            // "Stockteoric" here and "o" at the start of the next chunk join into
            // InventarioSKUUnidadFisica_Stockteorico.
            builder.Append(", T1.InventarioSKUUnidadFisica_Contada, T1.InventarioSKUUnidadFisica_Stockteoric");
            builder.Append("o, T1.InventarioSKUUnidadFisica_Stockcontado, T1.InventarioSKUUnidadFisica_UsrCr");
            builder.Append("eacion, T1.InventarioSKUUnidadFisica_FechaCreacion, T1.InventarioSKUUnidadFisica");
            builder.Append("_UsrModificacion, T1.InventarioSKUUnidadFisica_FechaModificacion, T1.InventarioS");
            builder.Append("KUUnidadFisica_Dato1, T1.InventarioSKUUnidadFisica_Dato2, T1.InventarioSKUUnidad");
            builder.Append("Fisica_Dato3, T1.InventarioSKUUnidadFisica_Dato4, T1.InventarioSKUUnidadFisica_D");
            builder.Append("ato5, T1.InventarioSKUUnidadFisica_Dato6, T1.InventarioSKUUnidadFisica_RowVersio");
            // From here on the chunks are verbatim literals, so their line breaks and leading
            // spaces become part of the query text.
            builder.Append(@"n)
    FROM (
        SELECT 
            T.ID_Unidad_Fisica AS InventarioSKU");
            builder.Append(@"UnidadFisica_IDUnidadFisica, 
            T.ID_Inventario_SKU AS InventarioSKUU");
            builder.Append(@"nidadFisica_IDInventarioSKU, 
            T.Teorica AS InventarioSKUUnidadFisic");
            // This chunk ends with spaces and the next one starts with more spaces. Together they
            // indent the Stock_teorico line, and the whitespace only affects layout.
            builder.Append(@"a_Teorica, 
            T.Contada AS InventarioSKUUnidadFisica_Contada, 
     ");
            builder.Append(@"       T.Stock_teorico AS InventarioSKUUnidadFisica_Stockteorico, 
            ");
            // "T.Usr_C" and "reacion" in the next chunk form the store column Usr_Creacion, which
            // must match the table's column name.
            builder.Append(@"T.Stock_contado AS InventarioSKUUnidadFisica_Stockcontado, 
            T.Usr_C");
            builder.Append(@"reacion AS InventarioSKUUnidadFisica_UsrCreacion, 
            T.Fecha_Creacion");
            builder.Append(@" AS InventarioSKUUnidadFisica_FechaCreacion, 
            T.Usr_Modificacion AS");
            builder.Append(@" InventarioSKUUnidadFisica_UsrModificacion, 
            T.Fecha_Modificacion A");
            builder.Append(@"S InventarioSKUUnidadFisica_FechaModificacion, 
            T.Dato1 AS Inventar");
            builder.Append(@"ioSKUUnidadFisica_Dato1, 
            T.Dato2 AS InventarioSKUUnidadFisica_Dato");
            // "T.Dat" and "o4" in the next chunk form T.Dato4. Splitting a store name across
            // chunks works only while both pieces remain adjacent.
            builder.Append(@"2, 
            T.Dato3 AS InventarioSKUUnidadFisica_Dato3, 
            T.Dat");
            builder.Append(@"o4 AS InventarioSKUUnidadFisica_Dato4, 
            T.Dato5 AS InventarioSKUUni");
            builder.Append(@"dadFisica_Dato5, 
            T.Dato6 AS InventarioSKUUnidadFisica_Dato6, 
   ");
            builder.Append(@"         T.Row_Version AS InventarioSKUUnidadFisica_RowVersion, 
            Tr");
            // "Tr" from the previous chunk and "ue" here form the True constant. This chunk also
            // starts the table name Inventario_SKU_Unidad_Fisica, which the next chunk completes.
            builder.Append(@"ue AS _from0
        FROM IPointModelStoreContainer.Inventario_SKU_Unidad_Fisic");
            builder.Append(@"a AS T
    ) AS T1");
            // The entity set key is supplied separately from the built text, so renaming the set
            // changes this literal and the Constructing comment inside the text has no effect.
            return new KeyValuePair<string, string>( "IPointEntities.InventarioSKUUnidadFisicaSet", builder.ToString());
        }
        /// <summary>
        /// Liquidacion takes eighteen arguments. Fecha_Comienzo, Fecha_Fin, ID_Empresa and
        /// ID_Liquidacion_Anterior follow Nombre and Descripcion.
        /// </summary>
        private KeyValuePair<string, string> GetView323()
        {
            // ID_Liquidacion_Anterior is loaded as a scalar value from the same Liquidacion row.
            // The query joins nothing, so each entity carries only the key value and no data from
            // another Liquidacion row.
            return new KeyValuePair<string, string>( "IPointEntities.LiquidacionSet", @"
    SELECT VALUE -- Constructing LiquidacionSet
        [IPointModel.Liquidacion](T1.Liquidacion_IDLiquidacion, T1.Liquidacion_Nombre, T1.Liquidacion_Descripcion, T1.Liquidacion_FechaComienzo, T1.Liquidacion_FechaFin, T1.Liquidacion_IDEmpresa, T1.Liquidacion_IDLiquidacionAnterior, T1.Liquidacion_UsrCreacion, T1.Liquidacion_FechaCreacion, T1.Liquidacion_UsrModificacion, T1.Liquidacion_FechaModificacion, T1.Liquidacion_Dato1, T1.Liquidacion_Dato2, T1.Liquidacion_Dato3, T1.Liquidacion_Dato4, T1.Liquidacion_Dato5, T1.Liquidacion_Dato6, T1.Liquidacion_RowVersion)
    FROM (
        SELECT 
            T.ID_Liquidacion AS Liquidacion_IDLiquidacion, 
            T.Nombre AS Liquidacion_Nombre, 
            T.Descripcion AS Liquidacion_Descripcion, 
            T.Fecha_Comienzo AS Liquidacion_FechaComienzo, 
            T.Fecha_Fin AS Liquidacion_FechaFin, 
            T.ID_Empresa AS Liquidacion_IDEmpresa, 
            T.ID_Liquidacion_Anterior AS Liquidacion_IDLiquidacionAnterior, 
            T.Usr_Creacion AS Liquidacion_UsrCreacion, 
            T.Fecha_Creacion AS Liquidacion_FechaCreacion, 
            T.Usr_Modificacion AS Liquidacion_UsrModificacion, 
            T.Fecha_Modificacion AS Liquidacion_FechaModificacion, 
            T.Dato1 AS Liquidacion_Dato1, 
            T.Dato2 AS Liquidacion_Dato2, 
            T.Dato3 AS Liquidacion_Dato3, 
            T.Dato4 AS Liquidacion_Dato4, 
            T.Dato5 AS Liquidacion_Dato5, 
            T.Dato6 AS Liquidacion_Dato6, 
            T.Row_Version AS Liquidacion_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Liquidacion AS T
    ) AS T1");
        }
        /// <summary>
        /// LiquidacionProducto takes nine arguments and, like GadgetWindowUsuarioSet, reads no
        /// Dato1 to Dato6 columns.
        /// </summary>
        private KeyValuePair<string, string> GetView324()
        {
            // Presupuesto, ID_Producto and ID_Liquidacion come straight from Liquidacion_Producto.
            // Positions two through four of the constructor take them in that order.
            return new KeyValuePair<string, string>( "IPointEntities.LiquidacionProductoSet", @"
    SELECT VALUE -- Constructing LiquidacionProductoSet
        [IPointModel.LiquidacionProducto](T1.LiquidacionProducto_IDLiquidacionProducto, T1.LiquidacionProducto_Presupuesto, T1.LiquidacionProducto_IDProducto, T1.LiquidacionProducto_IDLiquidacion, T1.LiquidacionProducto_UsrCreacion, T1.LiquidacionProducto_FechaCreacion, T1.LiquidacionProducto_UsrModificacion, T1.LiquidacionProducto_FechaModificacion, T1.LiquidacionProducto_RowVersion)
    FROM (
        SELECT 
            T.ID_Liquidacion_Producto AS LiquidacionProducto_IDLiquidacionProducto, 
            T.Presupuesto AS LiquidacionProducto_Presupuesto, 
            T.ID_Producto AS LiquidacionProducto_IDProducto, 
            T.ID_Liquidacion AS LiquidacionProducto_IDLiquidacion, 
            T.Usr_Creacion AS LiquidacionProducto_UsrCreacion, 
            T.Fecha_Creacion AS LiquidacionProducto_FechaCreacion, 
            T.Usr_Modificacion AS LiquidacionProducto_UsrModificacion, 
            T.Fecha_Modificacion AS LiquidacionProducto_FechaModificacion, 
            T.Row_Version AS LiquidacionProducto_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Liquidacion_Producto AS T
    ) AS T1");
        }
    }
}
