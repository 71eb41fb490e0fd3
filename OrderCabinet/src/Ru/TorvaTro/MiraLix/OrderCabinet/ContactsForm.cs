using System;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Справка: контакты удостоверяющего центра
	/// </summary>
	public partial class ContactsForm : Form
	{
		/// <summary>
		/// Shows the program version and the address of the centre's server the program works
		/// with (Context.Settings.Url).
		/// </summary>
		public ContactsForm()
		{
			InitializeComponent();

			lblVersion.Text = string.Format("Кабинет заявки (v.{0})", Application.ProductVersion);
			lblServer.Text = "Адрес сервера удостоверяющего центра: " + Context.Settings.Url;
		}
	}
}
