/*
 * Loads the API settings from apiconfig.json in the working directory during construction and
 * keeps them for GetConfiguration. After Json.NET deserialises the file, a non-empty password is
 * read as Base64 DES ciphertext and replaced with its plaintext. The key bytes come from two
 * string literals, padded with spaces to the algorithm's first legal key size. Any failure while
 * parsing or decrypting leaves the constructor as one wrapped exception, so no instance is ever
 * created.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO
{
    public class ApiConfigurationManager
    {
        readonly SymmetricAlgorithm _cryptoService = new DESCryptoServiceProvider();
        ApiConfiguration _config;

        public ApiConfigurationManager()
        {
            Init();
        }


        private void Init()
        {
            // This check runs before the try block, so a missing file throws this plain exception
            // and not the wrapped one.
            if (!File.Exists("apiconfig.json"))
                throw new Exception("Brak pliku konfiguracji");

            try
            {
                var _readConfig = JsonConvert.DeserializeObject<ApiConfiguration>(File.ReadAllText("apiconfig.json"));
                // A null Identity throws NullReferenceException here, and the catch wraps it. An
                // empty password stays as it is.
                if (!string.IsNullOrEmpty(_readConfig.Identity.Password))
                    _readConfig.Identity.Password = Decrypt(_readConfig.Identity.Password);
                _config = _readConfig;
            }
            catch(Exception ex)
            {
                throw new Exception("Błąd odczytu konfiguracji", ex);
            }
        }

        public ApiConfiguration GetConfiguration()
        { return _config; }



        private string Decrypt(string Source)
        {
            string Key = "KEY0";
            string IV = "IV00";

            // Invalid Base64 throws FormatException here, and Init wraps it like any other error.
            byte[] encrypt = Convert.FromBase64String(Source);
            using (MemoryStream decryptStream = new MemoryStream(encrypt, 0, encrypt.Length))
            {
                byte[] decKey = GetLegalKey(Key + IV);

                //wyliczamy wektor
                this._cryptoService.Key = decKey;
                this._cryptoService.IV = decKey;

                using (ICryptoTransform decryptor = _cryptoService.CreateDecryptor())
                {
                    using (CryptoStream _cryptoStream = new CryptoStream(decryptStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (var streamReader = new StreamReader(_cryptoStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
        }

        private byte[] GetLegalKey(string Key)
        {
            string sTemp;
            // For DES the first legal size is 64 bits, so a string of up to 8 characters skips the
            // loop and is padded with spaces to 8. For example, 5 characters get 3 spaces, giving
            // 8 ASCII bytes.
            if (_cryptoService.LegalKeySizes.Length > 0)
            {
                int moreSize = _cryptoService.LegalKeySizes[0].MinSize;
                // key sizes are in bits
                while (Key.Length * 8 > moreSize)
                {
                    moreSize += _cryptoService.LegalKeySizes[0].SkipSize;
                }
                sTemp = Key.PadRight(moreSize / 8, ' ');
            }
            else
                sTemp = Key;

            // convert the secret key to byte array
            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }
    }
}
