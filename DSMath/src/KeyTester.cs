using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Tells whether a key is held down at the moment of the call, while the program's window has focus.
/// </summary>
public static class KeyTester
{
    /// <summary>
    /// The keys that can be tested.
    /// </summary>
    public enum Key
    {
        UP, DOWN, LEFT, RIGHT, SHIFT
    }

    private const int WM_KEYDOWN = 0x100;
    private const int WM_KEYUP = 0x101;

    // Key codes of the arrow keys, indexed by the Key members above; Shift is read from the modifier state.
    private static readonly Keys[] keyCodes = new Keys[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right };

    // Sees every key message of the program's windows, added once on first use.
    private static readonly KeyWatcher watcher = new KeyWatcher();

    static KeyTester()
    {
        Application.AddMessageFilter(watcher);
    }

    /// <summary>
    /// Tests whether the given key is held down now.
    /// </summary>
    /// <param name="key">The key to test.</param>
    /// <returns>Whether the key is down.</returns>
    public static bool KeyIsDownNow(Key key)
    {
        if (key == Key.SHIFT)
            return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
        return watcher.Held.Contains(keyCodes[(int)key]);
    }

    /// <summary>
    /// Keeps the set of keys that went down and have not come up yet.
    /// </summary>
    private class KeyWatcher : IMessageFilter
    {
        public readonly HashSet<Keys> Held = new HashSet<Keys>();

        public bool PreFilterMessage(ref Message m)
        {
            Keys code = (Keys)(int)m.WParam & Keys.KeyCode;
            if (m.Msg == WM_KEYDOWN)
                Held.Add(code);
            else if (m.Msg == WM_KEYUP)
                Held.Remove(code);
            return false;
        }
    }
}
