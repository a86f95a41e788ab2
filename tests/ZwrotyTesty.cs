using SelroTro.UslugiZewnetrzne.InboundWebApi.Models;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    public class ZwrotyTesty
    {
        [Theory]
        [InlineData(5, 3, "Nie Ignorować NowaPozycjaNaSąsiedniejPółce")]
        [InlineData(3, 3, "Nie OK")]
        [InlineData(2, 3, "Nie NadwyżkaNaProtokół SzukacDalej")]
        public void GetDiffActions_ZaleznieOdRoznicyIlosci(double ilDok, double il, string oczekiwane)
        {
            Assert.Equal(oczekiwane, string.Join(" ", new TableInput().GetDiffActions(ilDok, il)));
        }
    }
}
