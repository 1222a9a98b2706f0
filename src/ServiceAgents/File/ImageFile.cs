/*
 * Marks file content handled as an image; it adds nothing to FileBase.
 */
namespace Melvanex.DataAccess.ServiceAgents.File
{
    public class ImageFile : FileBase
    {
        public ImageFile() { }
    }
}
