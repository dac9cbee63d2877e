using System.Linq;

namespace GLEngine
{
/// <summary>
/// The ship: a mesh that circles the scene's origin, where the current planet stands while on orbit.
/// </summary>
public class GLSpaceShip : GLObject
{
    //----- Properties
    const double OrbitRadius = 6.0;
    double _orbitAngle = 0.0;

    /// <summary>
    /// Degrees, kept as given: the caller compares OrbitAngle % 360 with -90 long after the angle
    /// has fallen below -360. Position follows it on the orbit, and the ship turns so that its
    /// nose, the mesh's -X, points along a falling angle.
    /// </summary>
    public double OrbitAngle
    {
        get { return _orbitAngle; }
        set
        {
            _orbitAngle = value;
            Position = new GLPoint(0, 0, 0).OnCircle(OrbitRadius, value);
            Rotation = new GLVector(0, -value - 90, 0);
        }
    }

    //----- Constructor
    public GLSpaceShip(string name) : base(name)
    {
    } // GLSpaceShip()

    //----- Methods
    /// <summary>
    /// Takes the mesh of that object.
    /// </summary>
    public void LoadFromjObject(GLObject obj)
    {
        Polygons = obj.Polygons;
    } // LoadFromjObject()

    /// <summary>
    /// Scales the mesh by factor, into new points, so the object it came from keeps its size.
    /// </summary>
    public void Magnify(double factor)
    {
        Polygons = Polygons.Select(polygon => polygon.Select(
            point => new GLPoint(point.X * factor, point.Y * factor, point.Z * factor)).ToArray()).ToList();
    } // Magnify()
} // class GLSpaceShip
}
