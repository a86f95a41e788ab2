using System;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>Starts the stand-in servers once for the tests that talk to them.</summary>
    public class SerweryFixture : IDisposable
    {
        public SerweryFixture()
        {
            Serwery.Uruchom();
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
