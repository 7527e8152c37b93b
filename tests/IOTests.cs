/*
 * xUnit tests for the file types. They check that FileType validates its arguments and compares by
 * extension, that FileContainer gives repeatable bytes and its expected XML shape, and that the
 * registry lookup falls back to a generic content type.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Telravel.IO;
using Xunit;

namespace Telravel.Tests
{
    public class IOTests
    {
        /// <summary>
        /// A shared valid type that several tests reuse.
        /// </summary>
        static readonly FileType Pdf = new FileType(".pdf", "application/pdf");

        [Fact]
        public void FileTypeChecksItsValuesAndComparesExtensionsInAnyCase()
        {
            Assert.Throws<ArgumentException>(() => new FileType("", "application/pdf"));
            Assert.Throws<ArgumentException>(() => new FileType(".pdf", null));
            // An extension without its leading dot is rejected, and the exception names the
            // "extension" parameter.
            Assert.Equal("extension", Assert.Throws<ArgumentException>(() => new FileType("pdf", "application/pdf")).ParamName);

            // The space in the base name comes out as an underscore, and the extension is
            // appended.
            Assert.Equal("my_report.pdf", Pdf.FormatName("my report"));
            var upper = new FileType(".PDF", "text/plain");
            // Equality and the hash code follow the extension alone: ".PDF" matches ".pdf" even
            // though the content types differ.
            Assert.Equal(Pdf, upper);
            Assert.Equal(Pdf.GetHashCode(), upper.GetHashCode());
            Assert.NotEqual(Pdf, new FileType(".txt", "text/plain"));
            Assert.Equal("", FileType.Empty.Extension + FileType.Empty.ContentType);
        }

        [Fact]
        public void FileContainerGivesTheStreamsBytesEachTime()
        {
            var container = new FileContainer(Pdf, new MemoryStream(Encoding.ASCII.GetBytes("%PDF")));

            // Reading twice checks that the stream's position does not carry over, so the second
            // read still gives "%PDF".
            Assert.Equal("%PDF", Encoding.ASCII.GetString(container.GetBytes));
            Assert.Equal("%PDF", Encoding.ASCII.GetString(container.GetBytes));
            Assert.Equal("application/pdf", container.ContentType);
            Assert.Equal("a.pdf", container.FormatName("a"));
            // A container built without a file type refuses to format a name.
            Assert.Throws<InvalidOperationException>(() => new FileContainer().FormatName("a"));
        }

        [Fact]
        public void FileContainerRoundTripsThroughXml()
        {
            var serializer = new XmlSerializer(typeof(FileContainer));
            var xml = new StringWriter();
            serializer.Serialize(xml, new FileContainer(Pdf, new MemoryStream()));

            var written = XElement.Parse(xml.ToString());
            // ContentType must not be written as its own element. It is stored only inside
            // FileType and is recovered from there after deserializing.
            Assert.Null(written.Element("ContentType"));
            Assert.Equal("application/pdf", written.Element("FileType").Element("ContentType").Value);
            var read = (FileContainer)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal(".pdf", read.FileType.Extension);
            Assert.Equal("application/pdf", read.ContentType);
        }

        [Fact]
        public void RegistryGivesTheContentTypeOrOctetStream()
        {
            var provider = new RegistryFileTypeProvider();

            Assert.Equal("application/pdf", provider.GetMimeType(".pdf").ContentType);
            // An extension with no registry entry gives application/octet-stream.
            Assert.Equal("application/octet-stream", provider.GetMimeType(".nokey").ContentType);
        }
    }
}
