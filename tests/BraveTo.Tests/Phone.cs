using BraveTo.Host;

namespace BraveTo.Tests;

// The headless phone, started once per test run; until the app's own start is joined it shows an empty first page.
public static class Phone
{
    sealed class EmptyApp : Application
    {
        protected override Window CreateWindow(IActivationState activationState) => new(new ContentPage());
    }

    static readonly Lazy<HeadlessHost> host = new(() => HeadlessHost.Start(() =>
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<EmptyApp>();
        return builder.Build();
    }));

    public static HeadlessHost Host => host.Value;

    // Logs on with the seed account through the LogOn page, then takes the state MainPage sets (GiLogOn 2).
    public static HeadlessHost LogOn()
    {
        TestServer.Connect();
        Com.GiLogOn = 0;
        Host.Open(new LogOn());
        Host.Type("LogIDEtr", "demo");
        Host.Type("LogPassEtr", "1234");
        Com.GiLogOn = 2;
        Com.GiWelderixGdsDangaNot = 0;
        Com.GiWelderixTrsViewNot = 0;
        return Host;
    }
}
