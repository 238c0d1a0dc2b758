/*
 * Checks the readers other than EM: LMN .830 files, .pro profiles, NAD83 and NAD27 traverses, and
 * EM baseline files. It also checks that a bad date or number is queued with its line while the
 * rest of the file loads. Other tests check that every reader parses month-first dates whatever
 * the thread culture, and that point iterators index from zero and agree with GetNext.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Xunit;
using SvyDrv;

namespace SvyDrv.Tests
{
    public class OtherReaderTests
    {
        [Fact]
        public void OpensLMN830HeadersCrossSectionsBenchmarkAndGage()
        {
            ISurvey survey = new SurveyFactory().OpenLMN830SurveyFile(TestData.Path("lmn/lake.830"));

            Assert.Empty(TestData.Errors(survey.Errors));
            Assert.Equal("lake.830", survey.OriginalFileName);
            // SurveyOrder stays the string read from the header, not a number.
            Assert.Equal("2", survey.SurveyOrder);
            Assert.Equal("NAD83", survey.HorizontalDatum);
            Assert.Equal("J-830", survey.JobNumber);
            Assert.Equal("US_FEET", survey.Units);
            Assert.Equal("NAVD88", survey.VerticalDatum);
            Assert.Equal(new DateTime(2024, 5, 2), survey.SurveyDate);
            Assert.Equal("1702", survey.Projection);
            Assert.Equal("2004.65", survey.Epoch);
            Assert.Equal("Acme Surveying", survey.Contractor);
            Assert.Equal("Lake Test", survey.Location);
            Assert.Equal("LMN Test Survey", survey.Title);

            ICrossSectionIterator crossSections = survey.CrossSections;
            Assert.Equal(2, crossSections.Size);
            ICrossSection first = crossSections.GetNext();
            Assert.Equal("R-1", first.AltName);
            // Station and GeodeticAzimuth come from the section header. SurveyDate keeps the time
            // of day as well as the date.
            Assert.Equal(1000.0, first.Station);
            Assert.Equal(90.0, first.GeodeticAzimuth);
            Assert.Equal(new DateTime(2024, 5, 2, 14, 15, 0), first.SurveyDate);
            ISurveyPointIterator points = first.Points;
            Assert.Equal(2, points.Size);
            // This reader numbers points from 0, whereas the EM files in these tests show Ids from
            // 1 to 3.
            Assert.Equal(0, points.GetItem(0).Id);
            Assert.Equal(3300010, points.GetItem(0).X);
            Assert.Equal(10.0, points.GetItem(0).Station);
            // The lateral offset is compared to nine decimals, which allows for floating-point
            // error.
            Assert.Equal(2.0, points.GetItem(0).LateralOffset, 9);
            // Point codes resolve through the CODE domain to their descriptions.
            Assert.Equal("GROUND", points.GetItem(0).CodeDescription);
            Assert.Equal(4.1, points.GetItem(1).Z);
            Assert.Equal(3, crossSections.GetNext().Points.Size);

            IVerticalControl benchmark = survey.VerticalControls.GetNext();
            Assert.Equal("BM-830", benchmark.Name);
            Assert.True(benchmark.IsPermanent());
            Assert.Equal(12.5, benchmark.MeasuredElevation);
            IGage gage = survey.Gages.GetNext();
            Assert.Equal("GAGE-1", gage.Name);
            Assert.Equal(2.25, gage.WaterSurfaceElevation);
            Assert.Equal(new DateTime(2024, 5, 2, 14, 15, 0), gage.MeasurementDate);
        }

        [Fact]
        public void OpensProHeadersProfileAndPoints()
        {
            ISurvey survey = new SurveyFactory().OpenProSurveyFile(TestData.Path("pro/line.pro"));

            Assert.Empty(TestData.Errors(survey.Errors));
            Assert.Equal("line.pro", survey.OriginalFileName);
            Assert.Equal("J-PRO", survey.JobNumber);
            Assert.Equal("NAD83", survey.HorizontalDatum);
            Assert.Equal("NAVD88", survey.VerticalDatum);
            Assert.Equal("1702", survey.Projection);
            Assert.Equal("2004.65", survey.Epoch);
            Assert.Equal("Pro Test Survey", survey.Title);

            IProfileCenterlineIterator profiles = survey.ProfileCenterlines;
            Assert.Equal(1, profiles.Size);
            IProfileCenterline profile = profiles.GetNext();
            Assert.Equal(new DateTime(2024, 5, 2), profile.SurveyDate);
            ISurveyPointIterator points = profile.Points;
            Assert.Equal(3, points.Size);
            // The .pro reader also numbers points from 0, and its second point lies at station
            // 100.
            Assert.Equal(0, points.GetItem(0).Id);
            Assert.Equal("GROUND", points.GetItem(0).CodeDescription);
            Assert.Equal(100.0, points.GetItem(1).Station);
            Assert.Equal(3300200, points.GetItem(2).X);
            Assert.Equal(3.6, points.GetItem(2).Z);
        }

        [Fact]
        public void OpensNorviliaTraversesAndEMBaselines()
        {
            SurveyFactory factory = new SurveyFactory();

            ITraverse nad83 = factory.OpenTraverseFile(TestData.Path("trav/levee.83"));
            Assert.Empty(TestData.Errors(nad83.Errors));
            // JobNumber holds the whole text read for that field, description included.
            Assert.Equal("T-83 Levee Traverse", nad83.JobNumber);
            Assert.Equal(new DateTime(2023, 6, 15), nad83.TraverseDate);
            Assert.Equal("Levee Baseline", nad83.Title);
            Assert.Equal("Book 12", nad83.FieldBook);
            Assert.Equal("NAD83", nad83.HorizontalDatum);
            Assert.Equal("1702", nad83.Projection);
            ITraversePointIterator points = nad83.TraversePoints;
            Assert.Equal(3, points.Size);
            ITraversePoint second = points.GetItem(1);
            // TraversePointId starts at 1 while GetItem is zero-based, so item 1 carries Id 2.
            Assert.Equal(2, second.TraversePointId);
            Assert.Equal("BL-2", second.AltName);
            Assert.Equal(100.0, second.Station);
            Assert.Equal(3300100.0, second.Easting);
            Assert.Equal(500000.0, second.Northing);
            Assert.Equal(270.0, second.BackGeodeticAzimuth);
            // Latitude is read with each point and compared to nine decimals.
            Assert.Equal(29.5, second.Latitude, 9);

            ITraverse nad27 = factory.OpenTraverseFile(TestData.Path("trav/levee.27"));
            Assert.Equal("NAD27", nad27.HorizontalDatum);
            Assert.Equal(3, nad27.TraversePoints.Size);

            // OpenBaselineFile reads the EM .bl format into the same ITraverse interface.
            // OpenTraverseFile also accepts .bl and yields the same four points.
            ITraverse baseline = factory.OpenBaselineFile(TestData.Path("em/features.bl"));
            Assert.Empty(TestData.Errors(baseline.Errors));
            Assert.Equal("Feature Baseline", baseline.Title.Trim());
            ITraversePointIterator baselinePoints = baseline.TraversePoints;
            Assert.Equal(4, baselinePoints.Size);
            Assert.Equal(200.0, baselinePoints.GetItem(2).Station);
            Assert.Equal(3300200.0, baselinePoints.GetItem(2).Easting);
            Assert.Equal(4, factory.OpenTraverseFile(TestData.Path("em/features.bl")).TraversePoints.Size);
        }

        [Fact]
        public void QueuesABadDateOrNumberWithItsLineAndLoadsTheRest()
        {
            SurveyFactory factory = new SurveyFactory();

            ISurvey lmn = factory.OpenLMN830SurveyFile(TestData.Path("lmn/bad.830"));
            List<string> lmnErrors = TestData.Errors(lmn.Errors);
            // Errors carry the file line and a message. Only the message prefix is checked, and
            // both sections still load.
            Assert.Contains(lmnErrors, e => e.StartsWith("3: Invalid SURVEY DATE in T03"));
            Assert.Contains(lmnErrors, e => e.StartsWith("10: Error Parsing Elevation in Range Data Block"));
            ICrossSectionIterator lmnCrossSections = lmn.CrossSections;
            Assert.Equal(2, lmnCrossSections.Size);
            // An hour field out of range keeps the A02 date alone.
            Assert.Equal(new DateTime(2024, 5, 2), lmnCrossSections.GetNext().SurveyDate);

            // T01 and T02 end at their datum, and a blank line comes before the data.
            ISurvey pro = factory.OpenProSurveyFile(TestData.Path("pro/bad.pro"));
            Assert.Contains(TestData.Errors(pro.Errors), e => e.StartsWith("3: Invalid SURVEY DATE in T03"));
            Assert.Equal("NAD83", pro.HorizontalDatum);
            Assert.Equal("NAVD88", pro.VerticalDatum);
            Assert.Equal(3, pro.ProfileCenterlines.GetNext().Points.Size);

            ITraverse traverse = factory.OpenTraverseFile(TestData.Path("trav/bad.83"));
            // The whole list is compared: there is a single error, its text includes the bad field
            // with its padding, and all three points still load.
            Assert.Equal(new[] { "30: , not a numeric value : abc           " }, TestData.Errors(traverse.Errors));
            Assert.Equal(3, traverse.TraversePoints.Size);
        }

        [Fact]
        public void EveryReaderReadsMonthFirstDatesUnderADayFirstCulture()
        {
            SurveyFactory factory = new SurveyFactory();
            // Unset date fields hold this value. This test shows it is read month-first even under
            // en-GB.
            DateTime unset = new DateTime(2000, 12, 31);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-GB reads dates day first, so a reader using the thread culture would fail or swap
            // day and month.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                ISurvey em = factory.OpenSurveyFile(TestData.Path("em/features.em"));
                Assert.Equal(unset, em.CrossSections.GetNext().WaterSurfaceTime);
                Assert.Equal(unset, em.MiscShotPoints.GetNext().WaterSurfaceTime);
                Assert.Equal(unset, em.ProfileCenterlines.GetNext().WaterSurfaceTime);
                Assert.Equal(new DateTime(2024, 5, 2), factory.OpenSurveyFile(TestData.Path("em/headers.em")).SurveyDate);
                // The bad LMN date is still reported under en-GB, so the day-first culture does
                // not turn it into a valid date.
                Assert.Contains(TestData.Errors(factory.OpenSurveyFile(TestData.Path("lmn/bad.830")).Errors), e => e.StartsWith("3: Invalid SURVEY DATE in T03"));
                Assert.Equal(new DateTime(2024, 5, 2, 14, 15, 0), factory.OpenSurveyFile(TestData.Path("lmn/lake.830")).CrossSections.GetNext().SurveyDate);
                Assert.Equal(unset, factory.OpenSurveyFile(TestData.Path("pro/line.pro")).ProfileCenterlines.GetNext().WaterSurfaceTime);
                Assert.Equal(new DateTime(2023, 6, 15), factory.OpenTraverseFile(TestData.Path("trav/levee.83")).TraverseDate);
            }
            finally
            {
                // Restoring the culture in finally keeps the change from leaking into other tests
                // that run on this thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SurveyPointIteratorsAreZeroBased()
        {
            SurveyFactory factory = new SurveyFactory();
            // GetItem(1) is the second cross section.
            ISurveyPointIterator lmnPoints = factory.OpenSurveyFile(TestData.Path("lmn/lake.830")).CrossSections.GetItem(1).Points;
            ISurveyPointIterator proPoints = factory.OpenSurveyFile(TestData.Path("pro/line.pro")).ProfileCenterlines.GetNext().Points;

            // On a fresh iterator, GetNext returns the same instance as GetItem(0), and the last
            // item sits at index Size − 1.
            Assert.Same(lmnPoints.GetNext(), lmnPoints.GetItem(0));
            Assert.Equal(90.0, lmnPoints.GetItem(lmnPoints.Size - 1).Station);
            Assert.Same(proPoints.GetNext(), proPoints.GetItem(0));
            Assert.Equal(200.0, proPoints.GetItem(proPoints.Size - 1).Station);
        }
    }
}
