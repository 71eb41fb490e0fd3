using System;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.OrderCabinet.Store;

using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Документы пользователя (подзаявки)
	/// </summary>
	public partial class SubOrderDocsForm : Form
	{
		private FileControlExtras fe;

		/// <summary>
		/// Lists the files of the user's product as the sub-order holds them. Opening, saving and
		/// printing download the file from the server.
		/// </summary>
		public SubOrderDocsForm(OrderProduct oProduct, Order subOrder)
		{
			InitializeComponent();

			this.fe = new FileControlExtras(this);

			lblOrder.Text = string.Format("Заявка {0}/{1}", subOrder.Id, subOrder.ProductionId);
			if (oProduct.User != null) lblUser.Text = oProduct.User.Name;

			if (oProduct.Files != null)
				foreach (SkuFile file in oProduct.Files)
					AddFile(lvDocs, file, null);
		}

		/// <summary>
		/// One row per file: name, type, creation date and the number of signatures. The row keeps
		/// the store file for the open, save and print actions.
		/// </summary>
		internal static void AddFile(ListView listView, SkuFile file, ListViewGroup group)
		{
			if (file == null) return;

			ListViewItem item = new ListViewItem(file.Name, group);
			item.SubItems.Add(file.Type.ToString());
			item.SubItems.Add(file.CreatedDate.ToString("dd.MM.yyyy HH:mm"));
			item.SubItems.Add(file.FileSignatures == null ? "0" : file.FileSignatures.Count.ToString());
			item.Tag = XmlStoreFile.GetInstance(file);
			listView.Items.Add(item);
		}

		private XmlStoreFile SelectedFile()
		{
			if (lvDocs.SelectedItems.Count == 0) return null;
			return (XmlStoreFile)lvDocs.SelectedItems[0].Tag;
		}

		private void btnOpen_Click(object sender, EventArgs e)
		{
			XmlStoreFile file = SelectedFile();
			if (file == null) return;
			fe.Open(ref file);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			XmlStoreFile file = SelectedFile();
			if (file == null) return;
			fe.SaveAs(ref file);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			XmlStoreFile file = SelectedFile();
			if (file == null) return;
			fe.Print(ref file);
		}
	}
}
