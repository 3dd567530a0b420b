/*
 * Wraps an Azure BlobServiceClient to upload, delete, list and download blobs by container and
 * blob name. Each operation first calls GetContainerClient, which creates the container if it is
 * missing, so a missing container never causes a failure. Upload and delete log their errors and
 * rethrow them, while GetBlob and GetBlobs let SDK exceptions pass through unlogged. The two small
 * classes at the end hold an error type and a name/message pair.
 */
namespace DORVEFEN.BlobStorage
{
    using Azure;
    using Azure.Storage.Blobs;
    using Azure.Storage.Blobs.Models;
    using Azure.Storage.Blobs.Specialized;
    using Microsoft.Extensions.Logging;
    using System;
    using System.IO;
    using System.Threading.Tasks;

    public class BlobService : IBlobService
    {
        private readonly BlobServiceClient _blobServiceClient;
        private readonly ILogger<BlobClient> _logger;

        public BlobService(BlobServiceClient blobServiceClient, ILogger<BlobClient> logger)
        {
            _blobServiceClient = blobServiceClient;
            _logger = logger;
            
        }

        public async Task<Uri> UploadFileBlobAsync(string blobContainerName, Stream content, string contentType, string fileName)
        {
            try
            {
                
                BlobContainerClient containerClient = GetContainerClient(blobContainerName);
                BlobClient blobClient = containerClient.GetBlobClient(fileName);

                // Existing blobs are never overwritten: an existing name raises
                // BlobStorageException, which the catch below logs and rethrows.
                if (await blobClient.ExistsAsync())
                {
                    throw new BlobStorageException("File already found", fileName);
                }
                else
                {
                    // Rewinding requires a seekable stream. It makes a stream that was already
                    // read upload from its start instead of from its end.
                    content.Position = 0;

                    var options = new BlobUploadOptions
                    {
                        HttpHeaders = new BlobHttpHeaders
                        {
                            ContentType = contentType
                        },
                        Conditions = new BlobRequestConditions { }
                    };
                    await blobClient.UploadAsync(content, options);
                }
                


                return blobClient.Uri;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "*** ERROR UPLOADING BLOB ***");
                throw;
            }
        }

        public async Task DeleteFileBlobAsync(string blobContainerName, string blobName)
        {
            try
            {
                BlobContainerClient containerClient = GetContainerClient(blobContainerName);

                // IncludeSnapshots removes the blob together with its snapshots. A name that does
                // not exist makes the SDK throw RequestFailedException, which is logged and
                // rethrown.
                await containerClient.DeleteBlobAsync(blobName, DeleteSnapshotsOption.IncludeSnapshots);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "*** ERROR DELETING BLOB ***");
                throw;
            }
        }

        private BlobContainerClient GetContainerClient(string blobContainerName)
        {
            BlobContainerClient containerClient = _blobServiceClient.GetBlobContainerClient(blobContainerName);

            // CreateIfNotExists is a blocking service call, and it runs on every operation,
            // including from the async methods.
            containerClient.CreateIfNotExists();

            return containerClient;
        }

        public AsyncPageable<BlobItem> GetBlobs(string blobContainerName)
        {
            BlobContainerClient containerClient = GetContainerClient(blobContainerName);

            return containerClient.GetBlobsAsync();
        }

        public async Task<Stream> GetBlob(string container, string blobName)
        {
            BlobContainerClient client = GetContainerClient(container);
            BlobClient blobClient = client.GetBlobClient(blobName);
            // DownloadContentAsync buffers the whole blob in memory, and the returned stream reads
            // from that buffer.
            Response<BlobDownloadResult> stream = await blobClient.DownloadContentAsync();

            return stream.Value.Content.ToStream();
        }
    
        /// <summary>
        /// Success only means that the container could be reached or created, because
        /// GetContainerClient runs CreateIfNotExists. It does not read or write any blob.
        /// </summary>
        public bool TestContainerConnection(string container)
        {
            try
            {
                BlobContainerClient containerClient = GetContainerClient(container);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }

    }

    public class BlobStorageException : Exception
    {
        public BlobStorageException()
        {

        }

        public BlobStorageException(string message, string fileName) : base(message)
        {

        }
    }

    public class FailedFileError
    {
        public string FileName { get; set; }

        public string ExceptionMessage { get; set; }
    }

}
