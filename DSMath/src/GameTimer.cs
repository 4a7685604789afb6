using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

public class GameTimer
{
    public long last;
    public long now;
    private long freq;

    [DllImport("Kernel32.dll")]
    [SuppressUnmanagedCodeSecurity]
    private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

    [DllImport("Kernel32.dll")]
    [SuppressUnmanagedCodeSecurity]
    private static extern bool QueryPerformanceFrequency(out long lpFrequency);

    public GameTimer()
    {
        if (!QueryPerformanceFrequency(out freq))
        {
            throw new Win32Exception();
        }
        QueryPerformanceCounter(out last);
        QueryPerformanceCounter(out now);
    }

    /// <summary>
    /// Sets the last time to what the timer is currently on
    /// </summary>
    public void Mark()
    {
        QueryPerformanceCounter(out last);
    }

    /// <summary>
    /// Gets the amount of time that has passed since last mark
    /// </summary>
    /// <returns></returns>
    public float GetElapsedTime()
    {
        QueryPerformanceCounter(out now);
        return (float)(now - last) / freq;
    }
}
