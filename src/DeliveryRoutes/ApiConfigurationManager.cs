/*
 * Loads the integration API settings from apiconfig.json once, in the constructor, and hands them
 * out through GetConfiguration. A non-empty identity password in the file is stored encrypted and
 * is replaced by its decrypted text before the settings are kept.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelroTro.UslugiZewnetrzne.DeliveryRoutes
{
    public class ApiConfigurationManager
    {

        private ApiConfiguration _config;
        private readonly SymmetricAlgorithm _cryptoService = new DESCryptoServiceProvider();

        public ApiConfigurationManager()
        {
            Init();
        }

        private void Init()
        {
            if (!File.Exists(@"apiconfig.json"))
            {
                // The path is relative to the current working directory.
                throw new Exception("Brak pliku konfiguracji");
            }

            try
            {
                ApiConfiguration config = JsonConvert.DeserializeObject<ApiConfiguration>(File.ReadAllText(@"apiconfig.json"));
                // An empty or absent password stays as read.
                if (!string.IsNullOrEmpty(config.Identity.Password))
                {
                    config.Identity.Password = Decrypt(config.Identity.Password);
                }
                _config = config;
            }
            catch (Exception ex)
            {

                // JSON errors and decryption errors, such as bad Base64, both surface here, with
                // the cause kept as the inner exception.
                throw new Exception("Błąd odczytu konfiguracji", ex);
            }

        }

        public ApiConfiguration GetConfiguration()
        {
            return _config;
        }

        private string Decrypt(string Source)
        {
            string key1 = "XXXX";
            string key2 = "YYYY";

            byte[] bytIn = Convert.FromBase64String(Source);
            using (MemoryStream ms = new MemoryStream(bytIn, 0, bytIn.Length))
            {
                byte[] key = GetLegalKey(key1 + key2);
                // The same padded bytes serve as both key and IV, and are set on the shared
                // instance before the decryptor is made.
                _cryptoService.Key = key;
                _cryptoService.IV = key;

                using (ICryptoTransform decryptor = _cryptoService.CreateDecryptor())
                {
                    using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cs))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
        }

        private byte[] GetLegalKey(string Key)
        {
            string sTemp;
            if (_cryptoService.LegalKeySizes.Length > 0)
            {
                int moreSize = _cryptoService.LegalKeySizes[0].MinSize;
                // Grows the size in SkipSize steps from the smallest legal size until it holds the
                // key's bits. For a 64-bit minimum, a 5-character key (40 bits) skips the loop and
                // is padded with spaces to 8 characters.
                while (Key.Length * 8 > moreSize)
                {
                    moreSize += _cryptoService.LegalKeySizes[0].SkipSize;
                }
                sTemp = Key.PadRight(moreSize / 8, ' ');
            }
            else
                sTemp = Key;

            return ASCIIEncoding.ASCII.GetBytes(sTemp);
        }
    }
}
