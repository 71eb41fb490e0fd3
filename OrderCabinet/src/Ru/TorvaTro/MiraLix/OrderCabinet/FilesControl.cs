using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    /// <summary>
    /// Строка документа: имя файла (ссылка открывает файл) и кнопки Вложить, Подписать, Печать,
    /// Сохранить, Удалить. Сам файлы не загружает: каждое действие отдает обработчику ссылку на FileFromDb.
    /// Вид перестраивается по состоянию в Refresh().
    /// </summary>
    public partial class FilesControl : UserControl
    {
        /// <summary>
        /// Действие над файлом
        /// </summary>
        /// <param name="file">Файл элемента (null - файла нет)</param>
        public delegate void FileControlEventHandler(ref XmlStoreFile file);
        /// <summary>
        /// Подпись файла
        /// </summary>
        /// <param name="file">Файл элемента</param>
        /// <param name="fc">Элемент, в котором нажата кнопка</param>
        public delegate void FileControlSignEventHandler(ref XmlStoreFile file, FilesControl fc);

        /// <summary>
        /// Вложить файл
        /// </summary>
        public event FileControlEventHandler Attach;
        /// <summary>
        /// Открепить (удалить) файл
        /// </summary>
        public event FileControlEventHandler Dettach;
        /// <summary>
        /// Открыть файл
        /// </summary>
        public event FileControlEventHandler Open;
        /// <summary>
        /// Сохранить файл как
        /// </summary>
        public event FileControlEventHandler SaveAs;
        /// <summary>
        /// Печать файла
        /// </summary>
        public event FileControlEventHandler Print;
        /// <summary>
        /// Подписать файл
        /// </summary>
        public event FileControlSignEventHandler Sign;

        private XmlStoreFile fileFromDb;
        private string nameLabelText = string.Empty;

        public FilesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Файл элемента; null - файла нет
        /// </summary>
        [Browsable(false)]
        public XmlStoreFile FileFromDb
        {
            get { return fileFromDb; }
            set { fileFromDb = value; }
        }
        /// <summary>
        /// Подпись перед именем файла
        /// </summary>
        public string NameLabelText
        {
            get { return nameLabelText; }
            set { nameLabelText = value ?? string.Empty; }
        }
        /// <summary>
        /// Кнопка удаления видна всегда, в том числе в дизайнере (при вложенном файле)
        /// </summary>
        public bool DeleteButtonVisible { get; set; }
        /// <summary>
        /// Кнопка удаления видна во время работы (при вложенном файле)
        /// </summary>
        public bool DeleteButtonVisibleInRunTime { get; set; }
        /// <summary>
        /// Кнопка удаления доступна
        /// </summary>
        public bool DeleteFileEnabled { get; set; } = true;
        /// <summary>
        /// Кнопка печати видна (при вложенном файле)
        /// </summary>
        public bool PrintButtonVisible { get; set; }
        /// <summary>
        /// Кнопка печати доступна
        /// </summary>
        public bool PrintButtonEnabled { get; set; } = true;
        /// <summary>
        /// Кнопка сохранения видна (при вложенном файле)
        /// </summary>
        public bool SaveButtonVisible { get; set; }
        /// <summary>
        /// Кнопка сохранения доступна
        /// </summary>
        public bool SaveButtonEnabled { get; set; } = true;
        /// <summary>
        /// Кнопка подписи видна (при вложенном файле)
        /// </summary>
        public bool SignButtonVisible { get; set; }
        /// <summary>
        /// Кнопка подписи доступна
        /// </summary>
        public bool SignButtonEnabled { get; set; } = true;

        /// <summary>
        /// Перестраивает элемент по текущему состоянию и перерисовывает его
        /// </summary>
        public override void Refresh()
        {
            UpdateView();
            base.Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            UpdateView();
            base.OnLoad(e);
        }

        private void UpdateView()
        {
            bool designMode = ControlExtension.IsInDesignMode(this);
            // В дизайнере кнопки показываются без файла, чтобы была видна раскладка.
            bool hasFile = fileFromDb != null || designMode;

            lblName.Text = nameLabelText;
            lblName.Visible = nameLabelText.Length > 0;

            if (fileFromDb != null)
            {
                linkFile.Text = fileFromDb.Name ?? string.Empty;
                linkFile.LinkArea = new LinkArea(0, linkFile.Text.Length);
            }
            else
            {
                linkFile.Text = "Файл не вложен";
                linkFile.LinkArea = new LinkArea(0, 0);
            }

            // Вложить - пока файла нет; заменить файл можно, удалив прежний.
            btnAttach.Visible = Attach != null && (fileFromDb == null || designMode);

            btnSign.Visible = SignButtonVisible && hasFile;
            btnSign.Enabled = SignButtonEnabled;
            btnPrint.Visible = PrintButtonVisible && hasFile;
            btnPrint.Enabled = PrintButtonEnabled;
            btnSave.Visible = SaveButtonVisible && hasFile;
            btnSave.Enabled = SaveButtonEnabled;
            // DeleteButtonVisible действует всегда (и в дизайнере), DeleteButtonVisibleInRunTime - только во время работы.
            btnDelete.Visible = (DeleteButtonVisible || (!designMode && DeleteButtonVisibleInRunTime)) && hasFile;
            btnDelete.Enabled = DeleteFileEnabled;
        }

        private void linkFile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (fileFromDb != null && Open != null)
                Open(ref fileFromDb);
        }

        private void btnAttach_Click(object sender, EventArgs e)
        {
            if (Attach != null)
                Attach(ref fileFromDb);
        }

        private void btnSign_Click(object sender, EventArgs e)
        {
            if (fileFromDb != null && Sign != null)
                Sign(ref fileFromDb, this);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (fileFromDb != null && Print != null)
                Print(ref fileFromDb);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (fileFromDb != null && SaveAs != null)
                SaveAs(ref fileFromDb);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (fileFromDb != null && Dettach != null)
                Dettach(ref fileFromDb);
        }
    }
}
