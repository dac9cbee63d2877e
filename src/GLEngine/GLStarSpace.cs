using System;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;

namespace GLEngine
{
/// <summary>
/// Random stars filling the box of SizeVec centred on Position.
/// </summary>
public class GLStarSpace : GLObj
{
    //----- Properties
    static Random _random = new Random();
    /// <summary>
    /// Each star's place in the box, each coordinate from 0 to 1, so the box may be set after Count.
    /// </summary>
    List<GLPoint> _stars = new List<GLPoint>();
    public GLVector SizeVec { get; set; } = new GLVector(1, 1, 1);

    /// <summary>
    /// Setting it makes that many new stars.
    /// </summary>
    public int Count
    {
        get { return _stars.Count; }
        set
        {
            _stars.Clear();
            for (int i = 0; i < value; i++)
            {
                _stars.Add(new GLPoint(_random.NextDouble(), _random.NextDouble(), _random.NextDouble()));
            }
        }
    }

    //----- Constructor
    public GLStarSpace()
    {
        Name = "StarSpace";
    } // GLStarSpace()

    //----- Methods
    /// <summary>
    /// Moves each star dx along X; a star that leaves the box comes back in at the other side.
    /// </summary>
    public void MoveStarsX(double dx)
    {
        foreach (GLPoint star in _stars)
        {
            star.X += dx / SizeVec.X;
            star.X -= Math.Floor(star.X);
        }
    } // MoveStarsX()

    public override void Render()
    {
        GL.PointSize(2.0f);
        GL.Color3(1.0, 1.0, 1.0);
        GL.Begin(PrimitiveType.Points);
        foreach (GLPoint star in _stars)
        {
            GL.Vertex3(Position.X + (star.X - 0.5) * SizeVec.X,
                       Position.Y + (star.Y - 0.5) * SizeVec.Y,
                       Position.Z + (star.Z - 0.5) * SizeVec.Z);
        }
        GL.End();
    } // Render()
} // class GLStarSpace
}
