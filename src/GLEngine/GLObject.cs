using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using OpenTK.Graphics.OpenGL;

namespace GLEngine
{
/// <summary>
/// A mesh of polygons read from a Wavefront OBJ file.
/// </summary>
public class GLObject : GLObj
{
    //----- Properties
    public List<GLPoint[]> Polygons = new List<GLPoint[]>();

    //----- Constructor
    public GLObject(string name)
    {
        Name = name;
        DisplayName = name;
    } // GLObject()

    //----- Methods
    /// <summary>
    /// Reads the vertices ("v x y z") and the faces ("f 1 2 3 ...", indices from 1, anything after
    /// a '/' skipped); other lines are left out.
    /// </summary>
    public void LoadFromFile(string fileName)
    {
        var vertices = new List<GLPoint>();
        foreach (string line in File.ReadAllLines(fileName))
        {
            string[] parts = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                continue;
            if (parts[0] == "v")
            {
                double[] xyz = parts.Skip(1).Select(part => double.Parse(part, CultureInfo.InvariantCulture)).ToArray();
                vertices.Add(new GLPoint(xyz[0], xyz[1], xyz[2]));
            }
            if (parts[0] == "f")
            {
                Polygons.Add(parts.Skip(1).Select(part => vertices[int.Parse(part.Split('/')[0]) - 1]).ToArray());
            }
        }
    } // LoadFromFile()

    /// <summary>
    /// Draws the mesh at Position, turned by Rotation.Y, each polygon in its own shade of grey.
    /// </summary>
    public override void Render()
    {
        GL.PushMatrix();
        GL.Translate(Position.X, Position.Y, Position.Z);
        GL.Rotate(Rotation.Y, 0.0, 1.0, 0.0);
        for (int i = 0; i < Polygons.Count; i++)
        {
            double shade = 0.5 + 0.1 * (i % 5);
            GL.Color3(shade, shade, shade);
            GL.Begin(PrimitiveType.Polygon);
            foreach (GLPoint point in Polygons[i])
            {
                GL.Vertex3(point.X, point.Y, point.Z);
            }
            GL.End();
        }
        GL.PopMatrix();
    } // Render()
} // class GLObject
}
