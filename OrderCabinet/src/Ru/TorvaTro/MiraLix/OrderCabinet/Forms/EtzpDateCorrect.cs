using System;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet.Forms
{
	/// <summary>
	/// Предупреждение о слишком ранней дате окончания торгов на ЭТЗП
	/// </summary>
	public partial class EtzpDateCorrect : Form
	{
		/// <summary>
		/// Yes keeps the entered date and lets the page commit; No returns to the date page.
		/// </summary>
		public EtzpDateCorrect()
		{
			InitializeComponent();
		}
	}
}
