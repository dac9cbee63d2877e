/*
 * Drives the demo through its window: frames are rendered, key presses are simulated, and then the
 * screen's pixels, the engine's state, the shared Enterprise.Configuration and the log file are
 * checked. Each test instance records how long the log is when it starts, so NewLog sees only the
 * lines written since then. Some tests move the current directory to a temporary folder made by
 * Folder, and Dispose moves it back to the application path. Enterprise.Configuration is static,
 * so a test that changes it sets every value it relies on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GLEngine;
using OpenTK;
using OpenTK.Input;
using Xunit;

namespace SolarSystemDemo.Tests
{
/// <summary>
/// One test a job of the program, through its own window, data files and engine.
/// </summary>
public class EnterpriseTests : IDisposable
{
    //----- Properties
    readonly string _log = Enterprise.AppPath + "SolarSystemDemo.log";
    /// <summary>
    /// Character count of the log when the test began; 0 if there was no log yet.
    /// </summary>
    readonly int _logStart;

    //----- Constructor
    public EnterpriseTests()
    {
        _logStart = File.Exists(_log) ? File.ReadAllText(_log).Length : 0;
    } // EnterpriseTests()

    public void Dispose()
    {
        // Tests that load configuration or run Main change the current directory, so relative file
        // names in later tests would otherwise resolve inside a temporary folder.
        Environment.CurrentDirectory = Enterprise.AppPath;
    } // Dispose()

    //----- Helpers
    string NewLog()
    {
        // Example: a log of 1200 characters at the start and 1350 now gives its last 150
        // characters.
        return File.ReadAllText(_log).Substring(_logStart);
    } // NewLog()

    /// <summary>
    /// A new folder with the shipped Configuration.xml and, unless null, that SolarSystem.xml.
    /// </summary>
    static string Folder(string solarSystem)
    {
        // A GUID name gives each call its own empty folder, so tests never share data files.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        File.Copy(Enterprise.AppPath + "Configuration.xml", Path.Combine(folder, "Configuration.xml"));
        if (solarSystem != null)
            File.WriteAllText(Path.Combine(folder, "SolarSystem.xml"), solarSystem);
        return folder;
    } // Folder()

    /// <summary>
    /// Pixels from (left, top) to (right, bottom), counted from the top left, whose colour matches.
    /// </summary>
    static int Count(TestEnterprise window, byte[] pixels, int left, int top, int right, int bottom, Func<int, int, int, bool> match)
    {
        int count = 0;
        // The bounds are half-open: the area 390 to 410 by 340 to 360 holds 20 × 20 = 400 pixels.
        for (int y = top; y < bottom; y++)
        {
            for (int x = left; x < right; x++)
            {
                // Rows are counted from the bottom, three bytes a pixel, so y is flipped. Example:
                // at 800×600, (0, 0) is byte ((599 × 800) + 0) × 3 = 1437600.
                int i = ((window.Height - 1 - y) * window.Width + x) * 3;
                if (match(pixels[i], pixels[i + 1], pixels[i + 2]))
                    count++;
            }
        }
        return count;
    } // Count()

    //----- Jobs
    [Fact]
    public void StartShowsTheSceneAndLogs()
    {
        using (var window = TestEnterprise.Open())
        {
            window.Frame();
            byte[] pixels = window.Pixels();
            // Equal channels from 101 to 249 take in the mesh's shades 0.5 to 0.9 (about 128 to
            // 230) but leave out black space and the white clock.
            Func<int, int, int, bool> grey = (r, g, b) => r == g && g == b && r > 100 && r < 250;
            Func<int, int, int, bool> cyan = (r, g, b) => r < 100 && g > 150 && b > 150;

            Assert.Equal("SolarSystem Demo", window.Title);
            Assert.Equal(new[] { 800, 600 }, new[] { window.Width, window.Height });
            Assert.Contains("Starting SolarSystem Demo", NewLog());
            // More than 380 of these 400 pixels must be blue.
            Assert.True(Count(window, pixels, 390, 340, 410, 360, (r, g, b) => r < 100 && b > 150) > 380);  // the Earth
            Assert.True(Count(window, pixels, 200, 285, 215, 295, grey) > 130);                          // the Moon
            Assert.True(Count(window, pixels, 360, 290, 440, 312, grey) > 50);                             // the ship
            Assert.True(Count(window, pixels, 235, 299, 320, 302, (r, g, b) => r > 200 && g < 50) > 60);   // the X axis
            Assert.True(Count(window, pixels, 320, 80, 480, 110, (r, g, b) => r > 200 && g > 200 && b > 200) > 300);  // the clock
            int nameLeft = Count(window, pixels, 150, 485, 300, 515, cyan);
            // The left half of the name area must hold more than twice as much cyan as the right
            // half, so text drawn mirrored would fail.
            Assert.True(nameLeft > 500 && nameLeft > 2 * Count(window, pixels, 300, 485, 450, 515, cyan));  // "Earth", not mirrored
            Assert.True(Count(window, pixels, 480, 485, 650, 515, (r, g, b) => r < 60 && g > 100 && b < 60) > 200);  // "Moon"
        }
    } // StartShowsTheSceneAndLogs()

    [Fact]
    public void FlightGoesFromTheLastPlanetToTheFirst()
    {
        using (var window = TestEnterprise.Open())
        {
            for (int i = 0; i < 5; i++)
                window.Frame();
            // With the shipped delay, five frames are far too few to leave the orbit.
            Assert.Equal(EnterpriseStateEnum.OnOrbit, window.State);  // autoDelay is 20 seconds

            Enterprise.Configuration.AutoDelay = 1;
            Enterprise.Configuration.Speed = 100;
            // Index 2 is the last of the three planets, so the flight under test wraps round to
            // planet 0.
            Enterprise.Configuration.ActualPlanetIndex = 2;
            var states = new List<EnterpriseStateEnum> { window.State };
            var arrivals = new List<int>();
            // The 30-second limit makes a stuck flight fail the assertions instead of hanging the
            // run.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (arrivals.Count < 1 && DateTime.Now < end)
            {
                window.Frame();
                // Only changes are recorded, so states holds the sequence of distinct states.
                if (states.Last() != window.State)
                {
                    states.Add(window.State);
                    if (window.State == EnterpriseStateEnum.OnOrbit)
                        arrivals.Add(Enterprise.Configuration.ActualPlanetIndex);
                }
            }
            Assert.Equal(new[] { 0 }, arrivals);
            Assert.Equal(new[] { EnterpriseStateEnum.OnOrbit, EnterpriseStateEnum.LeavingOrbit, EnterpriseStateEnum.Impuls,
                                 EnterpriseStateEnum.EnteringOrbit, EnterpriseStateEnum.OnOrbit }, states.ToArray());
            // The planet just reached must stand at the origin, where the ship circles.
            Assert.True(Math.Abs(window.PlanetObjects[0].Position.X) < 0.5);
        }
    } // FlightGoesFromTheLastPlanetToTheFirst()

    [Fact]
    public void KeysSteerTheShip()
    {
        using (var window = TestEnterprise.Open())
        {
            // Each tap lets exactly one update see the key down.
            Action<Key> tap = key => { window.Key(key, true); window.Update(); window.Key(key, false); };
            Enterprise.Configuration.Speed = 196;
            tap(Key.Right);
            tap(Key.Right);
            // The expected values check both the step and the bounds: two taps from 196 end at
            // 199, and two from 4 end at 1.
            Assert.Equal(199, Enterprise.Configuration.Speed);
            Enterprise.Configuration.Speed = 4;
            tap(Key.Left);
            tap(Key.Left);
            Assert.Equal(1, Enterprise.Configuration.Speed);

            tap(Key.End);
            Assert.Equal(EnterpriseStateEnum.Stopped, window.State);
            tap(Key.Space);
            Assert.Equal(EnterpriseStateEnum.LeavingOrbit, window.State);
            // The state is set directly, so Space is tested in flight without waiting for the
            // delay.
            window.State = EnterpriseStateEnum.Impuls;
            tap(Key.Space);
            Assert.Equal(EnterpriseStateEnum.EnteringOrbit, window.State);

            // Home during the flight: the first planet again, back at the origin, stopped.
            Enterprise.Configuration.Speed = 50;
            window.State = EnterpriseStateEnum.Impuls;
            window.Frame();
            window.Frame();
            tap(Key.Home);
            Assert.Equal(EnterpriseStateEnum.Stopped, window.State);
            Assert.Equal(3, window.PlanetObjects.Count);
            // Home resets the index to 0 and brings that planet back to X = 0.
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { Enterprise.Configuration.ActualPlanetIndex, window.PlanetObjects[0].Position.X });

            // Alt+Enter switches once a press, though it is polled on every update.
            window.Key(Key.AltLeft, true);
            window.Key(Key.Enter, true);
            window.Update();
            // A second update with both keys still held must not switch back.
            window.Update();
            Assert.Equal(WindowState.Fullscreen, window.WindowState);
            window.Key(Key.Enter, false);
            // Releasing Enter while Alt is still held clears the held flag, so the next tap
            // switches again.
            window.Update();
            tap(Key.Enter);
            Assert.Equal(WindowState.Normal, window.WindowState);
            window.Key(Key.AltLeft, false);

            tap(Key.Escape);
            Assert.True(window.Exits());
        }
    } // KeysSteerTheShip()

    [Fact]
    public void ScreenSaverGoesFullScreenAndEndsOnAnyKey()
    {
        // Each mode gets a fresh window, so full screen or an exit in one mode cannot carry over.
        foreach (RunningStateEnum mode in new[] { RunningStateEnum.ScrreenSaver, RunningStateEnum.ScrreenSaverPreview, RunningStateEnum.ScrreenSaverOptions })
        {
            using (var window = TestEnterprise.Open())
            {
                window.RunningState = mode;
                window.Frame();
                window.Key(Key.A, true);
                // Only the running screen saver goes full screen, and the options mode is the only
                // one that does not exit on a key.
                Assert.Equal(mode == RunningStateEnum.ScrreenSaver, window.WindowState == WindowState.Fullscreen);
                Assert.Equal(mode != RunningStateEnum.ScrreenSaverOptions, window.Exits());
            }
        }
    } // ScreenSaverGoesFullScreenAndEndsOnAnyKey()

    [Fact]
    public void ConfigurationNodesTakeEffectOrTheirDefaults()
    {
        string folder = Folder(null);
        // This height is not a whole number, this speed and render engine are not valid, and the
        // frame rate is missing; each of these falls back to its default.
        File.WriteAllText(Path.Combine(folder, "Configuration.xml"),
            "<configuration><width>640</width><height>12.5</height><actualPlanetIndex>2</actualPlanetIndex>" +
            "<autoDelay>5</autoDelay><speed>abc</speed><shpereRenderEngine>Bogus</shpereRenderEngine></configuration>");
        Environment.CurrentDirectory = folder;
        // The logger has to point at the log before loading, since a missing file is reported
        // there.
        Logger.LogFileName = _log;
        Enterprise.LoadConfiguration("Configuration.xml");
        SolarSystemConfigurationType c = Enterprise.Configuration;
        Assert.Equal(new[] { 640, 600, 30, 2, 5, 50 }, new[] { c.Width, c.Height, c.FramesPerSecond, c.ActualPlanetIndex, c.AutoDelay, c.Speed });
        Assert.Equal(RenderEngineEnum.Tessel, c.SphereRenderEngine);

        File.Delete("Configuration.xml");
        // A fresh configuration makes sure the values read next are the defaults, not the ones
        // loaded above.
        Enterprise.Configuration = new SolarSystemConfigurationType();
        Enterprise.LoadConfiguration("Configuration.xml");
        c = Enterprise.Configuration;
        Assert.Equal(new[] { 800, 600, 30, 20, 50 }, new[] { c.Width, c.Height, c.FramesPerSecond, c.AutoDelay, c.Speed });
        Assert.Contains("Config not found: Configuration.xml", NewLog());
    } // ConfigurationNodesTakeEffectOrTheirDefaults()

    [Fact]
    public void SolarSystemGivesThePlanetsInOrderWithTheirSatellites()
    {
        // Planet a has no displayName or satellites, so its display name falls back to its name,
        // and b's second satellite has no orbitRadius.
        string solarSystem = "<scene><planet><name>b</name><displayName>B</displayName>" +
                             "<satellite><name>b1</name><orbitRadius>4.5</orbitRadius></satellite><satellite><name>b2</name></satellite>" +
                             "</planet><planet><name>a</name><size>2</size></planet></scene>";
        using (var window = TestEnterprise.Open(Folder(solarSystem)))
        {
            var planets = window.PlanetObjects.Cast<GLPlanet>().ToList();
            Assert.Equal(new[] { "b", "a" }, planets.Select(planet => planet.Name));
            Assert.Equal(new[] { "B", "a" }, planets.Select(planet => planet.DisplayName));
            Assert.Equal(new[] { 1.0, 2.0 }, planets.Select(planet => planet.Size));
            Assert.Equal(new[] { "b1", "b2" }, planets[0].Satellites.Select(satellite => satellite.Name));
            Assert.Equal(4.5, planets[0].Satellites[0].OrbitRadius);
            Assert.Empty(planets[1].Satellites);
        }

        Environment.CurrentDirectory = Folder(null);
        // Main is private and static, so it is called by reflection, here in a folder that has no
        // SolarSystem.xml.
        typeof(Enterprise).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        Assert.Contains("Config not found: SolarSystem.xml", NewLog());
        // The missing file is followed in the log by an out-of-range error.
        Assert.Contains("Error: System.ArgumentOutOfRangeException", NewLog());
    } // SolarSystemGivesThePlanetsInOrderWithTheirSatellites()
} // class EnterpriseTests
}
