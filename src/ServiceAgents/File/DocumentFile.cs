/*
 * Marks file content stored or read as a document; it adds nothing to FileBase.
 */
namespace Melvanex.DataAccess.ServiceAgents.File
{
    public class DocumentFile : FileBase
    {
        public DocumentFile() { }
    }
}
