/*
 * Manages file attachments for documents: their database records go through Facade and their
 * contents go to one Azure container through BlobService. Before a document has its ID, callers
 * stage records with StoreFileInMemory, link placeholders with StoreFileEntityInMemory and
 * contents with StorePendingFileStream, and match contents to records by a tick string. Once the
 * ID exists, InsertNewDocID or EntityInDB writes the staged records, and InsertNewDocID also
 * uploads the streams. Staged files and links are paired by position, so they must be staged in
 * the same order and count. Deletes and downloads rebuild a blob name from the entity-type name,
 * document ID, tick and file name.
 */
using Azure.Storage.Blobs;
using DORVEFEN.BlobStorage;
using MileLio.Entities;
using MileLio.Entities.Archivos;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using static MileLio.Entities.Archivos.ArchivoSelectionData;

namespace MileLio.Common.BL
{
    public class ArchivosCommonMgr
    {
        public bool Initialized { get; set; }
        /// <summary>
        /// FilesToAdd and FileEntityToAdd hold staged items until the owning document gets its ID,
        /// and FilesToAdd[i] is linked to FileEntityToAdd[i].
        /// </summary>
        public List<Archivo> FilesToAdd;
        public List<EntidadArchivoAdjunto> FileEntityToAdd;
        /// <summary>
        /// Streams waiting to be uploaded, each tagged with the tick string that
        /// UploadPendingStreams compares with Dato5 of a staged Archivo.
        /// </summary>
        public List<PendingStream> PendingFileStream;

        private BlobService? _BlobService = null;
        public BlobService BlobService { get { return _BlobService; } set { _BlobService = value; } }

        /// <summary>
        /// NullLogger discards everything, so the LogError calls here and in the BlobService built
        /// from this logger produce no output.
        /// </summary>
        private readonly ILogger<BlobClient> _logger = NullLogger<BlobClient>.Instance;

        /// <summary>
        /// This is not set by the constructor, so it must be assigned before any method that
        /// reaches the database is called.
        /// </summary>
        public CommonFacade Facade { get; set; }
        private string NombreContainer;

        public ArchivosCommonMgr(string nombreContainer)
        {
            // If building the client throws, Initialized stays false and the three lists stay
            // null, so callers should check Initialized first.
            try
            {
                BlobServiceClient blobServiceClient = new(System.Configuration.ConfigurationManager.AppSettings["BlobStorageConnectionString"] ?? "DefaultEndpointsProtocol=https;AccountName=<storage-account-name>;AccountKey=<storage-account-key>;EndpointSuffix=core.windows.net");
                this.BlobService = new BlobService(blobServiceClient, _logger);
                this.NombreContainer = nombreContainer;
                this.FilesToAdd = new List<Archivo>();
                this.FileEntityToAdd = new List<EntidadArchivoAdjunto>();
                this.PendingFileStream = new List<PendingStream>();
                this.Initialized = true;
            }
            catch (Exception)
            {
                this.Initialized = false;
            }            
        }

        public List<Archivo> ObtenerArchivosDeDocumento(long IDEntidad, long idElemento, int pagina)
        {            
            List<Archivo> listaFiles = new List<Archivo>();

            List<EntidadArchivoAdjunto> listaArchivos = Facade.GetListFileEntityType(idElemento, IDEntidad);
            foreach (var item in listaArchivos)
            {
                Archivo archivo = Facade.GetFile(item.IDArchivo);
                if (archivo != null)
                {
                    listaFiles.Add(archivo);
                }
            }
            // Pages hold 100 items and start at 1: page 3 skips 200 and takes up to 100. Page 0 or
            // a negative page gives a negative Skip, which LINQ treats as 0, so it returns the
            // same items as page 1. Every file is fetched before paging.
            return listaFiles.Skip(100 * (pagina-1)).Take(100).ToList();
        }

        public async Task SubirBlobAsync(Stream FileStream, string path) 
        {            
            // The content type comes from the extension of path through MimeMapping, and path is
            // also the blob name.
            await BlobService.UploadFileBlobAsync(NombreContainer, FileStream, MimeMapping.GetMimeMapping(path), path);
        }

        public bool TestAzureConnection()
        {
            return BlobService.TestContainerConnection(NombreContainer);
        }

        public void UpdateDescription(long id, string desc)
        {
            Facade.UpdateDescription(id, desc);
        }

        public void AddToDB(long IDDocumento, long IDTipoEntidad, DateTime tiempo, string nombre, string descripcion, long tick, string path)
        {
            Archivo archivo = new Archivo(nombre, descripcion, tiempo, false, null, path, tick.ToString());
            // The file row is saved before the link is built, because the link takes archivo.ID.
            Facade.AddFile(archivo);
            EntidadArchivoAdjunto entitad = new EntidadArchivoAdjunto(archivo.ID, IDDocumento, IDTipoEntidad);
            Facade.AddFileEntityType(entitad);
        }

        public void StorePendingFileStream(Stream s, string ticks) {
            PendingStream pending = new PendingStream(s, ticks);
            PendingFileStream.Add(pending);
        }

        public void StoreFileInMemory(string path, string filename, string? desc, DateTime tiempo, string tick) {
            Archivo archivo = new Archivo(filename, desc, tiempo, false, null, path, tick);
            FilesToAdd.Add(archivo);
        }
        public void StoreFileEntityInMemory(long entityTypeID)
        { // Because the document has not been saved regarding to its ID, no entity can be constructed
            // Make these calls in the same order as the StoreFileInMemory calls: InsertNewDocID
            // and EntityInDB pair this list with FilesToAdd by index and fill in both zeros at
            // that point.
            EntidadArchivoAdjunto entitad = new EntidadArchivoAdjunto(0, 0, entityTypeID);
            FileEntityToAdd.Add(entitad);
        }

        public void UpdatePendingFileDescription(string filename, string desc) // Updates the description of a desired File in the FileToAdd list, needs the file name to determine
        {
            // Only the first file with this exact Nombre is updated when names repeat.
            Archivo file = (FilesToAdd.Where(x => x.Nombre == filename).FirstOrDefault());
            file.Descripcion = desc;
        }

        public async Task UploadPendingStreams()
        {
            foreach (PendingStream p in PendingFileStream)
            {
                try
                {
                    // A stream is matched to its record through the tick string given to
                    // StorePendingFileStream, which must equal Dato5 of the staged Archivo.
                    Archivo? ff = FilesToAdd.Where(f => f.Dato5 != null && f.Dato5.Equals(p.Ticks)).FirstOrDefault();
                    if (ff == null)
                    {
                        // A stream with no matching staged file is skipped and nothing is
                        // reported.
                        continue;
                    }
                    await SubirBlobAsync(p.Stream, ff.Dato4);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Upload of pending stream {Ticks} failed.", p.Ticks);
                    // Rethrowing stops the loop, but blobs uploaded by earlier iterations stay in
                    // the container.
                    throw;
                }
            }  
        }

        public async Task InsertNewDocID(long documentID)
        { // Applies the Documents ID to the Pending Streams
            int j = 0;
            // Nothing is written unless there is at least one pending stream and the container
            // check succeeds, so staged records without streams are never saved here.
            if (this.PendingFileStream.Count > 0 && this.TestAzureConnection())
            {                
                foreach (EntidadArchivoAdjunto entidad in FileEntityToAdd)
                {
                    entidad.IDEntidad = documentID;
                }
                foreach (Archivo file in FilesToAdd)
                {
                    // Dato4 must contain at least three backslash-separated parts, and the middle
                    // part is replaced: "A\0\x.pdf" with document 42 becomes "A\42\x.pdf". Any
                    // parts after the third are dropped.
                    string[] split = file.Dato4.Split('\\');
                    split[1] = documentID.ToString();
                    file.Dato4 = split[0] + "\\" + split[1] + "\\" + split[2];
                    long idArchivo = Facade.AddFile(file);

                    // This pairs by position. If there are fewer links than files, the indexer
                    // throws after the earlier files are already saved.
                    EntidadArchivoAdjunto entidad = (EntidadArchivoAdjunto)FileEntityToAdd[j];
                    entidad.IDArchivo = idArchivo;
                    Facade.AddFileEntityType(entidad);
                    j++;
                }
                // Awaited, so an upload error reaches this caller; the records above are already
                // saved.
                await UploadPendingStreams();
            }
            
        }

        public void EntityInDB(long documentID) 
        { // Adds all the inmemory entities to the DB, linked to the document and to their files by position
            int j = 0;
            foreach (Archivo file in FilesToAdd)
            {
                // The same positional pairing as InsertNewDocID applies. This path saves records
                // only: it does not rewrite Dato4 and does not upload streams.
                FileEntityToAdd[j++].IDArchivo = Facade.AddFile(file);
            }

            foreach (EntidadArchivoAdjunto entidad in FileEntityToAdd)
            {
                entidad.IDEntidad = documentID;
                Facade.AddFileEntityType(entidad);
            }
        }

        public string ObtenerNombreEntidad(long idEntidad) 
        {
            try
            {
                // If Facade is null this returns null, so the path built by the callers starts
                // with an empty segment.
                return this.Facade?.GetFileEntityTypeName(idEntidad);
            }
            catch (Exception ex)
            {
                throw ex; 
            }
        }
        
        public void DeleteFromDB(long documentID, long entityTypeID, ArchivoSelectionData fileSelection) { // Must delete the Record
            Archivo archivo = Facade.GetFile(fileSelection.Ref);
            Facade.DeleteFile(archivo);
        }
        public async void DeleteFromAzure(long documentID, long entityTypeID, ArchivoSelectionData fileSelec) {
            try
            {
                Archivo arch = Facade.GetFile(fileSelec.Ref);
                // The blob name joins the entity-type name, document ID, Dato5 and the file name,
                // with no separator between the last two: type "X", document 42, Dato5 "638" and
                // "a.pdf" give "X\42\638a.pdf".
                string realpath = ObtenerNombreEntidad(entityTypeID) + "\\" + documentID.ToString() + "\\" + arch.Dato5 + fileSelec.NombreDelArchivo;
                await BlobService.DeleteFileBlobAsync(NombreContainer, realpath);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Blob deletion failed for document {DocumentID}.", documentID);
            }
        }

        public async Task<Stream> DownloadFromAzure(long documentID, long entityTypeID, ArchivoSelectionData fileSelec)
        {
            Archivo arch = Facade.GetFile(fileSelec.Ref);
            string realpath = ObtenerNombreEntidad(entityTypeID) + "\\" + documentID.ToString() + "\\" + arch.Dato5 + fileSelec.NombreDelArchivo;
            // DownloadFromAzure builds the blob name the same way as DeleteFromAzure. The content
            // is fully downloaded before the stream is returned.
            var stream = await BlobService.GetBlob(NombreContainer, realpath);
            return stream;
        }

    }
}
