using System;
using System.Reflection;
using GLEngine;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;

namespace SolarSystemDemo.Tests
{
/// <summary>
/// Drives the program's window frame by frame, as GameWindow.Run would.
/// </summary>
internal class TestEnterprise : Enterprise
{
    //----- Properties
    /// <summary>
    /// Keeps the state the program asks for: under Xvfb only a window manager would change it.
    /// </summary>
    public override WindowState WindowState { get; set; }

    //----- Constructor
    public TestEnterprise() : base(Configuration.Width, Configuration.Height)
    {
        OnLoad(EventArgs.Empty);
        OnResize(EventArgs.Empty);
    } // TestEnterprise()

    /// <summary>
    /// Loads the shipped configuration, then opens the window with that folder as the current one.
    /// </summary>
    public static TestEnterprise Open(string folder = null)
    {
        Environment.CurrentDirectory = folder ?? AppPath;
        LoadConfiguration(AppPath + "Configuration.xml");
        Logger.LogFileName = AppPath + "SolarSystemDemo.log";
        return new TestEnterprise();
    } // Open()

    //----- Methods
    public void Update()
    {
        OnUpdateFrame(new FrameEventArgs());
    } // Update()

    public void Frame()
    {
        OnRenderFrame(new FrameEventArgs());
    } // Frame()

    /// <summary>
    /// Presses or releases the key as the window's own keyboard device does on an X key event.
    /// </summary>
    public void Key(Key key, bool down)
    {
        const BindingFlags inside = BindingFlags.NonPublic | BindingFlags.Instance;
        object state = typeof(KeyboardDevice).GetField("state", inside).GetValue(Keyboard);
        typeof(KeyboardState).GetMethod("SetKeyState", inside).Invoke(state, new object[] { key, down });
        var args = new KeyboardKeyEventArgs();
        typeof(KeyboardKeyEventArgs).GetProperty("Key").SetValue(args, key);
        typeof(KeyboardKeyEventArgs).GetProperty("Keyboard").SetValue(args, state);
        typeof(KeyboardDevice).GetMethod(down ? "HandleKeyDown" : "HandleKeyUp", inside).Invoke(Keyboard, new object[] { this, args });
    } // Key()

    /// <summary>
    /// Whether the window closes within a second: Exit asks the X server, which answers in an event.
    /// </summary>
    public bool Exits()
    {
        for (DateTime end = DateTime.Now.AddSeconds(1); !IsExiting && DateTime.Now < end; System.Threading.Thread.Sleep(10))
        {
            ProcessEvents();
        }
        return IsExiting;
    } // Exits()

    /// <summary>
    /// The shown frame, rows from the bottom, three bytes (red, green, blue) a pixel.
    /// </summary>
    public byte[] Pixels()
    {
        var pixels = new byte[Width * Height * 3];
        GL.ReadBuffer(ReadBufferMode.Back);
        GL.ReadPixels(0, 0, Width, Height, PixelFormat.Rgb, PixelType.UnsignedByte, pixels);
        return pixels;
    } // Pixels()
} // class TestEnterprise
}
