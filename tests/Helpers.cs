using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSMapEditor;
using DSMath;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the editor's forms and the example as a user would: through their own handlers, with
/// keys typed into a focused window and modal dialogs answered while they are open.
/// </summary>
static class Helpers
{
    public static readonly string Temp = Path.Combine(Path.GetTempPath(), "dsmath-tests");

    static Helpers()
    {
        Directory.CreateDirectory(Temp);
    }

    public static string TempFile(string name)
    {
        return Path.Combine(Temp, name);
    }

    /// <summary>
    /// Gives the window the X input focus, so typed keys reach it.
    /// </summary>
    public static void Focus(Form form)
    {
        Process.Start("xdotool", "windowfocus --sync " + form.Handle.ToInt64()).WaitForExit();
        Pump();
    }

    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Types keys into the focused window and runs the action while the last of them is still held.
    /// </summary>
    public static void WhileTyping(Form form, string keys, Keys heldKey, Action action)
    {
        bool ran = false;
        KeyEventHandler handler = (s, e) =>
        {
            if (e.KeyCode == heldKey)
            {
                action();
                ran = true;
            }
        };
        form.KeyPreview = true;
        form.KeyDown += handler;
        SendKeys.SendWait(keys);
        Pump();
        form.KeyDown -= handler;
        Assert.True(ran, "the key did not reach the window");
    }

    /// <summary>
    /// Runs a handler that opens modal forms and answers them, one step each in order, from a timer
    /// that runs inside their message loops. A form that no step expects, or that a step left open,
    /// is closed, so the test fails instead of waiting.
    /// </summary>
    public static List<Form> WithDialogs(Action handler, params Action<Form>[] steps)
    {
        Queue<Action<Form>> left = new Queue<Action<Form>>(steps);
        List<Form> seen = new List<Form>();
        Exception failure = null;
        Form[] before = Application.OpenForms.Cast<Form>().ToArray();
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
        {
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f));
                if (open == null)
                    return;
                if (seen.Contains(open) || left.Count == 0 || failure != null)
                {
                    if (!seen.Contains(open))
                        seen.Add(open);
                    open.Close();
                    return;
                }
                seen.Add(open);
                try
                {
                    left.Dequeue()(open);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    open.Close();
                }
            };
            timer.Start();
            handler();
        }
        if (failure != null)
            throw failure;
        Assert.Equal(steps.Length, seen.Count);
        return seen;
    }

    public static IEnumerable<Control> AllControls(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
            foreach (Control inner in AllControls(c))
                yield return inner;
        }
    }

    public static void Click(Form form, string buttonText)
    {
        AllControls(form).OfType<Button>().First(b => b.Text == buttonText).PerformClick();
    }

    /// <summary>
    /// Types a path into an open or save file dialog and confirms it.
    /// </summary>
    public static Action<Form> ChooseFile(string path, string confirm)
    {
        return dlg =>
        {
            AllControls(dlg).OfType<ComboBox>().First(c => c.Text == "").Text = path;
            Click(dlg, confirm);
        };
    }

    public static frmMain OpenEditorWithNewMap()
    {
        frmMain editor = new frmMain();
        editor.Show();
        Focus(editor);
        Call(editor, "mnuFileNew_Click", null, EventArgs.Empty);
        Pump();
        return editor;
    }

    public static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(target, args);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }

    public static Map Document(frmMain editor)
    {
        return Get<Map>(editor, "document");
    }

    /// <summary>
    /// Runs one of the grid's mouse handlers with the mouse at the centre of a cell as it is drawn,
    /// on the grid as it is first shown.
    /// </summary>
    public static void OnCell(frmMain editor, string handler, MouseButtons button, int east, int north)
    {
        int dx = Get<int>(editor, "dx"), dy = Get<int>(editor, "dy");
        int x = east * dx + dx / 2;
        int y = (24 - north) * dy + dy / 2;
        Call(editor, handler, Get<PictureBox>(editor, "picMapGrid"), new MouseEventArgs(button, 1, x, y, 0));
    }

    public static Bitmap Snapshot(Control control)
    {
        Bitmap bmp = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
        return bmp;
    }

    /// <summary>
    /// Writes a 64x64 24-bit BMP filled with one colour.
    /// </summary>
    public static string WriteBmp(string name, Color color)
    {
        string path = TempFile(name);
        using (Bitmap bmp = new Bitmap(64, 64, PixelFormat.Format24bppRgb))
        {
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(color);
            bmp.Save(path, ImageFormat.Bmp);
        }
        return path;
    }

    public static Image Texture(Color color)
    {
        return Image.FromFile(WriteBmp(color.Name + ".bmp", color));
    }

    /// <summary>
    /// Places a cube of the editor's size at a grid cell with the given sides textured.
    /// </summary>
    public static MapCube PutCube(Map map, int east, int north, int texture, params int[] sides)
    {
        MapCube cube = new MapCube(new Vector(east * 2, 0, north * 2), MapCube.DEFAULT_CUBE_WIDTH);
        foreach (int side in sides)
            cube.TexIndex[side] = texture;
        map.Cubes[east, north] = cube;
        return cube;
    }

    /// <summary>
    /// Saves the map and runs the RenderMap example on it; returns the frame it wrote.
    /// </summary>
    public static Bitmap Render(Map map, params string[] mode)
    {
        string dsm = TempFile("render.dsm");
        string png = TempFile("render.png");
        File.Delete(png);
        Assert.True(map.Save(dsm));
        object code = Assembly.Load("RenderMap").EntryPoint.Invoke(null,
            new object[] { new string[] { dsm, png }.Concat(mode).ToArray() });
        Assert.Equal(0, code);
        using (Image frame = Image.FromFile(png))
            return new Bitmap(frame);
    }
}
