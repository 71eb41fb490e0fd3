/*
 * Declares the P/Invoke entry points into LinkCertToStore.dll for certificate conversion,
 * requests, installation, tests, registration and signing, and the success code used with their
 * int results. The native functions read and write only caller-supplied buffers, and each buffer
 * is passed with its size, so callers must allocate the buffers and release them.
 */
using Ru.TorvaTro.MiraLix.Classes;
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    /// <summary>
    /// DLL LinkCertToStore.dll
    /// </summary>
    
    class NativeMethods
    {
        /// <summary>
        /// Zero is the conventional success value for the int results of these imports.
        /// </summary>
        public const int S_OK = 0; //Нет ошибки

        /// <summary>
        /// Per-parameter MarshalAs overrides CharSet.Auto: the certificate and error buffers go as
        /// ANSI, the name, passport fields and XML output as UTF-16. Output StringBuilders need a
        /// capacity of at least the length passed.
        /// </summary>
        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Auto)]
        public static extern int ConvertCertToXMLString(
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder b64Cert,
                [MarshalAs(UnmanagedType.LPWStr)]string fio,
                [MarshalAs(UnmanagedType.LPWStr)]string passNumber,
                [MarshalAs(UnmanagedType.LPWStr)]string passIss,
                [MarshalAs(UnmanagedType.LPWStr)]StringBuilder xml_ret,
                int lenxml,
                [MarshalAs(UnmanagedType.LPStr)] StringBuilder errorbuf,
                int lenbuf
            );

        /// <summary>
        /// The caller owns the unmanaged buffer and passes its length in leninfo.
        /// </summary>
        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Unicode)]
        public static extern int GetEtranECPInfo(
                IntPtr info,
                int leninfo
            );

        /// <summary>
        /// The string parameter is marshalled as UTF-16, while the request and info outputs are raw
        /// caller-allocated buffers sized by lenreq and lenbuf.
        /// </summary>
        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Unicode)]
        public static extern int CreateCertRequest(
                string param,
                IntPtr pszReq,
                int lenreq,
                IntPtr infobuf,
                int lenbuf
            );

        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Ansi)]
        public static extern int InstallCertToContainer(
                IntPtr pc,
                IntPtr container,
                IntPtr errorbuf,
                int lenbuf
            );

        /// <summary>
        /// With the default marshalling, each bool travels as a four-byte Win32 BOOL. signed_result
        /// receives a pointer written by the native side.
        /// </summary>
        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Ansi)]
        public static extern int MakeTest(
                string cont_name, 
                bool needTestTSP, 
                bool needTestOCSP,                
                out IntPtr signed_result,
                IntPtr errorbuf,
                int lenbuf
            );

        /// <summary>
        /// These two calls return nothing, so no status code is available to the caller.
        /// </summary>
        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Auto)]
        public static extern void SKUCertRegister(
                IntPtr parentHandle,
                int csp_type,
                int orderId,
                int productionId
            );

        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Auto)]
        public static extern void SKUCertRenew(IntPtr parentHandle);

        /// <summary>
        /// cbSigned is passed by reference, so the native side can read it and write a new value
        /// back.
        /// </summary>
        [DllImport("LinkCertToStore.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr SignWithoutInstallCert(
            IntPtr pbData, int cbData,
            IntPtr pbCert, int cbCert,
            int type_csp,
            [MarshalAs(UnmanagedType.LPStr)] string pszContName,
            ref UInt32 cbSigned,
            [MarshalAs(UnmanagedType.LPStr)] string errorbuf,
            int lenbuf
            );
    }
}
