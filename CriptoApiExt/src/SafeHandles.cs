using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace CriptoApiExt
{
    /// <summary>
    /// Владеет контекстом сертификата CryptoAPI; освобождает его через CertFreeCertificateContext.
    /// </summary>
    internal sealed class SafeCertContextHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeCertContextHandle() : base(true) { }

        [DllImport(CAPIExt.CRYPT32, SetLastError = true)]
        private static extern bool CertFreeCertificateContext(IntPtr pCertContext);

        protected override bool ReleaseHandle()
        {
            return CertFreeCertificateContext(handle);
        }
    }

    /// <summary>
    /// Владеет памятью LocalAlloc; освобождает её через LocalFree.
    /// </summary>
    internal sealed class SafeLocalAllocHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        private SafeLocalAllocHandle() : base(true) { }

        /// <summary>
        /// Каждый вызов даёт новый недействительный дескриптор: вызывающий код его освобождает.
        /// </summary>
        internal static SafeLocalAllocHandle InvalidHandle
        {
            get { return new SafeLocalAllocHandle(); }
        }

        [DllImport(CAPIExt.KERNEL32, SetLastError = true)]
        private static extern IntPtr LocalFree(IntPtr hMem);

        protected override bool ReleaseHandle()
        {
            return LocalFree(handle) == IntPtr.Zero;
        }
    }
}
