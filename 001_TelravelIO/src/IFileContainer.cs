/*
 * Contract for a stream paired with its file type and name formatting.
 */
using System;
using System.IO;

namespace Telravel.IO
{
    public interface IFileContainer
    {
        Stream InnerStream { get; }
        FileType FileType { get; }

        String FormatName(string name);
    }
}
