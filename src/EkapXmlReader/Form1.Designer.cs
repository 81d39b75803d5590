using System.Drawing;
using System.Windows.Forms;

namespace EkapXmlReader
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip;
        private ToolStripMenuItem dosyaMenu;
        private ToolStripMenuItem acMenuItem;
        private ToolStripMenuItem cikisMenuItem;
        private ToolStripMenuItem yardimMenu;
        private ToolStripMenuItem hakkindaMenuItem;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private Panel panelHeader;
        private TableLayoutPanel headerLayout;
        private Label lblToplam;
        private Label lblIstekli;
        private Label lblIdare;
        private Label lblIhaleAdi;
        private Label lblIKN;
        private Label lblTarih;
        private Label lblYer;
        private Label lblHeaderTitle;
        private TabControl tabControl;
        private TabPage tabTumKalemler;
        private TabPage tabKisimOzet;
        private TabPage tabFiltreli;
        private DataGridView dgvKalemler;
        private DataGridView dgvKisimlar;
        private DataGridView dgvFiltreli;
        private ComboBox cboFiltreKisim;
        private Button btnFiltrele;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);

            // MenuStrip
            this.menuStrip = new MenuStrip();
            this.dosyaMenu = new ToolStripMenuItem("Dosya");
            this.acMenuItem = new ToolStripMenuItem("XML/ZIP Aç...");
            this.acMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.acMenuItem.Click += AcMenuItem_Click;
            this.cikisMenuItem = new ToolStripMenuItem("Çıkış");
            this.cikisMenuItem.Click += CikisMenuItem_Click;
            this.dosyaMenu.DropDownItems.AddRange(new ToolStripItem[] {
                acMenuItem, new ToolStripSeparator(), cikisMenuItem });

            this.yardimMenu = new ToolStripMenuItem("Yardım");
            this.hakkindaMenuItem = new ToolStripMenuItem("Hakkında");
            this.hakkindaMenuItem.Click += HakkindaMenuItem_Click;
            this.yardimMenu.DropDownItems.Add(hakkindaMenuItem);

            this.menuStrip.Items.AddRange(new ToolStripItem[] { dosyaMenu, yardimMenu });

            // StatusStrip
            this.statusStrip = new StatusStrip();
            this.statusLabel = new ToolStripStatusLabel();
            this.statusLabel.Spring = true;
            this.statusLabel.Text = "Dosya açmak için Dosya > XML/ZIP Aç (Ctrl+O)";
            this.statusStrip.Items.Add(statusLabel);

            // Header Panel
            this.panelHeader = new Panel();
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Height = 213;
            this.panelHeader.BackColor = Color.FromArgb(235, 245, 255);
            this.panelHeader.Padding = new Padding(12, 4, 12, 2);
            this.panelHeader.AutoScroll = false;

            // TableLayoutPanel - header içindeki label'ları düzgün hizalar
            this.headerLayout = new TableLayoutPanel();
            this.headerLayout.Dock = DockStyle.Fill;
            this.headerLayout.ColumnCount = 1;
            this.headerLayout.RowCount = 8;
            this.headerLayout.AutoSize = true;
            this.headerLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.headerLayout.BackColor = Color.FromArgb(235, 245, 255);
            this.headerLayout.Padding = new Padding(0, 0, 0, 0);
            this.headerLayout.Margin = new Padding(0);

            // Başlık
            lblHeaderTitle = CreateHeaderLabel("EKAP TEKLİF MEKTUBU", 12, FontStyle.Bold, Color.FromArgb(20, 60, 120));
            lblIKN = CreateHeaderLabel("İKN:", 9.5f, FontStyle.Regular, Color.Black);
            lblIhaleAdi = CreateHeaderLabel("İhale:", 9.5f, FontStyle.Regular, Color.Black);
            lblIdare = CreateHeaderLabel("İdare:", 9f, FontStyle.Regular, Color.FromArgb(60, 60, 60));
            lblIstekli = CreateHeaderLabel("İstekli:", 9.5f, FontStyle.Bold, Color.Black);
            lblTarih = CreateHeaderLabel("Tarih:", 9, FontStyle.Regular, Color.Black);
            lblYer = CreateHeaderLabel("Yer:", 9, FontStyle.Regular, Color.Black);
            lblToplam = CreateHeaderLabel("Toplam:", 11, FontStyle.Bold, Color.FromArgb(0, 120, 0));

            this.panelHeader.Controls.Add(headerLayout);

            // TabControl
            this.tabControl = new TabControl();
            this.tabControl.Dock = DockStyle.Fill;

            // Tab 1 - Tüm Kalemler
            this.tabTumKalemler = new TabPage("Tüm Kalemler");
            this.dgvKalemler = CreateGrid();
            this.dgvKalemler.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvKalemler.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn { Name="Kisim",     HeaderText="Kısm",    FillWeight=7,  DefaultCellStyle=new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                new DataGridViewTextBoxColumn { Name="SiraNo",    HeaderText="No",      FillWeight=5,  DefaultCellStyle=new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter } },
                new DataGridViewTextBoxColumn { Name="Aciklama",  HeaderText="Mal Kaleminin Adı ve Kısa Açıklaması", FillWeight=40, MinimumWidth=120 },
                new DataGridViewTextBoxColumn { Name="Birim",     HeaderText="Birim",   FillWeight=8 },
                new DataGridViewTextBoxColumn { Name="Miktar",    HeaderText="Miktar",  FillWeight=9,  DefaultCellStyle=new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } },
                new DataGridViewTextBoxColumn { Name="BirimFiyat",HeaderText="Birim Fiyat", FillWeight=12, DefaultCellStyle=new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } },
                new DataGridViewTextBoxColumn { Name="Tutar",     HeaderText="Tutar",   FillWeight=13, DefaultCellStyle=new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleRight } },
                new DataGridViewCheckBoxColumn { Name="Teklif",   HeaderText="Teklif",  FillWeight=6 }
            });
            this.tabTumKalemler.Controls.Add(this.dgvKalemler);

            // Tab 2 - Kısmın Özeti
            this.tabKisimOzet = new TabPage("Kısmın Özeti");
            this.dgvKisimlar = CreateGrid();
            this.tabKisimOzet.Controls.Add(this.dgvKisimlar);

            // Tab 3 - Filtreli
            this.tabFiltreli = new TabPage("Kısmına Göre Filtrele");
            var pnlFiltre = new Panel { Dock = DockStyle.Top, Height = 42, BackColor = Color.FromArgb(240, 245, 250) };
            var lblFilt = new Label { Text = "Kısmı Seçin:", AutoSize = true, Location = new Point(12, 12) };
            this.cboFiltreKisim = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 8), Width = 350 };
            this.btnFiltrele = new Button { Text = "Filtrele", Location = new Point(470, 7), Width = 90, Height = 27, BackColor = Color.FromArgb(60, 130, 200), ForeColor = Color.White, FlatStyle = FlatStyle.Flat };
            this.btnFiltrele.Click += BtnFiltrele_Click;
            pnlFiltre.Controls.AddRange(new Control[] { lblFilt, cboFiltreKisim, btnFiltrele });

            this.dgvFiltreli = CreateGrid();
            this.dgvFiltreli.Dock = DockStyle.Fill;
            this.dgvFiltreli.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            var filPanel = new Panel { Dock = DockStyle.Fill };
            filPanel.Controls.Add(dgvFiltreli);
            filPanel.Controls.Add(pnlFiltre);
            this.tabFiltreli.Controls.Add(filPanel);

            this.tabControl.TabPages.AddRange(new TabPage[] { tabTumKalemler, tabKisimOzet, tabFiltreli });

            // Form'a ekle
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = menuStrip;

            this.ClientSize = new Size(1280, 800);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.Text = "EKAP Görüntüleyici";
        }

        private Label CreateHeaderLabel(string text, float fontSize, FontStyle style, Color color)
        {
            var lbl = new Label
            {
                Text = text,
                AutoSize = true,
                Font = new Font("Segoe UI", fontSize, style),
                ForeColor = color,
                Dock = DockStyle.Fill,
                Margin = new Padding(0, 1, 0, 1),
                Padding = new Padding(0),
                MaximumSize = new Size(4000, 0)
            };
            this.headerLayout.Controls.Add(lbl);
            return lbl;
        }

        private DataGridView CreateGrid()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                BackgroundColor = Color.White,
                BorderStyle = BorderStyle.Fixed3D,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersWidth = 35,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None,
                AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = Color.FromArgb(245, 248, 255) }
            };
        }

        #endregion
    }
}
