using OpenTK.Graphics.OpenGL;

namespace GLEngine
{
/// <summary>
/// The scene's X, Y and Z axes from the origin, in red, green and blue.
/// </summary>
public class GLAxis : GLObj
{
    //----- Properties
    const double Length = 10.0;

    //----- Constructor
    public GLAxis()
    {
        Name = "Axis";
    } // GLAxis()

    //----- Methods
    public override void Render()
    {
        GL.Begin(PrimitiveType.Lines);
        GL.Color3(1.0, 0.0, 0.0);
        GL.Vertex3(0.0, 0.0, 0.0);
        GL.Vertex3(Length, 0.0, 0.0);
        GL.Color3(0.0, 1.0, 0.0);
        GL.Vertex3(0.0, 0.0, 0.0);
        GL.Vertex3(0.0, Length, 0.0);
        GL.Color3(0.0, 0.0, 1.0);
        GL.Vertex3(0.0, 0.0, 0.0);
        GL.Vertex3(0.0, 0.0, Length);
        GL.End();
    } // Render()
} // class GLAxis
}
