/*
 * Rules the jobs rest on: the parser's fallbacks and failures, and the loader's choice by extension.
 */
using System;
using System.IO;
using System.IO.Compression;
using Xunit;

namespace EkapXmlReader.Tests;

public class ParserLoaderTests
{
    [Fact]
    public void ParserReadsFileWithoutNamespaceTheSame()
    {
        // Removing the namespace declaration and every "k:" prefix shows that the parser finds its
        // elements either way.
        var yalin = Ornek.Xml.Replace(" xmlns:k=\"http://ekap.kik.gov.tr/EKAP\"", "").Replace("k:", "");
        var (bilgi, kalemler, ozetler) = EkapXmlParser.Parse(yalin);

        Assert.Equal("2026/123456", bilgi.IKN);
        Assert.Equal(3, kalemler.Count);
        Assert.Equal(2, ozetler.Count);
    }

    [Fact]
    public void ParserFillsDefaultsAndCleansText()
    {
        var (_, kalemler, ozetler) = EkapXmlParser.Parse(Ornek.Xml);

        // A lot without IsNitelik is named by its 1-based position, and its items take that same
        // name and number.
        Assert.Equal("2. KISIM", ozetler[1].KisimAdi);
        Assert.Equal("2. KISIM", kalemler[2].KisimAdi);
        Assert.Equal(2, kalemler[2].KisimSirano);
        // The CR LF inside the attribute ends up as a single space.
        Assert.Equal("A4 kağıt", kalemler[0].Aciklama);
        Assert.Equal("EUR", kalemler[0].ParaBirimi);
        // "Zarf" has no Teklif, so it gets "-" as its price, TRY as its currency and "0,00" as its
        // amount.
        Assert.False(kalemler[1].TeklifVar);
        Assert.Equal("-", kalemler[1].BirimFiyat);
        Assert.Equal("TRY", kalemler[1].ParaBirimi);
        Assert.Equal("0,00", kalemler[1].Tutar);
    }

    [Theory]
    [InlineData("<EKAP><Baska /></EKAP>")]
    [InlineData("<EKAP><KIKEKAP><Baska /></KIKEKAP></EKAP>")]
    public void ParserRejectsMissingKikEkapOrIhale(string xml)
    {
        Assert.Throws<InvalidOperationException>(() => EkapXmlParser.Parse(xml));
    }

    [Fact]
    public void LoaderReadsUpperCaseXmlExtension()
    {
        // The extension is matched regardless of case, and the file text comes back unchanged.
        Assert.Equal(Ornek.Xml, EkapXmlLoader.LoadXmlFromSource(Ornek.XmlYazilmis("TEKLIF.XML")));
    }

    [Fact]
    public void LoaderRejectsZipWithoutXmlAndOtherExtensions()
    {
        var zipYolu = Ornek.Dosya("bos.zip");
        using (var zip = ZipFile.Open(zipYolu, ZipArchiveMode.Create))
        using (var yazici = new StreamWriter(zip.CreateEntry("oku-beni.txt").Open())) yazici.Write("not xml");
        var txtYolu = Ornek.XmlYazilmis("teklif.txt");

        // A zip with no .xml entry fails during loading, while the .txt file is refused by its
        // extension even though it holds valid XML.
        Assert.Throws<InvalidOperationException>(() => EkapXmlLoader.LoadXmlFromSource(zipYolu));
        Assert.Throws<NotSupportedException>(() => EkapXmlLoader.LoadXmlFromSource(txtYolu));
    }
}
