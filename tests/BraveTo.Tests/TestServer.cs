using System.Net;
using System.Net.Sockets;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraveTo.Tests;

// The stand-in server, started once in this process on a fresh database; the app's HttpClients reach it as their proxy.
public static class TestServer
{
    static readonly Lazy<int> port = new(() =>
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int p = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string dir = Path.Combine(Path.GetTempPath(), "braveto-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        BraveTo.Server.ApiServer.Start(p, Path.Combine(dir, "company.db"));
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + p);
        return p;
    });

    public static int Port => port.Value;

    // The state a logon leaves for the data layer: the PHP path, the company connection, the seed account's ID, today's work date.
    public static void Connect()
    {
        _ = Port;
        Com.GiCmpCon = 0;
        Com.GsCmpID = "demo";
        Com.GsConnect = "hh=127.0.0.1&hu=brave&hp=" + Uri.EscapeDataString("brave&pw") + "&hd=BraveDB";
        Com.GiWelderixMultiTable = 0;
        Com.GiWelderixGdsDangaNot = 0;
        Com.gtGetNowDate();
    }
}
