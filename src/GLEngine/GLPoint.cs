using System;

namespace GLEngine
{
public class GLPoint
{
    //----- Properties
    public double X { get; set; }
    public double Y { get; set; }
    public double Z { get; set; }

    //----- Constructor
    public GLPoint(double x, double y, double z)
    {
        X = x;
        Y = y;
        Z = z;
    } // GLPoint()

    //----- Methods
    /// <summary>
    /// The point at that angle, in degrees, on the circle of that radius around this point, in
    /// its XZ plane.
    /// </summary>
    public GLPoint OnCircle(double radius, double degrees)
    {
        double angle = degrees * Math.PI / 180;
        return new GLPoint(X + radius * Math.Cos(angle), Y, Z + radius * Math.Sin(angle));
    } // OnCircle()
} // class GLPoint
}
