/*
 * Sends every request of the certificate-order cabinet client to a remote server and turns the
 * replies into typed results or a RegisterServiceException. Almost every public method puts one
 * command object into a new Request's Get property and passes it to the private generic
 * SendRequest. SendRequest fills in the credentials from the shared Context and applies the URL
 * and proxy from Context.Settings. It then serializes the Request to bytes, posts them through the
 * OrderCabinet1 service proxy's ProcessRequest, deserializes the Response and checks that its
 * value has the type the caller expects. The two upload methods and Test post form data through
 * HttpSender2 instead, and DownloadCsp fetches a file with WebClient. Context must already hold
 * the login data, and for some calls the current order, map or custom-boss table, before these
 * methods are called.
 */
using System;
using System.Data;
using Ru.TorvaTro.MiraLix.OrderCabinet.CabinetService;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.MiraLix.OrderCabinet.Properties;
using System.Web.Services;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService
{
    /// <summary>
    /// Класс обращения к web-сервису заказа сертификатов.
    /// </summary>
    public class SoapDoc : IRegisterService
    {
        /// <summary>
        /// Отправка запроса.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlRequest"></param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        private T SendRequest<T>(Request xmlRequest)
        {
            // Passes false for putConnectInfo, so no network-data header is added; of all public
            // methods only GetOrder(bool) can ask for it.
            return this.SendRequest<T>(xmlRequest, false);
        }

        /// <summary>
        /// Отправка запроса.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xmlRequest"></param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        private T SendRequest<T>(Request xmlRequest, bool putConnectInfo)
        {
            // Declared outside the first try so that the raw reply outlives the using block and
            // can be parsed in a second try with its own error message.
            byte[] requestBuf = null;

            string[] macAddresses;
            
            // Building the proxy, applying settings, serializing and the network call all share
            // this try, so any failure in them reaches the caller as a RegisterServiceException
            // with the original exception inside; callers need to catch only that one type.
            try
            {
                // A fresh service proxy is created and disposed for every call, so changes to
                // Context or Context.Settings take effect on the next request without any reset.
                using (OrderCabinet1 service = new OrderCabinet1())
                {
                    // The two settings are joined with no separator added, so one of them must
                    // carry the slash; for example Url "A/" and SubUrl "B" give "A/B", while "A"
                    // and "B" give "AB".
                    service.Url = string.Format(@"{0}{1}", Context.Settings.Url, Context.Settings.SubUrl);
                    if (Context.Settings.IgnoreSllErrors)
                    {
                        ServicePointManager.ServerCertificateValidationCallback += delegate
                        (object sender, X509Certificate certificate,
                         X509Chain chain, SslPolicyErrors sslPolicyErrors)
                        { return true; };
                    }

                    // There are two credential modes. When a client certificate is present, Pswd
                    // travels as Signature, IsRoaming is copied, and Password carries RefOrder
                    // only if RefOrder is not empty. Without a certificate, Pswd travels as
                    // Password. UploadFile repeats the same split in its form fields, so the two
                    // places must stay in step.
                    if (Context.ClientCertificate != null)
                    {
                        xmlRequest.Login = Context.Login;
                        xmlRequest.Signature = Context.Pswd;
                        xmlRequest.IsRoaming = Context.IsRoaming;
                        if (!String.IsNullOrEmpty(Context.RefOrder))
                        {
                            xmlRequest.Password = Context.RefOrder;
                        }
                    }
                    else
                    {
                        xmlRequest.Login = Context.Login;
                        xmlRequest.Password = Context.Pswd;
                    }

                    // The proxy has three settings: the system default proxy with the current
                    // user's credentials, an explicit host and port with optional login, or none
                    // at all. DownloadCsp repeats this logic for WebClient.
                    if (Context.Settings.UseProxy)
                    {
                        if (Context.Settings.UseDefaultProxy)
                        {
                            service.Proxy = WebRequest.DefaultWebProxy;
                            // The credentials are set on the object returned by
                            // WebRequest.DefaultWebProxy, so the proxy is reached with the
                            // logged-on Windows user's identity.
                            service.Proxy.Credentials = CredentialCache.DefaultCredentials;
                        }
                        else
                        {
                            // Proxy.
                            service.Proxy = new WebProxy(Context.Settings.ProxyUrl, Context.Settings.ProxyPort);
                            // Credentials are attached only when a proxy login is set; with an
                            // empty login the explicit proxy is used without authentication.
                            if (!String.IsNullOrEmpty(Context.Settings.ProxyLogin))
                            {
                                service.Proxy.Credentials = new NetworkCredential(Context.Settings.ProxyLogin,
                                    Context.Settings.ProxyPswd);
                            }
                        }
                    }
                    else
                    {
                        service.Proxy = null;
                    }

                    // Only GetOrder(true) reaches this branch. It adds a MACHeader SOAP header
                    // whose MAC field is filled from InetDataCollector.GetNetworkData.
                    if (putConnectInfo)
                    {
                        service.MACHeaderValue = new MACHeader();
                        macAddresses = InetDataCollector.GetNetworkData();
                        service.MACHeaderValue.MAC = macAddresses;
                    }

                    // Each request is stamped with the WinForms Application.ProductVersion of the
                    // running client, overwriting any Version the caller set.
                    xmlRequest.Version = Application.ProductVersion;
                    // ProcessRequest takes and returns raw bytes, so the operation types live in
                    // the XML Request and Response classes rather than in the SOAP contract. The
                    // only thing that differs between operations is the object placed in Get.
                    var serialized = Util.SerializeToByteArray(xmlRequest);
                    requestBuf = service.ProcessRequest(serialized);
                }
            }
            catch (Exception ex)
            {
                // The message means a server connection error; the inner exception keeps the real
                // cause, such as a timeout or a proxy refusal.
                throw new RegisterServiceException("Ошибка при обращении к серверу", ex);
            }

            Response response;
            // Parsing is kept apart from the call so that a reply that arrived but could not be
            // read gives a different message from a failed connection.
            try
            {
                response = Util.DeserializeXmlToClass<Response>(requestBuf);
            }
            catch (Exception ex)
            {
                throw new RegisterServiceException("Ошибка разбора ответа сервера", ex);
            }

            // Ошибка
            if (response.Value is RetError)
            {
                // A server-side error arrives as a RetError value, and its Id and Message become
                // the exception. After that, any value that is not a T, including a null Value,
                // gives "Неизвестный ответ сервера". For example, asking for RetBool when the
                // server answers with RetString throws here. Only a value that is already a T
                // reaches the final Convert.ChangeType.
                var retError = response.Value as RetError;
                throw new RegisterServiceException(retError.Id, retError.Message);
            }
            // Неизвестный ответ
            if (!(response.Value is T))
                throw new RegisterServiceException("Неизвестный ответ сервера");
            // Ок, верный ответ.

            return (T)Convert.ChangeType(response.Value, typeof(T));
        }
        /// <summary>
        /// Получить юр. объект (заказчик и сам заказ).
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetOrder_OrderCabinet GetOrder()
        {
            // Same as GetOrder(false): the order is loaded without sending the network-data
            // header.
            return GetOrder(false);
        }
        /// <summary>
        /// Получить юр. объект (заказчик и сам заказ).
        /// </summary>
        /// <param name="putConnectInfo">Передавать сведения о сетевом подключении.</param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetOrder_OrderCabinet GetOrder(bool putConnectInfo)
        {
            // The GetOrder_OrderCabinet command has no parameters; the order is identified only by
            // the Login and password that SendRequest stamps from Context.
            var request = new Request();
            request.Get = new GetOrder_OrderCabinet();
            // The reply must be a RetOrder_OrderCabinet; a RetError or any other type ends in a
            // RegisterServiceException.
            return this.SendRequest<RetOrder_OrderCabinet>(request, putConnectInfo);
        }

        /// <summary>
        /// Получить уточняющий запрос по номеру этапа изготовления.
        /// </summary>
        /// <param name="productionId"></param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetOrder_OrderCabinet GetSubOrder(int productionId)
        {
            var request = new Request();
            // Gives the same result type as GetOrder, but selects the stage by productionId
            // instead of by the logged-in order alone.
            request.Get = new GetSubOrder_OrderCabinet() { ProductionId = productionId };
            return this.SendRequest<RetOrder_OrderCabinet>(request);
        }

        /// <summary>
        /// Получить карту контрагента.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetContagentMap_OrderCabinet GetContagentMap()
        {
            var request = new Request();
            // The command has no fields; the server decides which counterparty map to return from
            // the credentials alone.
            request.Get = new GetContagentMap_OrderCabinet();
            return this.SendRequest<RetContagentMap_OrderCabinet>(request);
        }
        /// <summary>
        /// Отправить карту контрагента.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool SendContagentMap()
        {
            var request = new Request();
            // Sends whatever map is held in Context.Map at the time of the call, so the caller
            // must update Context.Map first; a map edited elsewhere but not stored there is not
            // sent.
            request.Get = new UpdateContagentMap_OrderCabinet() { UpdatedMap = Context.Map }; ;
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Скачать файл по его id.
        /// </summary>
        /// <param name="fileId">id файла.</param>
        /// <returns>Файл.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetByteArray DownloadFile(int fileId)
        {
            var request = new Request();
            // The file content comes back inside the XML reply as a RetByteArray, not as a
            // separate HTTP download, so large files are held fully in memory.
            request.Get = new GetFileContent_OrderCabinet() { FileId = fileId };
            return this.SendRequest<RetByteArray>(request);
        }
        /// <summary>
        /// Удалить файл по его id.
        /// </summary>
        /// <param name="ownerType">Id типа файла.</param>
        /// <param name="fileId">id файла.</param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool DeleteFile(int ownerType, int fileId)
        {
            var request = new Request();
            // ownerType goes into the Owner field; the server needs both the owner type and the
            // file id to find the file.
            request.Get = new DeleteFile_OrderCabinet() { Owner = ownerType, FileId = fileId };
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Уведомить о завершении подготовки карты сопоставления.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool MapComplited()
        {
            var request = new Request();
            request.Get = new ContragentMapComplited_OrderCabinet();
            // Parameterless notification; the order it refers to comes from the request
            // credentials.
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Уведомить, что заявление по электронной допуск было сформировано и заказу можно сменить статус на отправленный с бутманом.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool ZopSentFinish()
        {
            var request = new Request();
            request.Get = new ZopSent_OrderCabinet();
            // Parameterless notification sent after the application has been built, as described
            // in the summary.
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Отправить заявку на сервис "Выдача сертификата ключа проверки подписи из УЦ ФНС".
        /// </summary>
        /// <param name="orderProduct">Заявка на продукцию.</param>
        /// <returns>Заказ.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetOrder_OrderCabinet SendCertificateDn(OrderProduct orderProduct, bool generateDocs)
        {
            var request = new Request();
            // generateDocs is sent with the product request, so the server both registers the
            // request and, when asked, prepares the documents in one call; the result is the
            // updated order.
            request.Get = new SendCertificateDn_OrderCabinet() { OrderProduct = orderProduct, GenerateDocs = generateDocs };
            return this.SendRequest<RetOrder_OrderCabinet>(request);
        }
        /// <summary>
        /// Получить таблицу замены кастом-босса для контрагента.
        /// </summary>
        /// <returns>Файл с таблицей Turnover_bosses из базы данных кастом-босса.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        [Obsolete]
        public RetOrderContragentCustomBoss_OrderCabinet GetOrderContragentCustomBoss()
        {
            var request = new Request();
            request.Get = new GetOrderContragentCustomBoss_OrderCabinet();
            // Parameterless request whose reply is the whole
            // RetOrderContragentCustomBoss_OrderCabinet object.
            return this.SendRequest<RetOrderContragentCustomBoss_OrderCabinet>(request);
        }
        /// <summary>
        /// Загрузить получучившееся в результате работы со сертификатами таблицу замены кастом-босса.
        /// </summary>
        /// <returns>Файл с таблицей Turnover_bosses из базы данных кастом-босса.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool SendOrderContragentCustomBoss_OrderCabinet()
        {
            var request = new Request();
            // Uploads the table held in Context.OrderCustomBoss, so that property must hold the
            // edited table before this call.
            request.Get = new SendOrderContragentCustomBoss_OrderCabinet() { OrderContragentCustomBoss = Context.OrderCustomBoss };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Уведомить о том, что заявление и доверенность по сервису заказа сертификата сформированы.
        /// </summary>
        /// <param name="productionId">Номер этапа формирования.</param>
        /// <param name="productN">Продукт.</param>
        /// <returns>Завершение обработки.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool SendServiceCertificateOrderComplete(int productionId, int productN)
        {
            var request = new Request();
            // The productN argument goes into the field named ProductionN, next to ProductionId.
            request.Get = new SendCertificateOrder_OrderCabinet()
            {
                ProductionId = productionId,
                ProductionN = productN
            };
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Скачать бланк карты сопоставления.
        /// </summary>
        /// <returns>Бланк карты сопоставления.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetByteArray DownloadOrgMapBlank()
        {
            var request = new Request();
            request.Get = new GetOrgMapBlank_OrderCabinet();
            // Blank downloads take no arguments; the template comes back as bytes in a
            // RetByteArray.
            return this.SendRequest<RetByteArray>(request);
        }
        /// <summary>
        /// Скачать бланк заявления по законному представителю организации.
        /// </summary>
        /// <returns>Бланк заявления по законному представителю организации.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetByteArray DownloadDeclarationBlank()
        {
            var request = new Request();
            request.Get = new GetDeclarationBlank_OrderCabinet();
            // Same pattern as DownloadOrgMapBlank, with a different command type.
            return this.SendRequest<RetByteArray>(request);
        }
        /// <summary>
        /// Скачать бланк инструкции подключения к Контуру.
        /// </summary>
        /// <returns>Бланк инструкции подключения к Контуру.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetByteArray DownloadKontruInstruction()
        {
            var request = new Request();
            request.Get = new GetKonturInstruction_OrderCabinet();
            // Same pattern again; only the command class decides which document is returned.
            return this.SendRequest<RetByteArray>(request);
        }
        /// <summary>
        /// Получить обезличенный УН.
        /// </summary>
        /// <returns>Обезличенный УН.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetString GetEtranUn(string userFio, int productN)
        {
            var request = new Request();
            // Inn and OrderId are read from Context.Order, so an order must be loaded first. Kpp
            // falls back to an empty string when Contragent.LegalInfo is null, so a counterparty
            // without legal info still sends a request.
            request.Get = new GetUN() { 
                Inn = Context.Order.Contragent.Inn, 
                Kpp = Context.Order.Contragent.LegalInfo == null ? string.Empty : Context.Order.Contragent.LegalInfo.Kpp, 
                Fio = userFio, 
                OrderId = Context.Order.Id, 
                ProductN = productN 
            };
            return this.SendRequest<RetString>(request);
        }

        /// <summary>
        /// The order is looked up by the sku credentials given in the payload, in addition to the
        /// Context login that SendRequest adds to every request.
        /// </summary>
        public RetOrder_OrderCabinet GetOrderBySkuLogin(string skuLogin, string skuPassword)
        {
            var request = new Request();
            request.Get = new GetOrderBySkuId_OrderCabinet() { SkuLogin = skuLogin, SkuPswd = skuPassword };
            return this.SendRequest<RetOrder_OrderCabinet>(request);
        }

        /// <summary>
        /// One of two variants for the same status: this one finds the certificate by sku login and
        /// password, and SetCertificatePrinted finds it by productionId.
        /// </summary>
        public RetBool SetMainCertificatePrinted(string skuLogin, string skuPassword)
        {
            var request = new Request();
            request.Get = new SetCertificatePrintedBySkuId_OrderCabinet() { SkuLogin = skuLogin, SkuPswd = skuPassword };
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Variant of SetMainCertificatePrinted that identifies the certificate by production
        /// stage.
        /// </summary>
        public RetBool SetCertificatePrinted(int productionId)
        {
            var request = new Request();
            request.Get = new SetCertificatePrintedByOrderId() { ProductionId = productionId };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Overload that uses sku credentials; the one taking productionId sends
        /// SetStatusStartWorkWithResource instead.
        /// </summary>
        public RetBool SetStartWorkWithResource(string skuLogin, string skuPassword)
        {
            var request = new Request();
            request.Get = new SetStatusStartWorkWithResource_OrderCabinet() { SkuLogin = skuLogin, SkuPswd = skuPassword };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Installed status by sku credentials; see SetCertificateInstalled for the productionId
        /// variant.
        /// </summary>
        public RetBool SetMainCertificateInstalled(string skuLogin, string skuPassword)
        {
            var request = new Request();
            request.Get = new SetCertificateInstalledBySkuId_OrderCabinet() { SkuLogin = skuLogin, SkuPswd = skuPassword };
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Installed status by production stage.
        /// </summary>
        public RetBool SetCertificateInstalled(int productionId)
        {
            var request = new Request();
            request.Get = new SetCertificateInstalledByOrderId() { ProductionId = productionId };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// testSign is sent unchanged here, unlike CertificateTested, which first re-encodes it
        /// through Base64.
        /// </summary>
        public RetBool SetMainCertificateTested(string skuLogin, string skuPassword, string testSign)
        {
            var request = new Request();
            request.Get = new SetCertificateTestedBySkuId_OrderCabinet() { SkuLogin = skuLogin, SkuPswd = skuPassword, TestSign = testSign };
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Tested status by production stage; testSign is also sent as given.
        /// </summary>
        public RetBool SetCertificateTested(int productionId, string testSign)
        {
            var request = new Request();
            request.Get = new SetCertificateTestedByOrderId() { ProductionId = productionId, TestSign = testSign };
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Получить список регионов для симкарт поставщика услуг по долгосрочному сертификату.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetSimProviderRegions_OrderCabinet GetAllRegions()
        {
            // Parameterless request for the region list used when choosing a SIM card.
            var request = new Request();
            request.Get = new GetAllRegions_OrderCabinet();
            return this.SendRequest<RetSimProviderRegions_OrderCabinet>(request);
        }
        /// <summary>
        /// Отправить запрос с выбранным регионом симкарты.
        /// </summary>
        /// <param name="productN">Продукт.</param>
        /// <param name="regionId">Выбранный регион.</param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool SetSimFromRegion(int productN, int regionId)
        {
            var request = new Request();
            // Sends the chosen region id for the product numbered productN.
            request.Get = new SetSimFromRegion_OrderCabinet() { ProductN = productN, RegionId = regionId };
            return this.SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Отправить запрос с введенным номером симкарты.
        /// </summary>
        /// <param name="productN">Продукт.</param>
        /// <param name="phoneNumber">Введенный номер симкарты.</param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool SetSimNumber(int productN, string phoneNumber)
        {
            var request = new Request();
            // Sends the phone number as typed, with no formatting done here.
            request.Get = new SetSimNumber_OrderCabinet() { ProductN = productN, PhoneNumber = phoneNumber };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Запрос на активацию сертификата.
        /// </summary>
        /// <param name="productN">Продукт.</param>
        /// <param name="ActivationCode">Код активации.</param>
        /// <returns>Да или нет</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool ActivateCertificate(int productN, string ActivationCode)
        {
            var request = new Request();
            // The code is sent as given; whether it is accepted is reported in the RetBool result.
            request.Get = new ActivateCertificate_OrderCabinet() { ProductN = productN, ActivationCode = ActivationCode };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Timestamp is a byte array passed through unchanged to the server together with the stage
        /// id.
        /// </summary>
        public RetBool SendToEdoSfRegistration(int productionId, byte[] Timestamp)
        {
            var request = new Request();
            request.Get = new SendToEdoSfRegistration_OrderCabinet()
            {
                ProductionId = productionId,
                Timestamp = Timestamp
            };
            return this.SendRequest<RetBool>(request);
        }

        public RetEdoRoute_OrderCabinet CreateRoamingOrder(int edoOperatorId, Classes.Edo.RoamingOrder order,
            ClientSystemType clientSystemType)
        {
            // The caller's RoamingOrder object is embedded whole in the request; the reply
            // describes the EDO route that was created.
            var request = new Request();
            request.Get = new CreateRoamingOrder_OrderCabinet()
            {
                EdoOperatorId = edoOperatorId,
                Order = order,
                ClientSystemType = clientSystemType
            };
            return this.SendRequest<RetEdoRoute_OrderCabinet>(request);
        }

        /// <summary>
        /// A route is identified by three values: order id, EDO operator id and the sequence n.
        /// UnDeleteRoute uses the same three.
        /// </summary>
        public RetBool DeleteRoute(int orderId, int edoOperatorId, int n)
        {
            var request = new Request();
            request.Get = new DeleteRoute_OrderCabinet()
            {
                EdoOperatorId = edoOperatorId,
                N = n,
                OrderId = orderId
            };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Reverses DeleteRoute for the same order, operator and n triple.
        /// </summary>
        public RetBool UnDeleteRoute(int orderId, int edoOperatorId, int n)
        {
            var request = new Request();
            request.Get = new UnDeleteRoute_OrderCabinet()
            {
                EdoOperatorId = edoOperatorId,
                N = n,
                OrderId = orderId
            };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// orderId is sent as RoamingOrderId, so this refers to a roaming order, not a certificate
        /// order.
        /// </summary>
        public RetBool UpdateClientEmail(int orderId, string email, string fio)
        {
            var request = new Request();
            request.Get = new UpdateEmailRoaming_OrderCabinet()
            {
                Email = email,
                Fio = fio,
                RoamingOrderId = orderId
            };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Reads back the email that UpdateClientEmail stores.
        /// </summary>
        public RetString GetClientEmail(int orderId)
        {
            var request = new Request();
            request.Get = new GetRoamingEmail_OrderCabinet()
            {
                OrderId = orderId
            };
            return this.SendRequest<RetString>(request);
        }

        /// <summary>
        /// Parameterless request for the list of EDO operators.
        /// </summary>
        public RetEdoOperators_OrderCabinet GetEdoOperators()
        {
            var request = new Request();
            request.Get = new GetEdoOperators_OrderCabinet();
            return this.SendRequest<RetEdoOperators_OrderCabinet>(request);
        }

        /// <summary>
        /// Lists the routes already linked to the roaming order; orderId is sent as RoamingOrderId.
        /// </summary>
        public RetEdoRoutes_OrderCabinet GetConnectedOperators(int orderId)
        {
            var request = new Request();
            request.Get = new GetConnectedOperators_OrderCabinet()
            {
                RoamingOrderId = orderId
            };
            return this.SendRequest<RetEdoRoutes_OrderCabinet>(request);
        }

        /// <summary>
        /// Both overloads send the same command class: this one fills only INN and KPP, and the
        /// other fills only ContragentId, leaving the remaining fields at their defaults.
        /// </summary>
        public RetIntArray GetRoamingOrder(string inn, string kpp)
        {
            var request = new Request();
            request.Get = new GetRoamingOrder_OrderCabinet()
            {
                INN = inn,
                KPP = kpp
            };
            return this.SendRequest<RetIntArray>(request);
        }

        /// <summary>
        /// Looks up roaming orders by counterparty id instead of INN and KPP.
        /// </summary>
        public RetIntArray GetRoamingOrder(int contragentId)
        {
            var request = new Request();
            request.Get = new GetRoamingOrder_OrderCabinet()
            {
                ContragentId = contragentId
            };
            return this.SendRequest<RetIntArray>(request);
        }

        /// <summary>
        /// Downloads the routes blank as bytes.
        /// </summary>
        public RetByteArray DownloadRoamingDocBlank()
        {
            var request = new Request();
            request.Get = new GetRoutesBlank_OrderCabinet();
            return this.SendRequest<RetByteArray>(request);
        }

        /// <summary>
        /// Downloads the roaming letter as bytes.
        /// </summary>
        public RetByteArray DownloadRoamingLetter()
        {

            var request = new Request();
            request.Get = new GetRoamingLetter_OrderCabinet();
            return this.SendRequest<RetByteArray>(request);
        }

        /// <summary>
        /// Reads one route using the same order, operator and N triple as DeleteRoute.
        /// </summary>
        public RetEdoRoute_OrderCabinet GetEdoRoute(int orderId, int operatorId, int N)
        {
            var request = new Request();
            request.Get = new GetEdoRoute_OrderCabinet()
            {
                OrderId = orderId,
                OperatorId = operatorId,
                N = N
            };
            return this.SendRequest<RetEdoRoute_OrderCabinet>(request);
        }
        /// <summary>
        /// Загрузить файл на сервер.
        /// </summary>
        /// <param name="type">Тип файла.</param>
        /// <param name="fileName">Название файла.</param>
        /// <param name="fileData">Данные файла.</param>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public bool UploadFile(int? productN, string type, string fileName, byte[] fileData, string guid)
        {
            // The upload does not go through ProcessRequest. It posts a multipart form to
            // UploadPageUrl, so SendRequest's proxy setup, version stamping and RetError handling
            // are not applied by this method.
            var url = string.Format("{0}{1}", Context.Settings.Url, Context.Settings.UploadPageUrl);
            var responseBuffer = (byte[])null;

            // Send Post.
            using (HttpSender2 httpSender = new HttpSender2(url))
            {
                // The same credential split as in SendRequest, expressed as form fields. Without a
                // certificate, Pswd goes as "Pswd". With one, it goes as "Signature", and RefOrder
                // takes the "Pswd" field only when it is not empty.
                if (Context.ClientCertificate == null)
                {
                    httpSender.AddData("Login", Context.Login);
                    httpSender.AddData("Pswd", Context.Pswd);
                }
                else
                {
                    httpSender.AddData("Login", Context.Login);
                    httpSender.AddData("Signature", Context.Pswd);
                    if (!String.IsNullOrEmpty(Context.RefOrder))
                    {
                        httpSender.AddData("Pswd", Context.RefOrder);
                    }
                }

                httpSender.AddData("FileType", type);
                // ProductN is sent only when a value is given, so a null productN uploads a file
                // that is not tied to a product.
                if (productN != null) httpSender.AddData("ProductN", productN.ToString());

                // guid is optional and is omitted when null or empty; the four-argument overload
                // always omits it.
                if (!String.IsNullOrEmpty(guid)) httpSender.AddData("guid", guid);
                
                // The file content travels in the form part named "UploadFile" under the given
                // file name.
                httpSender.AddFile("UploadFile", fileName, fileData);

                httpSender.Send();

                // The response is read inside the using block, before the sender is disposed.
                responseBuffer = httpSender.Response;
            }

            // Разбор ответа.
            var strBuffer = System.Text.Encoding.UTF8.GetString(responseBuffer);
            // Success is only a body equal to "OK" ignoring case, so "ok" also passes. Any other
            // body, such as an error text from the page, becomes the message of the thrown
            // exception.
            if (string.Compare(strBuffer, "OK", true) == 0)
                return true;
            else
                throw new RegisterServiceException(strBuffer);
        }

        public bool UploadFile(int? productN, string type, string fileName, byte[] fileData)
        {
           // Convenience overload that passes null for guid, so no guid field is sent.
           return UploadFile(productN, type, fileName, fileData, null);
        }

        public bool UploadRoamingFile(int operatorId, int N, string type, string fileName, byte[] fileData)
        {
            var url = string.Format("{0}{1}", Context.Settings.Url, Context.Settings.UploadPageUrl);
            var responseBuffer = (byte[])null;

            // Send Post.
            using (var httpSender = new HttpSender2(url))
            {
                // Roaming uploads always send Login and Signature, whether or not a client
                // certificate is present, and they never send RefOrder.
                httpSender.AddData("Login", Context.Login);
                httpSender.AddData("Signature", Context.Pswd);

                // The operator id and its sequence number N are sent as decimal strings, matching
                // the triple used by the route methods.
                httpSender.AddData("RoamingOperatorId", operatorId.ToString());
                httpSender.AddData("RoamingOperatorN", N.ToString());

                // The literal "true" marks the upload as a roaming file on the form side.
                httpSender.AddData("IsRoaming", "true");
                httpSender.AddData("FileType", type);
                httpSender.AddFile("UploadFile", fileName, fileData);

                httpSender.Send();

                responseBuffer = httpSender.Response;
            }

            // Разбор ответа.
            var strBuffer = System.Text.Encoding.UTF8.GetString(responseBuffer);
            if (string.Compare(strBuffer, "OK", true) == 0)
                return true;
            else
                throw new RegisterServiceException(strBuffer);
        }
        /// <summary>
        /// Отправить тестовый запрос на сервер.
        /// </summary>
        /// <returns>Ответ сервера в текстовом виде.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public string Test()
        {
            // Connectivity check: "/Ask.aspx" is appended to Url and only a fixed Login field is
            // posted. The reply is returned as UTF-8 text without checking for "OK", so the caller
            // must judge it.
            var url = string.Format("{0}{1}", Context.Settings.Url, "/Ask.aspx");
            var responseBuffer = (byte[])null;

            // Send Post.
            using (HttpSender2 httpSender = new HttpSender2(url))
            {
                httpSender.AddData("Login", "test_login");
                httpSender.Send();

                responseBuffer = httpSender.Response;
            }

            return System.Text.Encoding.UTF8.GetString(responseBuffer);
        }
        /// <summary>
        /// Загрузить ПО "КриптоПро CSP v3.9-R4 и выше".
        /// </summary>
        /// <param name="saveAsPath">Путь сохранения загруженного файла.</param>
        public void DownloadCsp(string saveAsPath)
        {
            // Загрузка файла по ссылке Url и сохранение файла по пути saveAsPath.
            using (WebClient Client = new WebClient())
            {
                // Путь к скачиванию.
                string url = string.Format(@"{0}{1}", Context.Settings.UrlNoSsl, Context.Settings.Csp75FileName);
                // Прокси.
                if (Context.Settings.UseProxy)
                {
                    // Same proxy choice as SendRequest, but applied to a WebClient; the download
                    // uses UrlNoSsl plus Csp75FileName.
                    if (Context.Settings.UseDefaultProxy)
                    {
                        // Прокси встроеный.
                        Client.Proxy = WebRequest.DefaultWebProxy;
                        // The default proxy is used with the Windows credentials of the current
                        // user.
                        Client.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                    else
                    {
                        // Proxy.
                        Client.Proxy = new WebProxy(Context.Settings.ProxyUrl, Context.Settings.ProxyPort);
                        // An explicit proxy gets credentials only when ProxyLogin is set.
                        if (!String.IsNullOrEmpty(Context.Settings.ProxyLogin))
                        {
                            Client.Proxy.Credentials = new NetworkCredential(
                                Context.Settings.ProxyLogin,
                                Context.Settings.ProxyPswd);
                        }
                    }
                }
                else
                {
                    // For WebClient, a null Proxy means the file is fetched directly, without any
                    // proxy.
                    Client.Proxy = null;
                }
                // Скачка файла ПО "КриптоПро CSP" по адресу url, с сохранением под именем "saveAsPath".
                Client.DownloadFile(url, saveAsPath);
            }
        }
        /// <summary>
        /// Создать новый заказ.
        /// </summary>
        /// <param name="eMail">Адрес электронной почты владельца сертификата.</param>
        /// <param name="phone">Телефон владельца сертификата.</param>
        /// <returns>Новый заказ или ошибка.</returns>
        /// <exception cref="RegisterServiceException" />
        public RetOrder_OrderCabinet NewOrder(string eMail, string phone)
        {
            // Creates an order from the owner's email and phone; the reply is the new order, or a
            // RegisterServiceException when the server returns RetError.
            var request = new Request();
            request.Get = new NewOrderEdo_OrderCabinet() { eMail = eMail, Phone = phone };
            return SendRequest<RetOrder_OrderCabinet>(request);
        }

        public RetOrder_OrderCabinet NewOrderFromQualifiedCert()
        {
            // Parameterless request that creates an order from a qualified certificate; the server
            // identifies the caller from the credentials.
            var request = new Request();
            request.Get = new NewOrderFromQualifiedCert_OrderCabinet();
            return SendRequest<RetOrder_OrderCabinet>(request);
        }

        /// <summary>
        /// Сертификат установлен
        /// </summary>
        /// <returns></returns>
        public RetBool CertificateInstalled()
        {
            // All three ids come from Context.Order, and only the first entry of
            // ProductsOrServices is reported. An order with no products fails at this index before
            // anything is sent.
            var request = new Request();
            request.Get = new CertificateInstalled_ServiceCert()
            {
                OrderId = Context.Order.Id,
                OrderProductionId = Context.Order.ProductionId,
                OrderProductN = Context.Order.ProductsOrServices[0].N
            };
            return SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Сертификат тестирован
        /// </summary>
        /// <param name="testSign">Подпись тестовых данных</param>
        /// <returns></returns>
        public RetBool CertificateTested(string testSign)
        {
            // TestSign is decoded from Base64 and encoded again, so malformed input throws
            // FormatException before any request is sent. Valid input is sent in the standard
            // encoding of the same bytes. OrderTimestamp is also taken from Context.Order.
            var request = new Request();
            request.Get = new CertificateTested_ServiceCert()
            {
                OrderId = Context.Order.Id,
                OrderProductionId = Context.Order.ProductionId,
                OrderProductN = Context.Order.ProductsOrServices[0].N,
                TestSign = Convert.ToBase64String(Convert.FromBase64String(testSign)),
                OrderTimestamp = Context.Order.Timestamp,
            };
            return SendRequest<RetBool>(request);
        }
        /// <summary>
        /// Задать дату окончания работ по регистрации в ЭТЗП.
        /// </summary>
        /// <param name="date">Дата окончания работ по регистрации в ЭТЗП.</param>
        /// <returns>Завершение обработки.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool SetEtzpFinalDate(DateTime? date)
        {
            // date stays nullable, so null is passed to the server as it is.
            var request = new Request();
            request.Get = new SetEtzpFinalDate_OrderCabinet()
            {
                date = date
            };
            return this.SendRequest<RetBool>(request);
        }

        public RetBool ReGenerateEdoSfParticipiation(int productionId, int productN)
        {
            // Asks the server to build the participation documents again for the given stage and
            // product.
            var request = new Request();
            request.Get = new ReGenerateEdoSfParticipiation_OrderCabinet()
            {
                ProductionId = productionId,
                ProductN = productN
            };
            return this.SendRequest<RetBool>(request);
        }

        /// <summary>
        /// Получить список СИМ карточек.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetUserSims_OrderCabinet GetUserSims_OrderCabinet(int productN)
        {
            // Lists the user's SIM cards for product productN.
            var request = new Request();
            request.Get = new GetUserSims_OrderCabinet() { ProductN = productN };
            return this.SendRequest<RetUserSims_OrderCabinet>(request);
        }

        public RetAuthCertificate AddAutorizeCertificateRequest(SimCard simCard, AuthorizationCertificate cert)
        {
            var request = new Request();
            // Sends the chosen SIM card together with the authorization certificate data and
            // returns a RetAuthCertificate.
            request.Get = new AddNewAuthCertQuery_OrderCabinet() { SimCard = simCard, AuthorizationCertificate = cert };
            return this.SendRequest<RetAuthCertificate>(request);
        }

        /// <summary>
        /// Получить справочник типов файлов
        /// </summary>
        /// <returns></returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetFileDescription_OrderCabinet GetFileDescription()
        {
            // Parameterless request for the list of file types.
            var request = new Request();
            request.Get = new GetFileTypeDescription_OrderCabinet();
            return this.SendRequest<RetFileDescription_OrderCabinet>(request);
        }

        /// <summary>
        /// Обновить шаблон сертификата
        /// </summary>
        /// <param name="productionId">Номер этапа формирования.</param>
        /// <param name="isQualified">Признак квалифицированного сертификата.</param>
        /// <returns>Завершение обработки.</returns>
        /// <exception cref="RegisterServiceException"></exception>
        public RetBool UpdateCertificateTemplate(int productionId, bool isQualified)
        {
            var request = new Request();
            // isQualified tells the server which certificate template to set for the stage.
            request.Get = new SetCertificateTemplate_OrderCabinet()
            {
                ProductionId = productionId,
                IsQualified = isQualified
            };
            return this.SendRequest<RetBool>(request);
        }

        public RetExpressEpSystemType GetExpressEpSystemType(int productionId)
        {
            var request = new Request();
            // Returns the system type for the given production stage.
            request.Get = new GetExpressEpSystemType()
            {
                ProductionId = productionId
            };
            return this.SendRequest<RetExpressEpSystemType>(request);
        }

        public RetQRCode_OrderCabinet GetQRCode(int productN, int uniqueCode)
        {
            var request = new Request();
            // productN is sent in the field N, next to uniqueCode.
            request.Get = new GetQRCode_OrderCabinet()
            {
                UniqueCode = uniqueCode,
                N = productN
            };
            return this.SendRequest<RetQRCode_OrderCabinet>(request);
        }

        public RetString GetOTPInstallAppURL()
        {
            var request = new Request();
            // The two OTP calls take no arguments: one returns the app link as a string, the other
            // returns it as a QR code.
            request.Get = new GetOTPInstallAppURL_OrderCabinet();
            return this.SendRequest<RetString>(request);
        }

        public RetQRCode_OrderCabinet GetOTPInstallQRCode()
        {
            var request = new Request();
            request.Get = new GetOTPInstallQRCode_OrderCabinet();
            return this.SendRequest<RetQRCode_OrderCabinet>(request);
        }

        public RetBool GetDocsOTP_OrderCabinet(int productionId)
        {
            var request = new Request();
            // Asks for the OTP documents of the given stage; the result is only a RetBool.
            request.Get = new GetDocsOTP_OrderCabinet() { ProductionId = productionId };
            return this.SendRequest<RetBool>(request);
        }

        public RetBool SendSMSAuth(int productN)
        {
            var request = new Request();
            // Sends the SMS; CheckCodeFromSMSAuth later checks the code, and
            // IsAuthCodeSentAndConfirmedConfirmed reports the state.
            request.Get = new SendSMSAuth_OrderCabinet { ProductN = productN };
            return SendRequest<RetBool>(request);
        }

        public RetBool CheckCodeFromSMSAuth(int productN, byte[] smsHash)
        {
            var request = new Request();
            // The code is sent as the hash bytes the caller supplies, not as plain text.
            request.Get = new CheckAuthCode_OrderCabinet { ProductN = productN, Hash = smsHash };
            return SendRequest<RetBool>(request);
        }

        public RetSMSSentAndConfirmed IsAuthCodeSentAndConfirmedConfirmed(int productN)
        {
            var request = new Request();
            // Reports in one reply whether the SMS was sent and whether it was confirmed.
            request.Get = new IsSMSAuthConfirmed_OrderCabinet { ProductN = productN };
            return SendRequest<RetSMSSentAndConfirmed>(request);
        }

        public RetBool GenerateBlanksSMS(int productN)
        {
            var request = new Request();
            // Asks the server to generate the blanks for the SMS flow for this product.
            request.Get = new GenerateBlanksSMS_OrderCabinet { ProductN = productN };
            return SendRequest<RetBool>(request);
        }

        public RetBool AddLog(int productionId, string text)
        {
            var request = new Request();
            // Writes a log line tied to a production stage; AddTechLog ties its line to a product
            // number instead.
            request.Get = new AddLog_OrderCabinet { ProductionId = productionId, Text = text };
            return SendRequest<RetBool>(request);
        }

        public RetBool AddTechLog(int productN, string text)
        {
            var request = new Request();
            // Technical log line keyed by productN.
            request.Get = new AddTechLog_OrderCabinet { ProductN = productN, Text = text };
            return SendRequest<RetBool>(request);
        }

        public RetStringArray GetOldCertificates(int productionId)
        {
            var request = new Request();
            // Returns the old certificates of the stage as a RetStringArray.
            request.Get = new GetOldCertificates_OrderCabinet { ProductionId = productionId };
            return SendRequest<RetStringArray>(request);
        }

        public RetBool ActivateCodeForCertificateByCertificate(int productN, string certificate, string signatureBase64)
        {
            var request = new Request();
            // The certificate and its signature are both passed as Base64 strings and are not
            // checked on this side.
            request.Get = new ActivateCertificateByCert_OrderCabinet { ProductN = productN, CertificateBase64 = certificate, SignatureBase64 = signatureBase64 };
            return SendRequest<RetBool>(request);
        }

        public RetBool UpdateBirthDayAndGender(int userId, string gender, DateTime? birthDate)
        {
            var request = new Request();
            // birthDate may be null and is passed on unchanged with the gender text.
            request.Get = new UpdateBirthDayAndGender() { BirthDay = birthDate, Gender = gender, UserId = userId };
            return SendRequest<RetBool>(request);
        }

        public RetBool UpdatePassportIssuerCode(int userId, string code)
        {
            var request = new Request();
            // Updates the passport issuer code for the given user.
            request.Get = new UpdatePassportIssuerCode() { Code = code, UserId = userId };
            return SendRequest<RetBool>(request);
        }

        public RetString GetRegionName(int codeId)
        {
            var request = new Request();
            // Returns the region name for the given code id.
            request.Get = new GetRegionName_OrderCabinet() { CodeId = codeId };
            return SendRequest<RetString>(request);
        }

        public RetBool CheckSnils(string snils)
        {
            var request = new Request();
            // The number is sent as given; RetBool holds the server's verdict.
            request.Get = new SnilsCheck() { Snils = snils };
            return SendRequest<RetBool>(request);
        }

        public RetBool IsActiveConnectionExists(string inn, string kpp)
        {
            var request = new Request();
            // The protocol class is named with its full namespace so that the request type is
            // chosen explicitly instead of by name lookup.
            request.Get = new Xml.Protocol.OrderCabinet.IsActiveConnectionExists() { INN = inn, KPP = kpp };
            return SendRequest<RetBool>(request);
        }

        public RetBool SendInvite(int edoOperatorId, RoamingOrder order, string edoId)
        {
            var request = new Request();
            // Unlike CreateRoamingOrder, this sends the operator-side EdoId together with the
            // roaming order.
            request.Get = new SendInvite()
            {
                EdoOperatorId = edoOperatorId,
                EdoId = edoId,
                Order = order
            };
            return this.SendRequest<RetBool>(request);
        }

        public RetString GetUserEtranLogin(int productN)
        {
            var request = new Request();
            // Reads the login that SetUserEtranLogin stores for the product.
            request.Get = new GetUserEtranLogin() { ProductN = productN };
            return this.SendRequest<RetString>(request);
        }

        public RetBool SetUserEtranLogin(int productN, string login)
        {
            var request = new Request();
            // Stores the login for the product; GetUserEtranLogin reads it back.
            request.Get = new SetUserEtranLogin() { ProductN = productN, Login = login };
            return this.SendRequest<RetBool>(request);
        }

        public RetOrderProduct GetOrderProductFromOldOrder(string certHash, int certificateTemplate)
        {
            var request = new Request();
            // certificateTemplate is sent in the field TemplateId, next to the certificate hash.
            request.Get = new GetOrderProductFromOldOrder() { CertHash = certHash, TemplateId = certificateTemplate };
            return this.SendRequest<RetOrderProduct>(request);
        }

        public RetBool PutFileSignature(int fileId, int productionId, bool isQualified, SignOwner signOwner, string guid, bool moveOrder)
        {
            var request = new Request();
            // The field order in the initializer does not matter; all six values are set on one
            // command before it is sent. moveOrder is passed to the server unchanged.
            request.Get = new PutFileSignature()
            {
                FileId = fileId,
                ProductionId = productionId,
                SignOwner = signOwner,
                Guid = guid, 
                IsQualified = isQualified, 
                MoveOrder = moveOrder 
            };
            return this.SendRequest<RetBool>(request);
        }

        public RetBool SetNeedEpAuthPers(int fileId, bool need)
        {
            var request = new Request();
            // need is sent as NeedEp; GetNeedEpAuthPers reads the flag back for the same file id.
            request.Get = new SetNeedEpAuthPers() { FileId = fileId, NeedEp = need };
            return this.SendRequest<RetBool>(request);
        }

        public RetBool GetNeedEpAuthPers(int fileId)
        {
            var request = new Request();
            // Reads back the flag set by SetNeedEpAuthPers.
            request.Get = new GetNeedEpAuthPers() { FileId = fileId };
            return this.SendRequest<RetBool>(request);
        }

        public RetInt GetClientDocSignType(int userId)
        {
            var request = new Request();
            // The sign type is returned as a plain integer in RetInt; SetClientDocSignType stores
            // it.
            request.Get = new GetClientDocSignType() { UserId = userId };
            return this.SendRequest<RetInt>(request);
        }

        public RetBool SetClientDocSignType(int userId, int signType)
        {
            var request = new Request();
            // Stores the sign type that GetClientDocSignType returns.
            request.Get = new SetClientDocSignType() { UserId = userId, SignType = signType };
            return this.SendRequest<RetBool>(request);
        }

        public RetString GetOrgHeadEmail(int productN)
        {
            var request = new Request();
            // Reads the org head email stored per product.
            request.Get = new GetOrgHeadEmail() { ProductN = productN };
            return this.SendRequest<RetString>(request);
        }

        public RetBool SetOrgHeadEmail(int productN, string email)
        {
            var request = new Request();
            // Stores the email that GetOrgHeadEmail returns.
            request.Get = new SetOrgHeadEmail() { ProductN = productN, Email = email };
            return this.SendRequest<RetBool>(request);
        }

        public RetBool SendOrgHeaderMail(int productionId)
        {
            var request = new Request();
            // Sends the mail for the given stage; the address comes from data the server holds,
            // not from this call.
            request.Get = new SendOrgHeaderMail() { ProductionId = productionId };
            return this.SendRequest<RetBool>(request);
        }

        public RetBool SetIdentificationKind(int productionId,
            IdentificationKind identificationKind, UserIdentificationPoint userIdentificationPoint)
        {
            var request = new Request();
            // Both choices are sent in one call. GetIdentificationKind and
            // GetUserIdentificationPoint read them back separately as integers.
            request.Get = new SetIdentificationKind()
            {
                ProductionId = productionId,
                IdentificationKind = identificationKind,
                UserIdentificationPoint = userIdentificationPoint
            };
            return this.SendRequest<RetBool>(request);
        }
        public RetInt GetIdentificationKind(int productionId)
        {
            var request = new Request();
            // The kind comes back as a RetInt, not as the IdentificationKind type used when it is
            // set.
            request.Get = new GetIdentificationKind() { ProductionId = productionId };
            return this.SendRequest<RetInt>(request);
        }

        public RetInt GetUserIdentificationPoint(int productionId)
        {
            var request = new Request();
            // The point also comes back as a RetInt, not as UserIdentificationPoint.
            request.Get = new GetUserIdentificationPoint() { ProductionId = productionId };
            return this.SendRequest<RetInt>(request);
        }

        public RetBool CheckInn(string inn)
        {
            var request = new Request();
            // The INN is sent as given; RetBool holds the server's verdict.
            request.Get = new CheckInn() { Inn = inn };
            return this.SendRequest<RetBool>(request);
        }

        public RetRegions GetRegions()
        {
            var request = new Request();
            // Parameterless request for the regions list, returned as RetRegions.
            request.Get = new GetRegions();
            return this.SendRequest<RetRegions>(request);
        }

        public RetInt GetOrderWorkflowStep(int productionId)
        {
            var request = new Request();
            // The step number is returned as a RetInt.
            request.Get = new GetOrderWorkflowStep() { ProductionId = productionId };
            return this.SendRequest<RetInt>(request);
        }

        public RetBool CloneUserFilesFromBaseOrder(OrderProduct orderProduct, bool isAccredited)
        {
            var request = new Request();
            // The base order product is embedded whole, together with the isAccredited flag.
            request.Get = new CloneUserFilesFromBaseOrder() { BaseOrderProduct = orderProduct, IsAccredited = isAccredited };
            return this.SendRequest<RetBool>(request);
        }

        public RetBool SetStartWorkWithResource(int productionId)
        {
            var request = new Request();
            // Overload by productionId; the sku overload sends a different command class.
            request.Get = new SetStatusStartWorkWithResource() { ProductionId = productionId };
            return this.SendRequest<RetBool>(request);
        }

        public RetMchdAddResult_OrderCabinet AddMchd(byte[] content, byte[] signature, string mchdFileName, bool alsoLoadToCustomBoss)
        {
            var request = new Request();
            // The document and its signature are both sent as byte arrays inside the XML request.
            // alsoLoadToCustomBoss asks the server to send it on to the custom-boss system as
            // well.
            request.Get = new AddMchd_OrderCabinet() { Content = content, Signature = signature, 
                MchdFileName = mchdFileName, AlsoLoadToCustomBoss = alsoLoadToCustomBoss };
            return this.SendRequest<RetMchdAddResult_OrderCabinet>(request);
        }

        public RetMchdInfo_OrderCabinet GetMchdInfo(string guid, bool alsoLoadToCustomBoss)
        {
            var request = new Request();
            // Looks the document up by its guid, with the same alsoLoadToCustomBoss flag as
            // AddMchd.
            request.Get = new GetMchdInfo_OrderCabinet() { MchdGuid = guid, AlsoLoadToCustomBoss = alsoLoadToCustomBoss };
            return this.SendRequest<RetMchdInfo_OrderCabinet>(request);
        }
    }
}
