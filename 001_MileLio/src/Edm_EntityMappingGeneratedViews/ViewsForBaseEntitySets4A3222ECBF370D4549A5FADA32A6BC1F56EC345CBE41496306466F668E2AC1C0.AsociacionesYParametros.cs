/*
 * Supplies Entity Framework mapping views as Entity SQL text, one view per extent, for the
 * conceptual container IPointEntities and the store container IPointModelStoreContainer. Each
 * private method takes no arguments and returns a pair: the key is the qualified extent name, and
 * the value is the query that builds that extent's contents from the other side of the mapping.
 * Association views read key columns from a store table and turn each into an entity reference
 * with CreateRef. Entity views copy columns one to one and only rename them. Any mapping or schema
 * change has to be made to the matching view text by hand.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Collections.Generic;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the view for the Surtido_Pedido association set from the store table of the same
        /// name. Each table row becomes one association instance. For example, a row with ID_Pedido
        /// 7 and ID_Ship_Code 3 gives a Pedido end that refers to key 7 in DocumentoSet, typed as
        /// Pedido, and a Surtido end that refers to key 3 in SurtidoSet.
        /// </summary>
        private KeyValuePair<string,string> GetView493()
        {
            // The nested T1, T2 and T3 levels each build one end reference and pass the other
            // column through unchanged. The outer constructor takes its arguments by position, so
            // the Pedido end must come before the Surtido end. The Pedido reference points into
            // DocumentoSet while carrying the narrower type Pedido, so its key must be a Documento
            // key.
            return new KeyValuePair<string,string>("IPointEntities.Surtido_Pedido", @"
    SELECT VALUE -- Constructing Surtido_Pedido
        [IPointModel.Surtido_Pedido](T3.[Surtido_Pedido.Pedido], T3.[Surtido_Pedido.Surtido])
    FROM (
        SELECT -- Constructing Pedido
            CreateRef(IPointEntities.DocumentoSet, row(T2.[Surtido_Pedido.Pedido.IDDocumento]), [IPointModel.Pedido]) AS [Surtido_Pedido.Pedido], 
            T2.[Surtido_Pedido.Surtido]
        FROM (
            SELECT -- Constructing Surtido
                T1.[Surtido_Pedido.Pedido.IDDocumento], 
                CreateRef(IPointEntities.SurtidoSet, row(T1.[Surtido_Pedido.Surtido.IDSurtido]), [IPointModel.Surtido]) AS [Surtido_Pedido.Surtido]
            FROM (
                SELECT 
                    T.ID_Pedido AS [Surtido_Pedido.Pedido.IDDocumento], 
                    T.ID_Ship_Code AS [Surtido_Pedido.Surtido.IDSurtido], 
                    True AS _from0
                FROM IPointModelStoreContainer.Surtido_Pedido AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the Usuario_Empledado_FK association from the Usuario table itself rather than
        /// from a link table. Each Usuario row gives one link between its ID_Usuario and the
        /// Empleado found by that row's ID_Cliente. Empleado references are resolved through
        /// ClienteSet and keyed by IDCliente.
        /// </summary>
        private KeyValuePair<string,string> GetView494()
        {
            // The association name is spelled Usuario_Empledado_FK here. That text must match the
            // extent and type names exactly, or the view will not line up with its association.
            return new KeyValuePair<string,string>("IPointEntities.Usuario_Empledado_FK", @"
    SELECT VALUE -- Constructing Usuario_Empledado_FK
        [IPointModel.Usuario_Empledado_FK](T3.[Usuario_Empledado_FK.Empleado], T3.[Usuario_Empledado_FK.Usuario])
    FROM (
        SELECT -- Constructing Empleado
            CreateRef(IPointEntities.ClienteSet, row(T2.[Usuario_Empledado_FK.Empleado.IDCliente]), [IPointModel.Empleado]) AS [Usuario_Empledado_FK.Empleado], 
            T2.[Usuario_Empledado_FK.Usuario]
        FROM (
            SELECT -- Constructing Usuario
                T1.[Usuario_Empledado_FK.Empleado.IDCliente], 
                CreateRef(IPointEntities.UsuarioSet, row(T1.[Usuario_Empledado_FK.Usuario.IDUsuario]), [IPointModel.Usuario]) AS [Usuario_Empledado_FK.Usuario]
            FROM (
                SELECT 
                    T.ID_Cliente AS [Usuario_Empledado_FK.Empleado.IDCliente], 
                    T.ID_Usuario AS [Usuario_Empledado_FK.Usuario.IDUsuario], 
                    True AS _from0
                FROM IPointModelStoreContainer.Usuario AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the Vendedor_May_Emp_FK association from the Vendedor_Mayorista table. The
        /// table's ID_Cliente column gives the Empleado end, resolved in ClienteSet as type
        /// Empleado. Its ID_Vendedor_Mayorista column gives the VendedorMayorista end. There is one
        /// link per vendor row.
        /// </summary>
        private KeyValuePair<string,string> GetView495()
        {
            return new KeyValuePair<string,string>("IPointEntities.Vendedor_May_Emp_FK", @"
    SELECT VALUE -- Constructing Vendedor_May_Emp_FK
        [IPointModel.Vendedor_May_Emp_FK](T3.[Vendedor_May_Emp_FK.Empleado], T3.[Vendedor_May_Emp_FK.Vendedor_Mayorista])
    FROM (
        SELECT -- Constructing Empleado
            CreateRef(IPointEntities.ClienteSet, row(T2.[Vendedor_May_Emp_FK.Empleado.IDCliente]), [IPointModel.Empleado]) AS [Vendedor_May_Emp_FK.Empleado], 
            T2.[Vendedor_May_Emp_FK.Vendedor_Mayorista]
        FROM (
            SELECT -- Constructing Vendedor_Mayorista
                T1.[Vendedor_May_Emp_FK.Empleado.IDCliente], 
                CreateRef(IPointEntities.VendedorMayoristaSet, row(T1.[Vendedor_May_Emp_FK.Vendedor_Mayorista.IDVendedorMayorista]), [IPointModel.VendedorMayorista]) AS [Vendedor_May_Emp_FK.Vendedor_Mayorista]
            FROM (
                SELECT 
                    T.ID_Cliente AS [Vendedor_May_Emp_FK.Empleado.IDCliente], 
                    T.ID_Vendedor_Mayorista AS [Vendedor_May_Emp_FK.Vendedor_Mayorista.IDVendedorMayorista], 
                    True AS _from0
                FROM IPointModelStoreContainer.Vendedor_Mayorista AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the many-to-many Promocion_Financiera_Sucursal association from a link table of
        /// the same name. Each row pairs an ID_Promocion_Financiera with an ID_Sucursal and yields
        /// references into PromocionFinancieraSet and SucursalSet. If the same pair appears in two
        /// rows, it yields two identical association instances.
        /// </summary>
        private KeyValuePair<string,string> GetView496()
        {
            return new KeyValuePair<string,string>("IPointEntities.Promocion_Financiera_Sucursal", @"
    SELECT VALUE -- Constructing Promocion_Financiera_Sucursal
        [IPointModel.Promocion_Financiera_Sucursal](T3.[Promocion_Financiera_Sucursal.PromocionFinanciera], T3.[Promocion_Financiera_Sucursal.Sucursal])
    FROM (
        SELECT -- Constructing PromocionFinanciera
            CreateRef(IPointEntities.PromocionFinancieraSet, row(T2.[Promocion_Financiera_Sucursal.PromocionFinanciera.IDPromocionFinanciera]), [IPointModel.PromocionFinanciera]) AS [Promocion_Financiera_Sucursal.PromocionFinanciera], 
            T2.[Promocion_Financiera_Sucursal.Sucursal]
        FROM (
            SELECT -- Constructing Sucursal
                T1.[Promocion_Financiera_Sucursal.PromocionFinanciera.IDPromocionFinanciera], 
                CreateRef(IPointEntities.SucursalSet, row(T1.[Promocion_Financiera_Sucursal.Sucursal.IDSucursal]), [IPointModel.Sucursal]) AS [Promocion_Financiera_Sucursal.Sucursal]
            FROM (
                SELECT 
                    T.ID_Promocion_Financiera AS [Promocion_Financiera_Sucursal.PromocionFinanciera.IDPromocionFinanciera], 
                    T.ID_Sucursal AS [Promocion_Financiera_Sucursal.Sucursal.IDSucursal], 
                    True AS _from0
                FROM IPointModelStoreContainer.Promocion_Financiera_Sucursal AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the Promocion_En_Grupo_Plan_Pago_Deshabilita association from its link table.
        /// ID_Promocion_En_Grupo becomes a reference into PromocionEnGrupoSet, and ID_Plan_Pagos
        /// becomes a reference into PlanPagosSet. Both ends are passed to the association
        /// constructor in that order.
        /// </summary>
        private KeyValuePair<string,string> GetView497()
        {
            return new KeyValuePair<string,string>("IPointEntities.Promocion_En_Grupo_Plan_Pago_Deshabilita", @"
    SELECT VALUE -- Constructing Promocion_En_Grupo_Plan_Pago_Deshabilita
        [IPointModel.Promocion_En_Grupo_Plan_Pago_Deshabilita](T3.[Promocion_En_Grupo_Plan_Pago_Deshabilita.Promocion_En_Grupo], T3.[Promocion_En_Grupo_Plan_Pago_Deshabilita.PlanPagos])
    FROM (
        SELECT -- Constructing Promocion_En_Grupo
            CreateRef(IPointEntities.PromocionEnGrupoSet, row(T2.[Promocion_En_Grupo_Plan_Pago_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo]), [IPointModel.PromocionEnGrupo]) AS [Promocion_En_Grupo_Plan_Pago_Deshabilita.Promocion_En_Grupo], 
            T2.[Promocion_En_Grupo_Plan_Pago_Deshabilita.PlanPagos]
        FROM (
            SELECT -- Constructing PlanPagos
                T1.[Promocion_En_Grupo_Plan_Pago_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo], 
                CreateRef(IPointEntities.PlanPagosSet, row(T1.[Promocion_En_Grupo_Plan_Pago_Deshabilita.PlanPagos.IDPlanPagos]), [IPointModel.PlanPagos]) AS [Promocion_En_Grupo_Plan_Pago_Deshabilita.PlanPagos]
            FROM (
                SELECT 
                    T.ID_Promocion_En_Grupo AS [Promocion_En_Grupo_Plan_Pago_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo], 
                    T.ID_Plan_Pagos AS [Promocion_En_Grupo_Plan_Pago_Deshabilita.PlanPagos.IDPlanPagos], 
                    True AS _from0
                FROM IPointModelStoreContainer.Promocion_En_Grupo_Plan_Pago_Deshabilita AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the Promocion_En_Grupo_Promo_Financiera_Deshabilita association from its link
        /// table. ID_Promocion_En_Grupo resolves against PromocionEnGrupoSet, and
        /// ID_Promocion_Financiera resolves against PromocionFinancieraSet. This is the same key
        /// layout that GetView496 uses for the financial-promotion end.
        /// </summary>
        private KeyValuePair<string,string> GetView498()
        {
            return new KeyValuePair<string,string>("IPointEntities.Promocion_En_Grupo_Promo_Financiera_Deshabilita", @"
    SELECT VALUE -- Constructing Promocion_En_Grupo_Promo_Financiera_Deshabilita
        [IPointModel.Promocion_En_Grupo_Promo_Financiera_Deshabilita](T3.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.Promocion_En_Grupo], T3.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.PromocionFinanciera])
    FROM (
        SELECT -- Constructing Promocion_En_Grupo
            CreateRef(IPointEntities.PromocionEnGrupoSet, row(T2.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo]), [IPointModel.PromocionEnGrupo]) AS [Promocion_En_Grupo_Promo_Financiera_Deshabilita.Promocion_En_Grupo], 
            T2.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.PromocionFinanciera]
        FROM (
            SELECT -- Constructing PromocionFinanciera
                T1.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo], 
                CreateRef(IPointEntities.PromocionFinancieraSet, row(T1.[Promocion_En_Grupo_Promo_Financiera_Deshabilita.PromocionFinanciera.IDPromocionFinanciera]), [IPointModel.PromocionFinanciera]) AS [Promocion_En_Grupo_Promo_Financiera_Deshabilita.PromocionFinanciera]
            FROM (
                SELECT 
                    T.ID_Promocion_En_Grupo AS [Promocion_En_Grupo_Promo_Financiera_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo], 
                    T.ID_Promocion_Financiera AS [Promocion_En_Grupo_Promo_Financiera_Deshabilita.PromocionFinanciera.IDPromocionFinanciera], 
                    True AS _from0
                FROM IPointModelStoreContainer.Promocion_En_Grupo_Promo_Financiera_Deshabilita AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds a self-association in which both ends refer to PromocionEnGrupoSet. The two ends
        /// are distinguished only by their role names, Promocion_En_Grupo and Promocion_En_Grupo1.
        /// </summary>
        private KeyValuePair<string,string> GetView499()
        {
            // The column-to-role assignment matters here. ID_Promocion_En_Grupo_Deshabilita feeds
            // the Promocion_En_Grupo end, and ID_Promocion_En_Grupo feeds the Promocion_En_Grupo1
            // end. For a row with values 5 and 9 respectively, Promocion_En_Grupo refers to key 5
            // and Promocion_En_Grupo1 refers to key 9. Swapping these columns would reverse the
            // direction of every link.
            return new KeyValuePair<string,string>("IPointEntities.Promocion_En_Grupo_Promocion_Deshabilita", @"
    SELECT VALUE -- Constructing Promocion_En_Grupo_Promocion_Deshabilita
        [IPointModel.Promocion_En_Grupo_Promocion_Deshabilita](T3.[Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo], T3.[Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo1])
    FROM (
        SELECT -- Constructing Promocion_En_Grupo
            CreateRef(IPointEntities.PromocionEnGrupoSet, row(T2.[Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo]), [IPointModel.PromocionEnGrupo]) AS [Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo], 
            T2.[Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo1]
        FROM (
            SELECT -- Constructing Promocion_En_Grupo1
                T1.[Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo], 
                CreateRef(IPointEntities.PromocionEnGrupoSet, row(T1.[Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo1.IDPromocionEnGrupo]), [IPointModel.PromocionEnGrupo]) AS [Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo1]
            FROM (
                SELECT 
                    T.ID_Promocion_En_Grupo_Deshabilita AS [Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo.IDPromocionEnGrupo], 
                    T.ID_Promocion_En_Grupo AS [Promocion_En_Grupo_Promocion_Deshabilita.Promocion_En_Grupo1.IDPromocionEnGrupo], 
                    True AS _from0
                FROM IPointModelStoreContainer.Promocion_En_Grupo_Promocion_Deshabilita AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the Promociones_Grupo_Sucursal association from its link table.
        /// ID_Promociones_Grupo resolves in PromocionesGrupoSet, and ID_Sucursal resolves in
        /// SucursalSet, the same branch set that GetView496 references.
        /// </summary>
        private KeyValuePair<string,string> GetView500()
        {
            return new KeyValuePair<string,string>("IPointEntities.Promociones_Grupo_Sucursal", @"
    SELECT VALUE -- Constructing Promociones_Grupo_Sucursal
        [IPointModel.Promociones_Grupo_Sucursal](T3.[Promociones_Grupo_Sucursal.Promociones_Grupo], T3.[Promociones_Grupo_Sucursal.Sucursal])
    FROM (
        SELECT -- Constructing Promociones_Grupo
            CreateRef(IPointEntities.PromocionesGrupoSet, row(T2.[Promociones_Grupo_Sucursal.Promociones_Grupo.IDPromocionesGrupo]), [IPointModel.PromocionesGrupo]) AS [Promociones_Grupo_Sucursal.Promociones_Grupo], 
            T2.[Promociones_Grupo_Sucursal.Sucursal]
        FROM (
            SELECT -- Constructing Sucursal
                T1.[Promociones_Grupo_Sucursal.Promociones_Grupo.IDPromocionesGrupo], 
                CreateRef(IPointEntities.SucursalSet, row(T1.[Promociones_Grupo_Sucursal.Sucursal.IDSucursal]), [IPointModel.Sucursal]) AS [Promociones_Grupo_Sucursal.Sucursal]
            FROM (
                SELECT 
                    T.ID_Promociones_Grupo AS [Promociones_Grupo_Sucursal.Promociones_Grupo.IDPromocionesGrupo], 
                    T.ID_Sucursal AS [Promociones_Grupo_Sucursal.Sucursal.IDSucursal], 
                    True AS _from0
                FROM IPointModelStoreContainer.Promociones_Grupo_Sucursal AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the Consulta_SQL_Permiso association, which links ConsultaSQL entities to Rol
        /// entities through a link table. The role column is read as ID_ROL in upper case, which
        /// differs from the naming of the other columns. That name has to match the store column
        /// exactly.
        /// </summary>
        private KeyValuePair<string,string> GetView501()
        {
            return new KeyValuePair<string,string>("IPointEntities.Consulta_SQL_Permiso", @"
    SELECT VALUE -- Constructing Consulta_SQL_Permiso
        [IPointModel.Consulta_SQL_Permiso](T3.[Consulta_SQL_Permiso.ConsultaSQL], T3.[Consulta_SQL_Permiso.Rol])
    FROM (
        SELECT -- Constructing ConsultaSQL
            CreateRef(IPointEntities.ConsultaSQLSet, row(T2.[Consulta_SQL_Permiso.ConsultaSQL.IDConsultaSQL]), [IPointModel.ConsultaSQL]) AS [Consulta_SQL_Permiso.ConsultaSQL], 
            T2.[Consulta_SQL_Permiso.Rol]
        FROM (
            SELECT -- Constructing Rol
                T1.[Consulta_SQL_Permiso.ConsultaSQL.IDConsultaSQL], 
                CreateRef(IPointEntities.RolSet, row(T1.[Consulta_SQL_Permiso.Rol.IDRol]), [IPointModel.Rol]) AS [Consulta_SQL_Permiso.Rol]
            FROM (
                SELECT 
                    T.ID_Consulta_SQL AS [Consulta_SQL_Permiso.ConsultaSQL.IDConsultaSQL], 
                    T.ID_ROL AS [Consulta_SQL_Permiso.Rol.IDRol], 
                    True AS _from0
                FROM IPointModelStoreContainer.Consulta_SQL_Permiso AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Builds the Tipo_Documento_Permiso association between TipoDocumento and Rol. It uses the
        /// same link-table pattern and the same ID_ROL column as GetView501, so both permission
        /// views resolve roles against RolSet.
        /// </summary>
        private KeyValuePair<string,string> GetView502()
        {
            return new KeyValuePair<string,string>("IPointEntities.Tipo_Documento_Permiso", @"
    SELECT VALUE -- Constructing Tipo_Documento_Permiso
        [IPointModel.Tipo_Documento_Permiso](T3.[Tipo_Documento_Permiso.TipoDocumento], T3.[Tipo_Documento_Permiso.Rol])
    FROM (
        SELECT -- Constructing TipoDocumento
            CreateRef(IPointEntities.TipoDocumentoSet, row(T2.[Tipo_Documento_Permiso.TipoDocumento.IDTipoDocumento]), [IPointModel.TipoDocumento]) AS [Tipo_Documento_Permiso.TipoDocumento], 
            T2.[Tipo_Documento_Permiso.Rol]
        FROM (
            SELECT -- Constructing Rol
                T1.[Tipo_Documento_Permiso.TipoDocumento.IDTipoDocumento], 
                CreateRef(IPointEntities.RolSet, row(T1.[Tipo_Documento_Permiso.Rol.IDRol]), [IPointModel.Rol]) AS [Tipo_Documento_Permiso.Rol]
            FROM (
                SELECT 
                    T.ID_Tipo_Documento AS [Tipo_Documento_Permiso.TipoDocumento.IDTipoDocumento], 
                    T.ID_ROL AS [Tipo_Documento_Permiso.Rol.IDRol], 
                    True AS _from0
                FROM IPointModelStoreContainer.Tipo_Documento_Permiso AS T
            ) AS T1
        ) AS T2
    ) AS T3");
        }
        /// <summary>
        /// Store-side view: it describes the Parametro table in terms of the conceptual
        /// ParametroSet. Conceptual property names are renamed to store column names, for example
        /// IDParametro to ID_Parametro and tTipoParametro to Tipo_Parametro. GetView506 performs
        /// the inverse renaming, so any column change must be applied to both views.
        /// </summary>
        private KeyValuePair<string,string> GetView503()
        {
            // The Parametro store type is constructed by position. Its twelve arguments must
            // follow the table type's column order, which ends with Row_Version and Categoria.
            // Codigo, Nombre, Descripcion, Query and Categoria keep the same names on both sides.
            return new KeyValuePair<string,string>("IPointModelStoreContainer.Parametro", @"
    SELECT VALUE -- Constructing Parametro
        [IPointModel.Store.Parametro](T1.[Parametro.ID_Parametro], T1.Parametro_Codigo, T1.Parametro_Nombre, T1.Parametro_Descripcion, T1.[Parametro.Tipo_Parametro], T1.Parametro_Query, T1.[Parametro.Usr_Creacion], T1.[Parametro.Fecha_Creacion], T1.[Parametro.Usr_Modificacion], T1.[Parametro.Fecha_Modificacion], T1.[Parametro.Row_Version], T1.Parametro_Categoria)
    FROM (
        SELECT 
            T.IDParametro AS [Parametro.ID_Parametro], 
            T.Codigo AS Parametro_Codigo, 
            T.Nombre AS Parametro_Nombre, 
            T.Descripcion AS Parametro_Descripcion, 
            T.tTipoParametro AS [Parametro.Tipo_Parametro], 
            T.Query AS Parametro_Query, 
            T.UsrCreacion AS [Parametro.Usr_Creacion], 
            T.FechaCreacion AS [Parametro.Fecha_Creacion], 
            T.UsrModificacion AS [Parametro.Usr_Modificacion], 
            T.FechaModificacion AS [Parametro.Fecha_Modificacion], 
            T.RowVersion AS [Parametro.Row_Version], 
            T.Categoria AS Parametro_Categoria, 
            True AS _from0
        FROM IPointEntities.ParametroSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Store-side view of Parametro_Inst built from ParametroInstSet. Three renames are not
        /// just added underscores: tEntidad maps to Entidad, IDValor maps to ID_Parametro_Valor,
        /// and ValorPrimitivo maps to Valor_Primitivo. GetView507 reverses exactly these names.
        /// </summary>
        private KeyValuePair<string,string> GetView504()
        {
            return new KeyValuePair<string,string>("IPointModelStoreContainer.Parametro_Inst", @"
    SELECT VALUE -- Constructing Parametro_Inst
        [IPointModel.Store.Parametro_Inst](T1.[Parametro_Inst.ID_Parametro_Inst], T1.[Parametro_Inst.ID_Parametro], T1.[Parametro_Inst.Entidad], T1.[Parametro_Inst.ID_Entidad_Sistema], T1.[Parametro_Inst.ID_Parametro_Valor], T1.[Parametro_Inst.Valor_Primitivo], T1.[Parametro_Inst.Usr_Creacion], T1.[Parametro_Inst.Fecha_Creacion], T1.[Parametro_Inst.Usr_Modificacion], T1.[Parametro_Inst.Fecha_Modificacion], T1.[Parametro_Inst.Row_Version])
    FROM (
        SELECT 
            T.IDParametroInst AS [Parametro_Inst.ID_Parametro_Inst], 
            T.IDParametro AS [Parametro_Inst.ID_Parametro], 
            T.tEntidad AS [Parametro_Inst.Entidad], 
            T.IDEntidadSistema AS [Parametro_Inst.ID_Entidad_Sistema], 
            T.IDValor AS [Parametro_Inst.ID_Parametro_Valor], 
            T.ValorPrimitivo AS [Parametro_Inst.Valor_Primitivo], 
            T.UsrCreacion AS [Parametro_Inst.Usr_Creacion], 
            T.FechaCreacion AS [Parametro_Inst.Fecha_Creacion], 
            T.UsrModificacion AS [Parametro_Inst.Usr_Modificacion], 
            T.FechaModificacion AS [Parametro_Inst.Fecha_Modificacion], 
            T.RowVersion AS [Parametro_Inst.Row_Version], 
            True AS _from0
        FROM IPointEntities.ParametroInstSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Store-side view of Parametro_Valor built from ParametroValorSet. The conceptual names
        /// map to underscored columns, while Valor and Codigo keep their names. The nine positional
        /// arguments follow the store type's order, with Codigo last.
        /// </summary>
        private KeyValuePair<string,string> GetView505()
        {
            return new KeyValuePair<string,string>("IPointModelStoreContainer.Parametro_Valor", @"
    SELECT VALUE -- Constructing Parametro_Valor
        [IPointModel.Store.Parametro_Valor](T1.[Parametro_Valor.ID_Parametro_Valor], T1.[Parametro_Valor.Valor], T1.[Parametro_Valor.ID_Parametro], T1.[Parametro_Valor.Usr_Creacion], T1.[Parametro_Valor.Fecha_Creacion], T1.[Parametro_Valor.Usr_Modificacion], T1.[Parametro_Valor.Fecha_Modificacion], T1.[Parametro_Valor.Row_Version], T1.[Parametro_Valor.Codigo])
    FROM (
        SELECT 
            T.IDParametroValor AS [Parametro_Valor.ID_Parametro_Valor], 
            T.Valor AS [Parametro_Valor.Valor], 
            T.IDParametro AS [Parametro_Valor.ID_Parametro], 
            T.UsrCreacion AS [Parametro_Valor.Usr_Creacion], 
            T.FechaCreacion AS [Parametro_Valor.Fecha_Creacion], 
            T.UsrModificacion AS [Parametro_Valor.Usr_Modificacion], 
            T.FechaModificacion AS [Parametro_Valor.Fecha_Modificacion], 
            T.RowVersion AS [Parametro_Valor.Row_Version], 
            T.Codigo AS [Parametro_Valor.Codigo], 
            True AS _from0
        FROM IPointEntities.ParametroValorSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Conceptual view of ParametroSet read from the Parametro table. It is the inverse of
        /// GetView503: store columns are renamed back to property names, with Tipo_Parametro
        /// becoming tTipoParametro. Each row yields one IPointModel.Parametro entity, and no filter
        /// is applied.
        /// </summary>
        private KeyValuePair<string,string> GetView506()
        {
            // Twelve positional arguments feed the Parametro entity constructor, so they must stay
            // in the entity type's declared property order. Row_Version is copied across like any
            // other column.
            return new KeyValuePair<string,string>("IPointEntities.ParametroSet", @"
    SELECT VALUE -- Constructing ParametroSet
        [IPointModel.Parametro](T1.Parametro_IDParametro, T1.Parametro_Codigo, T1.Parametro_Nombre, T1.Parametro_Descripcion, T1.Parametro_tTipoParametro, T1.Parametro_Query, T1.Parametro_UsrCreacion, T1.Parametro_FechaCreacion, T1.Parametro_UsrModificacion, T1.Parametro_FechaModificacion, T1.Parametro_RowVersion, T1.Parametro_Categoria)
    FROM (
        SELECT 
            T.ID_Parametro AS Parametro_IDParametro, 
            T.Codigo AS Parametro_Codigo, 
            T.Nombre AS Parametro_Nombre, 
            T.Descripcion AS Parametro_Descripcion, 
            T.Tipo_Parametro AS Parametro_tTipoParametro, 
            T.Query AS Parametro_Query, 
            T.Usr_Creacion AS Parametro_UsrCreacion, 
            T.Fecha_Creacion AS Parametro_FechaCreacion, 
            T.Usr_Modificacion AS Parametro_UsrModificacion, 
            T.Fecha_Modificacion AS Parametro_FechaModificacion, 
            T.Row_Version AS Parametro_RowVersion, 
            T.Categoria AS Parametro_Categoria, 
            True AS _from0
        FROM IPointModelStoreContainer.Parametro AS T
    ) AS T1");
        }
        /// <summary>
        /// Conceptual view of ParametroInstSet read from Parametro_Inst. It mirrors GetView504 in
        /// reverse: Entidad becomes tEntidad and ID_Parametro_Valor becomes IDValor. A renamed
        /// column has to be updated here and in GetView504 together.
        /// </summary>
        private KeyValuePair<string,string> GetView507()
        {
            return new KeyValuePair<string,string>("IPointEntities.ParametroInstSet", @"
    SELECT VALUE -- Constructing ParametroInstSet
        [IPointModel.ParametroInst](T1.ParametroInst_IDParametroInst, T1.ParametroInst_IDParametro, T1.ParametroInst_tEntidad, T1.ParametroInst_IDEntidadSistema, T1.ParametroInst_IDValor, T1.ParametroInst_ValorPrimitivo, T1.ParametroInst_UsrCreacion, T1.ParametroInst_FechaCreacion, T1.ParametroInst_UsrModificacion, T1.ParametroInst_FechaModificacion, T1.ParametroInst_RowVersion)
    FROM (
        SELECT 
            T.ID_Parametro_Inst AS ParametroInst_IDParametroInst, 
            T.ID_Parametro AS ParametroInst_IDParametro, 
            T.Entidad AS ParametroInst_tEntidad, 
            T.ID_Entidad_Sistema AS ParametroInst_IDEntidadSistema, 
            T.ID_Parametro_Valor AS ParametroInst_IDValor, 
            T.Valor_Primitivo AS ParametroInst_ValorPrimitivo, 
            T.Usr_Creacion AS ParametroInst_UsrCreacion, 
            T.Fecha_Creacion AS ParametroInst_FechaCreacion, 
            T.Usr_Modificacion AS ParametroInst_UsrModificacion, 
            T.Fecha_Modificacion AS ParametroInst_FechaModificacion, 
            T.Row_Version AS ParametroInst_RowVersion, 
            True AS _from0
        FROM IPointModelStoreContainer.Parametro_Inst AS T
    ) AS T1");
        }
        /// <summary>
        /// Conceptual view of ParametroValorSet read from Parametro_Valor. It is the inverse of
        /// GetView505, and its nine arguments follow the ParametroValor property order, ending with
        /// Codigo.
        /// </summary>
        private KeyValuePair<string,string> GetView508()
        {
            return new KeyValuePair<string,string>("IPointEntities.ParametroValorSet", @"
    SELECT VALUE -- Constructing ParametroValorSet
        [IPointModel.ParametroValor](T1.ParametroValor_IDParametroValor, T1.ParametroValor_Valor, T1.ParametroValor_IDParametro, T1.ParametroValor_UsrCreacion, T1.ParametroValor_FechaCreacion, T1.ParametroValor_UsrModificacion, T1.ParametroValor_FechaModificacion, T1.ParametroValor_RowVersion, T1.ParametroValor_Codigo)
    FROM (
        SELECT 
            T.ID_Parametro_Valor AS ParametroValor_IDParametroValor, 
            T.Valor AS ParametroValor_Valor, 
            T.ID_Parametro AS ParametroValor_IDParametro, 
            T.Usr_Creacion AS ParametroValor_UsrCreacion, 
            T.Fecha_Creacion AS ParametroValor_FechaCreacion, 
            T.Usr_Modificacion AS ParametroValor_UsrModificacion, 
            T.Fecha_Modificacion AS ParametroValor_FechaModificacion, 
            T.Row_Version AS ParametroValor_RowVersion, 
            T.Codigo AS ParametroValor_Codigo, 
            True AS _from0
        FROM IPointModelStoreContainer.Parametro_Valor AS T
    ) AS T1");
        }
    }
}
