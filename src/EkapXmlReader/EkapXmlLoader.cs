/*
 * Turns a file path into raw XML text for the parser, either by reading a .xml file directly or by
 * taking one entry from a .zip archive. Any other extension is rejected before the file is opened.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace EkapXmlReader;

public static class EkapXmlLoader
{
    public static string LoadXmlFromSource(string filePath)
    {
        // The extension is compared lower-cased, so ".ZIP" and ".Xml" are accepted too.
        var ext = Path.GetExtension(filePath).ToLowerInvariant();

        if (ext == ".zip")
        {
            return ExtractXmlFromZip(filePath);
        }

        if (ext == ".xml")
        {
            return File.ReadAllText(filePath);
        }

        throw new NotSupportedException($"Desteklenmeyen dosya türü: {ext}");
    }

    private static string ExtractXmlFromZip(string zipPath)
    {
        using var archive = ZipFile.OpenRead(zipPath);
        // Only the first entry whose path ends in .xml is read; later XML entries are ignored.
        var xmlEntry = archive.Entries.FirstOrDefault(e => e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));

        if (xmlEntry == null)
            throw new InvalidOperationException("ZIP dosyasının içinde XML dosyası bulunamadı.");

        using var stream = xmlEntry.Open();
        // StreamReader decodes as UTF-8 unless a byte-order mark says otherwise.
        using var reader = new StreamReader(stream);
        return reader.ReadToEnd();
    }
}
