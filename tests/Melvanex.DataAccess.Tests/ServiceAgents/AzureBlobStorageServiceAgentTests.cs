/*
 * Runs AzureBlobStorageServiceAgent against the local storage emulator and checks what it stores.
 * Blobs get new GUID names that keep the file extension, containers get public or private access,
 * and bytes read back unchanged. Removed blobs can no longer be read, and argument and storage
 * failures come out as exceptions. Every container name gets a fresh GUID suffix, so tests never
 * share a container and blobs left by earlier runs play no part. Container access is read straight
 * through the storage SDK rather than through the agent.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Melvanex.DataAccess.Exceptions;
using Melvanex.DataAccess.ServiceAgents;
using Melvanex.DataAccess.ServiceAgents.File;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace Melvanex.DataAccess.Tests.ServiceAgents
{
    /// <summary>
    /// The Blob Storage service agent against the Azurite that the test script starts; each test
    /// works in containers of its own.
    /// </summary>
    public class AzureBlobStorageServiceAgentTests
    {
        /// <summary>
        /// This connection string is the Azure Storage shorthand for the local emulator's
        /// development account.
        /// </summary>
        private const string ConnectionString = "UseDevelopmentStorage=true";

        private static readonly byte[] Data = { 1, 2, 3, 4, 5 };

        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own agent.
        /// </summary>
        private readonly AzureBlobStorageServiceAgent _agent = new AzureBlobStorageServiceAgent(ConnectionString);

        /// <summary>
        /// The N format gives 32 lowercase hex digits. With a lowercase prefix the name stays
        /// within the container rules for characters and length; for example "documents" plus 32
        /// digits makes 41 characters.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N");

        private static ImageFile Image() => new ImageFile { Data = Data, ContentType = "image/png", OriginalFileName = "plan.png" };

        private static DocumentFile Document() => new DocumentFile { Data = Data, ContentType = "application/pdf", OriginalFileName = "lease.pdf" };

        private static async Task<BlobContainerPublicAccessType> AccessOf(string containerName) =>
            (await CloudStorageAccount.Parse(ConnectionString).CreateCloudBlobClient()
                .GetContainerReference(containerName).GetPermissionsAsync()).PublicAccess;

        [Fact]
        public async Task StoredImagesGetNewGuidNamesAndTheirContainersAccessAndReadBackTheSameBytes()
        {
            var publicContainer = Unique("images");
            var privateContainer = Unique("private");
            var url = await _agent.StoreImageAsync(publicContainer, Image());
            var privateUrl = await _agent.StorePrivateImageAsync(privateContainer, Image());

            foreach (var stored in new[] { url, privateUrl })
            {
                // The blob name is the URL's last segment.
                var name = stored.Substring(stored.LastIndexOf('/') + 1);
                Assert.EndsWith(".png", name);
                // The name must be a GUID followed by the original extension; plan.png itself is
                // not kept.
                Assert.True(Guid.TryParse(Path.GetFileNameWithoutExtension(name), out _));
            }
            Assert.Contains("/" + publicContainer + "/", url);
            Assert.Equal(BlobContainerPublicAccessType.Blob, await AccessOf(publicContainer));
            // The private store leaves its container closed to anonymous reads.
            Assert.Equal(BlobContainerPublicAccessType.Off, await AccessOf(privateContainer));
            // Reading back by URL returns the same five bytes that were written.
            Assert.Equal(Data, (await _agent.ReadImageAsync(privateContainer, privateUrl)).Data);
        }

        [Fact]
        public async Task StoredDocumentsReadBackAndRemovedDocumentsAndImagesNoLongerRead()
        {
            var containerName = Unique("documents");
            var url = await _agent.StoreDocumentAsync(containerName, Document());
            var privateUrl = await _agent.StorePrivateDocumentAsync(containerName, Document());
            var imageUrl = await _agent.StoreImageAsync(containerName, Image());
            // The container first used by StoreDocumentAsync still has access Off after an image
            // was stored in it.
            Assert.Equal(BlobContainerPublicAccessType.Off, await AccessOf(containerName));
            Assert.Equal(Data, (await _agent.ReadDocumentAsync(containerName, url)).Data);

            await _agent.RemoveDocumentAsync(containerName, url);
            await _agent.RemoveImageAsync(containerName, imageUrl);

            await Assert.ThrowsAsync<ServiceAgentException>(() => _agent.ReadDocumentAsync(containerName, url));
            await Assert.ThrowsAsync<ServiceAgentException>(() => _agent.ReadImageAsync(containerName, imageUrl));
            // Removing one document leaves the other blob in the same container readable.
            Assert.Equal(Data, (await _agent.ReadDocumentAsync(containerName, privateUrl)).Data);
        }

        [Fact]
        public async Task StoreRejectsABlankContainerOrNullFileAndWrapsAStorageFailure()
        {
            // A container name made only of whitespace counts as missing.
            await Assert.ThrowsAsync<ArgumentNullException>(() => _agent.StoreImageAsync(" ", Image()));
            await Assert.ThrowsAsync<ArgumentNullException>(() => _agent.StoreDocumentAsync(Unique("documents"), null));

            // A DocumentFile with no Data fails inside the store call, and the agent wraps that
            // failure. GetBaseException returns the innermost exception, here a
            // NullReferenceException.
            var failure = await Assert.ThrowsAsync<ServiceAgentException>(
                () => _agent.StorePrivateDocumentAsync(Unique("documents"), new DocumentFile { OriginalFileName = "empty.pdf" }));
            Assert.IsType<NullReferenceException>(failure.GetBaseException());
        }
    }
}
