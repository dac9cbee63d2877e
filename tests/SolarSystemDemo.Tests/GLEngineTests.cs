using System;
using System.Linq;
using GLEngine;
using Xunit;

namespace SolarSystemDemo.Tests
{
/// <summary>
/// Rules of the engine that the flight rests on.
/// </summary>
public class GLEngineTests
{
    [Fact]
    public void ShipKeepsItsOrbitAngleUnnormalisedAndStandsWhereItPoints()
    {
        var ship = new GLSpaceShip("ncc1701");
        ship.OrbitAngle = -450;
        Assert.Equal(-450, ship.OrbitAngle);
        Assert.Equal(new[] { 0.0, 0.0, -6.0 }, new[] { ship.Position.X, ship.Position.Y, ship.Position.Z }.Select(v => Math.Round(v, 9)));
    } // ShipKeepsItsOrbitAngleUnnormalisedAndStandsWhereItPoints()
} // class GLEngineTests
}
