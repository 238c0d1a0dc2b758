/*
 * Exercises the geometry helpers directly. The tests station a profile and intersect a cross
 * section with a separately opened baseline, evaluate a cardinal spline, test point-in-polygon and
 * segment intersection, and compute grid azimuth.
 */
using Xunit;
using SvyDrv;
using SvyDrv.ClassModules;

namespace SvyDrv.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void StationCalculatorStationsAProfileFromTheBaseline()
        {
            SurveyFactory factory = new SurveyFactory();
            ISurvey survey = factory.OpenEMSurveyFile(TestData.Path("em/features.em"));
            StationCalculator calculator = new StationCalculator();
            // Profile and Baseline must both be set before BuildStationing. GetStation then takes
            // a zero-based point index, so index 1 is the second profile point, at station 100.
            calculator.Profile = survey.ProfileCenterlines.GetNext();
            calculator.Baseline = factory.OpenBaselineFile(TestData.Path("em/features.bl"));

            calculator.BuildStationing();

            Assert.Equal(100.0, calculator.GetStation(1), 3);
            Assert.Equal(300.0, calculator.GetStation(3), 3);
            // Distance is plain Euclidean: a 3-4-5 triangle gives 5.
            Assert.Equal(5.0, calculator.Distance(0, 0, 3, 4));
        }

        [Fact]
        public void OffsetCalculatorFindsWhereACrossSectionCrossesTheBaseline()
        {
            SurveyFactory factory = new SurveyFactory();
            ICrossSectionIterator crossSections = factory.OpenEMSurveyFile(TestData.Path("em/features.em")).CrossSections;
            // The first cross section is skipped, so the calculator gets the second one, which
            // lies at grid azimuth 45.
            crossSections.GetNext();
            OffsetCalculator calculator = new OffsetCalculator();
            calculator.Baseline = factory.OpenBaselineFile(TestData.Path("em/features.bl"));
            calculator.CrossSection = crossSections.GetNext();

            Assert.Equal(3300300, calculator.IntersectX);
            Assert.Equal(500000, calculator.IntersectY);
            // This comparison has no precision argument, so the property itself must hold 141.421,
            // which is 100√2 rounded to three decimals.
            Assert.Equal(141.421, calculator.RangeStartToBaselineDistance);
        }

        [Fact]
        public void CardinalSplineInterpolatesWithTensionAndClampsOutsideItsNodes()
        {
            CardinalSpline spline = new CardinalSpline();
            spline.AddPoint(0, 0);
            spline.AddPoint(1, 10);
            spline.AddPoint(2, 99);
            // A second point at x = 2 replaces the first. The expected value below only works out
            // with 30 at that node, not 99.
            spline.AddPoint(2, 30);
            spline.AddPoint(3, 40);
            spline.Tension = 0.5;

            // Hermite basis at 0.25 with tangents 0.5 * (1 - 0.5) * 30 = 7.5 at both ends.
            Assert.Equal(13.828125, spline.Evaluate(1.25), 9);
            // Outside the first and last nodes the spline returns the end values instead of
            // extrapolating.
            Assert.Equal(0.0, spline.Evaluate(-1));
            Assert.Equal(40.0, spline.Evaluate(5));
        }

        [Fact]
        public void GeometryValidatorCountsARayThroughAVertexOnce()
        {
            ISurveyPointIterator diamond = new SurveyFactory().OpenEMSurveyFile(TestData.Path("em/features.em")).Areas.GetNext().AreaRing.SurveyPoints;
            GeometryValidator validator = new GeometryValidator();

            // The test name says a ray from these points passes through a vertex of the ring. With
            // that vertex counted once, the first point tests inside and the second outside.
            Assert.True(validator.IsPointInPolygon(3300500, 500100, diamond));
            Assert.False(validator.IsPointInPolygon(3300700, 500100, diamond));

            LineIntersectionResult crossing = validator.DoLinesIntersect(0, 0, 10, 10, 0, 10, 10, 0);
            Assert.True(crossing.Intersected);
            Assert.Equal(5.0, crossing.X, 9);
            Assert.Equal(5.0, crossing.Y, 9);
            // Parallel segments report no intersection.
            Assert.False(validator.DoLinesIntersect(0, 0, 10, 0, 0, 1, 10, 1).Intersected);
        }

        [Fact]
        public void GridAzimuthIsClockwiseFromGridNorth()
        {
            Assert.Equal(45.0, SurveyUtilities.GridAzimuth(0, 0, 1, 1), 6);
            // A point up and to the left gives 315, so angles that would come out negative are
            // wrapped into the range 0 to 360.
            Assert.Equal(315.0, SurveyUtilities.GridAzimuth(0, 0, -1, 1), 6);
            Assert.Equal(0.0, SurveyUtilities.GridAzimuth(0, 0, 0, 1));
            Assert.Equal(180.0, SurveyUtilities.GridAzimuth(0, 1, 0, 0));
            // Two identical points have no direction, so the result is NULL_DOUBLE.
            Assert.Equal(Constants.NULL_DOUBLE, SurveyUtilities.GridAzimuth(0, 1, 0, 1));
        }
    }
}
