namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;

    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        private System.Collections.Generic.KeyValuePair<string, string> GetView68()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Grupo_Comercial", @"
    SELECT VALUE -- Constructing Grupo_Comercial
        [IPointModel.Store.Grupo_Comercial](T1.[Grupo_Comercial.ID_Grupo_Comercial], T1.[Grupo_Comercial.Nombre], T1.[Grupo_Comercial.Descripcion], T1.[Grupo_Comercial.Usr_Creacion], T1.[Grupo_Comercial.Fecha_Creacion], T1.[Grupo_Comercial.Usr_Modificacion], T1.[Grupo_Comercial.Fecha_Modificacion], T1.[Grupo_Comercial.Row_Version], T1.[Grupo_Comercial.Dato1], T1.[Grupo_Comercial.Dato2], T1.[Grupo_Comercial.Dato3], T1.[Grupo_Comercial.Dato4], T1.[Grupo_Comercial.Dato5], T1.[Grupo_Comercial.Dato6])
    FROM (
        SELECT 
            T.IDGrupoComercial AS [Grupo_Comercial.ID_Grupo_Comercial], 
            T.Nombre AS [Grupo_Comercial.Nombre], 
            T.Descripcion AS [Grupo_Comercial.Descripcion], 
            T.UsrCreacion AS [Grupo_Comercial.Usr_Creacion], 
            T.FechaCreacion AS [Grupo_Comercial.Fecha_Creacion], 
            T.UsrModificacion AS [Grupo_Comercial.Usr_Modificacion], 
            T.FechaModificacion AS [Grupo_Comercial.Fecha_Modificacion], 
            T.RowVersion AS [Grupo_Comercial.Row_Version], 
            T.Dato1 AS [Grupo_Comercial.Dato1], 
            T.Dato2 AS [Grupo_Comercial.Dato2], 
            T.Dato3 AS [Grupo_Comercial.Dato3], 
            T.Dato4 AS [Grupo_Comercial.Dato4], 
            T.Dato5 AS [Grupo_Comercial.Dato5], 
            T.Dato6 AS [Grupo_Comercial.Dato6], 
            True AS _from0
        FROM IPointEntities.GrupoComercialSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView69()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Grupo_Sucursales", @"
    SELECT VALUE -- Constructing Grupo_Sucursales
        [IPointModel.Store.Grupo_Sucursales](T1.[Grupo_Sucursales.ID_Grupo_Sucursales], T1.[Grupo_Sucursales.Nombre], T1.[Grupo_Sucursales.Usr_Creacion], T1.[Grupo_Sucursales.Fecha_Creacion], T1.[Grupo_Sucursales.Usr_Modificacion], T1.[Grupo_Sucursales.Fecha_Modificacion], T1.[Grupo_Sucursales.Row_Version], T1.[Grupo_Sucursales.Dato1], T1.[Grupo_Sucursales.Dato2], T1.[Grupo_Sucursales.Dato3], T1.[Grupo_Sucursales.Dato4], T1.[Grupo_Sucursales.Dato5], T1.[Grupo_Sucursales.Dato6])
    FROM (
        SELECT 
            T.IDGrupoSucursales AS [Grupo_Sucursales.ID_Grupo_Sucursales], 
            T.Nombre AS [Grupo_Sucursales.Nombre], 
            T.UsrCreacion AS [Grupo_Sucursales.Usr_Creacion], 
            T.FechaCreacion AS [Grupo_Sucursales.Fecha_Creacion], 
            T.UsrModificacion AS [Grupo_Sucursales.Usr_Modificacion], 
            T.FechaModificacion AS [Grupo_Sucursales.Fecha_Modificacion], 
            T.RowVersion AS [Grupo_Sucursales.Row_Version], 
            T.Dato1 AS [Grupo_Sucursales.Dato1], 
            T.Dato2 AS [Grupo_Sucursales.Dato2], 
            T.Dato3 AS [Grupo_Sucursales.Dato3], 
            T.Dato4 AS [Grupo_Sucursales.Dato4], 
            T.Dato5 AS [Grupo_Sucursales.Dato5], 
            T.Dato6 AS [Grupo_Sucursales.Dato6], 
            True AS _from0
        FROM IPointEntities.GrupoSucursalesSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView70()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Imagen", @"
    SELECT VALUE -- Constructing Imagen
        [IPointModel.Store.Imagen](T1.[Imagen.ID_Imagen], T1.Imagen_Nombre, T1.Imagen_Descripcion, T1.Imagen_Imagen, T1.Imagen_Formato, T1.Imagen_Thumbnail, T1.[Imagen.Usr_Creacion], T1.[Imagen.Fecha_Creacion], T1.[Imagen.Usr_Modificacion], T1.[Imagen.Fecha_Modificacion], T1.[Imagen.Row_Version], T1.Imagen_Dato1, T1.Imagen_Dato2, T1.Imagen_Dato3, T1.Imagen_Dato4, T1.Imagen_Dato5, T1.Imagen_Dato6, T1.[Imagen.ACTIVE_FOR_REPLICATION], T1.[Imagen.Imagen_URL])
    FROM (
        SELECT 
            T.IDImagen AS [Imagen.ID_Imagen], 
            T.Nombre AS Imagen_Nombre, 
            T.Descripcion AS Imagen_Descripcion, 
            T.Img AS Imagen_Imagen, 
            T.tFormato AS Imagen_Formato, 
            T.Thumbnail AS Imagen_Thumbnail, 
            T.UsrCreacion AS [Imagen.Usr_Creacion], 
            T.FechaCreacion AS [Imagen.Fecha_Creacion], 
            T.UsrModificacion AS [Imagen.Usr_Modificacion], 
            T.FechaModificacion AS [Imagen.Fecha_Modificacion], 
            T.RowVersion AS [Imagen.Row_Version], 
            T.Dato1 AS Imagen_Dato1, 
            T.Dato2 AS Imagen_Dato2, 
            T.Dato3 AS Imagen_Dato3, 
            T.Dato4 AS Imagen_Dato4, 
            T.Dato5 AS Imagen_Dato5, 
            T.Dato6 AS Imagen_Dato6, 
            T.ActiveForReplication AS [Imagen.ACTIVE_FOR_REPLICATION], 
            T.Imagen_URL AS [Imagen.Imagen_URL], 
            True AS _from0
        FROM IPointEntities.ImagenSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView71()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Impresora", @"
    SELECT VALUE -- Constructing Impresora
        [IPointModel.Store.Impresora](T1.[Impresora.ID_Impresora], T1.[Impresora.Ultima_Serie_Impresa], T1.[Impresora.Ultimo_Numero_Impreso], T1.Impresora_Nombre, T1.[Impresora.ID_Sucursal], T1.[Impresora.Interno_Sistema], T1.[Impresora.Nro_Unico_Empresa], T1.[Impresora.Usr_Creacion], T1.[Impresora.Fecha_Creacion], T1.[Impresora.Usr_Modificacion], T1.[Impresora.Fecha_Modificacion], T1.[Impresora.Row_Version], T1.Impresora_Dato1, T1.Impresora_Dato2, T1.Impresora_Dato3, T1.Impresora_Dato4, T1.Impresora_Dato5, T1.Impresora_Dato6)
    FROM (
        SELECT 
            T.IDImpresora AS [Impresora.ID_Impresora], 
            T.UltimaSerieImpresa AS [Impresora.Ultima_Serie_Impresa], 
            T.UltimoNumeroImpreso AS [Impresora.Ultimo_Numero_Impreso], 
            T.Nombre AS Impresora_Nombre, 
            T.IDSucursal AS [Impresora.ID_Sucursal], 
            T.InternoSistema AS [Impresora.Interno_Sistema], 
            T.NroUnicoEmpresa AS [Impresora.Nro_Unico_Empresa], 
            T.UsrCreacion AS [Impresora.Usr_Creacion], 
            T.FechaCreacion AS [Impresora.Fecha_Creacion], 
            T.UsrModificacion AS [Impresora.Usr_Modificacion], 
            T.FechaModificacion AS [Impresora.Fecha_Modificacion], 
            T.RowVersion AS [Impresora.Row_Version], 
            T.Dato1 AS Impresora_Dato1, 
            T.Dato2 AS Impresora_Dato2, 
            T.Dato3 AS Impresora_Dato3, 
            T.Dato4 AS Impresora_Dato4, 
            T.Dato5 AS Impresora_Dato5, 
            T.Dato6 AS Impresora_Dato6, 
            True AS _from0
        FROM IPointEntities.FormularioNumeradorSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView72()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Impuesto", @"
    SELECT VALUE -- Constructing Impuesto
        [IPointModel.Store.Impuesto](T1.[Impuesto.ID_Impuesto], T1.Impuesto_Codigo, T1.Impuesto_Nombre, T1.Impuesto_Tasa, T1.Impuesto_Tipo, T1.[Impuesto.ID_Impuesto_Implementacion], T1.[Impuesto.Usr_Creacion], T1.[Impuesto.Fecha_Creacion], T1.[Impuesto.Usr_Modificacion], T1.[Impuesto.Fecha_Modificacion], T1.[Impuesto.Row_Version], T1.Impuesto_Dato1, T1.Impuesto_Dato2, T1.Impuesto_Dato3, T1.Impuesto_Dato4, T1.Impuesto_Dato5, T1.Impuesto_Dato6, T1.Impuesto_Borrado)
    FROM (
        SELECT 
            T.IDImpuesto AS [Impuesto.ID_Impuesto], 
            T.Codigo AS Impuesto_Codigo, 
            T.Nombre AS Impuesto_Nombre, 
            T.Tasa AS Impuesto_Tasa, 
            T.Tipo AS Impuesto_Tipo, 
            T.IDImpuestoImplementacion AS [Impuesto.ID_Impuesto_Implementacion], 
            T.UsrCreacion AS [Impuesto.Usr_Creacion], 
            T.FechaCreacion AS [Impuesto.Fecha_Creacion], 
            T.UsrModificacion AS [Impuesto.Usr_Modificacion], 
            T.FechaModificacion AS [Impuesto.Fecha_Modificacion], 
            T.RowVersion AS [Impuesto.Row_Version], 
            T.Dato1 AS Impuesto_Dato1, 
            T.Dato2 AS Impuesto_Dato2, 
            T.Dato3 AS Impuesto_Dato3, 
            T.Dato4 AS Impuesto_Dato4, 
            T.Dato5 AS Impuesto_Dato5, 
            T.Dato6 AS Impuesto_Dato6, 
            T.Borrado AS Impuesto_Borrado, 
            True AS _from0
        FROM IPointEntities.ImpuestoSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView73()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Indice", @"
    SELECT VALUE -- Constructing Indice
        [IPointModel.Store.Indice](T1.[Indice.ID_INDICE], T1.Indice_Nombre, T1.Indice_Descripcion, T1.[Indice.Usr_Creacion], T1.[Indice.Fecha_Creacion], T1.[Indice.Usr_Modificacion], T1.[Indice.Fecha_Modificacion], T1.[Indice.Row_Version], T1.Indice_Dato1, T1.Indice_Dato2, T1.Indice_Dato3, T1.Indice_Dato4, T1.Indice_Dato5, T1.Indice_Dato6)
    FROM (
        SELECT 
            T.IDIndice AS [Indice.ID_INDICE], 
            T.Nombre AS Indice_Nombre, 
            T.Descripcion AS Indice_Descripcion, 
            T.UsrCreacion AS [Indice.Usr_Creacion], 
            T.FechaCreacion AS [Indice.Fecha_Creacion], 
            T.UsrModificacion AS [Indice.Usr_Modificacion], 
            T.FechaModificacion AS [Indice.Fecha_Modificacion], 
            T.RowVersion AS [Indice.Row_Version], 
            T.Dato1 AS Indice_Dato1, 
            T.Dato2 AS Indice_Dato2, 
            T.Dato3 AS Indice_Dato3, 
            T.Dato4 AS Indice_Dato4, 
            T.Dato5 AS Indice_Dato5, 
            T.Dato6 AS Indice_Dato6, 
            True AS _from0
        FROM IPointEntities.IndiceSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView74()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Indice_Valor", @"
    SELECT VALUE -- Constructing Indice_Valor
        [IPointModel.Store.Indice_Valor](T1.[Indice_Valor.ID_Indice_Valor], T1.[Indice_Valor.ID_INDICE], T1.[Indice_Valor.Valor], T1.[Indice_Valor.ID_Empresa], T1.[Indice_Valor.Fecha_Mes], T1.[Indice_Valor.Usr_Creacion], T1.[Indice_Valor.Fecha_Creacion], T1.[Indice_Valor.Usr_Modificacion], T1.[Indice_Valor.Fecha_Modificacion], T1.[Indice_Valor.Row_Version], T1.[Indice_Valor.Dato1], T1.[Indice_Valor.Dato2], T1.[Indice_Valor.Dato3], T1.[Indice_Valor.Dato4], T1.[Indice_Valor.Dato5], T1.[Indice_Valor.Dato6])
    FROM (
        SELECT 
            T.IDIndiceValor AS [Indice_Valor.ID_Indice_Valor], 
            T.IDIndice AS [Indice_Valor.ID_INDICE], 
            T.Valor AS [Indice_Valor.Valor], 
            T.IDEmpresa AS [Indice_Valor.ID_Empresa], 
            T.FechaMes AS [Indice_Valor.Fecha_Mes], 
            T.UsrCreacion AS [Indice_Valor.Usr_Creacion], 
            T.FechaCreacion AS [Indice_Valor.Fecha_Creacion], 
            T.UsrModificacion AS [Indice_Valor.Usr_Modificacion], 
            T.FechaModificacion AS [Indice_Valor.Fecha_Modificacion], 
            T.RowVersion AS [Indice_Valor.Row_Version], 
            T.Dato1 AS [Indice_Valor.Dato1], 
            T.Dato2 AS [Indice_Valor.Dato2], 
            T.Dato3 AS [Indice_Valor.Dato3], 
            T.Dato4 AS [Indice_Valor.Dato4], 
            T.Dato5 AS [Indice_Valor.Dato5], 
            T.Dato6 AS [Indice_Valor.Dato6], 
            True AS _from0
        FROM IPointEntities.IndiceValorSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView75()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Inventario", @"
    SELECT VALUE -- Constructing Inventario
        [IPointModel.Store.Inventario](T1.[Inventario.ID_Inventario], T1.Inventario_Estado, T1.[Inventario.fecha_Inicio], T1.[Inventario.fecha_Fin], T1.[Inventario.ID_Usr_Responsable], T1.[Inventario.ID_Unidad_Gestion], T1.[Inventario.ID_Deposito], T1.[Inventario.ID_Deposito_Ubicacion], T1.[Inventario.Usr_Creacion], T1.[Inventario.Fecha_Creacion], T1.[Inventario.Usr_Modificacion], T1.[Inventario.Fecha_Modificacion], T1.[Inventario.Row_Version], T1.Inventario_Dato1, T1.Inventario_Dato2, T1.Inventario_Dato3, T1.Inventario_Dato4, T1.Inventario_Dato5, T1.Inventario_Dato6, T1.Inventario_Filtros)
    FROM (
        SELECT 
            T.IDInventario AS [Inventario.ID_Inventario], 
            T.tEstado AS Inventario_Estado, 
            T.FechaInicio AS [Inventario.fecha_Inicio], 
            T.FechaFin AS [Inventario.fecha_Fin], 
            T.IDUsuarioResponsable AS [Inventario.ID_Usr_Responsable], 
            T.IDUnidadGestion AS [Inventario.ID_Unidad_Gestion], 
            T.IDDeposito AS [Inventario.ID_Deposito], 
            T.IDDepositoUbicacion AS [Inventario.ID_Deposito_Ubicacion], 
            T.UsrCreacion AS [Inventario.Usr_Creacion], 
            T.FechaCreacion AS [Inventario.Fecha_Creacion], 
            T.UsrModificacion AS [Inventario.Usr_Modificacion], 
            T.FechaModificacion AS [Inventario.Fecha_Modificacion], 
            T.RowVersion AS [Inventario.Row_Version], 
            T.Dato1 AS Inventario_Dato1, 
            T.Dato2 AS Inventario_Dato2, 
            T.Dato3 AS Inventario_Dato3, 
            T.Dato4 AS Inventario_Dato4, 
            T.Dato5 AS Inventario_Dato5, 
            T.Dato6 AS Inventario_Dato6, 
            T.Filtros AS Inventario_Filtros, 
            True AS _from0
        FROM IPointEntities.InventarioSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView76()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Inventario_SKU", @"
    SELECT VALUE -- Constructing Inventario_SKU
        [IPointModel.Store.Inventario_SKU](T1.[Inventario_SKU.ID_Inventario_SKU], T1.[Inventario_SKU.Cantidad_Contada], T1.[Inventario_SKU.Cantidad_Teorica], T1.[Inventario_SKU.ID_Inventario], T1.[Inventario_SKU.ID_SKU_empresa], T1.[Inventario_SKU.Usr_Creacion], T1.[Inventario_SKU.Fecha_Creacion], T1.[Inventario_SKU.Usr_Modificacion], T1.[Inventario_SKU.Fecha_Modificacion], T1.[Inventario_SKU.Row_Version], T1.[Inventario_SKU.Dato1], T1.[Inventario_SKU.Dato2], T1.[Inventario_SKU.Dato3], T1.[Inventario_SKU.Dato4], T1.[Inventario_SKU.Dato5], T1.[Inventario_SKU.Dato6], T1.[Inventario_SKU.Cantidades_Sectores])
    FROM (
        SELECT 
            T.IDInventarioSKU AS [Inventario_SKU.ID_Inventario_SKU], 
            T.CantidadContada AS [Inventario_SKU.Cantidad_Contada], 
            T.CantidadTeorica AS [Inventario_SKU.Cantidad_Teorica], 
            T.IDInventario AS [Inventario_SKU.ID_Inventario], 
            T.IDSKUempresa AS [Inventario_SKU.ID_SKU_empresa], 
            T.UsrCreacion AS [Inventario_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Inventario_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Inventario_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Inventario_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Inventario_SKU.Row_Version], 
            T.Dato1 AS [Inventario_SKU.Dato1], 
            T.Dato2 AS [Inventario_SKU.Dato2], 
            T.Dato3 AS [Inventario_SKU.Dato3], 
            T.Dato4 AS [Inventario_SKU.Dato4], 
            T.Dato5 AS [Inventario_SKU.Dato5], 
            T.Dato6 AS [Inventario_SKU.Dato6], 
            T.CantidadesSectores AS [Inventario_SKU.Cantidades_Sectores], 
            True AS _from0
        FROM IPointEntities.InventarioSKUSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView77()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2278);
            builder.Append("\r\n    SELECT VALUE -- Constructing Inventario_SKU_Unidad_Fisica\r\n        [IPoint");
            builder.Append("Model.Store.Inventario_SKU_Unidad_Fisica](T1.[Inventario_SKU_Unidad_Fisica.ID_Un");
            builder.Append("idad_Fisica], T1.[Inventario_SKU_Unidad_Fisica.ID_Inventario_SKU], T1.[Inventari");
            builder.Append("o_SKU_Unidad_Fisica.Teorica], T1.[Inventario_SKU_Unidad_Fisica.Contada], T1.[Inv");
            builder.Append("entario_SKU_Unidad_Fisica.Stock_teorico], T1.[Inventario_SKU_Unidad_Fisica.Stock");
            builder.Append("_contado], T1.[Inventario_SKU_Unidad_Fisica.Usr_Creacion], T1.[Inventario_SKU_Un");
            builder.Append("idad_Fisica.Fecha_Creacion], T1.[Inventario_SKU_Unidad_Fisica.Usr_Modificacion],");
            builder.Append(" T1.[Inventario_SKU_Unidad_Fisica.Fecha_Modificacion], T1.[Inventario_SKU_Unidad");
            builder.Append("_Fisica.Row_Version], T1.[Inventario_SKU_Unidad_Fisica.Dato1], T1.[Inventario_SK");
            builder.Append("U_Unidad_Fisica.Dato2], T1.[Inventario_SKU_Unidad_Fisica.Dato3], T1.[Inventario_");
            builder.Append("SKU_Unidad_Fisica.Dato4], T1.[Inventario_SKU_Unidad_Fisica.Dato5], T1.[Inventari");
            builder.Append("o_SKU_Unidad_Fisica.Dato6])\r\n    FROM (\r\n        SELECT \r\n            T.IDUnidad");
            builder.Append("Fisica AS [Inventario_SKU_Unidad_Fisica.ID_Unidad_Fisica], \r\n            T.IDInv");
            builder.Append("entarioSKU AS [Inventario_SKU_Unidad_Fisica.ID_Inventario_SKU], \r\n            T.");
            builder.Append("Teorica AS [Inventario_SKU_Unidad_Fisica.Teorica], \r\n            T.Contada AS [I");
            builder.Append("nventario_SKU_Unidad_Fisica.Contada], \r\n            T.Stockteorico AS [Inventari");
            builder.Append("o_SKU_Unidad_Fisica.Stock_teorico], \r\n            T.Stockcontado AS [Inventario_");
            builder.Append("SKU_Unidad_Fisica.Stock_contado], \r\n            T.UsrCreacion AS [Inventario_SKU");
            builder.Append("_Unidad_Fisica.Usr_Creacion], \r\n            T.FechaCreacion AS [Inventario_SKU_U");
            builder.Append("nidad_Fisica.Fecha_Creacion], \r\n            T.UsrModificacion AS [Inventario_SKU");
            builder.Append("_Unidad_Fisica.Usr_Modificacion], \r\n            T.FechaModificacion AS [Inventar");
            builder.Append("io_SKU_Unidad_Fisica.Fecha_Modificacion], \r\n            T.RowVersion AS [Inventa");
            builder.Append("rio_SKU_Unidad_Fisica.Row_Version], \r\n            T.Dato1 AS [Inventario_SKU_Uni");
            builder.Append("dad_Fisica.Dato1], \r\n            T.Dato2 AS [Inventario_SKU_Unidad_Fisica.Dato2]");
            builder.Append(", \r\n            T.Dato3 AS [Inventario_SKU_Unidad_Fisica.Dato3], \r\n            T");
            builder.Append(".Dato4 AS [Inventario_SKU_Unidad_Fisica.Dato4], \r\n            T.Dato5 AS [Invent");
            builder.Append("ario_SKU_Unidad_Fisica.Dato5], \r\n            T.Dato6 AS [Inventario_SKU_Unidad_F");
            builder.Append("isica.Dato6], \r\n            True AS _from0\r\n        FROM IPointEntities.Inventar");
            builder.Append("ioSKUUnidadFisicaSet AS T\r\n    ) AS T1");
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Inventario_SKU_Unidad_Fisica", builder.ToString());
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView78()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Liquidacion", @"
    SELECT VALUE -- Constructing Liquidacion
        [IPointModel.Store.Liquidacion](T1.[Liquidacion.ID_Liquidacion], T1.Liquidacion_Nombre, T1.Liquidacion_Descripcion, T1.[Liquidacion.Fecha_Comienzo], T1.[Liquidacion.Fecha_Fin], T1.[Liquidacion.ID_Empresa], T1.[Liquidacion.ID_Liquidacion_Anterior], T1.[Liquidacion.Usr_Creacion], T1.[Liquidacion.Fecha_Creacion], T1.[Liquidacion.Usr_Modificacion], T1.[Liquidacion.Fecha_Modificacion], T1.[Liquidacion.Row_Version], T1.Liquidacion_Dato1, T1.Liquidacion_Dato2, T1.Liquidacion_Dato3, T1.Liquidacion_Dato4, T1.Liquidacion_Dato5, T1.Liquidacion_Dato6)
    FROM (
        SELECT 
            T.IDLiquidacion AS [Liquidacion.ID_Liquidacion], 
            T.Nombre AS Liquidacion_Nombre, 
            T.Descripcion AS Liquidacion_Descripcion, 
            T.FechaComienzo AS [Liquidacion.Fecha_Comienzo], 
            T.FechaFin AS [Liquidacion.Fecha_Fin], 
            T.IDEmpresa AS [Liquidacion.ID_Empresa], 
            T.IDLiquidacionAnterior AS [Liquidacion.ID_Liquidacion_Anterior], 
            T.UsrCreacion AS [Liquidacion.Usr_Creacion], 
            T.FechaCreacion AS [Liquidacion.Fecha_Creacion], 
            T.UsrModificacion AS [Liquidacion.Usr_Modificacion], 
            T.FechaModificacion AS [Liquidacion.Fecha_Modificacion], 
            T.RowVersion AS [Liquidacion.Row_Version], 
            T.Dato1 AS Liquidacion_Dato1, 
            T.Dato2 AS Liquidacion_Dato2, 
            T.Dato3 AS Liquidacion_Dato3, 
            T.Dato4 AS Liquidacion_Dato4, 
            T.Dato5 AS Liquidacion_Dato5, 
            T.Dato6 AS Liquidacion_Dato6, 
            True AS _from0
        FROM IPointEntities.LiquidacionSet AS T
    ) AS T1");
        }
        
        private System.Collections.Generic.KeyValuePair<string, string> GetView79()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("IPointModelStoreContainer.Liquidacion_Producto", @"
    SELECT VALUE -- Constructing Liquidacion_Producto
        [IPointModel.Store.Liquidacion_Producto](T1.[Liquidacion_Producto.ID_Liquidacion_Producto], T1.[Liquidacion_Producto.Presupuesto], T1.[Liquidacion_Producto.ID_Producto], T1.[Liquidacion_Producto.ID_Liquidacion], T1.[Liquidacion_Producto.Usr_Creacion], T1.[Liquidacion_Producto.Fecha_Creacion], T1.[Liquidacion_Producto.Usr_Modificacion], T1.[Liquidacion_Producto.Fecha_Modificacion], T1.[Liquidacion_Producto.Row_Version])
    FROM (
        SELECT 
            T.IDLiquidacionProducto AS [Liquidacion_Producto.ID_Liquidacion_Producto], 
            T.Presupuesto AS [Liquidacion_Producto.Presupuesto], 
            T.IDProducto AS [Liquidacion_Producto.ID_Producto], 
            T.IDLiquidacion AS [Liquidacion_Producto.ID_Liquidacion], 
            T.UsrCreacion AS [Liquidacion_Producto.Usr_Creacion], 
            T.FechaCreacion AS [Liquidacion_Producto.Fecha_Creacion], 
            T.UsrModificacion AS [Liquidacion_Producto.Usr_Modificacion], 
            T.FechaModificacion AS [Liquidacion_Producto.Fecha_Modificacion], 
            T.RowVersion AS [Liquidacion_Producto.Row_Version], 
            True AS _from0
        FROM IPointEntities.LiquidacionProductoSet AS T
    ) AS T1");
        }
    }
}
