using System.Collections.Generic;
using System.Xml;

namespace GLEngine
{
/// <summary>
/// A planet of SolarSystem.xml with its satellites.
/// </summary>
public class GLPlanet : GLSphere
{
    //----- Properties
    public List<GLSphere> Satellites = new List<GLSphere>();

    //----- Methods
    /// <summary>
    /// Reads a planet element and each of its satellite elements.
    /// </summary>
    public override void LoadFromXmlElement(XmlElement element)
    {
        base.LoadFromXmlElement(element);
        foreach (XmlElement satelliteElement in element.SelectNodes("satellite"))
        {
            var satellite = new GLSphere();
            satellite.LoadFromXmlElement(satelliteElement);
            Satellites.Add(satellite);
        }
    } // LoadFromXmlElement()

    /// <summary>
    /// Draws the planet, then each satellite on its orbit around it.
    /// </summary>
    public override void Render()
    {
        base.Render();
        foreach (GLSphere satellite in Satellites)
        {
            satellite.Position = Position.OnCircle(satellite.OrbitRadius, satellite.OrbitAngle);
            satellite.Render();
        }
    } // Render()
} // class GLPlanet
}
