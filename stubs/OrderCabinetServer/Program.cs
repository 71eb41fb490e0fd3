// Stand-in for the certification centre's web service that OrderCabinet talks to through
// RegisterService/SoapDoc.cs (the real service cannot be had here). Served on 127.0.0.1:<port>:
//   POST /OrderCabinet.asmx   SOAP 1.1 ProcessRequest(byte[] request) with the MACHeader header;
//                             the bytes are a SkuRequest, the answer a SkuResponse (Handlers.cs);
//   POST /Upload.aspx         the multipart upload of HttpSender2 (Login, Pswd or Signature, FileType,
//                             ProductN, guid, RoamingOperatorId/N, IsRoaming, UploadFile); answers "OK"
//                             or the error text;
//   GET|POST /Ask.aspx        connection test: a line naming the server and the login it received;
//   GET /csp/CSPSetup.exe     the place of the CryptoPro CSP installer (a placeholder file).
// Usage: mono OrderCabinetServer.exe <port> [seed.xml]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace OrderCabinetServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: OrderCabinetServer.exe <port> [seed.xml]");
                return 2;
            }
            string seed = args.Length > 1 ? args[1] : Path.Combine(Store.BaseDir, "seed.xml");
            using (var server = new Server(port, seed))
            {
                server.Start();
                Console.WriteLine("OrderCabinetServer: http://127.0.0.1:{0}{1}, seed {2}", port, Server.SoapPath, seed);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }

    /// <summary>One part of a multipart/form-data body.</summary>
    public class Part
    {
        public string Name, FileName;
        public byte[] Data;
        public string Text { get { return Encoding.UTF8.GetString(Data); } }
    }

    public sealed class Server : IDisposable
    {
        public const string Ns = "http://tempuri.org/OrderCabinet/";
        public const string SoapAction = Ns + "ProcessRequest";
        public const string SoapPath = "/OrderCabinet.asmx", UploadPath = "/Upload.aspx", AskPath = "/Ask.aspx",
            CspPath = "/csp/CSPSetup.exe";
        const string SoapEnv = "http://schemas.xmlsoap.org/soap/envelope/";

        readonly HttpListener listener = new HttpListener();
        public readonly Store Store;
        public readonly Handlers Handlers;

        public Server(int port, string seedPath)
        {
            Store = Store.Load(seedPath);
            Handlers = new Handlers(Store);
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            bool post = ctx.Request.HttpMethod == "POST";
            try
            {
                byte[] body;
                using (var ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                if (Is(path, SoapPath) && post)
                    Soap(ctx, body);
                else if (Is(path, UploadPath) && post)
                    Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(
                        Handlers.Upload(ParseMultipart(ctx.Request.ContentType, body))));
                else if (Is(path, AskPath))
                {
                    string login = ctx.Request.QueryString["Login"];
                    if (post && (ctx.Request.ContentType ?? "").StartsWith("multipart/", StringComparison.OrdinalIgnoreCase))
                    {
                        Part p;
                        if (ParseMultipart(ctx.Request.ContentType, body).TryGetValue("Login", out p)) login = p.Text;
                    }
                    Reply(ctx, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(
                        "OrderCabinetServer (stand-in of the certification centre's web service): login " + login));
                }
                else if (Is(path, CspPath) && !post)
                    Reply(ctx, 200, "application/octet-stream", File.ReadAllBytes(
                        Path.Combine(Store.BaseDir, "csp", "CSPSetup.exe")));
                else
                    Reply(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("Not found: " + path));
            }
            catch (Exception ex)
            {
                Store.Log("error", path + ": " + ex);
                try { Reply(ctx, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(ex.Message)); }
                catch (Exception) { }
            }
        }

        static bool Is(string path, string expected)
        {
            return string.Equals(path, expected, StringComparison.OrdinalIgnoreCase);
        }

        static void Reply(HttpListenerContext ctx, int status, string contentType, byte[] data)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.OutputStream.Close();
        }

        /// <summary>SOAP 1.1 document/literal: ProcessRequest(request: base64) → ProcessRequestResult.</summary>
        void Soap(HttpListenerContext ctx, byte[] body)
        {
            string action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
            if (action != SoapAction)
            {
                Fault(ctx, "soap:Client", "Unknown SOAPAction: " + action);
                return;
            }
            var doc = new XmlDocument();
            var nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("s", SoapEnv);
            nsm.AddNamespace("o", Ns);
            XmlNode request;
            byte[] requestBytes;
            try
            {
                using (var ms = new MemoryStream(body)) doc.Load(ms);
                request = doc.SelectSingleNode("/s:Envelope/s:Body/o:ProcessRequest/o:request", nsm);
                requestBytes = request == null ? null : Convert.FromBase64String(request.InnerText);
            }
            catch (Exception ex)
            {
                Fault(ctx, "soap:Client", ex.Message);
                return;
            }
            if (requestBytes == null)
            {
                Fault(ctx, "soap:Client", "No ProcessRequest/request in the body");
                return;
            }
            var macs = new List<string>();
            foreach (XmlNode n in doc.SelectNodes("/s:Envelope/s:Header/o:MACHeader/o:MAC/o:string", nsm))
                macs.Add(n.InnerText);

            byte[] answer = Handlers.Process(requestBytes, macs);

            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<soap:Envelope xmlns:soap=\"").Append(SoapEnv).Append("\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            sb.Append("<soap:Body><ProcessRequestResponse xmlns=\"").Append(Ns).Append("\"><ProcessRequestResult>");
            sb.Append(Convert.ToBase64String(answer));
            sb.Append("</ProcessRequestResult></ProcessRequestResponse></soap:Body></soap:Envelope>");
            Reply(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(sb.ToString()));
        }

        static void Fault(HttpListenerContext ctx, string code, string message)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapEnv + "\"><soap:Body><soap:Fault>" +
                "<faultcode>" + code + "</faultcode><faultstring>" + SecurityElementEscape(message) +
                "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
            Reply(ctx, 500, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(xml));
        }

        static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }

        /// <summary>
        /// Splits a multipart/form-data body into its parts by name. HttpSender2 ends its lines with
        /// Environment.NewLine, so both CRLF and LF are accepted; the style is taken from the first
        /// boundary line.
        /// </summary>
        public static Dictionary<string, Part> ParseMultipart(string contentType, byte[] body)
        {
            var parts = new Dictionary<string, Part>(StringComparer.OrdinalIgnoreCase);
            int b = (contentType ?? "").IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (b < 0) return parts;
            string boundary = contentType.Substring(b + 9).Split(';')[0].Trim().Trim('"');
            byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, delim, 0);
            byte[] nl = null;
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
                if (nl == null) nl = start < body.Length && body[start] == '\r' ? new byte[] { 13, 10 } : new byte[] { 10 };
                start += nl.Length;
                int next = IndexOf(body, delim, start);
                if (next < 0) break;
                byte[] sep = new byte[nl.Length * 2];
                Array.Copy(nl, sep, nl.Length);
                Array.Copy(nl, 0, sep, nl.Length, nl.Length);
                int headEnd = IndexOf(body, sep, start);
                if (headEnd > 0 && headEnd < next)
                {
                    string head = Encoding.UTF8.GetString(body, start, headEnd - start);
                    int dataStart = headEnd + sep.Length, dataEnd = Math.Max(dataStart, next - nl.Length);
                    var part = new Part { Name = HeaderParam(head, "name"), FileName = HeaderParam(head, "filename") };
                    part.Data = new byte[dataEnd - dataStart];
                    Array.Copy(body, dataStart, part.Data, 0, part.Data.Length);
                    if (part.Name != null) parts[part.Name] = part;
                }
                pos = next;
            }
            return parts;
        }

        static string HeaderParam(string head, string name)
        {
            string key = " " + name + "=\"";
            int i = head.IndexOf(key, StringComparison.OrdinalIgnoreCase);
            if (i < 0) key = ";" + name + "=\"";
            if (i < 0) i = head.IndexOf(key, StringComparison.OrdinalIgnoreCase);
            if (i < 0) return null;
            int s = i + key.Length, e = head.IndexOf('"', s);
            return e < 0 ? null : head.Substring(s, e - s);
        }

        static int IndexOf(byte[] data, byte[] what, int from)
        {
            for (int i = from; i <= data.Length - what.Length; i++)
            {
                int j = 0;
                while (j < what.Length && data[i + j] == what[j]) j++;
                if (j == what.Length) return i;
            }
            return -1;
        }
    }
}
