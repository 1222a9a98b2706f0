using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Melvanex.DataAccess.Exceptions;
using Melvanex.DataAccess.ServiceAgents.File;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace Melvanex.DataAccess.ServiceAgents
{
    /// <summary>
    /// This class implements service agent which queries data from our Azure Blob Storage
    /// </summary>
    public class AzureBlobStorageServiceAgent : IAzureBlobStorageServiceAgent
    {
        /// <summary>
        /// Only the connection string is kept; every call parses it and builds a fresh client, so a
        /// bad string fails on first use, not here.
        /// </summary>
        private readonly string _azureStorageConnectionString;


        /// <summary>
        /// Constructor. It initializes the azure storage connection
        /// </summary>
        /// <param name="azureStorageConnectionString">ConnectionString of azure storage</param>
        public AzureBlobStorageServiceAgent(string azureStorageConnectionString)
        {
            _azureStorageConnectionString = azureStorageConnectionString;
        }

        
        /// <summary>
        /// Private helping method. Provides store logic. Returns a file URL.
        /// </summary>
        /// <param name="containerName">Name of storage container</param>
        /// <param name="file">File to store</param>
        /// <param name="isPrivate">Define, whether container should be private. Default = public.</param>
        private async Task<string> StoreDocumentToBlobStorage(string containerName, FileBase file, bool? isPrivate = false)
        {
            // Thrown before the try so it reaches callers as ArgumentNullException rather than
            // being wrapped in ServiceAgentException.
            if (string.IsNullOrWhiteSpace(containerName)) { throw new ArgumentNullException("containerName"); }
            if (file == null) { throw new ArgumentNullException("file"); }

            try
            {
                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(_azureStorageConnectionString);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

                // Retrieve reference to the container, creating it when missing.
                CloudBlobContainer container = blobClient.GetContainerReference(containerName);
                // Creating the container on each store means a caller never has to provision it
                // first.
                bool created = await container.CreateIfNotExistsAsync();

                // A new container takes the store's access level. After that a private store can
                // close it, but a public store never opens it again, so files stored privately
                // stay private.
                if (created || (isPrivate ?? false))
                {
                    await container.SetPermissionsAsync(new BlobContainerPermissions
                    {
                        PublicAccess = (isPrivate ?? false) ? BlobContainerPublicAccessType.Off : BlobContainerPublicAccessType.Blob
                    });
                }
                
                // A new GUID names each blob, so equal file names never overwrite one another;
                // only the extension is kept, e.g. "plan.pdf" becomes "<guid>.pdf".
                CloudBlockBlob blockBlob = container.GetBlockBlobReference(
                    string.Format("{0}{1}", Guid.NewGuid(), Path.GetExtension(file.OriginalFileName)));

                // A null Data throws here and comes back wrapped as ServiceAgentException, not
                // ArgumentNullException.
                await blockBlob.UploadFromByteArrayAsync(file.Data, 0, file.Data.Length);
                // Content type is set after the upload and saved by a second call; if that call
                // fails, the blob already exists with no content type.
                blockBlob.Properties.ContentType = file.ContentType;
                await blockBlob.SetPropertiesAsync();

                // The returned URL ends in the blob name, which remove and read recover by taking
                // the text after the last '/'.
                return blockBlob.Uri.ToString();
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Store of file to Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Private helping method. Provides remove logic. 
        /// </summary>
        /// <param name="containerName">Name of storage container</param>
        /// <param name="url">File url</param>
        private async Task RemoveDocumentFromBlobStorage(string containerName, string url)
        {
            try
            {
                // These checks sit inside the try, so blank input comes back wrapped in
                // ServiceAgentException, and the public wrappers' ArgumentNullException handlers
                // never see it.
                if (string.IsNullOrWhiteSpace(containerName)) { throw new ArgumentNullException("containerName"); }
                if (string.IsNullOrWhiteSpace(url)) { throw new ArgumentNullException("url"); }

                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(_azureStorageConnectionString);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                CloudBlobContainer container = blobClient.GetContainerReference(containerName);

                // Only the last path segment is used, so any URL with the right blob name works,
                // whatever host or container it names.
                CloudBlockBlob blockBlob = container.GetBlockBlobReference(url.Substring(url.LastIndexOf('/') + 1));

                // Deleting a blob that is missing is not an error.
                await blockBlob.DeleteIfExistsAsync();
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Remove of file from Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Private helping method. Provides read logic. 
        /// </summary>
        /// <param name="containerName">Name of storage container</param>
        /// <param name="url">File url</param>
        private async Task<byte[]> ReadDocumentFromBlobStorage(string containerName, string url)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(containerName)) { throw new ArgumentNullException("containerName"); }
                if (string.IsNullOrWhiteSpace(url)) { throw new ArgumentNullException("url"); }

                CloudStorageAccount storageAccount = CloudStorageAccount.Parse(_azureStorageConnectionString);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                CloudBlobContainer container = blobClient.GetContainerReference(containerName);

                // Same name rule as remove: the text after the last '/' in the URL.
                CloudBlockBlob blockBlob = container.GetBlockBlobReference(url.Substring(url.LastIndexOf('/') + 1));

                using (MemoryStream stream = new MemoryStream())
                {
                    // A missing blob throws here and surfaces as ServiceAgentException.
                    await blockBlob.DownloadToStreamAsync(stream);
                    return stream.ToArray();
                }


            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Read file from Azure Blob Storage failed.", e);
            }
        }


        #region Image API
        /// <summary>
        /// Action stores image to Azure Blob Storage and returns image URL.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="image">ImageFile to store</param>
        public async Task<string> StoreImageAsync(string containerName, ImageFile image)
        {
            try
            {
                string fileUrl = await StoreDocumentToBlobStorage(containerName, image);
                return fileUrl;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Store of Image to Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Action stores image to private Azure Blob Storage and returns image URL.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="image">ImageFile to store</param>
        public async Task<string> StorePrivateImageAsync(string containerName, ImageFile image)
        {
            try
            {
                string fileUrl = await StoreDocumentToBlobStorage(containerName, image, isPrivate: true);
                return fileUrl;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Store of Image to Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Action removes image from Azure Blob Storage.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="url">URL of image</param>
        public async Task RemoveImageAsync(string containerName, string url)
        {
            try
            {
                await RemoveDocumentFromBlobStorage(containerName, url);
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Remove of Image from Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Action reads image from Azure Blob Storage.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="url">URL to image</param>
        public async Task<ImageFile> ReadImageAsync(string containerName, string url)
        {
            try
            {
                // Only Data is filled; ContentType and OriginalFileName stay null because they are
                // not read back from storage.
                ImageFile image = new ImageFile()
                {
                    Data = await ReadDocumentFromBlobStorage(containerName, url)
                };

                return image;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Read Image from Azure Blob Storage failed.", e);
            }
        }
        #endregion


        #region Document API
        /// <summary>
        /// Action stores document to Azure Blob Storage and returns document URL.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="document">DocumentFile to store</param>
        public async Task<string> StoreDocumentAsync(string containerName, DocumentFile document)
        {
            try
            {
                string fileUrl = await StoreDocumentToBlobStorage(containerName, document);
                return fileUrl;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Store of Document to Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Action stores document to private Azure Blob Storage and returns document URL.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="document">DocumentFile to store</param>
        public async Task<string> StorePrivateDocumentAsync(string containerName, DocumentFile document)
        {
            try
            {
                string fileUrl = await StoreDocumentToBlobStorage(containerName, document, isPrivate: true);
                return fileUrl;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Store of Document to Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Action removes document from Azure Blob Storage.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="url">URL of document</param>
        public async Task RemoveDocumentAsync(string containerName, string url)
        {
            try
            {
                await RemoveDocumentFromBlobStorage(containerName, url);
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Remove of Document from Azure Blob Storage failed.", e);
            }
        }


        /// <summary>
        /// Action reads document from Azure Blob Storage.
        /// </summary>
        /// <param name="containerName">Name of the Azure Storage container</param>
        /// <param name="url">URL to document</param>
        public async Task<DocumentFile> ReadDocumentAsync(string containerName, string url)
        {
            try
            {
                // Only Data is filled; ContentType and OriginalFileName stay null.
                DocumentFile document = new DocumentFile()
                {
                    Data = await ReadDocumentFromBlobStorage(containerName, url)
                };

                return document;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ServiceAgentException("Read Document from Azure Blob Storage failed.", e);
            }
        }
        #endregion
    }
}
