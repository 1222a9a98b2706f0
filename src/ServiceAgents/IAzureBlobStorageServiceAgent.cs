/*
 * Declares the contract for storing, reading and removing images and documents in Azure Blob
 * Storage, with each call naming its container. Store members return a string, while read and
 * remove members identify a file by container and url.
 */
using System.Threading.Tasks;
using Melvanex.DataAccess.ServiceAgents.File;

namespace Melvanex.DataAccess.ServiceAgents
{
    public interface IAzureBlobStorageServiceAgent
    {
        Task<string> StoreImageAsync(string containerName, ImageFile image);
        /// <summary>
        /// Public and private store variants take the same parameters, for both images and
        /// documents.
        /// </summary>
        Task<string> StorePrivateImageAsync(string containerName, ImageFile image);
        Task RemoveImageAsync(string containerName, string url);
        Task<ImageFile> ReadImageAsync(string containerName, string url);
        Task<string> StoreDocumentAsync(string containerName, DocumentFile assetDocument);
        Task<string> StorePrivateDocumentAsync(string containerName, DocumentFile assetDocument);
        Task RemoveDocumentAsync(string containerName, string url);
        Task<DocumentFile> ReadDocumentAsync(string containerName, string url);
    }
}
