using BraveTo.Host;

namespace BraveTo.Tests;

// The headless phone, started once per test run; until the app's own start is joined it shows an empty first page.
public static class Phone
{
    sealed class EmptyApp : Application
    {
        public EmptyApp() => DependencyService.Register<IMessage, ToastMessage>();

        protected override Window CreateWindow(IActivationState activationState) => new(new ContentPage());
    }

    static readonly Lazy<HeadlessHost> host = new(() => HeadlessHost.Start(() =>
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<EmptyApp>();
        return builder.Build();
    }));

    public static HeadlessHost Host => host.Value;

    // Each test starts on the first page: what an earlier test left open is closed, alerts are dismissed, page flags cleared.
    public static HeadlessHost Reset()
    {
        foreach (var alert in Host.Alerts.Where(a => !a.Result.Task.IsCompleted)) alert.SetResult(false);
        Host.Dispatcher.Run(async () =>
        {
            while (Host.Window.Navigation.ModalStack.Count > 0) await Host.Window.Navigation.PopModalAsync();
        });
        Com.gtFormClearFlg();
        return Host;
    }

    // Logs on with the seed account through the LogOn page, then takes the state MainPage sets (GiLogOn 2).
    public static HeadlessHost LogOn()
    {
        TestServer.Connect();
        Reset();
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
