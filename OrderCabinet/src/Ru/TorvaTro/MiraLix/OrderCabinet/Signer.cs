/*
 * Produces detached CMS signatures over a byte array in two ways. Sign finds the signer
 * certificate by thumbprint in the current user's personal store and signs with SignedCms.
 * SignByNewCert copies the data and the Base64-decoded certificate into unmanaged memory and
 * passes them, with a key container name, to a native signing routine. It then copies the returned
 * signature back into a managed array.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// ЭЦП
	/// </summary>
	static class Signer
	{
		/// <summary>
    /// Подписание
    /// </summary>
    /// <param name="SignerCertHash">SHA-1 хэш подписанта</param>
    /// <param name="data">данные для подписи</param>
		/// <returns>подпись</returns>
		public static byte[] Sign(string SignerCertHash, byte[] data)
    {
        ContentInfo contentInfo = new ContentInfo(data);
        // The second argument makes the signature detached, so the encoded result holds no content
        // and verification needs the original data.
        SignedCms signedCms = new SignedCms(contentInfo, true);

        X509Certificate2 signerCert = null;

        StoreLocation storeLocation = StoreLocation.CurrentUser;
        X509Store store = new X509Store(StoreName.My, storeLocation);

        try
        {
            store.Open(OpenFlags.ReadOnly);
            // Passing false for validOnly also matches expired or unverifiable certificates; the
            // first match is used.
            X509Certificate2Collection collection = store.Certificates.Find(X509FindType.FindByThumbprint, SignerCertHash, false);
            // When no certificate matches, the caller gets null instead of a signature.
            if (collection == null)
            {
                return null;
            }
            if (collection.Count == 0)
            {
                return null;
            }
            signerCert = collection[0];

            CmsSigner signer = new CmsSigner(signerCert);
            // Only the signer's own certificate is embedded, not its chain.
            signer.IncludeOption = X509IncludeOption.EndCertOnly;
            signer.SignedAttributes.Add(new Pkcs9SigningTime());

            // Passing false for silent lets the provider prompt the user, for example for a key
            // PIN.
            signedCms.ComputeSignature(signer, false);
        }
        finally
        {
            // The store is closed on every path, including the early null returns.
            store.Close();
        }
        return signedCms.Encode();
    }

		/// <summary>
		/// Подписание
		/// (Контейнер подписывающего должен быть уже доступен)
		/// </summary>
		/// <param name="keyContainerName">имя контейнера закрытого ключа</param>
		/// <param name="certBase64">сертификат подписанта в формате Base64</param>
		/// <param name="data">данные для подписи</param>
		/// <returns>подпись</returns>
		public static byte[] SignByNewCert(string keyContainerName, string certBase64, byte[] data)
    {
			string pin = string.Empty;

			IntPtr dataUnmanagedPtr = Marshal.AllocHGlobal(data.Length);
			Marshal.Copy(data, 0, dataUnmanagedPtr, data.Length);

			byte[] cert = Convert.FromBase64String(certBase64);
			IntPtr certUnmanagedPtr = Marshal.AllocHGlobal(cert.Length);
			Marshal.Copy(cert, 0, certUnmanagedPtr, cert.Length);

			uint signLength = 0;

			// Подпись
			IntPtr signUnmanagedPtr = NativeMethods.SignWithoutInstallCert(dataUnmanagedPtr, data.Length, certUnmanagedPtr, cert.Length, 
				80, keyContainerName, ref signLength, pin, pin.Length);

			// Подпись
			byte[] sign = new byte[signLength];
			// signLength is filled in by the native call through the ref parameter, so the copy
			// length is known only after it returns.
			Marshal.Copy(signUnmanagedPtr, sign, 0, sign.Length);

			// Освобождение неуправляемой памяти
			Marshal.FreeHGlobal(dataUnmanagedPtr);
			Marshal.FreeHGlobal(certUnmanagedPtr);
			Marshal.FreeHGlobal(signUnmanagedPtr);

			return sign;
    }

	}
}
