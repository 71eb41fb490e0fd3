/*
 * Keeps the order cabinet's shared state in static members of Context: the current order, the
 * contragent map, login data, the certificate and the settings, plus the register service used to
 * fetch them. LoadSettings reads settings.xml from a folder under the user's Personal directory
 * and falls back to freshly initialised defaults, while SaveSettings writes that file back.
 * LoadOrder, LoadMap, GetBaseOrderWorkflow and PutLog call ReqisterService, so it must be assigned
 * first, and they turn service failures into message boxes. The crypto methods check the registry
 * and the csptest tool to build a bit mask and a text summary of the installed providers.
 */
using System;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.Classes;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;

using Microsoft.Win32;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    /// <summary>Элемент списка ComboBox</summary>
    public class ComboBoxItem<T>
    {
        /// <summary>
        /// Text
        /// </summary>
        public String Label { get; set; }
        /// <summary>
        /// Any value
        /// </summary>
        public T Value { get; set; }
        /// <summary>
        /// For display value
        /// </summary>
        public override string ToString()
        {
            // A null Label gives an empty string, so the item still shows as blank text and does
            // not fall back to the type name.
            return Label ?? String.Empty;
        }
    }

    /// <summary>
    /// Every member is static and shared by the whole process, so a value one form assigns is seen
    /// by every other caller.
    /// </summary>
    public static class Context
    {
        /// <summary>
        /// Информация о владельце заявки для печати
        /// </summary>
        public static OrderContragentCustomBoss OrderCustomBoss;
        /// <summary>
        /// Заявка
        /// </summary>
        public static Order Order
        {
            // LoadOrder replaces this only when the service call returns; on any failure the
            // previous order stays in place.
            get; set;
        }


        /// <summary>
        /// Карта контрагента
        /// </summary>
        public static ContragentMapInfo Map
        {
            // LoadMap replaces this only when the service call returns; on failure the previous
            // map is kept.
            get; set;
        }
        /// <summary>
        /// Сервис
        /// </summary>
        public static IRegisterService ReqisterService;
        /// <summary>
        /// Логин
        /// </summary>
        public static String Login
        {
            get; set;
        }
        /// <summary>
        /// Пароль
        /// </summary>
        public static String Pswd
        {
            get; set;
        }
        /// <summary>
        /// Последняя реферативная заявка из реестра
        /// </summary>
        public static String RefOrder
        {
            get;
            set;
        }
        /// <summary>
        /// Сертификат
        /// </summary>
        public static X509Certificate2 ClientCertificate
        {
            get; set;
        }

        public static bool IsRoaming
        {
            get; set;
        }

        /// <summary>
        /// Путь к локальному хранилищу данных
        /// </summary>
        /// <returns></returns>
        internal static string StorePath()
        {
            // The result is the Personal folder plus ZENVENEX\OrderCabinet. Both levels are
            // created here on every call, so callers can write into the returned path directly.
            string strPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string strZenvenexPath = Path.Combine(strPath, "ZENVENEX");
            if (!Directory.Exists(strZenvenexPath))
                Directory.CreateDirectory(strZenvenexPath);

            string strOrderCabinetPath = Path.Combine(strZenvenexPath, "OrderCabinet");
            if (!Directory.Exists(strOrderCabinetPath))
                Directory.CreateDirectory(strOrderCabinetPath);

            return strOrderCabinetPath;
        }

        /// <summary>
        /// Настройки приложения
        /// </summary>
        public static Settings Settings;

        /// <summary>
        /// Загрузка НАСТРОЕК
        /// </summary>
        public static void LoadSettings()
        {
            string path = Path.Combine(StorePath(), "settings.xml");
            if (File.Exists(path))
            {
                // The read is outside the try, so I/O errors on an existing file reach the caller;
                // only deserialisation errors are caught below.
                byte[] data = File.ReadAllBytes(path);

                try
                {
                    Settings = Util.DeserializeXmlToClass<Settings>(data);
                }
                catch (Exception)
                {
                    // An unreadable file is not deleted or rewritten here; defaults are used in
                    // memory until SaveSettings overwrites the file.
                    Settings = new Settings();
                    // Init runs only on the two fallback paths; a settings object deserialised
                    // from the file is used as read.
                    Settings.Init();
                }
            }
            else
            {
                Settings = new Settings();
                Settings.Init();
            }
        }

        /// <summary>
        /// Сохранение НАСТРОЕК
        /// </summary>
        public static void SaveSettings()
        {
            string path = Path.Combine(StorePath(), "settings.xml");
            byte[] data = Util.SerializeToByteArray(Settings);
            // The whole file is replaced with the current Settings, so every field of it is
            // persisted, not just changed ones.
            File.WriteAllBytes(path, data);
        }

        /// <summary>
        /// Загрузка ЗАЯВКИ
        /// </summary>
        /// <returns>boolean</returns>
        public static bool LoadOrder(IWin32Window owner)
        {
            // The short overload always passes false for putConnectInfo.
            return LoadOrder(owner, false);
        }
        /// <summary>
        /// Загрузка ЗАЯВКИ
        /// </summary>
        /// <returns>boolean</returns>
        public static bool LoadOrder(IWin32Window owner, bool putConnectInfo)
        {
            try
            {
                // putConnectInfo is passed through to GetOrder unchanged.
                RetOrder_OrderCabinet orderResult = ReqisterService.GetOrder(putConnectInfo);
                Order = orderResult.Order;
            }
            catch (RegisterServiceException ex)
            {
                // The inner message follows " => " and stays empty when there is no inner
                // exception, so the text then ends with the arrow.
                String inerr = String.Empty;
                if (ex.InnerException != null)
                    inerr = ex.InnerException.Message;
                MessageBox.Show(owner, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + inerr, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                String inerr = String.Empty;
                if (ex.InnerException != null)
                    inerr = ex.InnerException.Message;
                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" + ex.Message + " => " + inerr, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Определение workflow головной заявки.
        /// </summary>
        /// <param name="owner">окно для сообщений</param>
        /// <returns>worwflow (0 - неопределен)</returns>
        public static int GetBaseOrderWorkflow(IWin32Window owner)
        {
            try
            {
                // Reads the workflow id of what GetSubOrder returns for argument 0. A null
                // WorkFlow on a returned order throws and is handled by the generic catch below.
                RetOrder_OrderCabinet orderResult = ReqisterService.GetSubOrder(0);
                // A missing order returns 0 without a message, so callers get the same value for
                // "no order" as for a failed call.
                if (orderResult.Order == null)
                    return 0;
                return orderResult.Order.WorkFlow.Id;
            }
            catch (RegisterServiceException ex)
            {
                String inerr = String.Empty;
                if (ex.InnerException != null)
                    inerr = ex.InnerException.Message;
                MessageBox.Show(owner, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + inerr, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                String inerr = String.Empty;
                if (ex.InnerException != null)
                    inerr = ex.InnerException.Message;
                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" + ex.Message + " => " + inerr, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Reached only after one of the catch blocks has shown its message.
            return 0;
        }

        /// <summary>
        /// Загрузка бланка карты предприятия
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static bool LoadMap(IWin32Window owner)
        {
            try
            {
                RetContagentMap_OrderCabinet orderCMResult = ReqisterService.GetContagentMap();
                // Map is assigned only if GetContagentMap returns without throwing.
                Map = orderCMResult.Map;
            }
            catch (RegisterServiceException ex)
            {
                String inerr = String.Empty;
                if (ex.InnerException != null)
                    inerr = ex.InnerException.Message;
                MessageBox.Show(owner, "Ошибка загрузки бланка карты предриятия!\r\n" + ex.Message + " => " + inerr, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                String inerr = String.Empty;
                if (ex.InnerException != null)
                    inerr = ex.InnerException.Message;
                MessageBox.Show(owner, "Неопределенная ошибка!\r\n" + ex.Message + " => " + inerr, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// КРИПТОПРО версии 3.6 - требуется сборка 3.6.7777
        /// </summary>
        /// <returns></returns>
        public static bool CheckCsp36(IWin32Window owner)
        {
            // The key is opened read-only. If it is absent, no 3.6 check applies and the method
            // returns true.
            RegistryKey cp36 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Crypto Pro\Settings", RegistryKeyPermissionCheck.ReadSubTree);
            if (cp36 != null)
            {
                // The condition below rejects only a version whose first three characters are
                // "3.6" and which is not exactly "3.6.7777". For example, "3.6.5000" returns
                // false, while "3.6.7777" and "4.0.9000" return true.
                string cp36ver = (string)cp36.GetValue("Version");
                // 3.6.*
                if (!cp36ver.IsNullOrEmpty() && cp36ver.Substring(0, 3).CompareTo("3.6") == 0 && cp36ver.CompareTo("3.6.7777") != 0)
                {
                    // A null owner suppresses the message box. GetInstalledCryptoPro relies on
                    // this to run the check silently.
                    if (owner != null)
                        MessageBox.Show(owner, "Внимание! На компьютере установлена устаревшая сборка КриптоПро CSP: " + cp36ver + "\r\nОбновите Ваш криптопровайдер до версии 3.6.7777 для продолжения.", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            // True therefore means "no outdated 3.6 build found", which also covers machines
            // without CryptoPro.
            return true;
        }

        /// <summary>
        /// поиск криптопровайдера типа 80
        /// </summary>
        /// <returns></returns>
        public static bool DetectCsp80()
        {
            RegistryKey cp80type = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider Types\Type 080");
            // Only the presence of the provider-type key is tested; nothing under it is read.
            return cp80type != null;
        }
        /// <summary>
        /// поиск криптопровайдера типа 75
        /// </summary>
        /// <returns></returns>
        public static bool DetectCsp75()
        {
            // When the setting is off, type 75 is reported as present without a registry lookup.
            // Settings must already be loaded because it is dereferenced here.
            if (!Settings.DetectCsp75) return true;

            RegistryKey cp75type = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography\Defaults\Provider Types\Type 075");
            return cp75type != null;
        }

        /// <summary>
        /// Получение версии КриптоПро по "csptest -keyset -verifycontext"
        /// </summary>
        /// <returns></returns>
        public static string GetCryptoProVersion()
        {
            // Builds the path Program Files\Crypto Pro\CSP\csptest.exe and throws if that file
            // does not exist.
            string cspTestPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), System.IO.Path.Combine("Crypto Pro", "CSP"));
            cspTestPath = System.IO.Path.Combine(cspTestPath, "csptest.exe");
            if (!File.Exists(cspTestPath))
                throw new Exception("csptest найден не был");

            // No shell and no window are used, and standard output is redirected so it can be read
            // back.
            System.Diagnostics.Process cspTest = new System.Diagnostics.Process()
            {
                StartInfo = new System.Diagnostics.ProcessStartInfo()
                {
                    FileName = cspTestPath,
                    Arguments = "-keyset -verifycontext",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                }
            };
            cspTest.Start();
            // Only the first line of the tool's output is returned.
            return cspTest.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Возвращает строку с суммарной информацией о версии криптопровайдера и КриптоПро
        /// </summary>
        /// <returns></returns>
        public static string GetCryptoVersionOrProviderDesc()
        {
            string returnResult = "КриптоПро: ";
            try
            {
                // Any exception from csptest becomes part of the text instead of being thrown, so
                // this method always produces a string.
                returnResult += Context.GetCryptoProVersion();
            }
            catch (Exception cspEx)
            {
                returnResult += "csptest error: " + cspEx.Message;
            }

            int cspBitClass = Context.GetInstalledCryptoPro();
            // криптопровайдер
            string cspTypeDesc = "Версия криптопровайдера ";
            // Type 80 is checked before 75, so a mask with both bits set, such as 0x111, is
            // described as "80".
            if ((Ru.TorvaTro.MiraLix.OrderCabinet.Context.CSP_80 & cspBitClass) == Ru.TorvaTro.MiraLix.OrderCabinet.Context.CSP_80)
                cspTypeDesc += "80";
            else if ((Ru.TorvaTro.MiraLix.OrderCabinet.Context.CSP_75 & cspBitClass) == Ru.TorvaTro.MiraLix.OrderCabinet.Context.CSP_75)
                cspTypeDesc += "75";
            else
                cspTypeDesc += "неизвестна";

            returnResult += " " + Environment.NewLine + cspTypeDesc;

            return returnResult;
        }

        /// <summary>
        /// определенные установленные криптопровайдеры для клиентского приложения
        /// </summary>
        public const int CSP_36 = 0x01;
        /// <summary>
        /// The three flags use separate bits (0x01, 0x10, 0x100), so they can be combined with |
        /// and tested with &amp; without overlapping.
        /// </summary>
        public const int CSP_75 = 0x10;
        public const int CSP_80 = 0x100;
        /// <summary>
        /// поиск установленных криптопровайдеров
        /// </summary>
        /// <returns>возвращается битовая маска найденных криптопровайдеров</returns>
        public static int GetInstalledCryptoPro()
        {
            // Example: no outdated 3.6 build, 75 detection switched off, and the type 80 key
            // present gives 0x01 | 0x10 | 0x100 = 0x111.
            int bitClass = 0;
            if (Context.CheckCsp36(null))
                bitClass |= Context.CSP_36;
            if (Context.DetectCsp75())
                bitClass |= Context.CSP_75;
            if (Context.DetectCsp80())
                bitClass |= Context.CSP_80;
            return bitClass;
        }

        /// <summary>
        /// Регистрация проблемы
        /// </summary>
        /// <returns></returns>
        public static void PutLog(IWin32Window owner, int productN, string err)
        {
            try
            {
                // Only RegisterServiceException is caught; any other exception from AddTechLog,
                // including one caused by an unassigned service, reaches the caller.
                Context.ReqisterService.AddTechLog(productN, err);
            }
            catch (RegisterServiceException ex)
            {
                String inerr = String.Empty;
                if (ex.InnerException != null)
                    inerr = ex.InnerException.Message;
                // A logging failure is reported to the user but does not stop the caller, because
                // the method returns normally after the message.
                MessageBox.Show(owner, "Не удалось записать ошибку в лог!\r\n" + ex.Message + " => " + inerr, "Запись в лог", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
