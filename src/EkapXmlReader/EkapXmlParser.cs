/*
 * Converts offer XML text into one tender header, a flat list of line items and a per-section
 * summary list, all built in one pass. It walks root, KIKEKAP, Ihale, then each Kisim, its
 * IhaleKalemler groups and their IhaleKalem items. Only the first three levels accept either the
 * KIK namespace or none; all deeper lookups use unqualified names. Missing attributes become empty
 * strings or fixed defaults instead of errors, so only a missing root, KIKEKAP or Ihale aborts
 * parsing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace EkapXmlReader;

public static class EkapXmlParser
{
    private static readonly XNamespace Kik = "http://ekap.kik.gov.tr/EKAP";

    public static (IhaleBilgisi bilgi, List<KalemDetay> kalemler, List<KisimOzeti> ozetler) Parse(string xmlContent)
    {
        // Malformed XML throws here, before any model is built.
        var doc = XDocument.Parse(xmlContent);
        var root = doc.Root;
        if (root == null) throw new InvalidOperationException("XML kök elemanı bulunamadı.");

        // Tries the namespaced name first, then the bare name, so files with or without the
        // namespace declaration both load.
        var kikEkap = root.Element(Kik + "KIKEKAP") ?? root.Element("KIKEKAP");
        if (kikEkap == null) throw new InvalidOperationException("KIKEKAP elemanı bulunamadı.");

        var ihale = kikEkap.Element(Kik + "Ihale") ?? kikEkap.Element("Ihale");
        if (ihale == null) throw new InvalidOperationException("Ihale elemanı bulunamadı.");

        // İhale bilgileri
        var bilgi = new IhaleBilgisi
        {
            IKN = $"{ihale.Attribute("IKNYil")?.Value}/{ihale.Attribute("IKNSayi")?.Value}",
            Ad = ihale.Attribute("Ad")?.Value ?? "",
            TeklifTarih = ihale.Attribute("TeklifTarih")?.Value ?? "",
            SonTeklifTarihSaat = ihale.Attribute("SonTeklifTarihSaat")?.Value ?? "",
            Yer = ihale.Attribute("Yer")?.Value ?? "",
            ToplamTutar = ihale.Attribute("IhaleTeklifToplam")?.Value ?? "",
            ToplamYazi = ihale.Attribute("IhaleTeklifToplamYazi")?.Value ?? ""
        };

        // A missing Idare or TeklifIstekli leaves the related fields empty rather than failing.
        var idare = ihale.Element("Idare");
        bilgi.IdareAdi = idare?.Attribute("Ad")?.Value ?? "";

        var teklifIstekli = ihale.Element("TeklifIstekli");
        bilgi.IstekliAdi = teklifIstekli?.Attribute("AdSoyadUnvan")?.Value ?? "";
        bilgi.VergiNo = teklifIstekli?.Attribute("VergiKimlikNo")?.Value ?? "";
        bilgi.Adres = teklifIstekli?.Attribute("Adres")?.Value ?? "";
        bilgi.Telefon = teklifIstekli?.Attribute("Telefon")?.Value ?? "";

        // Kalemler ve özetler
        var kalemler = new List<KalemDetay>();
        var ozetler = new List<KisimOzeti>();

        // Counts sections in document order so every item can carry its section's position.
        int kisimSirano = 0;
        foreach (var kisim in ihale.Elements("Kisim"))
        {
            kisimSirano++;
            // A section without IsNitelik gets a numbered label, for example the third section
            // becomes "3. KISIM".
            var kisimAdi = kisim.Element("IsNitelik")?.Value ?? $"{kisimSirano}. KISIM";
            var kisimToplam = kisim.Attribute("KisimTeklifToplam")?.Value ?? "0,00";
            int kalemSayisi = 0, teklifSayisi = 0;

            // A section may hold several IhaleKalemler groups; their items are counted together
            // for that section.
            foreach (var kalemlerGrup in kisim.Elements("IhaleKalemler"))
            {
                foreach (var kalem in kalemlerGrup.Elements("IhaleKalem"))
                {
                    kalemSayisi++;
                    var teklif = kalem.Element("Teklif");
                    // An item counts as offered only by having a Teklif child, whatever that
                    // element contains.
                    bool teklifVar = teklif != null;
                    if (teklifVar) teklifSayisi++;

                    var siraNoStr = kalem.Attribute("SiraNo")?.Value;
                    
                    // Açıklamayı temizle (satır sonlarını kaldır)
                    var aciklama = kalem.Attribute("Aciklama")?.Value ?? "";
                    // Newlines become spaces and carriage returns are dropped, so "a\r\nb" becomes
                    // "a b".
                    aciklama = aciklama.Replace("\n", " ").Replace("\r", "").Trim();

                    kalemler.Add(new KalemDetay
                    {
                        KisimSirano = kisimSirano,
                        KisimAdi = kisimAdi,
                        SiraNo = int.TryParse(siraNoStr, out var sira) ? sira : 0,
                        Aciklama = aciklama,
                        Birim = kalem.Attribute("TicariSunumSekli")?.Value ?? "",
                        Miktar = kalem.Attribute("Adet")?.Value ?? "",
                        BirimFiyat = teklif?.Element("Fiyat")?.Value ?? "-",
                        Tutar = kalem.Attribute("KalemTeklifToplam")?.Value ?? "0,00",
                        ParaBirimi = teklif?.Element("ParaBirimi")?.Value ?? "TRY",
                        TeklifVar = teklifVar
                    });
                }
            }

            // Every section gets a summary, even one with no items, which then shows zero counts.
            ozetler.Add(new KisimOzeti
            {
                KisimAdi = kisimAdi,
                ToplamTutar = kisimToplam,
                KalemSayisi = kalemSayisi,
                TeklifVerilenKalem = teklifSayisi
            });
        }

        // Both lists keep document order, and each summary matches its section's items through
        // KisimAdi.
        return (bilgi, kalemler, ozetler);
    }
}
