/*
 * Holds constants for blob storage: a configuration key prefix and a storage account connection
 * string in key=value form.
 */
namespace DORVEFEN.BlobStorage
{
    public static class BlobConfigurationConstants
    {
        public const string Prefix = "blobstorage";
        public const string ConnectionString = "DefaultEndpointsProtocol=https;AccountName=<storage-account-name>;AccountKey=<storage-account-key>;EndpointSuffix=core.windows.net";

    }
}
