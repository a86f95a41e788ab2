/*
 * Opens a catalog page in the system's default handler, with context appended to the base address.
 * If starting that process fails, the bare base address is opened instead.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics;

namespace SelroTro.UslugiZewnetrzne
{
    public class CLBraneMexCatalog : IGetArticleOnBraneMexCatalog
    {
        public const string Address = "https://katalog.example/main-article/detail";

        public void LogInToOnlineCatalog(string context, int id, string key1, string key2)
        {
            try
            {
                var webAddress = $"{Address}{context}";
                // The continuation runs only when the first task faulted, so a failed start falls
                // back to the bare address.
                Task.Factory.StartNew(() => Process.Start(webAddress))
                    .ContinueWith(t => Process.Start(Address), TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception)
            {
                // Reached only if scheduling itself throws; any exception inside the task is never
                // seen here.
                Task.Factory.StartNew(() => Process.Start(Address));
            }
        }
    }
}
