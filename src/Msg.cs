/*
 * Shows an error alert with a single dismiss button on the app's main page.
 */
using Shiny;
using static Microsoft.Maui.Networking.Connectivity;

namespace BraveTo;

public static class Msg
{
    /// <summary>
    /// Being async void, callers cannot await it; the method returns before the alert closes.
    /// </summary>
    public static async void gtDisplayAlert(string sMsg)
    {
        await Application.Current.MainPage.DisplayAlert("오류", sMsg, "확인");
    }
}
