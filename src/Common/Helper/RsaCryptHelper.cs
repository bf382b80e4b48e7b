/*
 * Encrypts and decrypts byte arrays with RSA keys given as XML strings, creating a fresh provider
 * for each call and disposing it afterwards; on failure both helpers log and return null instead
 * of throwing.
 */
using System;
using System.Security.Cryptography;

namespace Common.Helper
{
    public static class RsaCryptHelper
    {
        /// <summary>
        /// Any exception, including malformed key XML, is logged and gives null; the data must fit
        /// in one RSA block for the key size and padding.
        /// </summary>
        public static byte[] RSAEncrypt(byte[] DataToEncrypt, string keyXml, bool DoOAEPPadding)
        {
            try
            {
                byte[] encryptedData;

                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {
                    RSA.FromXmlString(keyXml);

                    encryptedData = RSA.Encrypt(DataToEncrypt, DoOAEPPadding);
                }
                return encryptedData;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return null;
            }
        }

        /// <summary>
        /// Only CryptographicException is caught; the key XML must hold the private key, and other
        /// exceptions, such as a null argument, reach the caller.
        /// </summary>
        public static byte[] RSADecrypt(byte[] DataToDecrypt, string keyXml, bool DoOAEPPadding)
        {
            try
            {
                byte[] decryptedData;

                using (RSACryptoServiceProvider RSA = new RSACryptoServiceProvider())
                {
                    RSA.FromXmlString(keyXml);

                    decryptedData = RSA.Decrypt(DataToDecrypt, DoOAEPPadding);
                }
                return decryptedData;
            }
            catch (CryptographicException e)
            {
                Logger.DebugError(e);
                return null;
            }
        }

        /// <summary>
        /// Returns a live provider loaded from the XML, which the caller owns and must dispose; a
        /// bad key throws here.
        /// </summary>
        public static RSACryptoServiceProvider ImportKeyFromXML(string keyXML)
        {
            RSACryptoServiceProvider publicKey = new RSACryptoServiceProvider();
            publicKey.FromXmlString(keyXML);
            return publicKey;
        }
    }
}
