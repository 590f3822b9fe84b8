using Microsoft.Maui.Controls;

namespace BraveTo;

/// <summary>
/// Implemented per platform to show a short or long toast notification.
/// </summary>
public interface IMessage
{
    void ToastShortMessage(string message);
    void ToastLongMessage(string message);
}
