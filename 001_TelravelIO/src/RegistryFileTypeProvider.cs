/*
 * Reads MIME content types from the extension's key under HKEY_CLASSES_ROOT. It falls back to
 * application/octet-stream when the key or its "Content Type" value is missing.
 */
using System;
using Microsoft.Win32;

namespace Telravel.IO
{
    public sealed class RegistryFileTypeProvider : IFileTypeProvider
    {
        #region IFileTypeProvider Members

        public FileType GetMimeType(string extension)
        {
            using (RegistryKey key = GetExtensionKey(extension))
            {
                if (key != null && key.GetValue("Content Type") != null)
                    return new FileType(extension, key.GetValue("Content Type").ToString());
            }

            return new FileType(extension, @"application/octet-stream");
        }

        #endregion

        private RegistryKey GetExtensionKey(string extension)
        {
            // Returns null when no subkey matches the extension.
            return Registry.ClassesRoot.OpenSubKey(extension);
        }
    }
}
