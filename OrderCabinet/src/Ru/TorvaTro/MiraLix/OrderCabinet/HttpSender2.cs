/*
 * Posts a multipart/form-data request over HTTP or HTTPS and collects the whole reply as bytes.
 * HttpSender2 checks the address and builds an HttpWebRequest with proxy settings and optional
 * client certificates. It then hands the request to MultiPartForm, which sets POST and the
 * boundary header and opens the request stream at once. Callers add text fields and files with
 * AddData and AddFile, which are written straight onto that stream, and then call Send. Send
 * writes the closing boundary, reads the reply into Response and closes it; disposing without Send
 * only finishes and closes the body.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    /// <summary>
    /// Выполняет обмен данными 
    /// </summary>
    public class HttpSender2 : System.IDisposable
    {
        private bool disposed = false;
        private string uri = null;
        private X509Certificate2Collection sslUserCerts = null;
        private string contentType = null;
        private NameValueCollection headers = null;
        private MultiPartForm multiPartForm = null;
        /// <summary>
        /// Created once in the constructor; proxy and certificates must be set on it before
        /// MultiPartForm opens its request stream.
        /// </summary>
        private HttpWebRequest request = null;
        private HttpWebResponse response = null;

        /// <summary>
        /// Ответ
        /// </summary>
        public byte[] Response { get; private set; }


        /// <summary>
        /// Тип исходящего (отправляемого) контента.
        /// </summary>
        public string ContentType { get { return contentType; } set { contentType = value; } }

        public HttpSender2(string uri) 
            : this(uri, null, null, null)
        { }

        public HttpSender2(string uri, string contentType)
            : this(uri, null, contentType, null)
        { }

        public HttpSender2(string uri, X509Certificate2Collection userSslCert, string contentType, NameValueCollection headers)
        {
            if (uri == null)
                throw new System.ArgumentNullException("uri");

            System.Uri u;
            if (System.Uri.TryCreate(uri, System.UriKind.Absolute, out u))
            {
                if (u.Scheme == System.Uri.UriSchemeHttps || u.Scheme == System.Uri.UriSchemeHttp)
                {
                    this.uri = uri;
                }
                else
                {
                    throw new System.ArgumentException("Адрес должен начинаться с http[s]", "uri");
                }
            }
            else
            {
                throw new System.ArgumentException("Задан некорректный адрес", "uri");
            }
            this.sslUserCerts = userSslCert;
            // Null becomes an empty string. The value only backs the ContentType property, because
            // MultiPartForm sets the request's own content type.
            this.contentType = contentType == null ? "" : contentType;
            this.headers = headers;

            request = (HttpWebRequest)WebRequest.Create(this.uri);

            // With a proxy, the system default proxy is used with the current user's credentials,
            // or an explicit host and port. That explicit proxy gets a login only when
            // ProxyLogin.IsNullOrEmpty() is false.
            if (Context.Settings.UseProxy)
            {
                if (Context.Settings.UseDefaultProxy)
                {
                    request.Proxy = WebRequest.DefaultWebProxy;
                    request.Proxy.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    request.Proxy = new WebProxy(Context.Settings.ProxyUrl, Context.Settings.ProxyPort);
                    if (!Context.Settings.ProxyLogin.IsNullOrEmpty())
                        request.Proxy.Credentials = new NetworkCredential(Context.Settings.ProxyLogin, Context.Settings.ProxyPswd);
                }
            }
            else
            {
                // Null turns proxying off, so the request goes direct even if a system proxy is
                // configured.
                request.Proxy = null;
            }

            if (sslUserCerts != null)
                request.ClientCertificates = sslUserCerts;

            // Must come last, because opening the request stream here fixes the request's headers
            // and settings.
            multiPartForm = new MultiPartForm(request);
        }

        /// <summary>
        /// Добавляет данные в тело запроса.
        /// </summary>
        /// <param name="name">Наименование.</param>
        /// <param name="value">Значение.</param>
        public void AddData(string name, string value)            // Формируем тело запроса
        {
            multiPartForm.AddData(name, value);
        }

        /// <summary>
        /// Добавляет файл в тело запроса.
        /// </summary>
        /// <param name="name">Наименование.</param>
        /// <param name="filePath">Полный путь к файлу.</param>
        /// <param name="fileData">Содержимое файла.</param>
        public void AddFile(string name, string filePath, byte[] fileData)
        {
            multiPartForm.AddFile(name, filePath, fileData);
        }

        /// <summary>
        /// Отправляет запрос и получает ответ.
        /// </summary>
        public void Send()
        {
            // Закрываем запрос. После ЭТОГО метода нельзя объявлять новые заголовки и тело запроса.
            multiPartForm.Dispose();

            // Выполняем отправку запроса.
            response = (HttpWebResponse)request.GetResponse();

            // Send must come after every AddData and AddFile call, since the body stream is closed
            // just before GetResponse.
            Response = ReadBytesFromHTTPWebResponse(ref response);

            response.Close();
        }

        /// <summary>
        /// Вчитывает в массив байтов содержимое ответа.
        /// </summary>
        /// <param name="response">Ответ.</param>
        /// <returns>Возвращает массив байтов.</returns>
        private byte[] ReadBytesFromHTTPWebResponse(ref HttpWebResponse response)
        {
            // ContentLength is -1 when the reply has no length header and 0 for an empty body.
            // Both cases take the loop branch.
            int dataLegth = (int)response.ContentLength;
            byte[] responseBytes = null;

            // A known positive length is read in one ReadBytes call of exactly that many bytes.
            if (dataLegth > 0)
                using (BinaryReader responseReader = new BinaryReader(response.GetResponseStream()))
                    responseBytes = responseReader.ReadBytes(dataLegth);
            else
                using (BinaryReader responseReader = new BinaryReader(response.GetResponseStream()))
                    using (MemoryStream tmpBuf = new System.IO.MemoryStream())
                    {
                        // Reads in 8 KB chunks until Read returns 0. For example, 20000 bytes
                        // arrive as 8192 + 8192 + 3616 and end on a read of 0.
                        byte[] buff = new byte[8192];
                        int read = 0;
                        do
                        {
                            read = responseReader.Read(buff, 0, buff.Length);
                            if (read > 0)
                                tmpBuf.Write(buff, 0, read);
                        } while (read > 0);
                        responseBytes = tmpBuf.ToArray();
                    }
            return responseBytes;
        }

        public void Dispose()
        {
            // The flag stops a second Dispose from reaching MultiPartForm again.
            if (!disposed)
            {
                multiPartForm.Dispose();
                disposed = true;
            }
        }
    }

    /// <summary>
    /// Writes a multipart/form-data body straight onto an open request stream, one part per call,
    /// in call order.
    /// </summary>
    public class MultiPartForm : System.IDisposable
    {
        private System.IO.Stream stream;
        private bool disposed = false;

        /// <summary>
        /// A fresh GUID in "N" format gives ten dashes followed by 32 hex digits, so the boundary
        /// is unlikely to appear inside part data.
        /// </summary>
        private string boundary = string.Format("----------{0:N}", System.Guid.NewGuid());
        /// <summary>
        /// With boundary B, name "id" and value "42", this produces "--B", the Content-Disposition
        /// line, a blank line, "42", each ended by Environment.NewLine.
        /// </summary>
        private string templateData = "--{0}" + System.Environment.NewLine +
                                      "Content-Disposition: form-data; name=\"{1}\"" + System.Environment.NewLine +
                                      System.Environment.NewLine + "{2}" + System.Environment.NewLine;

        /// <summary>
        /// The filename field carries FilePath exactly as passed, and the file bytes follow the
        /// blank line that ends this header.
        /// </summary>
        private string templateFile = "--{0}" + System.Environment.NewLine +
                                      "Content-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"" + System.Environment.NewLine +
                                      "Content-Type: {3}" + System.Environment.NewLine +
                                      "Content-Transfer-Encoding: binary" + System.Environment.NewLine +
                                      System.Environment.NewLine;

        /// <summary>
        /// The final "--B--" marks the end of the body, so it is written only once, in Close.
        /// </summary>
        private string templateEnd = "--{0}--" + System.Environment.NewLine;

        /// <summary>
        /// Method and ContentType are set before GetRequestStream, because the request's headers
        /// can no longer change once its stream is open.
        /// </summary>
        public MultiPartForm(System.Net.HttpWebRequest request)
        {
            request.Method = "POST";
            request.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
            stream = request.GetRequestStream();
        }

        /// <summary>
        /// Name and Value go into the template unchanged and are encoded as UTF-8.
        /// </summary>
        public void AddData(string Name, string Value)            // Формируем тело запроса
        {
            byte[] bData = System.Text.Encoding.UTF8.GetBytes(string.Format(templateData, boundary, Name, Value));
            stream.Write(bData, 0, bData.Length);
        }

        public void AddFile(string Name, string FilePath)
        {
            AddFile(Name, FilePath, "application/octet-stream");
        }

        public void AddFile(string Name, string FilePath, string FileType)
        {
            // The file is opened with ReadWrite sharing, so a file that another process holds open
            // for writing can still be read. The stream is closed once the part is written.
            using (FileStream FileData = new FileStream(FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                AddFile(Name, FilePath, FileData, FileType);
            }
        }

        public void AddFile(string Name, string FilePath, FileStream FileData, string FileType)
        {
            // Rewinds the stream so the whole file is sent even if the caller has already read
            // from it.
            FileData.Seek(0, SeekOrigin.Begin);

            byte[] bData = System.Text.Encoding.UTF8.GetBytes(string.Format(templateFile, boundary, Name, FilePath, FileType));
            stream.Write(bData, 0, bData.Length);

            byte[] bFile = new byte[(int)FileData.Length];
            FileData.Read(bFile, 0, (int)FileData.Length);
            stream.Write(bFile, 0, bFile.Length);

            // This newline ends the file data so the next "--boundary" starts on its own line.
            byte[] bNl2 = System.Text.Encoding.UTF8.GetBytes(System.Environment.NewLine);      // Break before the next boundary
            stream.Write(bNl2, 0, bNl2.Length);
        }

        public void AddFile(string Name, string FilePath, byte[] FileData)
        {
            AddFile(Name, FilePath, FileData, "application/octet-stream");
        }

        public void AddFile(string Name, string FilePath, byte[] FileData, string FileType)
        {
            byte[] bData = System.Text.Encoding.UTF8.GetBytes(string.Format(templateFile, boundary, Name, FilePath, FileType));
            stream.Write(bData, 0, bData.Length);

            stream.Write(FileData, 0, FileData.Length);

            byte[] bNl2 = System.Text.Encoding.UTF8.GetBytes(System.Environment.NewLine);      // Break before the next boundary
            stream.Write(bNl2, 0, bNl2.Length);
        }

        public void Close()
        {
            // Writes the closing boundary and closes the stream. Setting disposed stops Dispose
            // from writing the terminator a second time.
            byte[] bEnd = System.Text.Encoding.UTF8.GetBytes(string.Format(templateEnd, boundary));
            stream.Write(bEnd, 0, bEnd.Length);
            stream.Close();
            disposed = true;
        }

        public void Dispose()
        {
            // Dispose only calls Close when Close has not run yet.
            if (!disposed)
            {
                Close();
                disposed = true;
            }
        }
    }
}
