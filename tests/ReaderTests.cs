/*
 * Checks that LoadCityGMLModel returns 1 for the bundled Building.gml, 0 for a missing path or XML
 * that is not CityGML, and 0 once the reader is disposed.
 */
using System;
using System.IO;
using Xunit;

namespace CityGMLController.Tests
{
    /// <summary>
    /// Loading a CityGML file through the native reader.
    /// </summary>
    public class ReaderTests
    {
        [Fact]
        public void TheReaderLoadsCityGMLFilesOnly()
        {
            string strSample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Building.gml");
            string strOther = Path.GetTempFileName();
            File.WriteAllText(strOther, "<?xml version=\"1.0\"?>\n<!-- not CityGML -->\n<gml:FeatureCollection/>");
            CSUnmanagedCityGMLClass reader = new CSUnmanagedCityGMLClass();

            Assert.Equal(1, reader.LoadCityGMLModel(strSample));
            Assert.Equal(0, reader.LoadCityGMLModel(strSample + ".missing"));
            Assert.Equal(0, reader.LoadCityGMLModel(strOther));
            reader.Dispose();
            // Disposing twice must not throw, and the later load must return 0 rather than fail.
            reader.Dispose();
            Assert.Equal(0, reader.LoadCityGMLModel(strSample));
        }
    }
}
