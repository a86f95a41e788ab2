using System;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>Starts the stand-in servers and AutoMapper once for the tests that talk to them.</summary>
    public class SerweryFixture : IDisposable
    {
        public SerweryFixture()
        {
            Serwery.Uruchom();
            // As the host does: AutoMapper with the library's profiles.
            AutoMapper.Mapper.Initialize(cfg => cfg.AddProfiles(typeof(CLDostawcaPB).Assembly));
        }

        public void Dispose()
        {
            Serwery.Zatrzymaj();
        }
    }

    [CollectionDefinition("Serwery")]
    public class SerweryKolekcja : ICollectionFixture<SerweryFixture>
    {
    }
}
