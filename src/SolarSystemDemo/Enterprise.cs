/*
 * Runs an OpenTK window that shows one planet at a time with a starship orbiting it, then slides
 * that planet away and the next one in, in an endless loop. Main loads Configuration.xml into a
 * static struct before the window exists, and the constructor then builds the scene and loads
 * planets from SolarSystem.xml. OnUpdateFrame polls keys that change speed and state, and
 * OnRenderFrame advances a state machine whose timed steps are measured from each State
 * assignment. Movement is scaled by an average frame rate measured from the first rendered frame.
 */
using System;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Timers;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using GLEngine;
using System.Xml;
using System.Drawing;

/*
Version     Date        Description
1.0.6429    2017-08-28  Editor refactoring, dash settings dialog
1.0.6388    2017-07-18  Glue class StarSpace -> GLStarSpace
1.0.6386    2017-07-16  Glue class GLPlanet added
1.0.6378    2017-07-08  Scale initial distance depends on jobject
1.0.6375    2017-07-07  Editable sphere names
1.0.6372    2017-07-05  Speed in Configuration.xml,  Additional satellites 
1.0.6369    2017-07-02  Control panel, keyboard commands aborts screen saver
1.0.6367    2017-06-30  Screen saver demo mode 
1.0.6350    2017-06-13  Mars changed, auto rotation on vertical axis, fps independence
1.0.6349    2017-06-12  Deprecated classes & methods marked as deprecated
1.0.6330    2017-05-24  Mars added as the 5-th planet, code refactoring
1.0.6296    2017-04-20  Two angle micro rotation added, DrawProgressText with 1000 font
1.0.6294    2017-04-18  GLPoint, GLSize classes added
1.0.6293    2017-04-17  MainForm -> Enterprise, GTK removed
1.0.5266    2014-05-27  Planets more realistic, Pluto, satellites
1.0.3323    2014-02-03  Tesselation
*/

namespace SolarSystemDemo
{
/// <summary>
/// Set in Main from a single command-line switch, compared in lower case: /s gives ScrreenSaver, /p
/// ScrreenSaverPreview, /c ScrreenSaverOptions, and anything else leaves Interactive.
/// </summary>
public enum RunningStateEnum
{
    Interactive,
    ScrreenSaver,
    ScrreenSaverPreview,
    ScrreenSaverOptions
}

/// <summary>
/// Unless a key intervenes, the cycle is OnOrbit, LeavingOrbit, Impuls, EnteringOrbit, then OnOrbit
/// again. End and Home enter Stopped, and Space leaves it.
/// </summary>
public enum EnterpriseStateEnum
{
    Stopped,
    OnOrbit,
    LeavingOrbit,
    Impuls,
    EnteringOrbit
}

internal 
class Enterprise : GameWindow 
{
	//----- Properties
	public GLScene Scene { get; set; }
	/// <summary>
	/// Filled from SolarSystem.xml in document order, and Configuration.ActualPlanetIndex picks the
	/// one entry that is drawn.
	/// </summary>
	public List<GLObj> PlanetObjects = new List<GLObj>();
	/// <summary>
	/// Static struct, so all code reads and writes the one shared copy; assignments through the
	/// field change it in place.
	/// </summary>
	public static SolarSystemConfigurationType Configuration;
	public RunningStateEnum RunningState = RunningStateEnum.Interactive;
	/// <summary>
	/// Reset by the State setter, so the AutoDelay checks count seconds from the latest transition.
	/// </summary>
	DateTime _stateStartTime = DateTime.Now;
	EnterpriseStateEnum _state = EnterpriseStateEnum.OnOrbit;
	/// <summary>
	/// X position of the current planet during flight; EnteringOrbit wraps it from above 30 to -30
	/// and stops near 0.
	/// </summary>
	double _offsetX = 0.0;
	/// <summary>
	/// MinValue marks that no frame has been rendered yet; the first OnRenderFrame replaces it.
	/// </summary>
	DateTime _renderStartTime = DateTime.MinValue;
	int _rendersCount = 0;
    RenderEngineEnum _renderEngine = default(RenderEngineEnum);
	
	//----- Constructor
	public Enterprise(int width, int height) : base(width, height, GraphicsMode.Default, "SolarSystem Demo")
	{
        VSync = VSyncMode.On;
 		Logger.WriteToLog("Starting SolarSystem Demo");
		
		// Textures and scene objects must be loaded before CreateObjects, which looks up
		// "enterprise", and CreateObjects must run before ResetObjects, which looks up "ncc1701"
		// and "StarSpace".
		Scene = new GLScene();
		Scene.TexturesDirectory = AppPath + "tex";
		Scene.LoadTextures();
		Scene.LoadObjects(); // GLObj.cs
		
		CreateObjects();
		// ResetObjects reads Configuration.SphereRenderEngine, so Main loads the configuration
		// before this constructor runs.
		ResetObjects();
		
        // In either screen saver mode, any key closes the window.
        Keyboard.KeyDown += (e, g) =>
        {
            if (RunningState == RunningStateEnum.ScrreenSaver || RunningState == RunningStateEnum.ScrreenSaverPreview)
                Exit();
        };

        // Fires every 60 seconds on a thread-pool thread for as long as the process runs.
        System.Timers.Timer t = new System.Timers.Timer(60000);
        t.Elapsed += (e, g) =>
        {
            GC.Collect(); // bez tego pod Linuksem zjada 100% procesora
        };
        t.Start();
	} // Enterprise()
    
    // metoda musi byc po Scene.LoadObjects() i objects.Add
    public RenderEngineEnum RenderEngine
    {
        get
        {
            return _renderEngine;
        }
        set
        {
            // Only reaches objects already in PlanetObjects that are GLSphere instances;
            // ResetObjects sets this right after loading, and planets added later keep their own
            // engine.
            _renderEngine = value;
            foreach (GLObj obj in PlanetObjects)
            {
                if (obj as GLSphere != null)
                {
                    (obj as GLSphere).RenderEngine = value;
                }
            }
        }
    }
    
    private void LoadFromXml(String xmlFileName = "SolarSystem.xml")
    {
        // A relative name is resolved against the current directory, not AppPath.
        if (File.Exists(xmlFileName))
        {
            XmlDocument solarSystemDocument = new XmlDocument();
            // With no resolver, external DTDs and entities in the file are not fetched.
            solarSystemDocument.XmlResolver = null;
            solarSystemDocument.Load(xmlFileName);
            XmlNodeList planetNodes = solarSystemDocument.SelectNodes("//scene/planet");
            if (planetNodes != null)
            {
                // One GLPlanet per planet element under scene, added in document order; if the
                // file is missing, the list stays empty.
                foreach (XmlElement xmlObject in planetNodes)
                {
                    var planet = new GLPlanet();
                    planet.LoadFromXmlElement(xmlObject);
                    PlanetObjects.Add(planet);
                }
            }
        }
        else
        {
            Logger.WriteToLog("Config not found: " + xmlFileName);
        }
    }
	
	private void CreateObjects()
	{
		// The ship is named "ncc1701", the name that ResetObjects and OnRenderFrame use to find
		// it.
		GLSpaceShip enterprise = new GLSpaceShip("ncc1701");
		enterprise.LoadFromjObject(Scene.GetObjectByName("enterprise") as GLObject);
		// Scales the loaded model down to a tenth.
		enterprise.Magnify(0.1);
		
		GLStarSpace starSpace = new GLStarSpace();
		starSpace.Count = 1500;

        Scene.Objects.Add(new GLAxis()); // dla sprawdzenia
		Scene.Objects.Add(starSpace);
		Scene.Objects.Add(enterprise);
	} // CreateObjects()
    
    private void ResetObjects()
    {
		// Clearing first keeps a reload from Home from appending a second copy of every planet.
		PlanetObjects.Clear();
		LoadFromXml("SolarSystem.xml");
		RenderEngine = Configuration.SphereRenderEngine;
        
        // This position is applied with GL.Translate in OnRenderFrame, so it pushes the scene 30
        // units in front of the camera along +Z.
        Scene.Observer.Position = new GLPoint(0, 0, 30);
        Scene.Observer.Rotation = new GLVector(0, 0, 0);
        
		GLSpaceShip enterprise = 
            Scene.GetObjectByName("ncc1701") as GLSpaceShip;
 		// -90 is the orbit angle that LeavingOrbit waits for and that Impuls and EnteringOrbit pin
 		// the ship to.
 		enterprise.OrbitAngle = -90;
 		
		GLStarSpace starSpace = 
            Scene.GetObjectByName("StarSpace") as GLStarSpace;
        starSpace.Position = new GLPoint(0, 0, 10);
 		starSpace.SizeVec = new GLVector(100, 60, 40);
    } // ResetObjects()
    
    public static string AppPath
    {
        get
        {
            // The trailing separator added below lets callers append a file name directly, as in
            // AppPath + "tex".
            string location = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!location.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                location = location + Path.DirectorySeparatorChar.ToString();
            }
            return location;
            
        }
    }
    
	public EnterpriseStateEnum State
	{
		get { return _state;}
		set
		{
			// Every assignment restarts the state timer, even one that sets the same state again.
			_stateStartTime = DateTime.Now;
			_state = value; 
		}
	}

	public double Fps
	{
		get 
		{
			// This is an average since the first frame, not a recent rate: 300 frames in 10
			// seconds gives 30.
			var elapsedSeconds = (DateTime.Now - _renderStartTime).TotalSeconds;
			double fps;
			
			// Until 10 frames are counted, or if no time has passed, 50 is assumed so early steps
			// stay finite.
			if (elapsedSeconds == 0 ||
				_rendersCount < 10) fps = 50;
			else fps = _rendersCount / elapsedSeconds;

			return fps;
		}
	}
	
	/// <summary>
	/// Turns a per-second rate into a per-frame step so movement does not depend on frame rate.
	/// Speed 50 gives 50 / 3.0 = 16.7, which is about 0.56 units per frame at 30 fps.
	/// </summary>
	public double GetRenderSpeedOffset(double unitsPerSecond)
	{
		double fps = this.Fps;
		if (unitsPerSecond == 0 || fps == 0) return 0;
		return unitsPerSecond / fps;
	}
    
	//----- Events 
	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad (e);
	}
	
	protected override void OnUnload(EventArgs e)
	{
		// deklarowane w GLTexture.cs
		GLTextureAdmin.UnLoadGLTextures();
	}
	
	protected override void OnResize(EventArgs e)
	{
		base.OnResize (e);
		GL.Enable(EnableCap.DepthTest);
		GL.Viewport(ClientRectangle);
		// A 45-degree field of view; geometry nearer than 1 or farther than 64 units along the
		// view is clipped.
		var p = Matrix4.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
					                                 Width / (float)Height,
					                                 1.0f,
                                                     64.0f);
		GL.MatrixMode(MatrixMode.Projection);
		GL.LoadMatrix(ref p);
	} // OnResize()
	
	protected override void OnUpdateFrame(FrameEventArgs e)
	{
	    base.OnUpdateFrame (e);
	    if (Keyboard[OpenTK.Input.Key.Escape])
	        Exit();

	    // ALT + ENTER
	    Scene.DoSetFullScreenOnKeyboard(Keyboard, this);
	    
	    // Keys are polled on every update frame, so holding one repeats its command; holding Right
	    // adds 3 to Speed on each update.
	    Dictionary<string, Key> commandKeys = new Dictionary<string, Key>()
	    {
	        {"Stop", Key.End},
	        {"Home", Key.Home},
	        {"Left", Key.Left},
	        {"Right", Key.Right},
	        {"Change", Key.Space}
	    };
	    
	    foreach (KeyValuePair<string, Key> kvp in commandKeys)
	    {
           if (Keyboard[kvp.Value])
           {
               switch (kvp.Key)
               {
                   case "Home":
                       Configuration.ActualPlanetIndex = 0;
                       _offsetX = 0;
                       ResetObjects();
                       State = EnterpriseStateEnum.Stopped;
                       break;
                   case "Stop":
                       State = EnterpriseStateEnum.Stopped;
                       break;
                   case "Left":
                       // The guards keep Speed within 0 to 200 when it starts inside that range:
                       // 197 plus 3 is the highest value reachable.
                       if (Configuration.Speed >= 3)
                           Configuration.Speed -=3;
                       break;
                   case "Right":
                       if (Configuration.Speed <= 197)
                           Configuration.Speed += 3;
                       break;
                   case "Change":
                       // From Stopped or OnOrbit, Space starts LeavingOrbit; from Impuls it starts
                       // EnteringOrbit; in the other states it does nothing.
                       switch (State)
                       {
                           case EnterpriseStateEnum.Stopped:
                               State = EnterpriseStateEnum.LeavingOrbit; break;
                           case EnterpriseStateEnum.OnOrbit:
                               State = EnterpriseStateEnum.LeavingOrbit; break;
                           case EnterpriseStateEnum.Impuls:
                               State = EnterpriseStateEnum.EnteringOrbit; break;
                       }
                       break;
               }
           }
       }
	}
	
	protected override void OnRenderFrame(FrameEventArgs e)
	{
	    base.OnRenderFrame (e);
	    
	    // Starts the clock that Fps divides by.
	    if (_renderStartTime == DateTime.MinValue)
			{
				_renderStartTime = DateTime.Now;
			}
	    
		if (_rendersCount == 0)
			{
				// Only the first frame forces fullscreen in screen saver mode.
				if (RunningState == RunningStateEnum.ScrreenSaver &&
				    this.WindowState != WindowState.Fullscreen)
					{
						this.WindowState = WindowState.Fullscreen;
					}
			}
		    
		// Alpha blending lets the text textures drawn later overlay the scene.
		GL.Enable(EnableCap.Blend);
		GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
		
	    GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
		// The camera sits at the origin looking down +Z. The observer rotations come after it, and
		// the translation is applied to vertices before those rotations, so the view turns about
		// the eye.
		var m = Matrix4.LookAt(Vector3.Zero, Vector3.UnitZ, Vector3.UnitY);
	    GL.MatrixMode(MatrixMode.Modelview);
	    GL.LoadMatrix(ref m);
	    GL.ClearColor(System.Drawing.Color.Black);
	    
	    // ----- observer   

		GL.Rotate(Scene.Observer.Rotation.X, 1.0, 0.0, 0.0);
		GL.Rotate(Scene.Observer.Rotation.Y, 0.0, 1.0, 0.0);
		GL.Rotate(Scene.Observer.Rotation.Z, 0.0, 0.0, 1.0);

		GL.Translate(Scene.Observer.Position.X,
									Scene.Observer.Position.Y,
				                    Scene.Observer.Position.Z);
	    
        // ----- rendering 

        GLStarSpace starSpace = Scene.GetObjectByName("StarSpace") as GLStarSpace;
        // Fetched once per frame, so a planet index changed in EnteringOrbit takes effect on the
        // next frame.
        GLPlanet sphere = PlanetObjects[Configuration.ActualPlanetIndex] as GLPlanet;
        GLSpaceShip enterprise = Scene.GetObjectByName("ncc1701") as GLSpaceShip;
        
        // Degrees per frame from degrees per second: Speed 50 at 25 fps gives 2.
        double rotation = (Configuration.Speed / Fps) % 360;
        sphere.Rotate(sphere.RotationSpeed);
        
        // Satellites spin and advance by fixed amounts each frame, not scaled by Fps.
        foreach (GLSphere sat in sphere.Satellites)
        {
            sat.Rotate(sat.RotationSpeed);
            sat.OrbitAngle += sat.OrbitSpeed;
        }
        
        starSpace.Render();
        Scene.GetObjectByName("Axis").Render();
        
        switch (State)
        {
            case EnterpriseStateEnum.Stopped:
                sphere.Render();
                break;
            case EnterpriseStateEnum.OnOrbit:
                enterprise.OrbitAngle -= rotation;
                sphere.Render();
                if ((DateTime.Now - _stateStartTime).TotalSeconds > Configuration.AutoDelay)
                    { State = EnterpriseStateEnum.LeavingOrbit; }
                break;
            case EnterpriseStateEnum.LeavingOrbit:
                enterprise.OrbitAngle -= rotation;
                // C# % keeps the sign, and the angle only decreases from -90, so -450 % 360 is
                // -90. A 5-degree window is needed because the angle moves in discrete steps.
                if (Math.Abs(-90 - (enterprise.OrbitAngle % 360)) < 5)
                    { State = EnterpriseStateEnum.Impuls; }
                sphere.Render();
                break;
            case EnterpriseStateEnum.Impuls:
                // In flight the ship stays at the orbit start angle while the stars and the planet
                // move.
                enterprise.OrbitAngle = -90;
                // The star drift scales with Speed; at the maximum of 200 it is 1.0 per frame.
                starSpace.MoveStarsX(Configuration.Speed / 200.0);
                _offsetX += GetRenderSpeedOffset(Configuration.Speed / 3.0);
                sphere.Position = new GLPoint(_offsetX, 0, 0);
                sphere.Render();
                if ((DateTime.Now - _stateStartTime).TotalSeconds > Configuration.AutoDelay)
                    {
                        State = EnterpriseStateEnum.EnteringOrbit;
                    }
                break;
            case EnterpriseStateEnum.EnteringOrbit:
                // Once the old planet has moved past 30, the next planet enters from -30, and the
                // index wraps to 0 after the last one.
                if (this._offsetX > 30)
                {
                    this._offsetX = -30;
                    Configuration.ActualPlanetIndex += 1;
                    if (Configuration.ActualPlanetIndex > PlanetObjects.Count - 1)
                        Configuration.ActualPlanetIndex = 0;
                }
                enterprise.OrbitAngle = -90;
                starSpace.MoveStarsX(0.2);
                // At Speed 50 and 30 fps, the planet moves about 0.56 per frame, so getting from
                // -30 to within 0.5 of 0 takes about 53 frames.
                _offsetX += GetRenderSpeedOffset(Configuration.Speed / 3.0);
                sphere.Position = new GLPoint(_offsetX, 0, 0);
                sphere.Render();
                if (Math.Abs(this._offsetX) < 0.5)
                    {
                        rotation = -90;
                        State = EnterpriseStateEnum.OnOrbit;
                    }
                break;
        } // switch (_state)

        // ----- time
        
        string txt = DateTime.Now.ToString("HH:mm:ss");
		// The text object is built and disposed on every frame, showing the current time.
		using (var gt1 = new GLText(txt))
		{
		    gt1.Width = 8.0;
		    gt1.Height = 1.5;
		    gt1.TextFont = new Font("Courier", 20, FontStyle.Bold);
		    gt1.YMove = 10.0;
		    gt1.GeneratePolygonTexture(Scene.Observer);
		    gt1.Render();
		}

        if (sphere != null)
        {
            // jezeli planeta jest bardzo daleko, to nie pokazujemy jej opisu
            double distanceBtwEnte = new GLVector(enterprise.Position, sphere.Position).Length;
            if (distanceBtwEnte < 20)
            {
                
                txt = sphere.DisplayName.PadRight(10);
                using (var gt1 = new GLText(txt))
                {
                    gt1.Width = 15;
                    gt1.Height = 1.5;
                    gt1.TextFont = new Font("Verdana", 20, FontStyle.Bold);
                    gt1.Foreground = Brushes.Cyan;
                    gt1.XMove = -5.0;
                    gt1.YMove = -10.0;
                    gt1.GeneratePolygonTexture(Scene.Observer);
                    gt1.Render();
                }
                
                if (sphere.Satellites != null && sphere.Satellites.Count > 0)
                {
                    // Satellite names joined with ", ", then padded to at least 15 characters.
                    String satellites = "";
                    foreach (GLSphere s in sphere.Satellites)
                    {
                        if (satellites != "") satellites +=  ", " ;
                        satellites = satellites + s.DisplayName;
                    }
                    satellites = satellites.PadRight(15);
                    
                    using (var st = new GLText(satellites))
                    {
                        st.Width = 15;
                        st.Height = 1.0;
                        st.TextFont = new Font("Verdana", 20, FontStyle.Bold);
                        st.Foreground = Brushes.Green;
                        st.XMove = 12.0;
                        st.YMove = -10.0;
                        st.GeneratePolygonTexture(Scene.Observer);
                        st.Render();
                    }
                }
            }
        }
		
        // The ship is drawn after the planet and labels.
        enterprise.Render();

        // Counted after drawing, and read by Fps through GetRenderSpeedOffset.
        _rendersCount += 1;
        
	    SwapBuffers();
	} // OnRenderFrame()
	
	
	[STAThread]
	private static void Main(string[] args)
	{
	    // The log sits next to the executable, not in the current directory.
	    Logger.LogFileName = AppPath + "SolarSystemDemo.log";
	    
	    try
	    {
	        // ustawienie kropki dzisietnej
		    CultureInfo cult = CultureInfo.InvariantCulture;
		    // Set on the main thread before any configuration or XML is read, so number parsing
		    // and formatting on this thread use the invariant culture.
		    Thread.CurrentThread.CurrentCulture = cult;
		    Thread.CurrentThread.CurrentUICulture = cult;
	        
	        LoadConfiguration("Configuration.xml");

		    using (var enterprise = new Enterprise(Configuration.Width, Configuration.Height))
		    {
				enterprise.RunningState = RunningStateEnum.Interactive;
		        // Any other argument count keeps Interactive.
		        if (args != null && args.Length == 1)
		        {
			        string ch = args[0].ToLower();
			        if (ch == "/s") enterprise.RunningState = RunningStateEnum.ScrreenSaver;
			        if (ch == "/p") enterprise.RunningState = RunningStateEnum.ScrreenSaverPreview;
			        if (ch == "/c") enterprise.RunningState = RunningStateEnum.ScrreenSaverOptions;
		        }
		        // Runs the update and render loop at the configured rate until Exit is called.
		        enterprise.Run(Configuration.FramesPerSecond);
		    }
	    }
	    catch (Exception ex)
	    {
	        // Any exception during startup or the loop is logged, and then Main returns.
	        Logger.WriteToLog("Error", ex);
	    }
	}  // Main()
    
    // If node == null return defaultValue
    private static Int32 GetIntFromConfigNode(XmlNode node, int defaultValue)
    {
        // A missing node or text that is not an integer gives the default: "abc" yields
        // defaultValue.
        Int32 result = defaultValue;
        if (node != null)
        {
            Int32 nodeInt;
            if (Int32.TryParse(node.InnerText, out nodeInt))
            {
                result = nodeInt;
            }
        }
        return result;
    }
    
    public static void LoadConfiguration(String xmlFileName = "Configuration.xml")
    {
        // Defaults, set before the file check so they hold even without the file; a node that is
        // missing or invalid keeps them.
        Configuration.SphereRenderEngine = RenderEngineEnum.Tessel;
        Configuration.Width = 800;
        Configuration.Height = 600;
        Configuration.FramesPerSecond = 30;
        Configuration.AutoDelay = 20;
        Configuration.Speed = 50;
        if (File.Exists(xmlFileName))
        {
            XmlDocument ConfigDocument = new XmlDocument();
            ConfigDocument.XmlResolver = null;
            ConfigDocument.Load(xmlFileName);
            Configuration.Width = GetIntFromConfigNode(ConfigDocument.SelectSingleNode("//configuration/width"), Configuration.Width);
            Configuration.Height = GetIntFromConfigNode(ConfigDocument.SelectSingleNode("//configuration/height"), Configuration.Height);
            Configuration.FramesPerSecond = GetIntFromConfigNode(ConfigDocument.SelectSingleNode("//configuration/framesPerSecond"), Configuration.FramesPerSecond);
            // Unlike the others, this one falls back to 0, not to an earlier value.
            Configuration.ActualPlanetIndex = GetIntFromConfigNode(ConfigDocument.SelectSingleNode("//configuration/actualPlanetIndex"), 0);
            Configuration.AutoDelay = GetIntFromConfigNode(ConfigDocument.SelectSingleNode("//configuration/autoDelay"), Configuration.AutoDelay);
            Configuration.Speed = GetIntFromConfigNode(ConfigDocument.SelectSingleNode("//configuration/speed"), Configuration.Speed);
            XmlNode shpereRenderEngine = ConfigDocument.SelectSingleNode("//configuration/shpereRenderEngine");
            if (shpereRenderEngine != null)
            {
                RenderEngineEnum engine;
                // Enum.TryParse matches names case-sensitively; on failure, the Tessel default
                // stays.
                if (Enum.TryParse(shpereRenderEngine.InnerText, out engine))
                {
                    Configuration.SphereRenderEngine = engine;
                }
            }
        }
        else
        {
            Logger.WriteToLog("Config not found: " + xmlFileName);
        }
    }  // LoadConfiguration()
}  // class Enterprise

/// <summary>
/// Holds the values read by LoadConfiguration; Width and Height size the window, and the others
/// drive the render loop.
/// </summary>
public struct SolarSystemConfigurationType
{
    public int Width { get; set; }
    public int Height { get; set; }
    public RenderEngineEnum SphereRenderEngine { get; set; }
    public int FramesPerSecond { get; set; }
    public int ActualPlanetIndex { get; set; }
    public int AutoDelay { get; set; }
    public int Speed { get; set; }
}
}
