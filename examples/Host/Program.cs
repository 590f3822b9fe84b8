// The phone, with no screen: starts the app (MauiProgram) and acts on the page on top as typed lines say, printing
// what the page shows next. Lines: show | tap NAME | type NAME TEXT | check NAME | date NAME yyyy-MM-dd |
// pick NAME N (ListView row) | answer BUTTON (alert / action sheet) | scan CODE (camera). Toasts print as "[toast] text".
using System.Globalization;
using System.Reflection;
using BraveTo.Host;

var host = HeadlessHost.Start(BraveTo.MauiProgram.CreateMauiApp);
host.Dispatcher.RunPending();
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    string arg = word.Length > 1 ? word[1] : "", rest = word.Length > 2 ? word[2] : "";
    try
    {
        switch (word.FirstOrDefault())
        {
            case null: continue;
            case "show": break;
            case "tap": host.Tap(arg); break;
            case "type": host.Type(arg, rest); break;
            case "check": host.Check(arg); break;
            case "date": host.Date(arg, DateTime.ParseExact(rest, "yyyy-MM-dd", CultureInfo.InvariantCulture)); break;
            case "pick": host.Pick(arg, int.Parse(rest)); break;
            case "answer": host.Answer(line.Trim()[7..]); break;
            case "scan": host.Scan(arg); break;
            default: Console.WriteLine("? show | tap NAME | type NAME TEXT | check NAME | date NAME yyyy-MM-dd | pick NAME N | answer BUTTON | scan CODE"); continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("! " + (e.InnerException ?? e).Message);
    }
    host.Dispatcher.RunPending();
    Show();
}

// The page on top: its named views (fields) that are shown, then the alerts and action sheets waiting.
void Show()
{
    var page = host.TopPage;
    Console.WriteLine("== " + page.GetType().Name);
    for (var type = page.GetType(); type != typeof(ContentPage) && type != null; type = type.BaseType)
    {
        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (field.GetValue(page) is not View view || !Shown(view)) continue;
            string text = view switch
            {
                Button b => b.Text,
                Label l => l.Text,
                Entry e => "[" + e.Text + "]",
                CheckBox c => c.IsChecked ? "[v]" : "[ ]",
                DatePicker d => d.Date?.ToString("yyyy-MM-dd"),
                ListView l => string.Concat((l.ItemsSource?.Cast<object>() ?? []).Select((o, i) => o is Lit.ListItem r && r.Text1 != ""
                                  ? "\n    " + (i + 1) + ". " + r.Text1.Replace("\n", " / ") + " | " + r.Text2 : "")),
                _ => null,
            };
            if (text != null) Console.WriteLine("  " + field.Name + ": " + text.Replace("\n", "\n    "));
        }
    }
    foreach (var alert in host.Alerts.Where(a => !a.Result.Task.IsCompleted))
        Console.WriteLine("[alert] " + alert.Title + ": " + alert.Message + " (" + alert.Accept + (alert.Cancel != null ? " / " + alert.Cancel : "") + ")");
    foreach (var sheet in host.ActionSheets.Where(a => !a.Result.Task.IsCompleted))
        Console.WriteLine("[sheet] " + sheet.Title + ": " + string.Join(" / ", sheet.Buttons));
}

static bool Shown(Element view)
{
    for (var e = view; e != null && e is not Page; e = e.Parent)
        if (e is VisualElement { IsVisible: false }) return false;
    return true;
}
