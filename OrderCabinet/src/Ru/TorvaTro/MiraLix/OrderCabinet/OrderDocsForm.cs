/*
 * Shows the files of the current order and of its organisation in two groups of one list, and
 * opens, saves or prints the selected file through a FileControlExtras helper. The constructor
 * reads Context.Order and Context.Map once, so they must be loaded before the form is built, and
 * later changes to them are not shown.
 */
using System;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.OrderCabinet.Store;

using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Документы заявки и организации
	/// </summary>
	public partial class OrderDocsForm : Form
	{
		private FileControlExtras fe;

		/// <summary>
		/// Lists the files of the loaded order (Context.Order) and the organisation's files of the
		/// loaded contragent map (Context.Map), each in its own group.
		/// </summary>
		public OrderDocsForm()
		{
			InitializeComponent();

			this.fe = new FileControlExtras(this);

			// Without a loaded order, the caption label stays empty and the order group gets no
			// items.
			if (Context.Order != null)
			{
				lblOrder.Text = string.Format("Заявка {0}/{1}", Context.Order.Id, Context.Order.ProductionId);
				if (Context.Order.Files != null)
					foreach (SkuFile file in Context.Order.Files)
						SubOrderDocsForm.AddFile(lvDocs, file, grpOrder);
			}

			if (Context.Map != null)
			{
				SubOrderDocsForm.AddFile(lvDocs, Context.Map.FileMapWithoutSign, grpContragent);
				SubOrderDocsForm.AddFile(lvDocs, Context.Map.FileMapWithSign, grpContragent);
				SubOrderDocsForm.AddFile(lvDocs, Context.Map.FileUstav, grpContragent);
				SubOrderDocsForm.AddFile(lvDocs, Context.Map.FileOgrn, grpContragent);
				SubOrderDocsForm.AddFile(lvDocs, Context.Map.FileBossPower, grpContragent);
				if (Context.Map.Passport != null)
					SubOrderDocsForm.AddFile(lvDocs, Context.Map.Passport.ScanFile, grpContragent);
			}
		}

		private XmlStoreFile SelectedFile()
		{
			// MultiSelect is off, so at most one item is selected; with none selected, each button
			// handler returns without doing anything.
			if (lvDocs.SelectedItems.Count == 0) return null;
			return (XmlStoreFile)lvDocs.SelectedItems[0].Tag;
		}

		/// <summary>
		/// Also runs on a double-click in the list.
		/// </summary>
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
