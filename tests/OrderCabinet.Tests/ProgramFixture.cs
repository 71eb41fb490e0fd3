using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using OrderCabinetServer;
using Ru.TorvaTro.MiraLix.OrderCabinet;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Xunit;

// The program keeps its state in the static Context: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OrderCabinet.Tests
{
    /// <summary>
    /// The stand-in server on a free loopback port, and the program's Context pointed at it the way
    /// Program.Main and StartForm join them (settings, SoapDoc, credentials).
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public readonly Server Server;
        public readonly string Url;

        public StandIn()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Server = new Server(port, Path.Combine(Store.BaseDir, "seed.xml"));
            Server.Start();
            Url = "http://127.0.0.1:" + port;

            // Settings.xml of the program lives under the Personal folder: keep the tests' own.
            Environment.SetEnvironmentVariable("HOME", Path.Combine(Path.GetTempPath(), "ordercabinet-tests"));
            Context.Settings = new Ru.TorvaTro.MiraLix.OrderCabinet.Store.Settings();
            Context.Settings.Init();
            Context.Settings.Url = Url;
            Context.Settings.UrlNoSsl = Url;
            Context.ReqisterService = new SoapDoc();
            Context.ClientCertificate = null;
            Context.IsRoaming = false;
            Context.RefOrder = null;
            Context.Order = null;
            Context.Map = null;
        }

        /// <summary>Log-in by login and password as StartForm does it: the order, then the map.</summary>
        public void LogIn(string login, string pswd)
        {
            Context.Login = login;
            Context.Pswd = pswd;
            Assert.True(Context.LoadOrder(null, true));
            Context.LoadMap(null);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// Answers the program's modal message boxes while a test drives a form, and keeps their texts.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        /// <summary>What the next message box answers (Cancel when closed without a choice).</summary>
        public DialogResult Answer = DialogResult.Cancel;
        private readonly Timer timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f.Modal && f.GetType().FullName.Contains("MessageBox"))) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texts.Add(text == null ? f.Text : (string)text.GetValue(f));
                    f.DialogResult = Answer;
                    f.Close();
                    break;
                }
            };
            timer.Start();
        }

        public string All { get { return string.Join("\n", Texts); } }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}

namespace OrderCabinet.Tests
{
    /// <summary>
    /// The RSA test certificate of Petrov P.P. (INN 5009876546, the edo organisation) with its key, and the
    /// certificate log-in StartForm.LoginByCertificate makes with it.
    /// </summary>
    public static class TestCert
    {
        public static readonly System.Security.Cryptography.X509Certificates.X509Certificate2 Cert =
            new System.Security.Cryptography.X509Certificates.X509Certificate2(Convert.FromBase64String(
            "MIIISQIBAzCCCA8GCSqGSIb3DQEHAaCCCAAEggf8MIIH+DCCBPcGCSqGSIb3DQEHBqCCBOgwggTkAgEAMIIE3QYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIf/67uB0igFkCAggA" +
            "gIIEsAUm5Jq5VfvuDPaAvBn6o0xr2I4qblva1BdA2akn31DSUekLSHJAZIrZ9l/0tarozeXRU7QVRRJvfvi78zKRlVTgITdE/4EOrGGFlCc2w2uJI99h5wj3l9vaidHa5FkBiO9OigBl" +
            "flsAixA/5+1nRN9zWQh3h1Ub5WWO9OSZS5SyxbE8J70AkkvIxfwY6ttk/njOFWFw8E/nEqavX01UEoP0NxrW/c28f6oBpmRHkd+Y8bvzE8hzlCzOpmWd2za/QcSbgKBJrOqOdnPRTRqk" +
            "1EpBV3H2bVvW/c302+cJc8icT23+TFbGE92cqJWtdQWkMPEyFrdKsKVWj6UYfUTWdqiqXiu+go/kZCEjHVNPIizCDoFKoUwN9QNlAoM0AupHXYeuRXgWemSAS7nO/lm2rRK352RZz7ni" +
            "gK1IjWfM2eDS5eKvpG1hCQ0VNPOzJGV4m6ErDi/GDfvJ+qk2WHNC7x/DEj8I8E0kkqQjgyMEp1pcuvMQVJpTMVWaX+E/TpfxeUzE/k3UEPzBofepN1e4hX/TDAUGWMXk1DHgWSeEMT8c" +
            "SGclRuiPnM3uTHUiJb0fhuU6UvB6OlKU9+K4p8yJ0IKmPzE7/gotJeakTbS3NgA0Cc2ohL84RsZPuFlRZkhRISCK39U+MMVI4cNE29RHnf8jWV+IiVS3mpQdaWgfIs/17ATgnbclLeE/" +
            "c1npzFnPrf0xtlkJ++zF7AW61W/L75hk4CQi9DcMdI953WM2BDX94t1aRSlzhsSGRFABbmRJB2aHYggnxpnMEBhHlbxKUg/4O/Jz6IjfwxWhfJbzojNZDTyUVM/X5sKkx67u8AQ1tWjp" +
            "mZFffs7FYfMGNOkbPEdoq2IEUSO0wORMG5GZ31lt61kWMA/ITj0BDlQgFMNRMamAzHhpTgbJiXaqddghSYm6rvorDiEmgxZdnpQOUpPjjTNAh/YrHxyll7ha+NsSM/iVEXwesPX9MvXW" +
            "RlcjfiDu8Uw8PjYdgZSk2qYk3XmfQF4sPVrQUnJm1aEGgusC3wpaL4b3UCkImrswTXUE/GjPU+2++Q41AI7xfxldpaDlkd7ZfqMtUlhKLhv0YbynA4DfRXaZ8EAXtOyShzmIO7cuSav8" +
            "fII0ArAJ11zM4xdvncuEoEBDJVLWUMSgjziextHcSigCpWEepcSRnf6+VJD0DUxoo+33syFYf8LVshuKrspeXXlRw+7vTD61VSxdHRFbsk0gMqsY4bWfw2qaYNNsKv1tY5bPqD9Zzpe1" +
            "HFF0z1XHFrqw4g/vqb/S7PHIQm+2O/ldF1gVgnzTJvTtOAKwDMzO/VR7W1+3kVOJ0G/CorpDgQX/KGi0PILc1tOhRr3mop1ZMEk1ikO9QpKw0j7rp+l1+S9LZAo8sVGNuy06aDB35AKT" +
            "Z6IPIrBlD73IH185FD6duKtfgcv5VyoDSb+SDCg6bW7Kc0Mmilt9lzdRYT1DLJT6rKU0a8Q9aS9tQgtLpSQ9OEDLT/41NENXK490gBPe8tpwQnu/T4oFMZqZWeLTHiYUsS7DcTl6nzbl" +
            "JkOysDnGzneK3/zTxDltTkLP0dXNDuZw6Ubn8I+IdKtIOwWowGXT2+5WLAnuEnh0DDCCAvkGCSqGSIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYK" +
            "KoZIhvcNAQwBAzAOBAiKcB98LTMvQAICCAAEggKAvYgUkPH/A5AwRqrHm15YBo0gDrySa7kplHGY5w/+wcux0xAbDoakCz3j1Rlux83mHg9qWsN8RhfovuRbxMxYi8uBtih6L5sjBKfd" +
            "4pgtUkKqsVhfQY+i+DAFmODSo5CGBTN4V/+G6XLbm7pu7GqVpC0NQpwdIdaT/6LfIyUtlkF+rY7g7sM+1u/p7dH14BZ+Lweulvqp0p13xqPPGC2tSbi6RftaCq5+//fvhud/RWT0PbIi" +
            "1m7xxFhbB88qKXr6dxUTWsIe11JpK7x2T8bpzvBrL7gVMP7Gq+OhMfM3VBK6FQgwDwgzpgZcyQUjJZ7zsK/Guwkds9AdVOL2f+1Lu/VXyCq4+FslBkQ1K2ts8iBoITS3aviOBZw1Tux/" +
            "V8gNVHmLspW3P3m9GkmSfFs//wz3fBfzYOpIJSoF5wlCrYf5sI1DIAVrhQHt76hWe0aEpNYE8aPRmsYonxVEL/nP34rtpghZIL62xWK7CW0APTLagiMJ8V0/l1rZynBD+WjmjHkbORCZ" +
            "1s2/u43yUorkBOPm66WFRAetXEEcqF45N2CzG4nz4MDJN4MIdUPWSPJRi09IBuUlHdIJeMZlvj/64qn5bCt4FU43B4FpodmQOSvlif9pZ/gNXv1FF261SNTHUqFH5sTG8rCFHMt9dIzc" +
            "7HTBHBR5dpPsDygogNPaWs/R+aa7rIGAoxbt1V/adKrGM8Bs+GhNe2cUK/jebBJLQomxU+WqChjinLwanCW0rm3IQ4PDOZbXojxW5mCeXIC4VYrnHlbLwY1X+zpio77lKWo218toKe/R" +
            "/navMJw72fVPiYzqWXQWdpDRjU8H0AdyNvudDssSeXmjI0TbWi10bjElMCMGCSqGSIb3DQEJFTEWBBQM/3+RRlAvEHO/acbTw2YnfLhK9DAxMCEwCQYFKw4DAhoFAAQUeDsOCGeQsit0" +
            "tplzJPT8haFDEZIECIA8ULH+riwoAgIIAA=="),
            "test", System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);

        /// <summary>Base64 detached CMS of data by Cert.</summary>
        public static string Sign(byte[] data)
        {
            var cms = new System.Security.Cryptography.Pkcs.SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(data), true);
            cms.ComputeSignature(new System.Security.Cryptography.Pkcs.CmsSigner(Cert));
            return Convert.ToBase64String(cms.Encode());
        }

        /// <summary>Context as the certificate log-in leaves it: Login = thumbprint, Pswd = Base64 CMS of the thumbprint.</summary>
        public static void LogIn(bool isRoaming = false)
        {
            Context.ClientCertificate = Cert;
            Context.Login = Cert.Thumbprint;
            Context.Pswd = Sign(System.Text.Encoding.UTF8.GetBytes(Cert.Thumbprint));
            Context.IsRoaming = isRoaming;
        }
    }

    /// <summary>Private members of the program's forms that the tests read.</summary>
    internal static class Priv
    {
        /// <summary>A field of a form or control (base classes included).</summary>
        public static T Get<T>(object o, string name)
        {
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            for (var t = o.GetType(); ; t = t.BaseType)
                if (t.GetField(name, any) != null) return (T)t.GetField(name, any).GetValue(o);
        }
    }
}
