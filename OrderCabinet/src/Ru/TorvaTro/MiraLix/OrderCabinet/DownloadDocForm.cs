using System;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;

using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Документы роумингового маршрута
	/// </summary>
	public partial class DownloadDocForm : Form
	{
		private FileControlExtras fe;
		private int roamingOrderId = 0;
		private EdoRouteInfo route = null;
		private bool needReload = false;

		/// <summary>
		/// The route's three documents (the signed roaming document, its Word copy and the
		/// operator-choice letter) can be opened, saved and printed; a document is replaced by
		/// removing it and attaching a new one. The route is then read again from the server.
		/// </summary>
		public DownloadDocForm(int roamingOrderId, Classes.Edo.EdoRouteInfo route)
		{
			InitializeComponent();

			this.fe = new FileControlExtras(this);
			this.roamingOrderId = roamingOrderId;
			this.route = route;

			FillFiles();
		}

		/// <summary>
		/// True once a document of the route was uploaded or removed, so the caller rebuilds its
		/// routes list whatever the dialog result.
		/// </summary>
		public bool NeedReload
		{
			get { return needReload; }
		}

		private void FillFiles()
		{
			SetFile(fileDocRoaming, route.RoamingDoc);
			SetFile(fileDocRoamingWord, route.RoamingDocWord);
			SetFile(fileLetterRoaming, route.RoamingLetter);
		}

		private static void SetFile(FilesControl fc, RoamingFile file)
		{
			if (file != null)
				fc.FileFromDb = XmlStoreFile.GetInstance(new SkuFile() { Id = file.Id, Name = file.Name });
			else
				fc.FileFromDb = null;
			fc.Refresh();
		}

		/// <summary>
		/// Reads the route again by the roaming order id, operator id and N, as RoamingForm does
		/// after an upload.
		/// </summary>
		private void ReloadRoute()
		{
			try
			{
				RetEdoRoute_OrderCabinet res = Context.ReqisterService.GetEdoRoute(roamingOrderId, route.OperatorId, route.N);
				if (res == null || res.EdoRoute == null)
				{
					MessageBox.Show(this, "Указанный маршрут не был найден", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				route = res.EdoRoute;
			}
			catch (RegisterServiceException ex)
			{
				string innerErrorText = string.Empty;
				if (ex.InnerException != null)
					innerErrorText = ex.InnerException.Message;
				MessageBox.Show(this, "Ошибка получения маршрута!\r\n" + ex.Message + " => " + innerErrorText, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			catch (Exception ex)
			{
				string innerErrorText = string.Empty;
				if (ex.InnerException != null)
					innerErrorText = ex.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			finally
			{
				FillFiles();
			}
		}

		private void fileDocRoaming_Attach(ref XmlStoreFile file)
		{
			if (!Functions.AttachRoamingFile(this, openDialog, route, false))
				return;

			needReload = true;
			ReloadRoute();
		}

		private void fileDocRoamingWord_Attach(ref XmlStoreFile file)
		{
			if (!Functions.AttachRoamingFile(this, openDialog, route, true))
				return;

			needReload = true;
			ReloadRoute();
		}

		private void fileLetterRoaming_Attach(ref XmlStoreFile file)
		{
			if (!Functions.AttachRoamingLetterFile(this, openDialog, route))
				return;

			needReload = true;
			ReloadRoute();
		}

		/// <summary>
		/// Roaming files are removed with the same owner type as on RoamingForm's document page.
		/// </summary>
		private void fileControl_Dettach(ref XmlStoreFile file)
		{
			if (!fe.Dettach((int)WarnLevel.Stop, ref file))
				return;

			needReload = true;
			ReloadRoute();
		}

		private void fileControl_Open(ref XmlStoreFile file)
		{
			fe.Open(ref file);
		}

		private void fileControl_SaveAs(ref XmlStoreFile file)
		{
			fe.SaveAs(ref file);
		}

		private void fileControl_Print(ref XmlStoreFile file)
		{
			fe.Print(ref file);
		}
	}
}
