/*
 * Registers the toast for IMessage at startup and opens one window showing MainPage.
 */
namespace BraveTo;

public class App : Application
{
    public App()
    {
        // JmnChit 의 DependencyService.Get<IMessage>() 토스트
        DependencyService.Register<IMessage, ToastMessage>();
    }

    protected override Window CreateWindow(IActivationState activationState)
    {
        return new Window(new MainPage());
    }
}
