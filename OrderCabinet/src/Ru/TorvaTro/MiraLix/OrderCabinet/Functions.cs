/*
 * Provides WinForms helpers for the roaming paperwork. The two download methods fetch a template's
 * bytes from Context.ReqisterService, report failures or an empty file in message boxes, save the
 * bytes through the given SaveFileDialog, and offer to reveal the file in Explorer. The two attach
 * methods let the user pick a file, read it whole, and upload it with UploadRoamingFile, using the
 * route's OperatorId and N and a type label. They restore the open dialog's Filter on every exit.
 * Errors are shown to the user instead of being thrown. The attach methods return true only when
 * the upload call completes without an exception.
 */
using System;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.Classes.Helpers;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public class Functions
    {
        public static void DownloadRoamingDocument(IWin32Window owner, SaveFileDialog saveDialog)
        {
            Byte[] data = null;
            try
            {
                //Прием файла шаблона документа на организацию роуминга
                Xml.Protocol.RetByteArray r = Context.ReqisterService.DownloadRoamingDocBlank();
                // Value may be null or empty. That case is handled after the try block rather than
                // here.
                data = r.Value;
            }
            catch (RegisterService.RegisterServiceException ex)
            {
                String m = string.Empty;
                if (ex.InnerException != null)
                    m = ex.InnerException.Message;
                MessageBox.Show(owner, "Ошибка получения содержимого файла!\r\n" + ex.Message + " => " + m, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                String m = string.Empty;
                if (ex.InnerException != null)
                    m = ex.InnerException.Message;
                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" + ex.Message + " => " + m, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // если длина файла = 0
            if (data.IsNullOrEmpty())
            {
                // An empty or null payload ends the method here, with no save dialog shown.
                MessageBox.Show(owner, "Получен пустой файл!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The default name and the filter are written onto the caller's dialog and are
                // left there after the method returns.
                saveDialog.FileName = "Документ на организацию роуминга (шаблон).doc";
                saveDialog.Filter = "Документ MS Word|*.doc";
                // Only Cancel aborts. Any other dialog result goes on to write the file.
                if (saveDialog.ShowDialog(owner) == DialogResult.Cancel) return;
                try
                {
                    System.IO.File.WriteAllBytes(saveDialog.FileName, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(owner, "Ошибка сохранения файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(owner, "Шаблон документа на организацию роуминга сохранен.\r\nОткрыть папку с файлом?", "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // explorer.exe with /select and the quoted path opens the folder with the
                    // saved file highlighted.
                    System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + saveDialog.FileName + "\"");
                }
            }
        }

        /// <summary>
        /// Загружает на сервер файл с подписанным документом организации роуминга
        /// </summary>
        public static bool AttachRoamingFile(IWin32Window owner, OpenFileDialog openDialog, Classes.Edo.EdoRouteInfo edoInfo, bool Word)
        {
            // The caller's filter is saved so that the finally block can restore it. This also
            // happens after the early returns and after Word narrows the filter.
            string tmpstr = openDialog.Filter;
            try
            {
                // When Word is false, the caller's own filter stays in effect.
                if (Word) openDialog.Filter = "Word|*.doc;*.docx";
                if (openDialog.ShowDialog(owner) != System.Windows.Forms.DialogResult.OK)
                    return false;

                Byte[] data = null;
                try
                {
                    // The whole file is loaded into memory before it is sent.
                    data = System.IO.File.ReadAllBytes(openDialog.FileName);
                }
                catch (Exception e)
                {
                    MessageBox.Show(owner, "Ошибка чтения файла!\r\n" + e.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // edoInfo is checked only after the user has chosen a file and it has been read. A
                // missing route therefore shows its message after the dialog.
                if (edoInfo == null)
                {
                    MessageBox.Show(owner, "Невозможно определить параметры роумингового маршрута", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                try
                {
                    // The type label tells the server which document this is: RoamingDocWord for
                    // the Word variant, RoamingDoc otherwise. SafeFileName is the name without its
                    // folder. The Boolean result is not inspected, so any call that does not throw
                    // is treated as success.
                    Boolean bret = Context.ReqisterService.UploadRoamingFile(edoInfo.OperatorId, edoInfo.N, Word ? "RoamingDocWord" : "RoamingDoc", openDialog.SafeFileName, data);
                }
                catch (Exception e)
                {
                    MessageBox.Show(owner, "Ошибка загрузки файла!\r\n" + e.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            finally
            {
                openDialog.Filter = tmpstr;
            }

            return true;
        }

        /// <summary>
        /// Same flow as DownloadRoamingDocument, but for the operator-choice letter template, with
        /// its own default file name and confirmation text.
        /// </summary>
        public static void DownloadRoamingLetter(IWin32Window owner, SaveFileDialog saveDialog)
        {
            Byte[] data = null;
            try
            {
                //Прием файла шаблона письма о выборе оператора
                Xml.Protocol.RetByteArray r = Context.ReqisterService.DownloadRoamingLetter();
                data = r.Value;
            }
            catch (RegisterService.RegisterServiceException ex)
            {
                String m = string.Empty;
                if (ex.InnerException != null)
                    m = ex.InnerException.Message;
                MessageBox.Show(owner, "Ошибка получения содержимого файла!\r\n" + ex.Message + " => " + m, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                String m = string.Empty;
                if (ex.InnerException != null)
                    m = ex.InnerException.Message;
                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" + ex.Message + " => " + m, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // если длина файла = 0
            if (data.IsNullOrEmpty())
            {
                MessageBox.Show(owner, "Получен пустой файл!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                saveDialog.FileName = "Соглашение о выборе оператора.doc";
                saveDialog.Filter = "Документ MS Word|*.doc";
                if (saveDialog.ShowDialog(owner) == DialogResult.Cancel) return;
                try
                {
                    System.IO.File.WriteAllBytes(saveDialog.FileName, data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(owner, "Ошибка сохранения файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(owner, "Шаблон письма о выборе Оператора сохранен.\r\nОткрыть папку с файлом?", "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + saveDialog.FileName + "\"");
                }
            }
        }

        /// <summary>
        /// Загружает на сервер файл с подписанным письмом о выборе оператора
        /// </summary>
        public static bool AttachRoamingLetterFile(IWin32Window owner, OpenFileDialog openDialog, Classes.Edo.EdoRouteInfo edoInfo)
        {
            // The filter is not changed here, but it is still saved and restored, just as in
            // AttachRoamingFile.
            string tmpstr = openDialog.Filter;
            try
            {
                if (openDialog.ShowDialog(owner) != System.Windows.Forms.DialogResult.OK)
                    return false;

                Byte[] data = null;
                try
                {
                    data = System.IO.File.ReadAllBytes(openDialog.FileName);
                }
                catch (Exception e)
                {
                    MessageBox.Show(owner, "Ошибка чтения файла!\r\n" + e.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (edoInfo == null)
                {
                    MessageBox.Show(owner, "Невозможно определить параметры роумингового маршрута", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                try
                {
                    // Uploaded under the fixed type label RoamingLetter, using the same route
                    // parameters as the document upload.
                    Boolean bret = Context.ReqisterService.UploadRoamingFile(edoInfo.OperatorId, edoInfo.N, "RoamingLetter", openDialog.SafeFileName, data);
                }
                catch (Exception e)
                {
                    MessageBox.Show(owner, "Ошибка загрузки файла!\r\n" + e.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            finally
            {
                openDialog.Filter = tmpstr;
            }

            return true;
        }


    }
}
