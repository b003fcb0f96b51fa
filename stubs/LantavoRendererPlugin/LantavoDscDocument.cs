// Part of the renderer plug-in stand-in (see LantavoRendererFactory.cs): a PostScript file read by
// its Document Structuring Conventions comments; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine.Renderer
{
    /// <summary>
    /// The prolog, the pages and the trailer of a DSC PostScript file, with the page sizes.
    /// </summary>
    public sealed class LantavoDscDocument
    {
        private readonly List<string> _prolog = new List<string>();
        private readonly List<List<string>> _pages = new List<List<string>>();
        private readonly List<string> _trailer = new List<string>();

        /// <summary>
        /// Tells whether a file is a PostScript file.
        /// </summary>
        public static bool IsPostscript(string fileName)
        {
            using (var reader = new StreamReader(fileName))
            {
                var head = new char[4];
                return reader.ReadBlock(head, 0, 4) == 4 && new string(head) == "%!PS";
            }
        }

        /// <summary>
        /// Reads a file. Without %%Page: comments the whole file is one page.
        /// </summary>
        public static LantavoDscDocument Load(string fileName)
        {
            var document = new LantavoDscDocument();
            List<string> part = document._prolog;
            foreach (string line in File.ReadLines(fileName))
            {
                if (line.StartsWith("%%Page:", StringComparison.Ordinal))
                {
                    part = new List<string>();
                    document._pages.Add(part);
                }
                else if (line.StartsWith("%%Trailer", StringComparison.Ordinal))
                {
                    part = document._trailer;
                }

                part.Add(line);
            }

            if (document._pages.Count == 0)
            {
                document._pages.Add(new List<string>(document._prolog));
                document._prolog.Clear();
            }

            return document;
        }

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        public int PageCount
        {
            get { return _pages.Count; }
        }

        /// <summary>
        /// Gets the size of a page from its %%PageBoundingBox, else the document's %%BoundingBox.
        /// </summary>
        public LantavoMillimeterSize PageSize(int pageIndex)
        {
            double[] box = Box(_pages[pageIndex], "%%PageBoundingBox:") ?? Box(_prolog.Concat(_trailer), "%%BoundingBox:")
                ?? throw new InvalidDataException("The PostScript file has no bounding box.");
            return new LantavoMillimeterSize { Width = (box[2] - box[0]) * 25.4 / 72.0, Height = (box[3] - box[1]) * 25.4 / 72.0 };
        }

        private static double[] Box(IEnumerable<string> lines, string comment)
        {
            foreach (string line in lines.Where(x => x.StartsWith(comment, StringComparison.Ordinal)))
            {
                string[] values = line.Substring(comment.Length).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length == 4 && values.All(x => double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
                {
                    return values.Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                }
            }

            return null;
        }

        /// <summary>
        /// Writes one page as a PostScript file of its own: the prolog, the page and the trailer.
        /// </summary>
        public void WritePage(int pageIndex, string fileName)
        {
            var lines = _prolog.Select(x => x.StartsWith("%%Pages:", StringComparison.Ordinal) && !x.Contains("(atend)") ? "%%Pages: 1" : x)
                .Concat(_pages[pageIndex])
                .Concat(_trailer.Select(x => x.StartsWith("%%Pages:", StringComparison.Ordinal) ? "%%Pages: 1" : x));
            File.WriteAllLines(fileName, lines);
        }
    }
}
