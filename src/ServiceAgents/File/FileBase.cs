/*
 * Holds a file's bytes, content type and original name; storage keeps only the name's extension.
 */
namespace Melvanex.DataAccess.ServiceAgents.File
{
    public abstract class FileBase
    {
        public byte[] Data { get; set; }


        public string ContentType { get; set; }


        public string OriginalFileName { get; set; }
    }
}
