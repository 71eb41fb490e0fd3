/*
 * Downloads attached files from Context.ReqisterService by id and, for a WinForms window, opens
 * them from the temp folder, saves them through a dialog, sends them to the shell "print" verb, or
 * detaches them on the server. Each public action reports its own failures in a message box
 * parented to owner and then returns quietly instead of throwing. SaveAs gets its bytes through
 * GetBytes, while Open and Print repeat the same download and error handling inline. The dialogs
 * are built once in the constructor and reused on every call. GetMaxSkuFile is a separate helper
 * that picks the highest Id.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml.Protocol;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    class FileControlExtras
    {
        /// <summary>
        /// Parent window for every message box and dialog shown by this class, so they stay modal
        /// to it.
        /// </summary>
        readonly IWin32Window owner;
		readonly SaveFileDialog saveDialog;
		readonly OpenFileDialog openDialog;
		

        public FileControlExtras(IWin32Window owner)
        { 
            this.owner = owner;
            
			saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Все файлы|*.*";
			
			openDialog = new OpenFileDialog();
			openDialog.Filter = "All Files|*.*";
			openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
		}
		
		
        public void Open(ref XmlStoreFile file)
        {
            string tempPath = Path.GetTempPath();
            // GetFileName drops any directory part of the stored name so the copy lands directly
            // in the temp folder; opening two files with the same name overwrites the earlier
            // copy.
            string filePath = Path.Combine(tempPath, Path.GetFileName(file.Name));
            byte[] fileBody = null;

            try
            { 
                // The RegisterServiceException catch must stay before the general Exception catch,
                // or C# rejects the unreachable handler.
                fileBody = Context.ReqisterService.DownloadFile(file.Id).Value; 
            }
            catch (RegisterServiceException exc)
            {
                // Stays empty when there is no inner exception, so the message then ends with a
                // bare " => ".
                string _inner = string.Empty;
                if (exc.InnerException != null)
                    _inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Ошибка получения содержимого файла!\r\n" +
                    exc.Message + " => " + _inner, "Кабинет заявки", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            catch (Exception exc)
            {
                string _inner = string.Empty;
                if (exc.InnerException != null)
                    _inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" +
                    exc.Message + " => " + _inner, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            
            if (fileBody.IsNullOrEmpty())
            {
                MessageBox.Show(owner, "Получен пустой файл!", "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                try
                {
                    File.WriteAllBytes(filePath, fileBody);
					// Starting a document path launches the program associated with its extension;
					// the temp copy is left in place after Open returns.
					Process.Start(filePath);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(owner, "Ошибка создания временного файла!\r\n" + exc.Message, 
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        public void SaveAs(ref XmlStoreFile file)
        {
			// GetBytes has already shown its own error and returned null on any download failure,
			// so only the empty check remains here.
			byte[] fileBody = this.GetBytes(ref file);
			if (fileBody.IsNullOrEmpty())
			{
                MessageBox.Show(owner, "Получен пустой файл!", "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
			}
			
			// Suggests the stored name in the dialog; the user may change folder and name.
			saveDialog.FileName = file.Name;
			// Only Cancel aborts; any other result goes on to write the file.
			if (saveDialog.ShowDialog(owner) == DialogResult.Cancel)
				return;
			
			try
			{
				File.WriteAllBytes(saveDialog.FileName, fileBody);
			}
			catch (Exception exc)
			{
				MessageBox.Show(owner, "Ошибка сохранения файла!\r\n" + exc.Message,
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
				return;
			}
            
			if (MessageBox.Show(owner, "Файл сохранен.\r\nОткрыть папку с файлом?",
			                    "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The "/select," switch opens the containing folder with the saved file
				// highlighted.
				Process.Start("explorer.exe", "/select," + saveDialog.FileName);
			}
		}

        public void Print(ref XmlStoreFile file) 
		{
			// A null file returns silently, without any message.
			if (file == null)
				return;
			
			string fileExt = Path.GetExtension(file.Name);
			// GetTempFileName returns a full path, so Combine yields that same path; appending the
			// original extension, e.g. "tmp1A.tmp" plus ".pdf" giving "tmp1A.tmp.pdf", lets the
			// shell choose the print handler by the real file type.
			string filePath = string.Format("{0}{1}",
                  Path.Combine(Path.GetTempPath(), Path.GetTempFileName()), fileExt);

			byte[] fileBody = null;
            
			try
			{ fileBody = Context.ReqisterService.DownloadFile(file.Id).Value; }
			catch (RegisterServiceException exc)
			{
				string _inner = string.Empty;
                if (exc.InnerException != null)
                    _inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Ошибка получения содержимого файла!\r\n" +
                    exc.Message + " => " + _inner, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return;
			}
			catch (System.Exception exc)
			{
				string _inner = string.Empty;
                if (exc.InnerException != null)
                    _inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" +
                    exc.Message + " => " + _inner, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return;
			}
			
			if(fileBody.IsNullOrEmpty()) 
			{
                MessageBox.Show(owner, "Получен пустой файл!", "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				try
				{
					File.WriteAllBytes(filePath, fileBody);
				}
				catch(Exception exc) {
					MessageBox.Show(owner, "Неопределенная ошибка при сохранении временного файла!\r\n" +
                        exc.Message + " => " + exc.Message, "Кабинет заявки",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					
					return;
				}
				
				ProcessStartInfo info = new ProcessStartInfo();
				// The "print" verb asks the shell to print through the program registered for that
				// extension; the hidden window settings keep it out of sight only if that program
				// honors them.
				info.Verb = "print";
				info.FileName = filePath;
				info.CreateNoWindow = true;
				info.WindowStyle = ProcessWindowStyle.Hidden;
				
				Process printProcess = new Process();
				
				try
				{
					printProcess.StartInfo = info;
					printProcess.Start();
				}
				catch(Exception exc)
				{
					MessageBox.Show(owner, "Ошибка при печати файла!\r\n" +
                        exc.Message + " => " + exc.Message, "Кабинет заявки",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					return;
				}
				// Waits until the print program can take input; it throws when the program has no
				// message loop or has already exited, which is ignored.
				try { printProcess.WaitForInputIdle(); } catch {}
				// Программа печати закрывается, когда завершится сама или через 30 секунд; без процесса - пауза в 2 секунды.
				try { printProcess.WaitForExit(30000); } catch { System.Threading.Thread.Sleep(2000); }
                // CloseMainWindow only asks the program to close and returns false when that
                // request cannot be sent, in which case the process is killed; errors are ignored
                // because it may already be gone.
                try { if (!printProcess.CloseMainWindow()) printProcess.Kill(); } catch {}
				// Deleted only after the print program has finished or been stopped, since it may
				// still hold the file; if the delete fails the file stays in temp.
				try { File.Delete(filePath); } catch {}
			}
		}
		

		/// <summary>
		/// Returns true only when the user answers Yes and DeleteFile returns without throwing; a
		/// No answer or any exception gives false.
		/// </summary>
		public bool Dettach(int ownerId, ref XmlStoreFile file) 
		{
			if(MessageBox.Show(owner, string.Format("Открепить файл \"{0}\"?", file.Name),
			                   "Открепление...", MessageBoxButtons.YesNo,
			                   MessageBoxIcon.Question) == DialogResult.No)
				return false;
			
			try  
			{ RetBool result = Context.ReqisterService.DeleteFile(ownerId, file.Id); }
			catch (RegisterServiceException exc)
			{
				string _inner = string.Empty;
                if (exc.InnerException != null)
                    _inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Ошибка открепления файла!\r\n" +
                    exc.Message + " => " + _inner, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
				return false;
			}
			catch (System.Exception exc)
			{
				string _inner = string.Empty;
                if (exc.InnerException != null)
                    _inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" +
                    exc.Message + " => " + _inner, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return false;
			}
			
			return true;
		}

		
		// В коллекции файлов ищет последний по идент-ру
		//	и возвращает его или null.
		public SkuFile GetMaxSkuFile(SkuFileCollection skuFiles)
		{
			// Example: ids 3, 7, 5 give the file with id 7; on equal ids the first one seen wins
			// because the test is strictly greater; a null or empty collection returns null.
			SkuFile maxFile = null;
			if (skuFiles != null) 
			{
				foreach (SkuFile file in skuFiles) 
				{
					if (maxFile == null)
						maxFile = file;
					else 
					{
						if (file.Id > maxFile.Id)
							maxFile = file;
					}
				}
			}
			return maxFile;
		}
		
		
		// Скачивание файла
		public byte[] GetBytes(ref XmlStoreFile file)
		{
			// Each failure path shows its own message and returns null, so callers only need to
			// test the result for null or empty before using it.
			byte[] fileBody = null;
			try
			{
				fileBody = Context.ReqisterService.DownloadFile(file.Id).Value;
			}
			catch (RegisterServiceException exc)
			{
				string _inner = string.Empty;
                if (exc.InnerException != null)
					_inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Ошибка получения содержимого файла!\r\n" +
                    exc.Message + " => " + _inner, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
				return null;
			}
			catch (System.Exception exc)
			{
				string _inner = string.Empty;
                if (exc.InnerException != null)
					_inner = exc.InnerException.Message;

                MessageBox.Show(owner, "Неопределенная ошибка!" + "\r\n" + 
                    exc.Message + " => " + _inner, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
				return null;
			}
			
			// An empty body is reported here as well, so a non-null result always carries content.
			if (fileBody.IsNullOrEmpty())
			{
                MessageBox.Show(owner, "Получен пустой файл!", "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return null;
			}
			return fileBody;
		}
	}
}
