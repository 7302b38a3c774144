/*
 * Produces and checks RSA signatures over byte arrays with SHA-256, and converts between raw bytes
 * and uppercase hex text. To sign, it loads a PFX file and its password into an X509Certificate2,
 * copies the private key into a fresh RSACryptoServiceProvider through an XML round trip, signs
 * the bytes and returns the signature as hex. To verify, it takes the certificate itself as a hex
 * string, rebuilds the certificate from those bytes, copies only its public key the same way,
 * decodes the hex signature and checks it against the plain bytes. Both load steps turn any
 * failure into an ArgumentException with a fixed coded message.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;//RSA算法

namespace VerifySignTool
{
    ///<summary>
    /// 商户证书验证和商户证书签名类
    ///
    /// 第一步：读取商户证书公钥证书（plcess.cer）加载成商户公钥对象
    /// 第二部：读取商户私钥证书(outer001.pfx) 加载成商户证书私钥对象
    ///
    /// 第一步：按照签名的字段名升序排序后拼接待签名串。
    /// 成一个待签名的字符串 如data:
    /// data="key1=value1&key2=value2...."拼接价格格式为：
    /// 第一步：使用 商户私钥证书私钥对象对待签名串进行签名（如果签名结果为10进制结果需要先转位16进制）并拼接到签名串里面;
    ///
    /// 第二部：使用 商户公钥证书公钥对象进行验签;
    ///
    ///
    ///</summary>

    /// <summary>
    /// 使用时导入VerifySignTool.dll 命名空间using VerifySignTool
    /// </summary>
    public class Sign_Helper
    {
        /// <summary>
        ///  读取商户私钥证书
        /// </summary>
        public static X509Certificate2 getCertificateFromPfxFile(String pfxFileName, String password)
        {
            //证书mac/sha配方
            try
            {
                // Exportable is what lets getMerchantPrivateKey export the private key to XML
                // later; the key is placed in the machine key store and persisted.
                return new X509Certificate2(pfxFileName, password, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
            catch (Exception ex)
            {
                String exm = ex.Message;
                // A bad path and a wrong password both end up as the same E0011 error, and the
                // underlying message is not passed on.
                throw new ArgumentException("E0011:私钥证书错误，或者证书密码不正确");
            }
        }

        #region "签名方法"
        /// 用商户私钥证书签名
        public String signUserMerchantCert(String pfxFileName, String password, byte[] plain)
        {
            RSACryptoServiceProvider privateKey = getMerchantPrivateKey(pfxFileName, password);
            // SignData hashes plain with SHA-256 and signs that hash with PKCS#1 v1.5 padding.
            byte[] signature = privateKey.SignData(plain, "SHA256");

            // Each byte becomes two hex digits, so a 2048-bit key gives 256 bytes and a
            // 512-character string.
            return byteToHexStr(signature);
        }

        /// 用支付平台提供的验签证书验证签名
        public bool verifyUsePaygateCert(String certHex, byte[] plain, String signatureData)
        {
            Console.Write("\r\n bbbbbcerPath:["+certHex+"]\r\n\r\n\r\n");
            Console.Write("\r\n signatureData:[" + signatureData + "]\r\n\r\n\r\n");
            Console.Write("\r\n plain:[" + plain + "]\r\n\r\n\r\n");

            RSACryptoServiceProvider publicKey = getPaygatePublicKey(certHex);
            byte[] dataHex = hexToByte(signatureData);
            // A signature that does not match returns false, while malformed certificate or
            // signature hex throws from the helpers above.
            return publicKey.VerifyData(plain, "SHA256", dataHex);
        }
        #endregion

        #region "私有函数"
        /// <summary>
        /// 读取支付平台提供的验签证书
        /// </summary>
        /// <param name="certHex"></param>
        /// <returns></returns>
        private RSACryptoServiceProvider getPaygatePublicKey(String certHex)
        {
            X509Certificate2 certificate = getCertFromHex(certHex);

            RSACryptoServiceProvider publicKey = new RSACryptoServiceProvider();
            // Exporting with false carries only the modulus and exponent, so the new provider can
            // verify but not sign.
            publicKey.FromXmlString(certificate.PublicKey.Key.ToXmlString(false));
            return publicKey;
        }

        public RSACryptoServiceProvider getMerchantPrivateKey(String pfxFileName, String password)
        {
            X509Certificate2 certificate = getCertificateFromPfxFile(pfxFileName, password);

            RSACryptoServiceProvider privateKey = new RSACryptoServiceProvider();
            // Exporting with true needs the Exportable flag set when the PFX was loaded, and the
            // copy holds the full private parameters that SignData uses.
            privateKey.FromXmlString(certificate.PrivateKey.ToXmlString(true));
            return privateKey;
        }

        private byte[] hexToByte(String hexString)
        {
            // Spaces are stripped first, so "0A 1B" and "0A1B" both decode to {0x0A, 0x1B}.
            hexString = hexString.Replace(" ", "");
            if (hexString.Length % 2 != 0)
            {
                hexString = hexString + " ";
            }
            // With the space appended, an odd length such as 5 becomes 6 and still gives 3 bytes.
            byte[] returnBytes = new byte[hexString.Length / 2];

            for (int i = 0; i < returnBytes.Length; i++)
            {
                // Each two-character slice is parsed in base 16, e.g. "FF" becomes 255, in either
                // letter case.
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return returnBytes;
        }

        private String byteToHexStr(byte[] bytes)
        {
            String sign = "";

            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // X2 pads to two uppercase digits, so 10 becomes "0A"; a null array gives an
                    // empty string.
                    sign += bytes[i].ToString("X2");
                }
            }
            return sign;
        }

        //十六进制字符串转cert
        private static X509Certificate2 getCertFromHex(String certHex)
        {
            try
            {
                certHex = certHex.Replace(" ", "");
                if (certHex.Length % 2 != 0)
                {
                    certHex = certHex + " ";
                }
                byte[] returnBytes = new byte[certHex.Length / 2];

                for (int i = 0; i < returnBytes.Length; i++)
                {
                    returnBytes[i] = Convert.ToByte(certHex.Substring(i * 2, 2), 16);
                }

                // The decoded bytes must form an encoded certificate, the same form that
                // GetRawCertDataString produces on the signing side.
                return new X509Certificate2(returnBytes);
            }
            catch (Exception ex)
            {
                // Errors from hex parsing and from certificate decoding both become E0012.
                throw new ArgumentException("E0012:公钥证书路径不正确，或不是有效的公钥证书");
            }
        }
        #endregion
    }
}
