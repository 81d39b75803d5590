/*
 * Main window that loads one procurement bid file, fills three grids and a header from the parsed
 * data, and filters the bid items by lot. A load reads the file through EkapXmlLoader, parses it
 * with EkapXmlParser, and keeps the item and lot-summary lists in two fields. The filter button
 * reads those fields later. Grids are created in InitializeComponent, so their styling and columns
 * are applied after that call. Each load rebuilds the summary and filter grid columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EkapXmlReader
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Item list from the last successful load, read later by the filter button. It is empty
        /// until a file loads, so filtering before then shows no rows.
        /// </summary>
        private List<KalemDetay> _tumKalemler = new List<KalemDetay>();
        /// <summary>
        /// Lot summaries from the last load; they also fill the filter combo box, whose index order
        /// follows this list.
        /// </summary>
        private List<KisimOzeti> _ozetler = new List<KisimOzeti>();

        public Form1()
        {
            InitializeComponent();
            this.Icon = IconHelper.CreateAppIcon();
            // Runs after InitializeComponent because the three grids it styles only exist once
            // that call has returned.
            SetupGridStyles();
        }

        private void SetupGridStyles()
        {
            // One style instance is shared by all three grids, so changing it later changes every
            // grid's header.
            var headerStyle = new DataGridViewCellStyle
            {
                Font = new Font("Segoe UI", 9F, FontStyle.Bold),
                BackColor = Color.FromArgb(200, 220, 240),
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                SelectionBackColor = Color.FromArgb(200, 220, 240),
                SelectionForeColor = Color.Black
            };

            foreach (var grid in new[] { dgvKalemler, dgvKisimlar, dgvFiltreli })
            {
                grid.ColumnHeadersDefaultCellStyle = headerStyle;
                // Without this, Windows visual styles draw the headers and the back colours above
                // are ignored.
                grid.EnableHeadersVisualStyles = false;
                // Template settings apply to rows added afterwards, which covers every row the
                // Fill methods add.
                grid.RowTemplate.Height = 26;
                grid.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 9F);
            }
        }

        private void AcMenuItem_Click(object? sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog
            {
                Title = "EKAP Dosyası Seçin",
                Filter = "Tüm Desteklenen Dosyalar (*.xml;*.zip)|*.xml;*.zip|XML Dosyası (*.xml)|*.xml|ZIP Dosyası (*.zip)|*.zip",
                FilterIndex = 1
            };

            // A cancelled dialog returns here, so the loaded data and the grids stay as they were.
            if (dialog.ShowDialog() != DialogResult.OK) return;

            LoadFile(dialog.FileName);
        }

        private void LoadFile(string filePath)
        {
            try
            {
                // The wait cursor is reset in the finally block, so it is restored even when
                // reading or parsing throws.
                Cursor = Cursors.WaitCursor;
                statusLabel.Text = "Dosya okunuyor...";

                string xmlContent = EkapXmlLoader.LoadXmlFromSource(filePath);
                var (ihale, kalemler, ozetler) = EkapXmlParser.Parse(xmlContent);

                // The fields are assigned only after loading and parsing succeed, so a file that
                // fails to parse leaves the previous data and the filter working.
                _tumKalemler = kalemler;
                _ozetler = ozetler;

                FillHeader(ihale);
                FillTumKalemler(kalemler);
                FillKisimOzet(ozetler);
                FillFiltreCombo(ozetler);

                // Counts items with a bid across all lots; for example, 12 items of which 9 have a
                // bid show as "12 kalem | 9 teklif".
                int teklifSayisi = kalemler.Count(k => k.TeklifVar);
                statusLabel.Text = $"Yüklendi: {Path.GetFileName(filePath)} | {kalemler.Count} kalem | {teklifSayisi} teklif verildi";
                this.Text = "EKAP Görüntüleyici - " + ihale.IKN + " - " + ihale.IstekliAdi;
            }
            catch (Exception ex)
            {
                // Any exception from loading, parsing or filling ends up here and is shown by its
                // message only.
                MessageBox.Show("Dosya okuma hatası:\n\n" + ex.Message, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
                statusLabel.Text = "Hata oluştu.";
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Each label gets a fixed caption and the parsed string as it stands; no number or date
        /// formatting is done here.
        /// </summary>
        private void FillHeader(IhaleBilgisi b)
        {
            lblIKN.Text = "İKN: " + b.IKN;
            lblIhaleAdi.Text = "İhale: " + b.Ad;
            lblIdare.Text = "İdare: " + b.IdareAdi;
            lblIstekli.Text = "İstekli: " + b.IstekliAdi + "  |  Vergi No: " + b.VergiNo;
            lblTarih.Text = "Teklif Tarihi: " + b.TeklifTarih + "  |  Son Teklif: " + b.SonTeklifTarihSaat;
            lblYer.Text = "Yer: " + b.Yer;
            lblToplam.Text = "Toplam: " + b.ToplamTutar + " TL";
        }

        private void FillTumKalemler(List<KalemDetay> kalemler)
        {
            dgvKalemler.SuspendLayout();
            dgvKalemler.Rows.Clear();
            foreach (var k in kalemler)
            {
                // Value order must match the designer's column order; the last value is a bool
                // that fills the checkbox column.
                int idx = dgvKalemler.Rows.Add(
                    k.KisimAdi, k.SiraNo, k.Aciklama, k.Birim,
                    k.Miktar, k.BirimFiyat, k.Tutar, k.TeklifVar
                );
                // Green rows have a bid and pink rows have none; this per-row colour overrides the
                // grid's alternating row colour.
                var bgColor = k.TeklifVar ? Color.FromArgb(232, 255, 232) : Color.FromArgb(255, 240, 240);
                dgvKalemler.Rows[idx].DefaultCellStyle.BackColor = bgColor;
            }
            dgvKalemler.ResumeLayout(true);
        }

        private void FillKisimOzet(List<KisimOzeti> ozetler)
        {
            // Önce sütunları yeniden tasarla
            dgvKisimlar.Columns.Clear();
            // This grid has no designer columns, so they are built on every load; clearing the
            // columns also drops the old rows.
            dgvKisimlar.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn { Name = "Kisim",          HeaderText = "Kısmın Adı",     FillWeight = 35 },
                new DataGridViewTextBoxColumn { Name = "Toplam",         HeaderText = "Toplam Tutar",   FillWeight = 20, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } },
                new DataGridViewTextBoxColumn { Name = "ToplamKalem",    HeaderText = "Toplam Kalem",   FillWeight = 15, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                new DataGridViewTextBoxColumn { Name = "TeklifVerilen",  HeaderText = "Teklif Verilen", FillWeight = 15, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                new DataGridViewTextBoxColumn { Name = "Oran",           HeaderText = "Teklif Oranı",   FillWeight = 15, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter } }
            });

            dgvKisimlar.SuspendLayout();
            dgvKisimlar.Rows.Clear();

            foreach (var o in ozetler)
            {
                // Percentage of items bid in the lot: 3 of 4 gives 75, shown as "%75.0". A lot
                // with zero items gets 0 and avoids a division by zero.
                double oran = o.KalemSayisi > 0 ? (double)o.TeklifVerilenKalem / o.KalemSayisi * 100 : 0;
                var row = dgvKisimlar.Rows[dgvKisimlar.Rows.Add(
                    o.KisimAdi, o.ToplamTutar, o.KalemSayisi, o.TeklifVerilenKalem, $"%{oran:F1}"
                )];
                // Green appears only when every item has a bid, red when none do; partial ratios
                // keep the default colour.
                if (oran == 100)
                    row.Cells["Oran"].Style.ForeColor = Color.Green;
                else if (oran == 0)
                    row.Cells["Oran"].Style.ForeColor = Color.Red;
            }

            dgvKisimlar.ResumeLayout(true);
        }

        private void FillFiltreCombo(List<KisimOzeti> ozetler)
        {
            cboFiltreKisim.Items.Clear();
            // Index 0 is always the "all" entry, so lot i in the summary list sits at index i + 1.
            cboFiltreKisim.Items.Add("Tümü (Sadece Teklif Verilenler)");
            foreach (var o in ozetler)
                cboFiltreKisim.Items.Add($"{o.KisimAdi}  [{o.TeklifVerilenKalem}/{o.KalemSayisi} kalem]");

            // Selecting index 0 makes sure the filter button always has a valid selection, even
            // when the file has no lots.
            cboFiltreKisim.SelectedIndex = 0;

            // Filtreli Kalemler tab'ını önceden hazırla
            dgvFiltreli.Columns.Clear();
            // Rebuilding the columns on every load also clears rows left over from a filter run on
            // the previous file.
            dgvFiltreli.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn { Name = "FSiraNo",      HeaderText = "Sıra",     FillWeight = 7, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                new DataGridViewTextBoxColumn { Name = "FAciklama",    HeaderText = "Mal Kaleminin Adı ve Kısa Açıklaması", FillWeight = 47, MinimumWidth = 120 },
                new DataGridViewTextBoxColumn { Name = "FBirim",       HeaderText = "Birim",    FillWeight = 9 },
                new DataGridViewTextBoxColumn { Name = "FMiktar",      HeaderText = "Miktar",   FillWeight = 10, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } },
                new DataGridViewTextBoxColumn { Name = "FBirimFiyat",  HeaderText = "Birim Fiyat", FillWeight = 13, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } },
                new DataGridViewTextBoxColumn { Name = "FTutar",       HeaderText = "Tutar",    FillWeight = 14, DefaultCellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } }
            });
        }

        /// <summary>
        /// Shows only items with a bid, either across all lots or for the chosen lot, and then
        /// totals their amounts.
        /// </summary>
        private void BtnFiltrele_Click(object? sender, EventArgs e)
        {
            dgvFiltreli.SuspendLayout();
            dgvFiltreli.Rows.Clear();

            int secili = cboFiltreKisim.SelectedIndex;

            // secili == 0 -> "Tümü", secili >= 1 -> Kısım SiraNo = secili
            var filtreli = secili == 0
                ? _tumKalemler.Where(k => k.TeklifVar).ToList()
                : _tumKalemler.Where(k => k.KisimSirano == secili && k.TeklifVar).ToList();

            foreach (var k in filtreli)
            {
                dgvFiltreli.Rows.Add(k.SiraNo, k.Aciklama, k.Birim, k.Miktar, k.BirimFiyat, k.Tutar);
            }

            dgvFiltreli.ResumeLayout(true);

            // Toplam tutar
            decimal topTutar = 0;
            // Amounts are parsed from the dot-thousands, comma-decimal format: "1.234,56" becomes
            // "1234,56", then "1234.56", which parses as 1234.56. Strings that fail to parse add
            // nothing to the total.
            foreach (var k in filtreli)
                if (decimal.TryParse(k.Tutar.Replace(".", "").Replace(",", "."), System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out decimal t))
                    topTutar += t;

            // The count includes unparseable items even though their amounts are left out of the
            // total, and N2 formats with the current culture.
            statusLabel.Text = $"Filtre: {filtreli.Count} kalem | Toplam Tutar: {topTutar:N2} TRY";
        }

        private void CikisMenuItem_Click(object? sender, EventArgs e) => Close();

        /// <summary>
        /// Builds a fixed help text and shows it in a message box; none of it depends on the loaded
        /// file.
        /// </summary>
        private void HakkindaMenuItem_Click(object? sender, EventArgs e)
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine("EKAP XML Teklif Mektubu Görüntüleyici");
            sb.AppendLine("Versiyon: V1.0.7");
            sb.AppendLine();
            sb.AppendLine("Program Sahibi: Deniz K. Yılmaz");
            sb.AppendLine("Telefon: 0500 000 00 00");
            sb.AppendLine("Yayıncı: Deniz K. Yılmaz");
            sb.AppendLine();
            sb.AppendLine("Kullanım:");
            sb.AppendLine("- Dosya > XML/ZIP Aç (Ctrl+O) ile EKAP'tan indirdiğiniz");
            sb.AppendLine("  XML veya ZIP dosyasını seçin.");
            sb.AppendLine("- Tüm Kalemler sekmesinde tüm iş kalemlerini görüntüleyin.");
            sb.AppendLine("- Kısmın Özeti sekmesinde her kısımın toplam tutarını inceleyin.");
            sb.AppendLine("- Kısmına Göre Filtrele sekmesinde istediğiniz kısma ait");
            sb.AppendLine("  teklif verilen kalemleri filtreleyin.");
            sb.AppendLine();
            sb.AppendLine("Not: Program tek örnek çalışır.");

            MessageBox.Show(sb.ToString(), "Hakkında", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
