/*
 * Describes a file type by its extension and MIME content type and builds file names from it.
 * Types compare by extension alone, ignoring case.
 */
using System;
using Telravel.Shared;

namespace Telravel.IO
{
    [Serializable]
    public sealed class FileType
    {
        public FileType()
        {
            Extension = string.Empty;
            ContentType = string.Empty;
        }

        public FileType(string extension, string contenttype)
        {
            Requires.IsNotNullOrEmpty(extension, "extension");
            Requires.IsNotNullOrEmpty(contenttype, "contenttype");
            // The leading dot is required because FormatName appends the extension as it is.
            Requires.StartsWith(extension, "extension", ".");

            Extension = extension;
            ContentType = contenttype;
        }

        public string Extension { get; set; }
        public string ContentType { get; set; }

        public string FormatName(string name)
        {
            // For example, "my report" with ".pdf" gives "my_report.pdf". Spaces in the extension
            // are replaced too.
            return string.Format("{0}{1}", name, Extension).Replace(' ', '_');
        }

        public override int GetHashCode()
        {
            return this.Extension.ToUpper().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(FileType))
                return false;

            // ToString returns Extension, so content types are ignored, which matches GetHashCode.
            return this.ToString().ToUpper() == obj.ToString().ToUpper();
        }

        public override string ToString()
        {
            return Extension;
        }

        public static readonly FileType Empty = new FileType();
    }
}
