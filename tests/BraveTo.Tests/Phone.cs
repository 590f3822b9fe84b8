using BraveTo.Host;

namespace BraveTo.Tests;

// The headless phone running the app (MauiProgram), started once per test run.
public static class Phone
{
    static readonly Lazy<HeadlessHost> host = new(() =>
    {
        _ = TestServer.Port;   // the app's requests go to the stand-in server from the start
        return HeadlessHost.Start(MauiProgram.CreateMauiApp);
    });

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

    // Logs on with the seed account through MainPage's 로그온 button; MainPage then takes GiLogOn to 2.
    public static HeadlessHost LogOn()
    {
        TestServer.Connect();
        Reset();
        Com.GiLogOn = 0;
        Host.Tap("LogOnBtn");
        Host.Type("LogIDEtr", "demo");
        Host.Type("LogPassEtr", "1234");
        return Host;
    }
}
