/*
 * Runs the README's start script as a separate process, feeding it typed commands on stdin and
 * reading its stdout. The one test runs the script twice against the same database file and port.
 * The first run logs on, picks salesperson 2 and customer 12, and exits through the confirm alert.
 * The second run only logs on and shows MainPage, which must show the same pair restored.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace BraveTo.Tests;

// The README's start command (examples/start.sh: the stand-in server and the host), driven by typed lines as a user would.
public class StartTests
{
    static string Run(string db, int port, params string[] lines)
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "examples", "start.sh"))) root = Path.GetDirectoryName(root);
        var start = new ProcessStartInfo("bash", "examples/start.sh")
        {
            WorkingDirectory = root, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            Environment = { ["BRAVETO_DB"] = db, ["BRAVETO_PORT"] = port.ToString() },
        };
        using var run = Process.Start(start);
        // Stderr is drained so a full pipe cannot stall the process.
        _ = run.StandardError.ReadToEndAsync();
        var output = run.StandardOutput.ReadToEndAsync();
        foreach (string line in lines) run.StandardInput.WriteLine(line);
        // Closing stdin ends the input, which lets the program finish.
        run.StandardInput.Close();
        Assert.True(run.WaitForExit(240_000), "the program did not end");
        return output.Result;
    }

    [Fact]
    public void ExitSavesTheSalespersonAndCustomerThatTheNextLogonRestores()
    {
        // Binding to port 0 gets a free port from the OS; it is released right away for the script
        // to use.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string db = Path.Combine(Path.GetTempPath(), "braveto-start-" + Guid.NewGuid().ToString("N") + ".db");
        string[] logOn = ["tap LogOnBtn", "type LogIDEtr demo", "type LogPassEtr 1234"];

        string first = Run(db, port, [.. logOn, "type PsnNoEtr 2", "type TrsNoEtr 12", "tap WelderixExitBtn", "answer 확인", "show"]);
        Assert.Contains("[alert] 알림: 프로그램을 종료 하시겠습니까 ?", first);
        // No output line may begin with "! ".
        Assert.DoesNotContain("\n! ", first);

        string second = Run(db, port, [.. logOn, "show"]);
        // Only the last MainPage dump, from the final "show", is checked.
        string shown = second[second.LastIndexOf("== MainPage")..];
        Assert.Contains("PsnNameLbl: 이배달", shown);
        Assert.Contains("TrsNameLbl: 다라식당", shown);
    }
}
