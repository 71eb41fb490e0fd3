using System;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Подтверждение генерации ключа и запроса на сертификат
	/// </summary>
	public partial class MakeRequestQuestionForm : Form
	{
		/// <summary>
		/// standartReaders preselects the kind of reader. Yes starts the key generation with the
		/// choice read back from StandartReaders; No (also Esc; the window has no close box, since
		/// the caller treats every result but No as consent) aborts it.
		/// </summary>
		public MakeRequestQuestionForm(bool standartReaders)
		{
			InitializeComponent();

			rbStandartReaders.Checked = standartReaders;
			rbOtherReaders.Checked = !standartReaders;
		}

		/// <summary>
		/// Ключ генерируется на стандартный считыватель (STANDART_READERS=1)
		/// </summary>
		public bool StandartReaders
		{
			get { return rbStandartReaders.Checked; }
		}
	}
}
