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

/// <summary>
/// IMessage 의 토스트: Tos 로 보낸다 (App 이 DependencyService 에 등록).
/// </summary>
public class ToastMessage : IMessage
{
    public void ToastShortMessage(string message)
    {
        Tos.gtToastShortMessage(message);
    }

    public void ToastLongMessage(string message)
    {
        Tos.gtToastLongMessage(message);
    }
}
