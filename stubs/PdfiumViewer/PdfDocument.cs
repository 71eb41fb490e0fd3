// Stand-in for the PdfiumViewer library, written for this project (not the original code).
// A loaded PDF file: checked for the PDF header and its pages counted; nothing is rendered.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace PdfiumViewer
{
    /// <summary>A PDF document read from a stream.</summary>
    public class PdfDocument
    {
        // A page object: "/Type /Page" not followed by more name characters ("/Pages" is the page tree).
        private static readonly Regex PageObject = new Regex(@"/Type\s*/Page(?![A-Za-z0-9])", RegexOptions.CultureInvariant);

        private PdfDocument(int pageCount, long length)
        {
            PageCount = pageCount;
            Length = length;
        }

        /// <summary>Number of page objects in the file (pages inside compressed object streams are not seen).</summary>
        public int PageCount { get; }

        /// <summary>Size of the file in bytes.</summary>
        internal long Length { get; }

        /// <summary>Reads a PDF; throws <see cref="InvalidDataException"/> when the bytes are not a PDF.</summary>
        public static PdfDocument Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            byte[] data;
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                data = copy.ToArray();
            }
            // Latin-1 keeps one character per byte.
            string text = Encoding.GetEncoding(28591).GetString(data);
            int header = text.IndexOf("%PDF-", StringComparison.Ordinal);
            if (header < 0 || header > 1024)
                throw new InvalidDataException("The data is not a PDF document.");
            return new PdfDocument(PageObject.Matches(text).Count, data.LongLength);
        }
    }
}
