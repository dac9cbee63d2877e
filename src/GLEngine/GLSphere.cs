using System;
using System.Globalization;
using System.Xml;
using OpenTK.Graphics.OpenGL;

namespace GLEngine
{
/// <summary>
/// A textured sphere; as a satellite it circles its planet.
/// </summary>
public class GLSphere : GLObj
{
    //----- Properties
    const int Slices = 32;
    const int Stacks = 16;
    public RenderEngineEnum RenderEngine { get; set; }
    /// <summary>
    /// File name of a texture in GLTextureAdmin.
    /// </summary>
    public string Texture { get; set; }
    public double Size { get; set; }
    /// <summary>
    /// Degrees per frame about the vertical axis.
    /// </summary>
    public double RotationSpeed { get; set; }
    /// <summary>
    /// Degrees on the orbit around the planet, and how many the satellite moves a frame.
    /// </summary>
    public double OrbitAngle { get; set; }
    public double OrbitSpeed { get; set; }
    public double OrbitRadius { get; set; }

    //----- Methods
    /// <summary>
    /// Reads the child elements name, displayName, texture, size, rotationSpeed, orbitRadius and
    /// orbitSpeed; a missing number is 0, a missing size 1.
    /// </summary>
    public virtual void LoadFromXmlElement(XmlElement element)
    {
        Name = element.SelectSingleNode("name")?.InnerText;
        DisplayName = element.SelectSingleNode("displayName")?.InnerText ?? Name;
        Texture = element.SelectSingleNode("texture")?.InnerText;
        Size = ReadDouble(element, "size", 1);
        RotationSpeed = ReadDouble(element, "rotationSpeed", 0);
        OrbitRadius = ReadDouble(element, "orbitRadius", 0);
        OrbitSpeed = ReadDouble(element, "orbitSpeed", 0);
    } // LoadFromXmlElement()

    static double ReadDouble(XmlElement element, string name, double defaultValue)
    {
        XmlNode node = element.SelectSingleNode(name);
        return node == null ? defaultValue : double.Parse(node.InnerText, CultureInfo.InvariantCulture);
    } // ReadDouble()

    /// <summary>
    /// Turns the sphere about its vertical axis.
    /// </summary>
    public void Rotate(double degrees)
    {
        Rotation.Y += degrees;
    } // Rotate()

    /// <summary>
    /// Draws the sphere at Position as quad strips from the south pole to the north pole, the
    /// texture wrapped once around it.
    /// </summary>
    public override void Render()
    {
        int texture;
        GLTextureAdmin.Textures.TryGetValue(Texture ?? "", out texture);
        GL.PushMatrix();
        GL.Translate(Position.X, Position.Y, Position.Z);
        GL.Rotate(Rotation.Y, 0.0, 1.0, 0.0);
        GL.Enable(EnableCap.Texture2D);
        GL.BindTexture(TextureTarget.Texture2D, texture);
        GL.Color3(1.0, 1.0, 1.0);
        for (int stack = 0; stack < Stacks; stack++)
        {
            GL.Begin(PrimitiveType.QuadStrip);
            for (int slice = 0; slice <= Slices; slice++)
            {
                Vertex(slice, stack + 1);
                Vertex(slice, stack);
            }
            GL.End();
        }
        GL.Disable(EnableCap.Texture2D);
        GL.PopMatrix();
    } // Render()

    void Vertex(int slice, int stack)
    {
        double longitude = 2 * Math.PI * slice / Slices;
        double latitude = Math.PI * stack / Stacks - Math.PI / 2;
        GL.TexCoord2((double)slice / Slices, 1.0 - (double)stack / Stacks);
        GL.Vertex3(Size * Math.Cos(latitude) * Math.Cos(longitude),
                   Size * Math.Sin(latitude),
                   Size * Math.Cos(latitude) * Math.Sin(longitude));
    } // Vertex()
} // class GLSphere
}
