/*
 * Declares blob storage operations: list a container's blobs as a lazily paged async sequence,
 * upload a stream with a file name and content type and get its Uri back, and read one named blob
 * as a stream.
 */
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Specialized;
using Azure.Storage.Blobs.Models;
using Azure;
using System;
using System.IO;
using System.Threading.Tasks;

namespace DORVEFEN.BlobStorage
{
    public interface IBlobService
    {
        AsyncPageable<BlobItem> GetBlobs(string blobContainerName);
        Task<Uri> UploadFileBlobAsync(string blobContainerName, Stream content, string contentType, string fileName);
        Task<Stream> GetBlob(string containerName, string currentFileCollectionName);
    }
}
