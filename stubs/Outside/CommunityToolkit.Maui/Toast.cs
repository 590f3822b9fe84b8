// Stand-in for CommunityToolkit.Maui (not served by any registry here): only Toast.Make(...).Show(...).
// The phone's screen is the console here: a shown toast writes its text as one line "[toast] text".
namespace CommunityToolkit.Maui.Core
{
    public enum ToastDuration { Short, Long }

    public interface IToast
    {
        System.Threading.Tasks.Task Show(System.Threading.CancellationToken token = default);
    }
}

namespace CommunityToolkit.Maui.Alerts
{
    using CommunityToolkit.Maui.Core;

    public class Toast : IToast
    {
        public string Text { get; private init; }

        public static IToast Make(string text, ToastDuration duration = ToastDuration.Short, double textSize = 14) => new Toast { Text = text };

        public System.Threading.Tasks.Task Show(System.Threading.CancellationToken token = default)
        {
            System.Console.WriteLine("[toast] " + Text);
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
