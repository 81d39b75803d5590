/*
 * Test input built in code: a namespaced bid file with two lots, written to a temp folder on demand.
 */
using System;
using System.IO;

namespace EkapXmlReader.Tests;

internal static class Ornek
{
    // Lot 1 has a name, one offered item (its Aciklama holds a line break) and one item without
    // Teklif; lot 2 has no IsNitelik and one offered item.
    public const string Xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<k:EKAP xmlns:k=""http://ekap.kik.gov.tr/EKAP""><k:KIKEKAP>
<k:Ihale IKNYil=""2026"" IKNSayi=""123456"" Ad=""Kırtasiye Alımı"" TeklifTarih=""01.12.2026"" SonTeklifTarihSaat=""01.12.2026 10:00"" Yer=""Ankara"" IhaleTeklifToplam=""1.244,56"">
  <Idare Ad=""Örnek İdaresi"" />
  <TeklifIstekli AdSoyadUnvan=""Deneme Ltd."" VergiKimlikNo=""1234567890"" />
  <Kisim KisimTeklifToplam=""1.234,56""><IsNitelik>Kağıt</IsNitelik><IhaleKalemler>
    <IhaleKalem SiraNo=""1"" Aciklama=""A4&#13;&#10;kağıt"" TicariSunumSekli=""Paket"" Adet=""10"" KalemTeklifToplam=""1.234,56"">
      <Teklif><Fiyat>123,456</Fiyat><ParaBirimi>EUR</ParaBirimi></Teklif></IhaleKalem>
    <IhaleKalem SiraNo=""2"" Aciklama=""Zarf"" TicariSunumSekli=""Adet"" Adet=""50"" />
  </IhaleKalemler></Kisim>
  <Kisim KisimTeklifToplam=""10,00""><IhaleKalemler>
    <IhaleKalem SiraNo=""1"" Aciklama=""Kalem"" TicariSunumSekli=""Adet"" Adet=""5"" KalemTeklifToplam=""10,00""><Teklif><Fiyat>2,00</Fiyat></Teklif></IhaleKalem>
  </IhaleKalemler></Kisim>
</k:Ihale></k:KIKEKAP></k:EKAP>";

    public static string Dosya(string ad)
    {
        var klasor = Path.Combine(Path.GetTempPath(), "ekap-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(klasor);
        return Path.Combine(klasor, ad);
    }

    public static string XmlYazilmis(string ad)
    {
        var yol = Dosya(ad);
        File.WriteAllText(yol, Xml);
        return yol;
    }
}
