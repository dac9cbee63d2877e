using System;

namespace GLEngine
{
public class GLVector
{
    //----- Properties
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }

    public double Length
    {
        get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
    }

    //----- Constructors
    public GLVector(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    } // GLVector()

    /// <summary>
    /// The vector that leads from one point to the other.
    /// </summary>
    public GLVector(GLPoint from, GLPoint to) : this(to.X - from.X, to.Y - from.Y, to.Z - from.Z)
    {
    } // GLVector()
} // class GLVector
}
