/*
 * Contract for logging into an online catalog with a context, an id and two keys.
 */
namespace SelroTro.UslugiZewnetrzne
{
    public interface IGetArticleOnBraneMexCatalog
    {
        void LogInToOnlineCatalog(string context, int id, string key1, string key2);
    }
}
