/*
 * Stores, reads and deletes image records, and turns delimited import files into entity data, as
 * part of CommonFacade. Each method opens its own context, does its work, and rethrows any
 * exception through BLExceptionHandler.HandleException. Image reads go through
 * ConfiguracionCommonMgr. Writes go through ApplyChanges and SaveChanges, except the URL update,
 * which runs a parameterized SQL statement. CheckDeleteImagen reports the first blocking reference
 * as a message, while DeleteImagen does not call it, so a caller wanting that message calls
 * CheckDeleteImagen first. For imports, GetDataImportFormat resolves a format named by a
 * configuration parameter, and ParseDataFile splits a file's lines into string arrays that the
 * format's importer maps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MileLio.Entities;
using MileLio.Entities.Utils;
using MileLio.Common.BL.Utils;
using MileLio.Commons.Utils;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Interfaces;

namespace MileLio.Common.BL
{
    public partial class CommonFacade
    {
        /// <summary>
        /// Wraps the single id in a list for the manager's batch lookup and returns the first value
        /// of the resulting dictionary, or null when the dictionary is empty.
        /// </summary>
        public string GetURLImage(EntityID<Imagen> idsImagen)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    List<EntityID<Imagen>> queryIds = new List<EntityID<Imagen>>() { idsImagen };
                    var result = confMgr.GetURLImages(queryIds);
                    return result.Values.FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Creates an image record that keeps only a URL and metadata; unlike SaveImagen, a null
        /// argument throws ArgumentNullException instead of returning silently.
        /// </summary>
        public Imagen SaveNewURLImage(ImagenSelectionData img)
        {
            try
            {
                if (img == null)
                {
                    throw new ArgumentNullException("img");
                }
                using (var ctx = CreateNewContext())
                {
                    // The category is stored as text in Dato4, and Img and Thumbnail get one-byte
                    // arrays instead of binary content.
                    Imagen image = new Imagen()
                    {
                        Dato4 = img.Categoria.ToString(),
                        Nombre = img.Nombre,
                        Descripcion = img.Descripcion,
                        Formato = img.Formato,
                        Img = new byte[1],
                        Thumbnail = new byte[1],
                        Imagen_URL = img.ImageURL
                    };
                    ctx.ApplyChanges(image);
                    ctx.SaveChanges();
                    return image;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Changes the URL column of one image with raw SQL inside a transaction on the context's
        /// own connection.
        /// </summary>
        public void UpdateURLImage(EntityID<Imagen> imagen, string url)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    // BeginTransaction requires an open connection, so it is opened here when the
                    // context has not opened it yet.
                    if (ctx.Connection.State != System.Data.ConnectionState.Open) ctx.Connection.Open();
                    using (var sqlTransaction = ctx.Connection.BeginTransaction())
                    {
                        // Non-positive ids return without running the update; the uncommitted
                        // transaction is then disposed by its using block.
                        if (imagen.ID <= 0)
                        {
                            return;
                        }

                        // Both values are passed as parameters, so the URL text is never spliced
                        // into the SQL.
                        string queryNew = @"update Imagen set Imagen_URL=@URL_STRING where ID_Imagen=@ID_IMAGEN";


                        var dt = ctx.ExecuteQuery(queryNew,
                                                  new StoredProcedureParameter("URL_STRING", url, DbType.String, true, ParameterDirection.Input),
                                                  new StoredProcedureParameter("ID_IMAGEN", imagen.ID, DbType.Int64, false, ParameterDirection.Input)
                                                  );

                        if (dt.Rows.Count > 1)
                        {
                            sqlTransaction.Rollback();
                        }

                        sqlTransaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Single-id form of GetThumbnailImages; null is passed to GetValue as the fallback for an
        /// id that has no entry in the returned dictionary.
        /// </summary>
        public byte[] GetThumbnailImage(long imageID)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    List<Int64> queryIds = new List<Int64>() { imageID };
                    var result = confMgr.GetThumbnailImages(queryIds);
                    return result.GetValue(imageID, null);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Passes the id list unchanged to the manager and returns its id-to-thumbnail dictionary.
        /// </summary>
        public Dictionary<long, byte[]> GetThumbnailImages(List<long> imageIDs)
        {
            try
            {
                using (MileLioEntities ctx = this.CreateNewContext())
                {
                    ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
                    return confMgr.GetThumbnailImages(imageIDs);
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Updates the image when img.ID is positive and inserts it otherwise; a null argument is
        /// ignored.
        /// </summary>
        public void SaveImagen(ImagenSelectionData img)
        {
            try
            {
                if (img == null) return;

                using (var ctx = CreateNewContext())
                {
                    if (img.ID > 0)
                    {
                        // A positive id that matches no row is an error rather than a reason to
                        // insert.
                        Imagen newImg = ctx.EmptyImagenSet.Where(x => x.IDImagen == img.ID).FirstOrDefault();
                        if (newImg == null) throw new EntityNotFoundException(typeof(Imagen), img.ID);

                        // Tracking starts before the property assignments so that ApplyChanges
                        // sees them as modifications.
                        newImg.StartTracking();
                        newImg.Nombre = img.Nombre;
                        newImg.Descripcion = img.Descripcion;
                        newImg.Thumbnail = img.Thumbnail;
                        // Img is replaced only when its length differs from the thumbnail's. For
                        // example, with a 2048-byte Img and a 512-byte thumbnail the stored Img is
                        // updated, but when both are 512 bytes it is left as it is.
                        if (img.Img.Length != img.Thumbnail.Length) newImg.Img = img.Img; //No resaltamos ni recortamos la imagen Thumbnail, por text. la imagen Img se deja para detalles y no se tiene que actualizar
                        
                        ctx.ApplyChanges(newImg);
                        ctx.SaveChanges();
                    }
                    else
                    { 
                        // The insert branch sets no Imagen_URL, so binary images and URL images
                        // come from separate methods.
                        Imagen newImg = new Imagen()
                        {
                            Dato4 = img.Categoria.ToString(),
                            Nombre = img.Nombre,
                            Descripcion = img.Descripcion,
                            Formato = img.Formato,
                            Img = img.Img,
                            Thumbnail = img.Thumbnail
                        };

                        ctx.ApplyChanges(newImg);
                        ctx.SaveChanges();

                        // The key is read after SaveChanges and copied back onto the caller's
                        // object, so a later SaveImagen call on the same object takes the update
                        // branch.
                        img.ID = newImg.ID;
                    }
                }
            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        /// <summary>
        /// Returns null when the image can be deleted, or a localized message naming the first kind
        /// of record that still uses it.
        /// </summary>
        public string CheckDeleteImagen(EntityID<Imagen> imagenID)
        {
            try
            {
                if (imagenID == null)
                {
                    throw new ArgumentNullException("imagenID");
                }
                using (var ctx = CreateNewContext())
                {
                    // A single projection counts all ten reference collections in one query
                    // instead of loading each collection.
                    var query = ctx.EmptyImagenSet.Where(x => x.IDImagen == imagenID.ID).
                        Select(x => new
                        {
                            Sucursales = x.Sucursales.Count,
                            Usuarios = x.Usuarios.Count,
                            TiposDocumento = x.TiposDocumento.Count,
                            TarjetasCredito = x.TarjetasCredito.Count,
                            SKUs = x.SKUs.Count,
                            ProductosImagenPrincipal = x.ProductosImagenPrincipal.Count,
                            Productos = x.ProductoImagenes.Count,
                            POSsImgFondo = x.POSsImgFondo.Count,
                            GadgetWindowsUsuarios = x.GadgetWindowsUsuarios.Count,
                            Empresas = x.Empresas.Count
                        });
                    var result = query.FirstOrDefault();

                    // An id with no matching image throws instead of returning null, because null
                    // here means deletion is allowed.
                    if (result == null)
                        throw new EntityNotFoundException(typeof(Imagen), imagenID.ID);

                    // The checks run in a fixed order, so an image used by both a Sucursal and a
                    // user gets only the Sucursales message.
                    if (result.Sucursales > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithSucursales));
                    if (result.Usuarios > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithUsuarios));
                    if (result.TiposDocumento > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithTiposDocumento));
                    if (result.TarjetasCredito > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithTarjetasCredito));
                    if (result.SKUs > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithSKUs));
                    // Both product relations, the gallery link and the main-image link, share one
                    // message.
                    if (result.Productos > 0 || result.ProductosImagenPrincipal > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithProductos));
                    if (result.POSsImgFondo > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithFondos));
                    if (result.GadgetWindowsUsuarios > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithGadgetWindows));
                    if (result.Empresas > 0)
                        return ResourceHelper.GetExceptionMsg(nameof(Resources.BusinessMsgs.CannotDeleteImagenWithEmpresas));

                    return null;
                }
            }
            catch (Exception e)
            {
                throw BLExceptionHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Deletes without checking references; whatever the save raises is rethrown through the
        /// exception handler.
        /// </summary>
        public void DeleteImagen(EntityID<Imagen> imagenID)
        {
            try
            {
                if (imagenID == null)
                {
                    throw new ArgumentNullException("imagenID");
                }
                using (var ctx = CreateNewContext())
                {
                    var img = ctx.EmptyImagenSet.Where(x => x.IDImagen == imagenID.ID).FirstOrDefault();
                    if (img == null)
                        throw new EntityNotFoundException(typeof(Imagen), imagenID.ID);

                    // DeleteObject marks the loaded entity as deleted, and ApplyChanges and
                    // SaveChanges then persist that state.
                    ctx.DeleteObject(img);
                    ctx.ApplyChanges(img);
                    ctx.SaveChanges();
                }
            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
        }

        #region Import Data
        /// <summary>
        /// Returns the formats whose tType equals the enum's integer value, sorted by Name.
        /// </summary>
        public List<DataImportFormat> GetAllDataImportFormats(Commons.Utils.DataImportType formatType, QueryHelper qHelper = null)
        {
            // The context may come from qHelper; DisposeIfNeeded in the finally block uses qHelper
            // to decide whether to dispose it.
            var ctx = this.GetContext(qHelper);
            try
            {
                // ToList runs the query here, before the finally block can dispose the context.
                var result = ctx.DataImportFormatSet.Where(x => x.tType == (int)formatType).OrderBy(x => x.Name).ToList();
                return result;
            }
            catch (Exception e) { throw BLExceptionHandler.HandleException(e); }
            finally { this.DisposeIfNeeded(qHelper, ctx); }
        }

        /// <summary>
        /// Finds the import format whose name is stored in the parameter codParam, reading the
        /// parameter from the most specific holder available.
        /// </summary>
        private DataImportFormat GetDataImportFormat(String codParam, MileLioEntities ctx)
        {
            //Leemos el parametro
            ConfiguracionCommonMgr confMgr = new ConfiguracionCommonMgr(ctx, CallerUser, Empresa, Sucursal);
            // The holder is the Sucursal, else the Empresa, else the GrupoComercial.
            ISTEntity parameterHolder = this.Sucursal ?? (ISTEntity)this.Empresa ?? (ISTEntity)this.GrupoComercial;
            ParametroInst configParameter = confMgr.GetValorParametro(parameterHolder, codParam, true);

            if (configParameter != null)
            {
                // The parameter's string value is the format's Name; an unknown name and a missing
                // parameter both raise a BusinessException of type Warning.
                String formatName = configParameter.GetString();
                var format = ctx.EmptyDataImportFormatSet.Where(x => x.Name == formatName).FirstOrDefault();

                if (format == null)
                    throw new Commons.Exceptions.BusinessException(
                        String.Format(global::MileLio.Commons.Properties.ExceptionsMsgs.InvetarioDataImport_CodeNotFound, formatName, codParam),
                        ExceptionType.Warning);
                return format;
            }
            else
                throw new Commons.Exceptions.BusinessException(
                    String.Format(global::MileLio.Commons.Properties.ExceptionsMsgs.ParameterNotConfigured, codParam),
                    ExceptionType.Warning);
        }

        /// <summary>
        /// Recibe un archivo en formato plano y crea una lista de mapeos en base al formato especificado.
        /// </summary>
        /// <param name="fileName">El nombre del archivo</param>
        /// <param name="format">Un objeto de la entidad DataImportFormat definiendo el formato del archivo</param>
        /// <param name="IgnoreFirstLine">Determina si se debe ignorar la primera línea del archivo (encabezados de columnas, por ejemplo)</param>
        /// <returns>La lista de objetos mapeados por el formato</returns>
        public List<EntitySelectionData> ParseDataFile(String fileName, DataImportFormat format, Boolean IgnoreFirstLine = false)
        {
            // One clone keeps the current culture for the finally block, and a second clone
            // becomes the thread's culture, so the separator changes below never reach the saved
            // copy.
            var threadCult = System.Globalization.CultureInfo.CurrentCulture.Clone() as System.Globalization.CultureInfo;
            System.Threading.Thread.CurrentThread.CurrentCulture = threadCult.Clone() as System.Globalization.CultureInfo;

            // Counts lines after any skipped header and is used only in the field-count error
            // message.
            Int32 lineNumber = 0;

            try
            {
                // Any culture-dependent number parsing on this thread during the call then treats
                // "." as the decimal point and accepts no group separator, whatever the machine's
                // regional settings.
                System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
                System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = "";
                if (format == null) throw new ArgumentNullException("format");
                if (String.IsNullOrWhiteSpace(fileName)) throw new ArgumentNullException("fileName");

                //Primero leemos las categorias de producto por si se requiere mapear
                var categoriasProd = GetAllCategoriaProducto(false);
                var result = new List<EntitySelectionData>();

                // format.Fields is a comma-separated list of column names. Splitting with
                // StringSplitOptions.None keeps empty entries, so the list length is the exact
                // field count that every data line must match.
                List<String> headerFlds = format.Fields.Split(new String[] { "," }, StringSplitOptions.None).ToList();
                List<String[]> dataFlds = new List<String[]>();
                using (var sr = new System.IO.StreamReader(fileName, Encoding.Default))
                {
                    String l = null;            //la línea actual
                    while ((l = sr.ReadLine()) != null)
                    {
                        // The flag is cleared after the first line, so at most one line is
                        // skipped, even if that line is blank.
                        if (IgnoreFirstLine)
                        {
                            IgnoreFirstLine = false;
                            continue;
                        }

                        lineNumber++;   //La primea línea se ignoré si se indica, por lo que se empieza a contar aquí
                        // Blank lines and lines starting with "#" are skipped after they have been
                        // counted, so error line numbers still match the file.
                        if (String.IsNullOrWhiteSpace(l) || l.StartsWith("#"))
                            continue;

                        // Splits only on separators outside double quotes: the lookahead requires
                        // an even number of quotes after the match. For example, with "," the line
                        // a,"b,c",d gives three fields. The separator is escaped before it is
                        // inserted, so a separator such as "|" or "." is matched literally.
                        string[] fields = System.Text.RegularExpressions.Regex.Split(l, System.Text.RegularExpressions.Regex.Escape(format.FieldSeparator) + "(?=(?:[^\"]*\"[^\"]*\")*(?![^\"]*\"))");
                        // For example, with Fields "A,B,C" and the line "1,2", this throws "Se
                        // esperaban 3 campos y se encontraron 2", with the fields joined by "  |
                        // ".
                        if (fields.Length != headerFlds.Count)
                            throw new Exception(
                                String.Format("Error de Formato en línea {0}. Se esperaban {1} campos y se encontraron {2}.\r\nDetalle: {3}",
                                lineNumber, headerFlds.Count, fields.Length, StringUtils.Flatten(fields.ToList(), "  |  ")));

                        // Fields are stored exactly as split, so quotes around a field stay part
                        // of its text.
                        dataFlds.Add(fields);
                    }
                }

                // The format builds its importer from the product categories read above, and the
                // importer maps the header names and raw rows into selection data.
                var opsFormat = format.GetImportData(categoriasProd);
                return opsFormat.GetData(headerFlds, dataFlds, categoriasProd);
            }
            catch (Exception e) { throw BLExceptionHandler.HandleException (new Commons.Exceptions.BusinessException (e.Message, e, ExceptionType.Error)); }
            finally
            {
                // Runs on success and on failure, so the thread never keeps the modified
                // separators after the call.
                System.Threading.Thread.CurrentThread.CurrentCulture = threadCult; // regresa la configuración regional default
            }
        }
        #endregion
    }
}
