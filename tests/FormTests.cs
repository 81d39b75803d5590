/*
 * The program's jobs through Form1 as Program joins it; its members are private, so they are reached
 * by reflection.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EkapXmlReader.Tests;

public class FormTests
{
    private static T Alan<T>(Form1 form, string ad) =>
        (T)typeof(Form1).GetField(ad, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form);

    private static void Yukle(Form1 form, string yol) =>
        typeof(Form1).GetMethod("LoadFile", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, new object[] { yol });

    private static string Durum(Form1 form) => Alan<ToolStripStatusLabel>(form, "statusLabel").Text;

    /// <summary>
    /// Loads the sample file and checks every view it fills: the header labels, both grids, the lot
    /// filter list, the status bar and the window title.
    /// </summary>
    [Fact]
    public void OpensBidXml()
    {
        using var form = new Form1();
        Yukle(form, Ornek.XmlYazilmis("teklif.xml"));

        Assert.Equal("İKN: 2026/123456", Alan<Label>(form, "lblIKN").Text);
        Assert.Equal("İstekli: Deneme Ltd.  |  Vergi No: 1234567890", Alan<Label>(form, "lblIstekli").Text);
        Assert.Equal("Toplam: 1.244,56 TL", Alan<Label>(form, "lblToplam").Text);
        var kalemler = Alan<DataGridView>(form, "dgvKalemler");
        Assert.Equal(3, kalemler.Rows.Count);
        // Row 1 is "Zarf", the item with no Teklif element, so its unit price shows "-" rather
        // than a number.
        Assert.Equal("-", kalemler.Rows[1].Cells["BirimFiyat"].Value);
        var kisimlar = Alan<DataGridView>(form, "dgvKisimlar");
        Assert.Equal(2, kisimlar.Rows.Count);
        // Lot "Kağıt" has 2 items and 1 offered, so the last cell is 1 of 2 = 50.0 percent,
        // formatted in the current culture, as the form is expected to format it.
        Assert.Equal(new object[] { "Kağıt", "1.234,56", 2, 1, $"%{50.0:F1}" },
            new[] { 0, 1, 2, 3, 4 }.Select(i => kisimlar.Rows[0].Cells[i].Value));
        var combo = Alan<ComboBox>(form, "cboFiltreKisim");
        // Entry 0 covers every lot at once; the unnamed second lot gets the fallback name "2.
        // KISIM", and each lot shows offered/total items.
        Assert.Equal(new object[] { "Tümü (Sadece Teklif Verilenler)", "Kağıt  [1/2 kalem]", "2. KISIM  [1/1 kalem]" },
            combo.Items.Cast<object>());
        Assert.Equal("Yüklendi: teklif.xml | 3 kalem | 2 teklif verildi", Durum(form));
        Assert.Equal("EKAP Görüntüleyici - 2026/123456 - Deneme Ltd.", form.Text);
    }

    [Fact]
    public void OpensXmlInsideZip()
    {
        var yol = Ornek.Dosya("teklif.zip");
        // The non-XML entry comes first and the XML sits in a subfolder, so the loader must pick
        // the .xml entry by name, not by position or path.
        using (var zip = ZipFile.Open(yol, ZipArchiveMode.Create))
        {
            using (var yazici = new StreamWriter(zip.CreateEntry("oku-beni.txt").Open())) yazici.Write("not xml");
            using (var yazici = new StreamWriter(zip.CreateEntry("klasor/teklif.xml").Open())) yazici.Write(Ornek.Xml);
        }
        using var form = new Form1();
        Yukle(form, yol);

        Assert.Equal("İKN: 2026/123456", Alan<Label>(form, "lblIKN").Text);
        // The status bar names the zip that was opened, not the entry inside it.
        Assert.Equal("Yüklendi: teklif.zip | 3 kalem | 2 teklif verildi", Durum(form));
    }

    [Fact]
    public void FiltersOfferedItemsByLot()
    {
        using var form = new Form1();
        Yukle(form, Ornek.XmlYazilmis("teklif.xml"));
        // The button clicks only while it can be seen: on the shown form, in the selected tab.
        form.Show();
        // Tab 2 holds the filter view.
        Alan<TabControl>(form, "tabControl").SelectedIndex = 2;
        var combo = Alan<ComboBox>(form, "cboFiltreKisim");
        var buton = Alan<Button>(form, "btnFiltrele");
        var filtreli = Alan<DataGridView>(form, "dgvFiltreli");

        // Index 0 keeps only offered items across all lots, so "Zarf" drops out and 1234.56 + 10
        // gives the 1,244.56 total; "A4 kağıt" also shows that the line break was replaced by a
        // space.
        combo.SelectedIndex = 0;
        buton.PerformClick();
        Assert.Equal(new object[] { "A4 kağıt", "Kalem" }, filtreli.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FAciklama"].Value));
        Assert.Equal($"Filtre: 2 kalem | Toplam Tutar: {1244.56m:N2} TRY", Durum(form));

        // Index 2 is lot 2, whose only offered item, "Kalem", totals 10.
        combo.SelectedIndex = 2;
        buton.PerformClick();
        Assert.Equal(new object[] { "Kalem" }, filtreli.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FAciklama"].Value));
        Assert.Equal($"Filtre: 1 kalem | Toplam Tutar: {10m:N2} TRY", Durum(form));
    }

    [Fact]
    public void ExitMenuClosesForm()
    {
        // No using block here: closing a shown form through the menu item already disposes it,
        // which IsDisposed checks.
        var form = new Form1();
        form.Show();
        Alan<ToolStripMenuItem>(form, "cikisMenuItem").PerformClick();
        Assert.True(form.IsDisposed);
    }
}
