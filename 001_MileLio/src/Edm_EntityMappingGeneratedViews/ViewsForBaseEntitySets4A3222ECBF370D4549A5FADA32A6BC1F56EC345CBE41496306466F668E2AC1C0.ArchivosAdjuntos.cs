#pragma warning disable 1591

namespace Edm_EntityMappingGeneratedViews
{
    using System.Data.Mapping;
    using System.Data.Metadata.Edm;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Builds the store extent Archivo from the conceptual ArchivoSet by renaming the
        /// conceptual properties to store column names, for example IDArchivo to ID_Archivo and
        /// RowVersion to Row_Version, while Nombre, Descripcion, Borrado and Dato1 to Dato6 keep
        /// their names.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView535()
        {
            // The key names the extent this view produces. The type constructor in the query takes
            // its sixteen arguments by position, so their order must follow the property order of
            // MileLioModel.Store.Archivo.
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Archivo"
                , @"
    SELECT VALUE -- Constructing Archivo
        [MileLioModel.Store.Archivo](T1.[Archivo.ID_Archivo], T1.Archivo_Nombre, T1.Archivo_Descripcion, T1.Archivo_Borrado, T1.[Archivo.Fecha_Borrado], T1.[Archivo.Usr_Creacion], T1.[Archivo.Fecha_Creacion], T1.[Archivo.Usr_Modificacion], T1.[Archivo.Fecha_Modificacion], T1.[Archivo.Row_Version], T1.Archivo_Dato1, T1.Archivo_Dato2, T1.Archivo_Dato3, T1.Archivo_Dato4, T1.Archivo_Dato5, T1.Archivo_Dato6)
    FROM (
        SELECT 
            T.IDArchivo AS [Archivo.ID_Archivo], 
            T.Nombre AS Archivo_Nombre, 
            T.Descripcion AS Archivo_Descripcion, 
            T.Borrado AS Archivo_Borrado, 
            T.FechaBorrado AS [Archivo.Fecha_Borrado], 
            T.UsrCreacion AS [Archivo.Usr_Creacion], 
            T.FechaCreacion AS [Archivo.Fecha_Creacion], 
            T.UsrModificacion AS [Archivo.Usr_Modificacion], 
            T.FechaModificacion AS [Archivo.Fecha_Modificacion], 
            T.RowVersion AS [Archivo.Row_Version], 
            T.Dato1 AS Archivo_Dato1, 
            T.Dato2 AS Archivo_Dato2, 
            T.Dato3 AS Archivo_Dato3, 
            T.Dato4 AS Archivo_Dato4, 
            T.Dato5 AS Archivo_Dato5, 
            T.Dato6 AS Archivo_Dato6, 
            True AS _from0
        FROM MileLioEntities.ArchivoSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the store link table Entidad_Archivo_Adjunto from EntidadArchivoAdjuntoSet. Each
        /// of the three id properties is copied to its underscored store column: IDArchivo,
        /// IDEntidad and IDTipoEntidad.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView536()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Entidad_Archivo_Adjunto"
                , @"
    SELECT VALUE -- Constructing Entidad_Archivo_Adjunto
        [MileLioModel.Store.Entidad_Archivo_Adjunto](T1.[Entidad_Archivo_Adjunto.ID_Archivo], T1.[Entidad_Archivo_Adjunto.ID_Entidad], T1.[Entidad_Archivo_Adjunto.ID_Tipo_Entidad])
    FROM (
        SELECT 
            T.IDArchivo AS [Entidad_Archivo_Adjunto.ID_Archivo], 
            T.IDEntidad AS [Entidad_Archivo_Adjunto.ID_Entidad], 
            T.IDTipoEntidad AS [Entidad_Archivo_Adjunto.ID_Tipo_Entidad], 
            True AS _from0
        FROM MileLioEntities.EntidadArchivoAdjuntoSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Builds the store extent Tipo_Entidad from TipoEntidadSet. It renames the id, name, audit
        /// and RowVersion properties to their underscored columns and passes Dato1 to Dato6 through
        /// unchanged.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView537()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioModelStoreContainer.Tipo_Entidad"
                , @"
    SELECT VALUE -- Constructing Tipo_Entidad
        [MileLioModel.Store.Tipo_Entidad](T1.[Tipo_Entidad.ID_Tipo_Entidad], T1.[Tipo_Entidad.Nombre_Entidad], T1.[Tipo_Entidad.Usr_Creacion], T1.[Tipo_Entidad.Fecha_Creacion], T1.[Tipo_Entidad.Usr_Modificacion], T1.[Tipo_Entidad.Fecha_Modificacion], T1.[Tipo_Entidad.Row_Version], T1.[Tipo_Entidad.Dato1], T1.[Tipo_Entidad.Dato2], T1.[Tipo_Entidad.Dato3], T1.[Tipo_Entidad.Dato4], T1.[Tipo_Entidad.Dato5], T1.[Tipo_Entidad.Dato6])
    FROM (
        SELECT 
            T.IDTipoEntidad AS [Tipo_Entidad.ID_Tipo_Entidad], 
            T.NombreEntidad AS [Tipo_Entidad.Nombre_Entidad], 
            T.UsrCreacion AS [Tipo_Entidad.Usr_Creacion], 
            T.FechaCreacion AS [Tipo_Entidad.Fecha_Creacion], 
            T.UsrModificacion AS [Tipo_Entidad.Usr_Modificacion], 
            T.FechaModificacion AS [Tipo_Entidad.Fecha_Modificacion], 
            T.RowVersion AS [Tipo_Entidad.Row_Version], 
            T.Dato1 AS [Tipo_Entidad.Dato1], 
            T.Dato2 AS [Tipo_Entidad.Dato2], 
            T.Dato3 AS [Tipo_Entidad.Dato3], 
            T.Dato4 AS [Tipo_Entidad.Dato4], 
            T.Dato5 AS [Tipo_Entidad.Dato5], 
            T.Dato6 AS [Tipo_Entidad.Dato6], 
            True AS _from0
        FROM MileLioEntities.TipoEntidadSet AS T
    ) AS T1");
        }
        /// <summary>
        /// Reverses GetView535 and builds MileLioModel.Archivo entities from the store table. For
        /// example, the store column ID_Archivo becomes the conceptual property IDArchivo, and
        /// Fecha_Borrado becomes FechaBorrado.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView538()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.ArchivoSet"
                , @"
    SELECT VALUE -- Constructing ArchivoSet
        [MileLioModel.Archivo](T1.Archivo_IDArchivo, T1.Archivo_Nombre, T1.Archivo_Descripcion, T1.Archivo_Borrado, T1.Archivo_FechaBorrado, T1.Archivo_UsrCreacion, T1.Archivo_FechaCreacion, T1.Archivo_UsrModificacion, T1.Archivo_FechaModificacion, T1.Archivo_RowVersion, T1.Archivo_Dato1, T1.Archivo_Dato2, T1.Archivo_Dato3, T1.Archivo_Dato4, T1.Archivo_Dato5, T1.Archivo_Dato6)
    FROM (
        SELECT 
            T.ID_Archivo AS Archivo_IDArchivo, 
            T.Nombre AS Archivo_Nombre, 
            T.Descripcion AS Archivo_Descripcion, 
            T.Borrado AS Archivo_Borrado, 
            T.Fecha_Borrado AS Archivo_FechaBorrado, 
            T.Usr_Creacion AS Archivo_UsrCreacion, 
            T.Fecha_Creacion AS Archivo_FechaCreacion, 
            T.Usr_Modificacion AS Archivo_UsrModificacion, 
            T.Fecha_Modificacion AS Archivo_FechaModificacion, 
            T.Row_Version AS Archivo_RowVersion, 
            T.Dato1 AS Archivo_Dato1, 
            T.Dato2 AS Archivo_Dato2, 
            T.Dato3 AS Archivo_Dato3, 
            T.Dato4 AS Archivo_Dato4, 
            T.Dato5 AS Archivo_Dato5, 
            T.Dato6 AS Archivo_Dato6, 
            True AS _from0
        FROM MileLioModelStoreContainer.Archivo AS T
    ) AS T1");
        }
        /// <summary>
        /// Reverses GetView536 and builds EntidadArchivoAdjunto entities from the three id columns
        /// of the store link table.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView539()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.EntidadArchivoAdjuntoSet"
                , @"
    SELECT VALUE -- Constructing EntidadArchivoAdjuntoSet
        [MileLioModel.EntidadArchivoAdjunto](T1.EntidadArchivoAdjunto_IDArchivo, T1.EntidadArchivoAdjunto_IDEntidad, T1.EntidadArchivoAdjunto_IDTipoEntidad)
    FROM (
        SELECT 
            T.ID_Archivo AS EntidadArchivoAdjunto_IDArchivo, 
            T.ID_Entidad AS EntidadArchivoAdjunto_IDEntidad, 
            T.ID_Tipo_Entidad AS EntidadArchivoAdjunto_IDTipoEntidad, 
            True AS _from0
        FROM MileLioModelStoreContainer.Entidad_Archivo_Adjunto AS T
    ) AS T1");
        }
        /// <summary>
        /// Reverses GetView537 and builds TipoEntidad entities from Tipo_Entidad. The thirteen
        /// constructor arguments follow the property order of MileLioModel.TipoEntidad.
        /// </summary>
        private System.Collections.Generic.KeyValuePair<string, string> GetView540()
        {
            return new System.Collections.Generic.KeyValuePair<string, string>("MileLioEntities.TipoEntidadSet"
                , @"
    SELECT VALUE -- Constructing TipoEntidadSet
        [MileLioModel.TipoEntidad](T1.TipoEntidad_IDTipoEntidad, T1.TipoEntidad_NombreEntidad, T1.TipoEntidad_UsrCreacion, T1.TipoEntidad_FechaCreacion, T1.TipoEntidad_UsrModificacion, T1.TipoEntidad_FechaModificacion, T1.TipoEntidad_RowVersion, T1.TipoEntidad_Dato1, T1.TipoEntidad_Dato2, T1.TipoEntidad_Dato3, T1.TipoEntidad_Dato4, T1.TipoEntidad_Dato5, T1.TipoEntidad_Dato6)
    FROM (
        SELECT 
            T.ID_Tipo_Entidad AS TipoEntidad_IDTipoEntidad, 
            T.Nombre_Entidad AS TipoEntidad_NombreEntidad, 
            T.Usr_Creacion AS TipoEntidad_UsrCreacion, 
            T.Fecha_Creacion AS TipoEntidad_FechaCreacion, 
            T.Usr_Modificacion AS TipoEntidad_UsrModificacion, 
            T.Fecha_Modificacion AS TipoEntidad_FechaModificacion, 
            T.Row_Version AS TipoEntidad_RowVersion, 
            T.Dato1 AS TipoEntidad_Dato1, 
            T.Dato2 AS TipoEntidad_Dato2, 
            T.Dato3 AS TipoEntidad_Dato3, 
            T.Dato4 AS TipoEntidad_Dato4, 
            T.Dato5 AS TipoEntidad_Dato5, 
            T.Dato6 AS TipoEntidad_Dato6, 
            True AS _from0
        FROM MileLioModelStoreContainer.Tipo_Entidad AS T
    ) AS T1");
        }
    }
}
