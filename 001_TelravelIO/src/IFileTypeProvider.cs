/*
 * Resolves a file extension to a FileType carrying its MIME type.
 */
namespace Telravel.IO
{
    public interface IFileTypeProvider
    {
        FileType GetMimeType(string extension);
    }
}
