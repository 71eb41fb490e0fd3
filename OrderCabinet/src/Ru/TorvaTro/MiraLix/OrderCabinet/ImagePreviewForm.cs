using System;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Образец свидетельства ОГРН
	/// </summary>
	public partial class ImagePreviewForm : Form
	{
		public ImagePreviewForm()
		{
			InitializeComponent();
		}
	}
}
