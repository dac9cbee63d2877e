using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OpenTK;
using OpenTK.Input;

namespace GLEngine
{
/// <summary>
/// Base of every scene object.
/// </summary>
public class GLObj
{
    //----- Properties
    /// <summary>
    /// The key GLScene.GetObjectByName looks for.
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// The text shown on screen.
    /// </summary>
    public string DisplayName { get; set; }
    public GLPoint Position { get; set; } = new GLPoint(0, 0, 0);
    /// <summary>
    /// Degrees about the X, Y and Z axes.
    /// </summary>
    public GLVector Rotation { get; set; } = new GLVector(0, 0, 0);

    //----- Methods
    public virtual void Render()
    {
    } // Render()
} // class GLObj

/// <summary>
/// The scene's objects, the observer that looks at them and the textures and meshes they use.
/// </summary>
public class GLScene
{
    //----- Properties
    public List<GLObj> Objects = new List<GLObj>();
    /// <summary>
    /// The camera: its rotation and then its position move the whole scene.
    /// </summary>
    public GLObj Observer { get; set; } = new GLObj();
    public string TexturesDirectory { get; set; }
    /// <summary>
    /// Alt+Enter was down at the last poll, so holding it switches only once.
    /// </summary>
    bool _fullScreenKeysDown = false;

    //----- Methods
    /// <summary>
    /// The first object of that name, or null.
    /// </summary>
    public GLObj GetObjectByName(string name)
    {
        return Objects.Find(obj => obj.Name == name);
    } // GetObjectByName()

    /// <summary>
    /// Each image in TexturesDirectory becomes a texture in GLTextureAdmin, named after its file.
    /// </summary>
    public void LoadTextures()
    {
        foreach (string fileName in Directory.GetFiles(TexturesDirectory))
        {
            using (var bitmap = new Bitmap(fileName))
            {
                GLTextureAdmin.Textures[Path.GetFileName(fileName)] = GLTextureAdmin.CreateTexture(bitmap);
            }
        }
    } // LoadTextures()

    /// <summary>
    /// Each mesh in the folder objects beside TexturesDirectory becomes a GLObject named after its
    /// file, without the extension.
    /// </summary>
    public void LoadObjects()
    {
        string objectsDirectory = Path.Combine(Path.GetDirectoryName(TexturesDirectory), "objects");
        foreach (string fileName in Directory.GetFiles(objectsDirectory))
        {
            var obj = new GLObject(Path.GetFileNameWithoutExtension(fileName));
            obj.LoadFromFile(fileName);
            Objects.Add(obj);
        }
    } // LoadObjects()

    /// <summary>
    /// Alt+Enter switches the window between full screen and normal, once a press.
    /// </summary>
    public void DoSetFullScreenOnKeyboard(KeyboardDevice keyboard, GameWindow window)
    {
        bool keysDown = (keyboard[Key.AltLeft] || keyboard[Key.AltRight]) && keyboard[Key.Enter];
        if (keysDown && !_fullScreenKeysDown)
        {
            window.WindowState = window.WindowState == WindowState.Fullscreen ? WindowState.Normal : WindowState.Fullscreen;
        }
        _fullScreenKeysDown = keysDown;
    } // DoSetFullScreenOnKeyboard()
} // class GLScene
}
