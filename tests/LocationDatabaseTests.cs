/*
 * Checks that a LocationDatabase persists by name: a location added through one instance is read
 * back by a fresh one and compares equal on a second read, and a null location throws
 * ArgumentNullException.
 */
using System;
using System.IO;
using Android.Locations;
using RulerLevelCompass.Classes;

public class LocationDatabaseTests
{
    [Fact]
    public void AddedLocationsAreListedByNewInstance()
    {
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateTempSubdirectory().FullName);
        new LocationDatabase("test").AddLocation(new MyLocation(new Location("gps") { Latitude = 1.5 }, "home"));

        var saved = Assert.Single(new LocationDatabase("test").GetLocationsList());
        Assert.Equal("home", saved.Comment);
        Assert.Equal(saved, new LocationDatabase("test").GetLocationsList()[0]);
        Assert.Throws<ArgumentNullException>(() => new LocationDatabase("test").AddLocation(null));
    }
}
