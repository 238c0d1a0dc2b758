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
        [Fact]
        public void OpensFeaturesStationedFromTheBaseline()
        {
            ISurvey survey = new SurveyFactory().OpenEMSurveyFile(TestData.Path("em/features.em"));

            Assert.Empty(TestData.Errors(survey.Errors));
            Assert.EndsWith("features.bl", survey.BaselineFileName);
            Assert.Equal(4, survey.Baseline.TraversePoints.Size);

            ICrossSectionIterator crossSections = survey.CrossSections;
            Assert.Equal(2, crossSections.Size);
            ICrossSection first = crossSections.GetNext();
            Assert.Equal(3300050, first.BaselineIntersectX);
            Assert.Equal(500000, first.BaselineIntersectY);
            ISurveyPointIterator points = first.Points;
            Assert.Equal(new[] { 2, 3, 1 }, new[] { points.GetItem(0).Id, points.GetItem(1).Id, points.GetItem(2).Id });
            Assert.Equal(new[] { 20.0, 80.0, 130.0 }, new[] { points.GetItem(0).Station, points.GetItem(1).Station, points.GetItem(2).Station });
            Assert.Equal(new[] { -30.0, 30.0, 80.0 }, new[] { points.GetItem(0).BaselineOffset, points.GetItem(1).BaselineOffset, points.GetItem(2).BaselineOffset });
            Assert.Equal(1.0, points.GetItem(1).LateralOffset);

            ICrossSection second = crossSections.GetNext();
            Assert.Equal(45.0, second.GridAzimuth);
            Assert.Equal(-70.71, second.Points.GetItem(0).BaselineOffset, 2);
            Assert.Equal(70.71, second.Points.GetItem(1).BaselineOffset, 2);

            ISurveyPointIterator profilePoints = survey.ProfileCenterlines.GetNext().Points;
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal(100.0 * i, profilePoints.GetItem(i).Station, 3);
            }

            IMiscShotPointIterator shots = survey.MiscShotPoints;
            Assert.Equal(2, shots.Size);
            Assert.Equal("Fence corner", shots.GetItem(1).Description);
            Assert.Equal(3300710, shots.GetItem(1).Point.X);

            IAreaRing exterior = survey.Areas.GetNext().AreaRing;
            Assert.Equal(4, exterior.SurveyPoints.Size);
            IAreaRing hole = exterior.InternalRings.GetNext();
            Assert.Equal(4, hole.SurveyPoints.Size);
            Assert.Equal(4, hole.InternalRings.GetNext().SurveyPoints.Size);
        }
    }
}
