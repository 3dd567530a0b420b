#pragma warning disable 1591

namespace Edm_EntityMappingGeneratedViews
{
    using System;
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    using System.Collections.Generic;
    using System.Text;
    
    /// <summary>
    /// Represents the view generation cached views for EntitySetBase instances.
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Usuario].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView166()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2720);
            builder.Append(@"
    SELECT VALUE -- Constructing Usuario
        [IPointModel.Store.Usuario](");
            builder.Append(@"T3.[Usuario.ID_Usuario], T3.[Usuario.Nombre_Usuario], T3.Usuario_Password, T3.[U");
            builder.Append(@"suario.ID_Foto], T3.[Usuario.Tope_Descuento_Linea_Factura], T3.[Usuario.Tope_Des");
            builder.Append(@"cuento_Total_Factura], T3.[Usuario.ID_Cliente], T3.[Usuario.Usr_Creacion], T3.[U");
            builder.Append(@"suario.Fecha_Creacion], T3.[Usuario.Usr_Modificacion], T3.[Usuario.Fecha_Modific");
            builder.Append(@"acion], T3.[Usuario.Row_Version], T3.Usuario_Dato1, T3.Usuario_Dato2, T3.Usuario");
            builder.Append(@"_Dato3, T3.Usuario_Dato4, T3.Usuario_Dato5, T3.Usuario_Dato6, T3.Usuario_Borrado");
            builder.Append(@", T3.[Usuario.Codigo_Barras])
    FROM (
        SELECT T1.[Usuario.ID_Usuario");
            builder.Append(@"], T2.[Usuario.Nombre_Usuario], T2.Usuario_Password, T2.[Usuario.ID_Foto], T2.[U");
            builder.Append(@"suario.Tope_Descuento_Linea_Factura], T2.[Usuario.Tope_Descuento_Total_Factura],");
            builder.Append(@" T1.[Usuario.ID_Cliente], T2.[Usuario.Usr_Creacion], T2.[Usuario.Fecha_Creacion]");
            builder.Append(@", T2.[Usuario.Usr_Modificacion], T2.[Usuario.Fecha_Modificacion], T2.[Usuario.Ro");
            builder.Append(@"w_Version], T2.Usuario_Dato1, T2.Usuario_Dato2, T2.Usuario_Dato3, T2.Usuario_Dat");
            builder.Append(@"o4, T2.Usuario_Dato5, T2.Usuario_Dato6, T2.Usuario_Borrado, T2.[Usuario.Codigo_B");
            builder.Append(@"arras], T2._from0, T1._from1
        FROM  (
            SELECT 
            ");
            builder.Append(@"    Key(T.Usuario).IDUsuario AS [Usuario.ID_Usuario], 
                Key(T.Em");
            builder.Append(@"pleado).IDCliente AS [Usuario.ID_Cliente], 
                True AS _from1
   ");
            builder.Append(@"         FROM IPointEntities.Usuario_Empledado_FK AS T) AS T1
            INNER");
            builder.Append(@" JOIN (
            SELECT 
                T.IDUsuario AS [Usuario.ID_Usuario");
            builder.Append(@"], 
                T.NombreUsuario AS [Usuario.Nombre_Usuario], 
            ");
            builder.Append(@"    T.Password AS Usuario_Password, 
                T.IDFoto AS [Usuario.ID_Fo");
            builder.Append(@"to], 
                T.TopeDescuentoLineaFactura AS [Usuario.Tope_Descuento_Li");
            builder.Append(@"nea_Factura], 
                T.TopeDescuentoTotalFactura AS [Usuario.Tope_Des");
            builder.Append(@"cuento_Total_Factura], 
                T.UsrCreacion AS [Usuario.Usr_Creacion]");
            builder.Append(@", 
                T.FechaCreacion AS [Usuario.Fecha_Creacion], 
             ");
            builder.Append(@"   T.UsrModificacion AS [Usuario.Usr_Modificacion], 
                T.FechaMod");
            builder.Append(@"ificacion AS [Usuario.Fecha_Modificacion], 
                T.RowVersion AS [Us");
            builder.Append(@"uario.Row_Version], 
                T.Dato1 AS Usuario_Dato1, 
              ");
            builder.Append(@"  T.Dato2 AS Usuario_Dato2, 
                T.Dato3 AS Usuario_Dato3, 
      ");
            builder.Append(@"          T.Dato4 AS Usuario_Dato4, 
                T.Dato5 AS Usuario_Dato5, ");
            builder.Append(@"
                T.Dato6 AS Usuario_Dato6, 
                T.Borrado AS Usuar");
            builder.Append(@"io_Borrado, 
                T.CodigoBarras AS [Usuario.Codigo_Barras], 
     ");
            builder.Append(@"           True AS _from0
            FROM IPointEntities.UsuarioSet AS T) AS T2
            ON T1.[Usuario.ID_Usuario] = T2.[Usuario.ID_Usuario]
    ) AS T3");
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Usuario", builder.ToString());
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Usuario_Minutiae].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView167()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Usuario_Minutiae", @"
    SELECT VALUE -- Constructing Usuario_Minutiae
        [IPointModel.Store.Usuario_Minutiae](T1.[Usuario_Minutiae.ID_Usuario], T1.[Usuario_Minutiae.Valor], T1.[Usuario_Minutiae.Version], T1.[Usuario_Minutiae.Usr_Creacion], T1.[Usuario_Minutiae.Fecha_Creacion], T1.[Usuario_Minutiae.Usr_Modificacion], T1.[Usuario_Minutiae.Fecha_Modificacion], T1.[Usuario_Minutiae.Row_Version], T1.[Usuario_Minutiae.NroDedo], T1.[Usuario_Minutiae.ID_Usuario_Minutiae])
    FROM (
        SELECT 
            T.IDUsuario AS [Usuario_Minutiae.ID_Usuario], 
            T.Valor AS [Usuario_Minutiae.Valor], 
            T.Version AS [Usuario_Minutiae.Version], 
            T.UsrCreacion AS [Usuario_Minutiae.Usr_Creacion], 
            T.FechaCreacion AS [Usuario_Minutiae.Fecha_Creacion], 
            T.UsrModificacion AS [Usuario_Minutiae.Usr_Modificacion], 
            T.FechaModificacion AS [Usuario_Minutiae.Fecha_Modificacion], 
            T.RowVersion AS [Usuario_Minutiae.Row_Version], 
            T.NroDedo AS [Usuario_Minutiae.NroDedo], 
            T.IDUsuarioMinutiae AS [Usuario_Minutiae.ID_Usuario_Minutiae], 
            True AS _from0
        FROM IPointEntities.UsuarioMinutiaeSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Valor_Categoria].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView168()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Valor_Categoria", @"
    SELECT VALUE -- Constructing Valor_Categoria
        [IPointModel.Store.Valor_Categoria](T1.[Valor_Categoria.ID_Valor_Categoria], T1.[Valor_Categoria.Codigo], T1.[Valor_Categoria.COLOR_RGB], T1.[Valor_Categoria.Valor], T1.[Valor_Categoria.ID_Categoria_Producto], T1.[Valor_Categoria.ID_Valor_Categoria_Padre], T1.[Valor_Categoria.Usr_Creacion], T1.[Valor_Categoria.Fecha_Creacion], T1.[Valor_Categoria.Usr_Modificacion], T1.[Valor_Categoria.Fecha_Modificacion], T1.[Valor_Categoria.Row_Version], T1.[Valor_Categoria.Dato1], T1.[Valor_Categoria.Dato2], T1.[Valor_Categoria.Dato3], T1.[Valor_Categoria.Dato4], T1.[Valor_Categoria.Dato5], T1.[Valor_Categoria.Dato6], T1.[Valor_Categoria.Borrado])
    FROM (
        SELECT 
            T.IDValorCategoria AS [Valor_Categoria.ID_Valor_Categoria], 
            T.Codigo AS [Valor_Categoria.Codigo], 
            T.ColorRGB AS [Valor_Categoria.COLOR_RGB], 
            T.Valor AS [Valor_Categoria.Valor], 
            T.IDCategoria AS [Valor_Categoria.ID_Categoria_Producto], 
            T.IDValorPadre AS [Valor_Categoria.ID_Valor_Categoria_Padre], 
            T.UsrCreacion AS [Valor_Categoria.Usr_Creacion], 
            T.FechaCreacion AS [Valor_Categoria.Fecha_Creacion], 
            T.UsrModificacion AS [Valor_Categoria.Usr_Modificacion], 
            T.FechaModificacion AS [Valor_Categoria.Fecha_Modificacion], 
            T.RowVersion AS [Valor_Categoria.Row_Version], 
            T.Dato1 AS [Valor_Categoria.Dato1], 
            T.Dato2 AS [Valor_Categoria.Dato2], 
            T.Dato3 AS [Valor_Categoria.Dato3], 
            T.Dato4 AS [Valor_Categoria.Dato4], 
            T.Dato5 AS [Valor_Categoria.Dato5], 
            T.Dato6 AS [Valor_Categoria.Dato6], 
            T.Borrado AS [Valor_Categoria.Borrado], 
            True AS _from0
        FROM IPointEntities.ValorCategoriaSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Variable_Negocio].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView169()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2189);
            builder.Append(@"
    SELECT VALUE -- Constructing Variable_Negocio
        [IPointModel.Store.");
            builder.Append(@"Variable_Negocio](T1.[Variable_Negocio.ID_Variable_Negocio], T1.[Variable_Negoci");
            builder.Append(@"o.Nombre], T1.[Variable_Negocio.Valor_Str], T1.[Variable_Negocio.Valor_Num], T1.");
            builder.Append(@"[Variable_Negocio.Valor_Fecha], T1.[Variable_Negocio.Valido_Desde], T1.[Variable");
            builder.Append(@"_Negocio.Valido_Hasta], T1.[Variable_Negocio.Ultimo_Uso], T1.[Variable_Negocio.I");
            builder.Append(@"D_Empresa], T1.[Variable_Negocio.Usr_Creacion], T1.[Variable_Negocio.Fecha_Creac");
            builder.Append(@"ion], T1.[Variable_Negocio.Usr_Modificacion], T1.[Variable_Negocio.Fecha_Modific");
            builder.Append(@"acion], T1.[Variable_Negocio.Row_Version], T1.[Variable_Negocio.Dato1], T1.[Vari");
            builder.Append(@"able_Negocio.Dato2], T1.[Variable_Negocio.Dato3], T1.[Variable_Negocio.Dato4], T");
            builder.Append(@"1.[Variable_Negocio.Dato5], T1.[Variable_Negocio.Dato6], T1.[Variable_Negocio.Bo");
            builder.Append(@"rrado])
    FROM (
        SELECT 
            T.IDVariableNegocio AS [Variab");
            builder.Append(@"le_Negocio.ID_Variable_Negocio], 
            T.Nombre AS [Variable_Negocio.Nom");
            builder.Append(@"bre], 
            T.ValorStr AS [Variable_Negocio.Valor_Str], 
            T.");
            builder.Append(@"ValorNum AS [Variable_Negocio.Valor_Num], 
            T.ValorFecha AS [Variabl");
            builder.Append(@"e_Negocio.Valor_Fecha], 
            T.ValidoDesde AS [Variable_Negocio.Valido_");
            builder.Append(@"Desde], 
            T.ValidoHasta AS [Variable_Negocio.Valido_Hasta], 
      ");
            builder.Append(@"      T.UltimoUso AS [Variable_Negocio.Ultimo_Uso], 
            T.IDEmpresa AS");
            builder.Append(@" [Variable_Negocio.ID_Empresa], 
            T.UsrCreacion AS [Variable_Negocio");
            builder.Append(@".Usr_Creacion], 
            T.FechaCreacion AS [Variable_Negocio.Fecha_Creacio");
            builder.Append(@"n], 
            T.UsrModificacion AS [Variable_Negocio.Usr_Modificacion], 
  ");
            builder.Append(@"          T.FechaModificacion AS [Variable_Negocio.Fecha_Modificacion], 
      ");
            builder.Append(@"      T.RowVersion AS [Variable_Negocio.Row_Version], 
            T.Dato1 AS [");
            builder.Append(@"Variable_Negocio.Dato1], 
            T.Dato2 AS [Variable_Negocio.Dato2], 
  ");
            builder.Append(@"          T.Dato3 AS [Variable_Negocio.Dato3], 
            T.Dato4 AS [Variabl");
            builder.Append(@"e_Negocio.Dato4], 
            T.Dato5 AS [Variable_Negocio.Dato5], 
         ");
            builder.Append(@"   T.Dato6 AS [Variable_Negocio.Dato6], 
            T.Borrado AS [Variable_Neg");
            builder.Append(@"ocio.Borrado], 
            True AS _from0
        FROM IPointEntities.Variabl");
            builder.Append(@"eNegocioSet AS T
    ) AS T1");
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Variable_Negocio", builder.ToString());
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Vendedor_Mayorista].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView170()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(3073);
            builder.Append(@"
    SELECT VALUE -- Constructing Vendedor_Mayorista
        [IPointModel.Stor");
            builder.Append(@"e.Vendedor_Mayorista](T3.[Vendedor_Mayorista.ID_Vendedor_Mayorista], T3.[Vendedo");
            builder.Append(@"r_Mayorista.ID_Cliente], T3.[Vendedor_Mayorista.Aplicar_Cuota], T3.[Vendedor_May");
            builder.Append(@"orista.Fecha_Liberacion_cuota], T3.[Vendedor_Mayorista.ID_Zona], T3.[Vendedor_Ma");
            builder.Append(@"yorista.Usr_Creacion], T3.[Vendedor_Mayorista.Fecha_Creacion], T3.[Vendedor_Mayo");
            builder.Append(@"rista.Usr_Modificacion], T3.[Vendedor_Mayorista.Fecha_Modificacion], T3.[Vendedo");
            builder.Append(@"r_Mayorista.Row_Version], T3.[Vendedor_Mayorista.Dato1], T3.[Vendedor_Mayorista.");
            builder.Append(@"Dato2], T3.[Vendedor_Mayorista.Dato3], T3.[Vendedor_Mayorista.Dato4], T3.[Vended");
            builder.Append(@"or_Mayorista.Dato5], T3.[Vendedor_Mayorista.Dato6], T3.[Vendedor_Mayorista.Borra");
            builder.Append(@"do])
    FROM (
        SELECT T1.[Vendedor_Mayorista.ID_Vendedor_Mayorista], ");
            builder.Append(@"T1.[Vendedor_Mayorista.ID_Cliente], T2.[Vendedor_Mayorista.Aplicar_Cuota], T2.[V");
            builder.Append(@"endedor_Mayorista.Fecha_Liberacion_cuota], T2.[Vendedor_Mayorista.ID_Zona], T2.[");
            builder.Append(@"Vendedor_Mayorista.Usr_Creacion], T2.[Vendedor_Mayorista.Fecha_Creacion], T2.[Ve");
            builder.Append(@"ndedor_Mayorista.Usr_Modificacion], T2.[Vendedor_Mayorista.Fecha_Modificacion], ");
            builder.Append(@"T2.[Vendedor_Mayorista.Row_Version], T2.[Vendedor_Mayorista.Dato1], T2.[Vendedor");
            builder.Append(@"_Mayorista.Dato2], T2.[Vendedor_Mayorista.Dato3], T2.[Vendedor_Mayorista.Dato4],");
            builder.Append(@" T2.[Vendedor_Mayorista.Dato5], T2.[Vendedor_Mayorista.Dato6], T2.[Vendedor_Mayo");
            builder.Append(@"rista.Borrado], T2._from0, T1._from1
        FROM  (
            SELECT 
    ");
            builder.Append(@"            Key(T.Vendedor_Mayorista).IDVendedorMayorista AS [Vendedor_Mayorista");
            builder.Append(@".ID_Vendedor_Mayorista], 
                Key(T.Empleado).IDCliente AS [Vendedo");
            builder.Append(@"r_Mayorista.ID_Cliente], 
                True AS _from1
            FROM IPoi");
            builder.Append(@"ntEntities.Vendedor_May_Emp_FK AS T) AS T1
            INNER JOIN (
          ");
            builder.Append(@"  SELECT 
                T.IDVendedorMayorista AS [Vendedor_Mayorista.ID_Vende");
            builder.Append(@"dor_Mayorista], 
                T.AplicarCuota AS [Vendedor_Mayorista.Aplicar_");
            builder.Append(@"Cuota], 
                T.FechaLiberacioncuota AS [Vendedor_Mayorista.Fecha_Li");
            builder.Append(@"beracion_cuota], 
                T.IDZona AS [Vendedor_Mayorista.ID_Zona], 
 ");
            builder.Append(@"               T.UsrCreacion AS [Vendedor_Mayorista.Usr_Creacion], 
           ");
            builder.Append(@"     T.FechaCreacion AS [Vendedor_Mayorista.Fecha_Creacion], 
                T");
            builder.Append(@".UsrModificacion AS [Vendedor_Mayorista.Usr_Modificacion], 
                T.F");
            builder.Append(@"echaModificacion AS [Vendedor_Mayorista.Fecha_Modificacion], 
                T");
            builder.Append(@".RowVersion AS [Vendedor_Mayorista.Row_Version], 
                T.Dato1 AS [V");
            builder.Append(@"endedor_Mayorista.Dato1], 
                T.Dato2 AS [Vendedor_Mayorista.Dato2");
            builder.Append(@"], 
                T.Dato3 AS [Vendedor_Mayorista.Dato3], 
                T.");
            builder.Append(@"Dato4 AS [Vendedor_Mayorista.Dato4], 
                T.Dato5 AS [Vendedor_Mayo");
            builder.Append(@"rista.Dato5], 
                T.Dato6 AS [Vendedor_Mayorista.Dato6], 
       ");
            builder.Append(@"         T.Borrado AS [Vendedor_Mayorista.Borrado], 
                True AS _f");
            builder.Append(@"rom0
            FROM IPointEntities.VendedorMayoristaSet AS T) AS T2
        ");
            builder.Append(@"    ON T1.[Vendedor_Mayorista.ID_Vendedor_Mayorista] = T2.[Vendedor_Mayorista.ID");
            builder.Append(@"_Vendedor_Mayorista]
    ) AS T3");
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Vendedor_Mayorista", builder.ToString());
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Zona].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView171()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Zona", @"
    SELECT VALUE -- Constructing Zona
        [IPointModel.Store.Zona](T1.[Zona.ID_Zona], T1.Zona_Nombre, T1.Zona_Codigo, T1.[Zona.Usr_Creacion], T1.[Zona.Fecha_Creacion], T1.[Zona.Usr_Modificacion], T1.[Zona.Fecha_Modificacion], T1.[Zona.Row_Version], T1.Zona_Dato1, T1.Zona_Dato2, T1.Zona_Dato3, T1.Zona_Dato4, T1.Zona_Dato5, T1.Zona_Dato6, T1.Zona_Borrado)
    FROM (
        SELECT 
            T.IDZona AS [Zona.ID_Zona], 
            T.Nombre AS Zona_Nombre, 
            T.Codigo AS Zona_Codigo, 
            T.UsrCreacion AS [Zona.Usr_Creacion], 
            T.FechaCreacion AS [Zona.Fecha_Creacion], 
            T.UsrModificacion AS [Zona.Usr_Modificacion], 
            T.FechaModificacion AS [Zona.Fecha_Modificacion], 
            T.RowVersion AS [Zona.Row_Version], 
            T.Dato1 AS Zona_Dato1, 
            T.Dato2 AS Zona_Dato2, 
            T.Dato3 AS Zona_Dato3, 
            T.Dato4 AS Zona_Dato4, 
            T.Dato5 AS Zona_Dato5, 
            T.Dato6 AS Zona_Dato6, 
            T.Borrado AS Zona_Borrado, 
            True AS _from0
        FROM IPointEntities.ZonaSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Autorizacion].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView172()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Autorizacion", @"
    SELECT VALUE -- Constructing Autorizacion
        [IPointModel.Store.Autorizacion](T1.[Autorizacion.ID_Autorizacion], T1.Autorizacion_Entidad, T1.[Autorizacion.ID_Entidad], T1.[Autorizacion.ID_Usuario_Autoriza_Accion], T1.[Autorizacion.ID_Usuario_Autoriza_Sistema], T1.[Autorizacion.Texto_Autorizacion], T1.[Autorizacion.Texto_Autorizacion_Usuario], T1.Autorizacion_Fecha, T1.[Autorizacion.ID_POS], T1.[Autorizacion.Estado_Auditoria], T1.[Autorizacion.Comentarios_Auditoria], T1.[Autorizacion.ID_Usuario_Auditoria])
    FROM (
        SELECT 
            T.IDAutorizacion AS [Autorizacion.ID_Autorizacion], 
            T.Entidad AS Autorizacion_Entidad, 
            T.IDEntidad AS [Autorizacion.ID_Entidad], 
            T.IDUsuarioAutorizaAccion AS [Autorizacion.ID_Usuario_Autoriza_Accion], 
            T.IDUsuarioAutorizaSistema AS [Autorizacion.ID_Usuario_Autoriza_Sistema], 
            T.TextoAutorizacion AS [Autorizacion.Texto_Autorizacion], 
            T.TextoAutorizacionUsuario AS [Autorizacion.Texto_Autorizacion_Usuario], 
            T.Fecha AS Autorizacion_Fecha, 
            T.IDPos AS [Autorizacion.ID_POS], 
            T.EstadoAuditoria AS [Autorizacion.Estado_Auditoria], 
            T.ComentariosAuditoria AS [Autorizacion.Comentarios_Auditoria], 
            T.IDUsuarioAuditoria AS [Autorizacion.ID_Usuario_Auditoria], 
            True AS _from0
        FROM IPointEntities.Autorizacion AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Conf_Contable_Empresa].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView173()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Conf_Contable_Empresa", @"
    SELECT VALUE -- Constructing Conf_Contable_Empresa
        [IPointModel.Store.Conf_Contable_Empresa](T1.[Conf_Contable_Empresa.ID_EMPRESA], T1.[Conf_Contable_Empresa.Nombre_Auxiliar_Sucursales], T1.[Conf_Contable_Empresa.Usr_Creacion], T1.[Conf_Contable_Empresa.Fecha_Creacion], T1.[Conf_Contable_Empresa.Usr_Modificacion], T1.[Conf_Contable_Empresa.Fecha_Modificacion], T1.[Conf_Contable_Empresa.Row_Version], T1.[Conf_Contable_Empresa.Dato1], T1.[Conf_Contable_Empresa.Dato2], T1.[Conf_Contable_Empresa.Dato3], T1.[Conf_Contable_Empresa.Dato4], T1.[Conf_Contable_Empresa.Dato5], T1.[Conf_Contable_Empresa.Dato6])
    FROM (
        SELECT 
            T.IDEmpresa AS [Conf_Contable_Empresa.ID_EMPRESA], 
            T.NombreAuxiliarSucursales AS [Conf_Contable_Empresa.Nombre_Auxiliar_Sucursales], 
            T.UsrCreacion AS [Conf_Contable_Empresa.Usr_Creacion], 
            T.FechaCreacion AS [Conf_Contable_Empresa.Fecha_Creacion], 
            T.UsrModificacion AS [Conf_Contable_Empresa.Usr_Modificacion], 
            T.FechaModificacion AS [Conf_Contable_Empresa.Fecha_Modificacion], 
            T.RowVersion AS [Conf_Contable_Empresa.Row_Version], 
            T.Dato1 AS [Conf_Contable_Empresa.Dato1], 
            T.Dato2 AS [Conf_Contable_Empresa.Dato2], 
            T.Dato3 AS [Conf_Contable_Empresa.Dato3], 
            T.Dato4 AS [Conf_Contable_Empresa.Dato4], 
            T.Dato5 AS [Conf_Contable_Empresa.Dato5], 
            T.Dato6 AS [Conf_Contable_Empresa.Dato6], 
            True AS _from0
        FROM IPointEntities.ConfiguracionContableEmpresaSet AS T
    ) AS T1");
        }
        
        /// <summary>
        /// Returns friendly name of the EntitySet Extent and corresponding view for [IPointModelStoreContainer].[Conf_Contable_TC].
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView174()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Conf_Contable_TC", @"
    SELECT VALUE -- Constructing Conf_Contable_TC
        [IPointModel.Store.Conf_Contable_TC](T1.[Conf_Contable_TC.ID_Conf_Contable_TC], T1.[Conf_Contable_TC.ID_Tarjeta_Credito], T1.[Conf_Contable_TC.ID_Cuenta_Contable], T1.[Conf_Contable_TC.ID_Empresa], T1.[Conf_Contable_TC.ID_Moneda], T1.[Conf_Contable_TC.Usr_Creacion], T1.[Conf_Contable_TC.Fecha_Creacion], T1.[Conf_Contable_TC.Usr_Modificacion], T1.[Conf_Contable_TC.Fecha_Modificacion], T1.[Conf_Contable_TC.Row_Version], T1.[Conf_Contable_TC.Dato1], T1.[Conf_Contable_TC.Dato2], T1.[Conf_Contable_TC.Dato3], T1.[Conf_Contable_TC.Dato4], T1.[Conf_Contable_TC.Dato5], T1.[Conf_Contable_TC.Dato6])
    FROM (
        SELECT 
            T.IDConfiguracionContableTarjetaCredito AS [Conf_Contable_TC.ID_Conf_Contable_TC], 
            T.IDTarjetaCredito AS [Conf_Contable_TC.ID_Tarjeta_Credito], 
            T.IDCuentaContable AS [Conf_Contable_TC.ID_Cuenta_Contable], 
            T.IDEmpresa AS [Conf_Contable_TC.ID_Empresa], 
            T.IDMoneda AS [Conf_Contable_TC.ID_Moneda], 
            T.UsrCreacion AS [Conf_Contable_TC.Usr_Creacion], 
            T.FechaCreacion AS [Conf_Contable_TC.Fecha_Creacion], 
            T.UsrModificacion AS [Conf_Contable_TC.Usr_Modificacion], 
            T.FechaModificacion AS [Conf_Contable_TC.Fecha_Modificacion], 
            T.RowVersion AS [Conf_Contable_TC.Row_Version], 
            T.Dato1 AS [Conf_Contable_TC.Dato1], 
            T.Dato2 AS [Conf_Contable_TC.Dato2], 
            T.Dato3 AS [Conf_Contable_TC.Dato3], 
            T.Dato4 AS [Conf_Contable_TC.Dato4], 
            T.Dato5 AS [Conf_Contable_TC.Dato5], 
            T.Dato6 AS [Conf_Contable_TC.Dato6], 
            True AS _from0
        FROM IPointEntities.ConfiguracionContableTarjetaCreditoSet AS T
    ) AS T1");
        }
    }
}
