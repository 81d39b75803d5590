/*
 * Plain data holders that the parser fills: one tender header, one record per line item and one
 * summary per section. Amounts and quantities stay as the file's own text, so no number parsing or
 * culture handling happens here.
 */
namespace EkapXmlReader;

public class IhaleBilgisi
{
    public string IKN { get; set; } = "";
    public string Ad { get; set; } = "";
    public string TeklifTarih { get; set; } = "";
    public string SonTeklifTarihSaat { get; set; } = "";
    public string Yer { get; set; } = "";
    public string IdareAdi { get; set; } = "";
    public string IstekliAdi { get; set; } = "";
    public string VergiNo { get; set; } = "";
    public string Adres { get; set; } = "";
    public string Telefon { get; set; } = "";
    public string ToplamTutar { get; set; } = "";
    public string ToplamYazi { get; set; } = "";
}

public class KalemDetay
{
    /// <summary>
    /// The section's 1-based position in the file, shared by all of its items.
    /// </summary>
    public int KisimSirano { get; set; }
    public string KisimAdi { get; set; } = "";
    public int SiraNo { get; set; }
    public string Aciklama { get; set; } = "";
    public string Birim { get; set; } = "";
    public string Miktar { get; set; } = "";
    public string BirimFiyat { get; set; } = "";
    public string Tutar { get; set; } = "";
    /// <summary>
    /// The parser also falls back to TRY when an offer names no currency.
    /// </summary>
    public string ParaBirimi { get; set; } = "TRY";
    /// <summary>
    /// True only when the item carries an offer element; otherwise BirimFiyat holds "-".
    /// </summary>
    public bool TeklifVar { get; set; }
}

public class KisimOzeti
{
    public string KisimAdi { get; set; } = "";
    public string ToplamTutar { get; set; } = "";
    public int KalemSayisi { get; set; }
    public int TeklifVerilenKalem { get; set; }
}
