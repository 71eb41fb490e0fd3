/*
 * Entry point of the Windows Forms application: it configures rendering, stores a SOAP service
 * client in shared context, then shows StartForm.
 */
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using System;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Set before Application.Run, so the client exists before StartForm is constructed.
            Context.ReqisterService = new RegisterService.SoapDoc();
            Application.Run(new StartForm());
        }
    }
    
}
