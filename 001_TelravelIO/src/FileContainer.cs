/*
 * Pairs a stream with a FileType, so callers can read its bytes, get its MIME content type and
 * build a file name that carries the type's extension. The parameterless constructor leaves both
 * the stream and the type unset.
 */
using System;
using System.Text;
using System.IO;
using Telravel.Shared;
using System.Xml.Serialization;

namespace Telravel.IO
{
    [Serializable]
    public sealed class FileContainer : IFileContainer
    {
        public FileContainer()
            : base()
        {}

        public FileContainer(FileType type, Stream stream)
        {
            this.stream = stream;
            this.FileType = type;
        }

        private readonly Stream stream;
        public Stream InnerStream
        {
            get { return stream; }
        }

        public FileType FileType { get; set; }

        public byte[] GetBytes
        {
            get { return stream.GetBytes(); }
        }

        [XmlIgnore]
        public string ContentType
        {
            get { return FileType.ContentType; }
        }

        public string FormatName(string name)
        {
            // Checked here so that a missing type raises a clear error instead of a null
            // dereference.
            if (FileType == null)
                throw new InvalidOperationException("No file type for formatting is specified.");

            return FileType.FormatName(name);
        }
    }
}
