using System;
using Avalonia;
using System.Threading;

namespace GameAccountant;

sealed class Program
{
    /// <summary>
    /// Kept in a static so the mutex stays referenced for the whole run.
    /// </summary>
    private static Mutex _onlyInstance;

    // Session-namespaced so it's per-user (each Windows session owns its own namespace).
    private const string InstanceName = @"Local\GameAccountant.SingleInstance";

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    private const int SW_RESTORE = 9;

    /// <summary>
    /// Enforces a single running copy per Windows session. The second-and-later launches find
    /// the mutex already held, pull the running copy to the foreground instead of opening a
    /// duplicate, and exit.
    /// </summary>
    [STAThread]
    public static void Main(string[] args)
    {
        // Passing true requests initial ownership, which is only granted when this call creates
        // the mutex, that is, when firstInSession is true.
        _onlyInstance = new Mutex(true, InstanceName, out var firstInSession);
        if (!firstInSession)
        {
            RaiseRunningInstance();
            return;
        }

        try
        {
            BuildAvaloniaApp().StartWithClassicDesktopLifetime(args);
        }
        finally
        {
            // A mutex is owned by a thread, so it is released here on the same thread that
            // acquired it.
            _onlyInstance.ReleaseMutex();
            _onlyInstance.Dispose();
        }
    }

    /// <summary>
    /// Best-effort hand-off to the copy that's already running. No windows (e.g. it's still
    /// starting up) or no permission to raise one just leaves this launch doing nothing.
    /// </summary>
    private static void RaiseRunningInstance()
    {
        try
        {
            using var self = System.Diagnostics.Process.GetCurrentProcess();
            foreach (var other in System.Diagnostics.Process.GetProcessesByName(self.ProcessName))
            using (other)
            {
                // Skip this launch itself and any copy with no main window yet, such as one still
                // starting up.
                if (other.Id == self.Id || other.MainWindowHandle == IntPtr.Zero) continue;
                // SetForegroundWindow doesn't un-minimise, so the window is restored first.
                ShowWindow(other.MainWindowHandle, SW_RESTORE);
                SetForegroundWindow(other.MainWindowHandle);
                // Stop after the first copy that was raised.
                return;
            }
        }
        catch (Exception ex) when (ex is InvalidOperationException
                                   or PlatformNotSupportedException
                                   or NotSupportedException)
        {
            // Not running elevated / not Windows / can't enumerate processes: fall through.
        }
    }

    // Avalonia configuration, also used by Avalonia visual designer.
    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .WithInterFont()
            .LogToTrace();
}
