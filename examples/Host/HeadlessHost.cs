// The phone's part, with no screen: a UI dispatcher, null platform handlers, alerts and action sheets kept for an
// answer, and the named font sizes a platform would give.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using NameScope = Microsoft.Maui.Controls.Internals.NameScope;
using System.Reflection;
using Microsoft.Maui.Handlers;

namespace BraveTo.Host;

/// <summary>
/// A single-threaded dispatcher and synchronization context. Work posted from any thread goes into
/// one queue, and it runs only when RunPending or Run drains that queue on the owning thread, so
/// awaits inside UI work resume on that thread.
/// </summary>
public sealed class HeadlessDispatcher : SynchronizationContext, IDispatcher, IDispatcherProvider
{
    /// <summary>
    /// The thread that constructs the dispatcher counts as the UI thread. HeadlessHost creates it
    /// as a property initializer, so this is the thread that calls Start.
    /// </summary>
    readonly int _mainThread = Environment.CurrentManagedThreadId;
    readonly Queue<Action> _queue = new();
    /// <summary>
    /// Wakes Run's wait loop as soon as something is queued, so the loop does not sleep through its
    /// whole 10 ms poll.
    /// </summary>
    readonly AutoResetEvent _signal = new(false);
    public bool IsDispatchRequired => Environment.CurrentManagedThreadId != _mainThread;
    public bool Dispatch(Action action) { lock (_queue) _queue.Enqueue(action); _signal.Set(); return true; }
    /// <summary>
    /// The delay runs off the UI thread and only then queues the action, which still waits for the
    /// next drain on the UI thread.
    /// </summary>
    public bool DispatchDelayed(TimeSpan delay, Action action) { _ = Task.Delay(delay).ContinueWith(_ => Dispatch(action)); return true; }
    public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
    public IDispatcher GetForCurrentThread() => this;
    public override void Post(SendOrPostCallback d, object state) => Dispatch(() => d(state));
    /// <summary>
    /// Send runs the callback at once on the calling thread instead of queueing it.
    /// </summary>
    public override void Send(SendOrPostCallback d, object state) => d(state);
    /// <summary>
    /// Holds the lock only while dequeuing, so an action may Dispatch more work, and that work runs
    /// in the same call. Returns how many actions ran, for example 0 on an empty queue.
    /// </summary>
    public int RunPending() { int n = 0; for (Action a; ; n++) { lock (_queue) if (!_queue.TryDequeue(out a)) return n; a(); } }

    // Runs UI work on this context until it completes (and what it queued has run).
    public void Run(Func<Task> work, int timeoutMs = 5000)
    {
        // Installing this context makes awaits inside work post their continuations here. The
        // previous context is restored in finally, even after a timeout or an exception.
        var old = Current; SetSynchronizationContext(this);
        try
        {
            // The deadline counts from the start of work: with timeoutMs 5000 at tick 1000, until
            // is 6000.
            var task = work(); var until = Environment.TickCount64 + timeoutMs;
            // The deadline is checked only when a pass ran nothing and no signal came within 10
            // ms. A task that awaits something never completed, such as an unanswered alert,
            // therefore ends in TimeoutException.
            while (!task.IsCompleted)
                if (RunPending() == 0 && !_signal.WaitOne(10) && Environment.TickCount64 > until)
                    throw new TimeoutException("UI task did not complete (an alert waiting for an answer?)");
            // The last drain runs what the final continuation queued. GetResult rethrows the
            // task's own exception, not an AggregateException.
            RunPending(); task.GetAwaiter().GetResult();
        }
        finally { SetSynchronizationContext(old); }
    }

    public void Run(Action work) => Run(() => { work(); return Task.CompletedTask; });
}

/// <summary>
/// Handlers whose platform object is a bare object, so windows and pages can hold a handler and a
/// MAUI context without any native view.
/// </summary>
public sealed class NullWindowHandler() : ElementHandler<IWindow, object>(new PropertyMapper<IWindow, NullWindowHandler>())
{ protected override object CreatePlatformElement() => new(); }
public sealed class NullViewHandler() : ViewHandler<IView, object>(new PropertyMapper<IView, NullViewHandler>())
{ protected override object CreatePlatformView() => new(); }

sealed class NamedSizes : IFontNamedSizeService
{
    /// <summary>
    /// Fixed point sizes; any NamedSize not listed, such as Default, gets 14.
    /// </summary>
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
    {
        NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Medium => 16, NamedSize.Large => 20,
        NamedSize.Title => 24, NamedSize.Header => 14, NamedSize.Caption => 12, NamedSize.Subtitle => 18, _ => 14,
    };
}

/// <summary>
/// Wraps the app's service provider. Keyed lookups under the DisplayAlert and DisplayActionSheet
/// keys return delegates into the host, so page alerts are recorded instead of shown; every other
/// lookup goes to inner.
/// </summary>
sealed class HostServices(IServiceProvider inner, HeadlessHost host) : IServiceProvider, IKeyedServiceProvider
{
    public object GetService(Type t) => inner.GetService(t);
    public object GetKeyedService(Type t, object key) => key switch
    {
        "Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)host.OnAlert,
        "Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string>>)host.OnActionSheet,
        _ => ((IKeyedServiceProvider)inner).GetKeyedService(t, key),
    };
    /// <summary>
    /// A null from the lookup becomes InvalidOperationException.
    /// </summary>
    public object GetRequiredKeyedService(Type t, object key) => GetKeyedService(t, key) ?? throw new InvalidOperationException();
}

public sealed class HeadlessHost
{
    public HeadlessDispatcher Dispatcher { get; } = new();
    public Application App { get; private set; }
    public Window Window { get; private set; }
    public List<AlertArguments> Alerts { get; } = new();              // answer with Alerts[i].SetResult(true/false)
    public List<ActionSheetArguments> ActionSheets { get; } = new();  // answer with .SetResult("button")
    /// <summary>
    /// The returned task stays pending until someone sets the argument's result, so the awaiting
    /// page code resumes only when answered.
    /// </summary>
    internal Task<bool> OnAlert(Page p, AlertArguments a) { Alerts.Add(a); return a.Result.Task; }
    internal Task<string> OnActionSheet(Page p, ActionSheetArguments a) { ActionSheets.Add(a); return a.Result.Task; }

    // The page on top: the last modal page, else the window's page.
    public Page TopPage => Window.Navigation.ModalStack.LastOrDefault() ?? Window.Page;

    // What a user does to the page on top, by the view's name.
    // XAML names first, then the fields of a page built in code.
    public T View<T>(string name) where T : Element =>
        (NameScope.GetNameScope(TopPage) != null ? TopPage.FindByName<T>(name) : null)
        ?? TopPage.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(TopPage) as T
        ?? throw new InvalidOperationException("no view " + name);
    /// <summary>
    /// The ModalPushing hook set up in Start gives the pushed page a handler.
    /// </summary>
    public void Open(Page page) => Dispatcher.Run(() => Window.Navigation.PushModalAsync(page));
    /// <summary>
    /// Each action goes through Dispatcher.Run, so its async handlers finish, or time out, before
    /// the method returns.
    /// </summary>
    public void Tap(string name) => Dispatcher.Run(() => View<Button>(name).SendClicked());
    public void Type(string name, string text) => Dispatcher.Run(() =>
    {
        // Focus, set text, Completed, then unfocus: the order a typing user produces.
        var entry = View<Entry>(name);
        ((IView)entry).IsFocused = true;
        entry.Text = text;
        entry.SendCompleted();
        ((IView)entry).IsFocused = false;
    });
    /// <summary>
    /// Toggles rather than sets, so two calls return the box to its first state.
    /// </summary>
    public void Check(string name) => Dispatcher.Run(() => { var box = View<CheckBox>(name); box.IsChecked = !box.IsChecked; });
    public void Date(string name, DateTime date) => Dispatcher.Run(() => View<DatePicker>(name).Date = date);
    public void Pick(string name, int row) => Dispatcher.Run(() =>
    {
        var list = View<ListView>(name);
        // Row is 1-based, as Show numbers rows: row 1 is element 0, and a row past the end throws
        // from ElementAt.
        list.SelectedItem = list.ItemsSource.Cast<object>().ElementAt(row - 1);
    });

    // The camera on the top page reads a code.
    public void Scan(string code) => Dispatcher.Run(() =>
    {
        // Searches the whole visual tree of the top page and uses the first barcode reader view
        // found.
        var camera = TopPage.GetVisualTreeDescendants().OfType<ZXing.Net.Maui.Controls.CameraBarcodeReaderView>().FirstOrDefault()
                     ?? throw new InvalidOperationException("no camera on the page");
        camera.Detect(code);
    });

    // Answers the alert or action sheet waiting longest with the text of one of its buttons.
    public void Answer(string button) => Dispatcher.Run(() =>
    {
        // Pending alerts come before pending sheets. Within each list, the first unfinished entry
        // is the oldest one.
        var alert = Alerts.FirstOrDefault(a => !a.Result.Task.IsCompleted);
        var sheet = ActionSheets.FirstOrDefault(a => !a.Result.Task.IsCompleted);
        // An alert gets true only when the text equals its Accept text; any other text, Cancel
        // included, gives false. With nothing pending, nothing happens.
        if (alert != null) alert.SetResult(button == alert.Accept);
        else sheet?.SetResult(button);
    });

    /// <summary>
    /// Order matters: the dispatcher must be current before the app is built, and the font service
    /// must be registered before any page asks for a named size.
    /// </summary>
    public static HeadlessHost Start(Func<MauiApp> createMauiApp)    // on the thread that is to be the UI thread
    {
        var h = new HeadlessHost();
        DispatcherProvider.SetCurrent(h.Dispatcher);                  // before Build()
        DependencyService.RegisterSingleton<IFontNamedSizeService>(new NamedSizes());
        var mauiApp = createMauiApp();
        h.App = (Application)mauiApp.Services.GetRequiredService<IApplication>();
        // HostServices makes alert and action sheet requests through this context land in this
        // host's lists.
        var ctx = new MauiContext(new HostServices(mauiApp.Services, h));
        h.Window = (Window)((IApplication)h.App).CreateWindow(null);  // the first page's OnAppearing runs here
        h.Window.Handler = Attach(new NullWindowHandler(), ctx);
        // Only the window's first page is attached here; modal pages get their handler as they are
        // pushed.
        h.Window.Page.Handler = Attach(new NullViewHandler(), ctx);
        // ??= keeps a handler that a pushed page already has.
        h.Window.ModalPushing += (_, e) => e.Modal.Handler ??= Attach(new NullViewHandler(), ctx);
        return h;
    }
    /// <summary>
    /// The context is set before the handler is returned and assigned to its element.
    /// </summary>
    static T Attach<T>(T handler, IMauiContext ctx) where T : IElementHandler { handler.SetMauiContext(ctx); return handler; }
}
