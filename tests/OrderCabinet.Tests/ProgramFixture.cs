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
