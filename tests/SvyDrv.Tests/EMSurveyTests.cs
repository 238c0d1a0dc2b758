using System;
using Xunit;
using SvyDrv;

namespace SvyDrv.Tests
{
    public class EMSurveyTests
    {
        [Fact]
        public void OpensHeadersBenchmarkAndCrossSection()
        {
            ISurvey survey = new SurveyFactory().OpenSurveyFile(TestData.Path("em/headers.em"));

            Assert.Empty(TestData.Errors(survey.Errors));
            Assert.Equal("EM09", survey.version);
            Assert.Equal("headers.em", survey.OriginalFileName);
            Assert.Equal(new DateTime(2024, 5, 2), survey.SurveyDate);
            Assert.Equal(0.1, survey.VerticalAccuracy);
            Assert.Equal("NAD83", survey.HorizontalDatum);
            Assert.Equal("US_FEET", survey.Units);
            Assert.Equal("1702", survey.Projection);
            Assert.Equal("2011", survey.HorizontalEpoch);
            Assert.Equal("J-100", survey.JobNumber);
            Assert.Equal("Acme Surveying", survey.Contractor);
            Assert.Equal("Test Job", survey.Title.Trim());
            Assert.Equal("NAVD88", survey.VerticalDatum);
            Assert.Equal("2004.65", survey.Epoch);

            IVerticalControl benchmark = survey.VerticalControls.GetNext();
            Assert.Equal("BM-1", benchmark.Name);
            Assert.True(benchmark.IsPermanent());
            Assert.Equal(10.50, benchmark.DocumentedElevation);
            Assert.Equal(10.45, benchmark.MeasuredElevation);
            Assert.Equal("GOOD", benchmark.Condition);
            Assert.Equal(3300000, benchmark.Easting);
            Assert.Equal(500000, benchmark.Northing);

            ICrossSectionIterator crossSections = survey.CrossSections;
            Assert.Equal(1, crossSections.Size);
            ICrossSection crossSection = crossSections.GetNext();
            Assert.Equal("Range A", crossSection.AltName);
            Assert.Equal(100, crossSection.Station);
            Assert.Same(benchmark, crossSection.Benchmark);
            ISurveyPointIterator points = crossSection.Points;
            Assert.Equal(2, points.Size);
            Assert.Equal(2, points.GetItem(0).Id);
            Assert.Equal(1, points.GetItem(1).Id);
            Assert.Equal("GROUND", points.GetItem(0).CodeDescription);
        }
    }
}
