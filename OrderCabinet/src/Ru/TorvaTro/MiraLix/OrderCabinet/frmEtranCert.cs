using System;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Заявка на неквалифицированный сертификат ЭТРАН
	/// </summary>
	public partial class frmEtranCert : Form
	{
		private Order order = null;

		/// <summary>
		/// Opened by CreateNonQualifiedCert while the certificate credentials are in Context, so
		/// a refresh loads this order and not the cabinet one; the caller restores the cabinet
		/// order after the dialog closes.
		/// </summary>
		public frmEtranCert(Order order)
		{
			InitializeComponent();

			this.order = order;
			FillOrder();
		}

		/// <summary>
		/// Number, organisation, state (workflow and step) and one row per product with its user.
		/// </summary>
		private void FillOrder()
		{
			lblOrder.Text = string.Format("{0}/{1}", order.Id, order.ProductionId);

			if (order.Contragent != null)
				lblContragent.Text = string.Format("{0} (ИНН {1})", order.Contragent.ShortName, order.Contragent.Inn);
			else
				lblContragent.Text = string.Empty;

			if (order.WorkFlow != null && order.CurrentStep != null)
				lblState.Text = string.Format("{0}, этап {1}", order.WorkFlow.Name, order.CurrentStep.Id);
			else
				lblState.Text = string.Empty;

			lvProducts.Items.Clear();
			if (order.ProductsOrServices != null)
				foreach (OrderProduct op in order.ProductsOrServices)
				{
					ListViewItem item = new ListViewItem(op.Product == null ? string.Empty : op.Product.Name);
					item.SubItems.Add(op.User == null ? "Пользователь не создан" : op.User.Name);
					lvProducts.Items.Add(item);
				}
		}

		/// <summary>
		/// A failed load has already shown its error and leaves the shown order as it is.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			if (!Context.LoadOrder(this) || Context.Order == null) return;

			order = Context.Order;
			FillOrder();
		}
	}
}
