/*
 * Checks how SurveyFactory reads EM survey files. The tests cover header and metadata values and
 * the links from features to benchmarks and gages. They also cover stationing and baseline offsets
 * computed from a companion baseline file, pipeline fields, and which bad records are queued as
 * errors instead of loaded. Each test opens a file through TestData.Path and compares error
 * strings of the form "line: description" from TestData.Errors.
 */
using System;
using System.Collections.Generic;
using Xunit;
using SvyDrv;

namespace SvyDrv.Tests
{
    public class EMSurveyTests
    {
        [Fact]
        public void OpensHeadersAndMetadata()
        {
            ISurvey survey = new SurveyFactory().OpenSurveyFile(TestData.Path("em/headers.em"));

            // An empty list means every record in this file parsed. Later tests show that a bad
            // record still leaves the rest loaded, so the values alone would not prove this.
            Assert.Empty(TestData.Errors(survey.Errors));
            Assert.Equal("EM09", survey.version);
            Assert.Equal("headers.em", survey.OriginalFileName);
            Assert.Equal(new DateTime(2024, 5, 2), survey.SurveyDate);
            Assert.Equal(0.1, survey.VerticalAccuracy);
            Assert.Equal("NAD83", survey.HorizontalDatum);
            // Units holds the domain value US_FEET. LookupTests shows that the UNITS domain maps
            // spellings such as ft to it.
            Assert.Equal("US_FEET", survey.Units);
            Assert.Equal("1702", survey.Projection);
            Assert.Equal("2011", survey.HorizontalEpoch);
            Assert.Equal("J-100", survey.JobNumber);
            Assert.Equal("Acme Surveying", survey.Contractor);
            Assert.Equal("Test Job", survey.Title.Trim());
            Assert.Equal("NAVD88", survey.VerticalDatum);
            Assert.Equal("2004.65", survey.Epoch);

            // The first benchmark is kept so that the Assert.Same checks below can prove the gage
            // and the cross section refer to this same instance, not to an equal copy.
            IVerticalControl benchmark = survey.VerticalControls.GetNext();
            Assert.Equal("BM-1", benchmark.Name);
            Assert.True(benchmark.IsPermanent());
            Assert.Equal(10.50, benchmark.DocumentedElevation);
            Assert.Equal(10.45, benchmark.MeasuredElevation);
            Assert.Equal("GOOD", benchmark.Condition);
            Assert.Equal(3300000, benchmark.Easting);
            Assert.Equal(500000, benchmark.Northing);

            IGageIterator gages = survey.Gages;
            Assert.Equal(1, gages.Size);
            IGage gage = gages.GetNext();
            Assert.Equal("Lake Gage", gage.Name);
            Assert.Equal("G-7", gage.Code);
            Assert.Equal(2.35, gage.WaterSurfaceElevation);
            Assert.Equal(new DateTime(2024, 5, 2, 9, 30, 0), gage.MeasurementDate);
            Assert.Same(benchmark, gage.Benchmark);

            ICrewMemberIterator crew = survey.CrewMembers;
            Assert.Equal(2, crew.Size);
            // GetItem is zero-based: index 0 is the first crew member listed.
            Assert.Equal("Ann Chief", crew.GetItem(0).Name);
            Assert.Equal("Party Chief", crew.GetItem(0).Assignment);
            Assert.Equal("Rodman", crew.GetItem(1).Assignment);

            IEquipment equipment = survey.Equipment.GetNext();
            Assert.Equal("Rover One", equipment.Instrument);
            Assert.Equal("SN-123", equipment.SerialNumber);
            Assert.Equal("GPS", equipment.Model);

            IWeatherIterator weather = survey.Weather;
            Assert.Equal(1, weather.Size);
            IWeather observation = weather.GetNext();
            Assert.Equal("75", observation.Temperature);
            Assert.Equal("Clear", observation.CloudConditions);
            Assert.Equal("N", observation.WindDirection);

            // HasCustomCode answers only for codes this survey defines. GR is not one of them,
            // even though the GROUND description below resolves through the CODE domain.
            Assert.True(survey.HasCustomCode("RK"));
            Assert.Equal("Rock outcrop", survey.GetCustomCode("RK"));
            Assert.False(survey.HasCustomCode("GR"));

            ICrossSectionIterator crossSections = survey.CrossSections;
            Assert.Equal(1, crossSections.Size);
            ICrossSection crossSection = crossSections.GetNext();
            Assert.Equal("Range A", crossSection.AltName);
            Assert.Equal(100, crossSection.Station);
            Assert.Same(benchmark, crossSection.Benchmark);
            Assert.Same(gage, crossSection.Gage);
            ISurveyPointIterator points = crossSection.Points;
            Assert.Equal(2, points.Size);
            // The iterator does not return points in Id order: the point with Id 2 comes first.
            Assert.Equal(2, points.GetItem(0).Id);
            Assert.Equal(1, points.GetItem(1).Id);
            // A code missing from CODES.DAT takes its description from the CODE domain.
            Assert.Equal("GROUND", points.GetItem(0).CodeDescription);
            Assert.Equal("Rock outcrop", points.GetItem(1).CodeDescription);
        }

        [Fact]
        public void OpensFeaturesStationedFromTheBaseline()
        {
            // OpenEMSurveyFile is called directly here. OpenSurveyFile would choose this same
            // reader for a .em file.
            ISurvey survey = new SurveyFactory().OpenEMSurveyFile(TestData.Path("em/features.em"));

            Assert.Empty(TestData.Errors(survey.Errors));
            Assert.EndsWith("features.bl", survey.BaselineFileName);
            // The baseline is loaded along with the survey. The stationing and offsets checked
            // below are measured against its four traverse points.
            Assert.Equal(4, survey.Baseline.TraversePoints.Size);

            ICrossSectionIterator crossSections = survey.CrossSections;
            Assert.Equal(2, crossSections.Size);
            ICrossSection first = crossSections.GetNext();
            // The first section crosses the baseline at easting 3300050. OtherReaderTests shows
            // this baseline's easting growing with station, from 3300000 at station 0 to 3300200
            // at station 200.
            Assert.Equal(3300050, first.BaselineIntersectX);
            Assert.Equal(500000, first.BaselineIntersectY);
            ISurveyPointIterator points = first.Points;
            Assert.Equal(new[] { 2, 3, 1 }, new[] { points.GetItem(0).Id, points.GetItem(1).Id, points.GetItem(2).Id });
            Assert.Equal(new[] { 20.0, 80.0, 130.0 }, new[] { points.GetItem(0).Station, points.GetItem(1).Station, points.GetItem(2).Station });
            // Each offset is 50 less than the point's station: 20 gives −30, 80 gives 30 and 130
            // gives 80. In the offsets, the point whose station is nearest the crossing at 50 is
            // closest to zero.
            Assert.Equal(new[] { -30.0, 30.0, 80.0 }, new[] { points.GetItem(0).BaselineOffset, points.GetItem(1).BaselineOffset, points.GetItem(2).BaselineOffset });
            Assert.Equal(1.0, points.GetItem(1).LateralOffset);

            ICrossSection second = crossSections.GetNext();
            // The second section runs at grid azimuth 45. Its two offsets are checked to two
            // decimals as ±70.71, which is 100/√2 rounded.
            Assert.Equal(45.0, second.GridAzimuth);
            Assert.Equal(-70.71, second.Points.GetItem(0).BaselineOffset, 2);
            Assert.Equal(70.71, second.Points.GetItem(1).BaselineOffset, 2);

            ISurveyPointIterator profilePoints = survey.ProfileCenterlines.GetNext().Points;
            for (int i = 0; i < 4; i++)
            {
                // Profile points get computed stations of 0, 100, 200 and 300 from the baseline.
                // The three-decimal precision absorbs rounding in that computation.
                Assert.Equal(100.0 * i, profilePoints.GetItem(i).Station, 3);
            }

            IMiscShotPointIterator shots = survey.MiscShotPoints;
            Assert.Equal(2, shots.Size);
            Assert.Equal("Fence corner", shots.GetItem(1).Description);
            Assert.Equal(3300710, shots.GetItem(1).Point.X);

            // Rings nest three levels deep: the exterior ring holds a hole, and that hole holds
            // its own internal ring, each with four points.
            IAreaRing exterior = survey.Areas.GetNext().AreaRing;
            Assert.Equal(4, exterior.SurveyPoints.Size);
            IAreaRing hole = exterior.InternalRings.GetNext();
            Assert.Equal(4, hole.SurveyPoints.Size);
            Assert.Equal(4, hole.InternalRings.GetNext().SurveyPoints.Size);
        }
        [Fact]
        public void OpensPipelineFieldsAndChecksAsBuiltPointCount()
        {
            ISurvey survey = new SurveyFactory().OpenSurveyFile(TestData.Path("pipe/line.em"));

            // The pipeline profile has only two points, so the file yields exactly this one error.
            // Those points are still loaded, as the Size check below shows.
            Assert.Equal(new[] { "9999999: An ASBUILT Pipeline requires a minimum of three points." }, TestData.Errors(survey.Errors));
            Assert.Equal("Pipe Owner Inc", survey.PipelineOwnerCompany);
            Assert.Equal("1 Main St", survey.PipelineAddress1);
            Assert.Equal("Houma", survey.PipelineCity);
            Assert.Equal("pat@example.com", survey.PipelinePocEmail);
            Assert.Equal("555-0100", survey.PipelinePocPhone);
            Assert.Equal("Consult LLC", survey.ConsultantCompany);
            Assert.Equal("Baton Rouge", survey.ConsultantCity);
            Assert.Equal("Sam Consultant", survey.ConsultantPointOfContact);

            ISurveyPointIterator points = survey.ProfileCenterlines.GetNext().Points;
            Assert.Equal(2, points.Size);
            ISurveyPoint first = points.GetItem(0);
            Assert.Equal(-5.0, first.Z);
            Assert.Equal(2.0, first.DepthWaterOver);
            Assert.Equal(1.5, first.DepthMudOver);
            Assert.Equal(6.5, first.DepthPipeline);
            Assert.Equal(-1.0, first.WaterGroundSurfaceElevation);
            // A depth absent from its record stays at Constants.NULL_DOUBLE, the same marker as
            // Global.NullReplaceDouble.
            Assert.Equal(Constants.NULL_DOUBLE, points.GetItem(1).DepthMudOver);
            Assert.Equal(100.0, points.GetItem(1).Station, 6);
        }

        [Fact]
        public void KeepsTheFirstBenchmarkConditionGageReadingAndEachWeatherObservation()
        {
            ISurvey survey = new SurveyFactory().OpenSurveyFile(TestData.Path("em/records.em"));
            List<string> errors = TestData.Errors(survey.Errors);

            IVerticalControlIterator benchmarks = survey.VerticalControls;
            // A second #V05 condition does not overwrite the first: GOOD stays on the first
            // benchmark and one duplicate error is queued. A repeated #T05 record produces no
            // duplicate error.
            Assert.Equal("GOOD", benchmarks.GetItem(0).Condition);
            Assert.Equal("POOR", benchmarks.GetItem(1).Condition);
            Assert.Single(errors, e => e.Contains("Duplicate #V05"));
            Assert.DoesNotContain(errors, e => e.Contains("Duplicate #T05"));

            IGage gage = survey.Gages.GetNext();
            // Of the two water-surface readings, the first is kept, both value and time. The
            // second is reported as a duplicate, not as an invalid gage record.
            Assert.Equal(2.50, gage.WaterSurfaceElevation);
            Assert.Equal(new DateTime(2024, 5, 2, 8, 0, 0), gage.MeasurementDate);
            Assert.Single(errors, e => e.Contains("Duplicate water surface elevation (#G03)"));
            Assert.DoesNotContain(errors, e => e.Contains("Invalid Gage Record"));

            IWeatherIterator weather = survey.Weather;
            // Weather works differently: each observation becomes its own entry, in file order.
            Assert.Equal(2, weather.Size);
            Assert.Equal("70", weather.GetItem(0).Temperature);
            Assert.Equal(new DateTime(2024, 5, 2), weather.GetItem(0).TimeStamp);
            Assert.Equal("80", weather.GetItem(1).Temperature);
        }

        [Fact]
        public void ReportsMissingHeadersAndDropsInvalidFeatures()
        {
            ISurvey survey = new SurveyFactory().OpenSurveyFile(TestData.Path("em/records.em"));
            List<string> errors = TestData.Errors(survey.Errors);

            // Header errors carry 9999999 in front, where record errors carry their file line.
            Assert.Contains("9999999: Missing Job Number #H05", errors);
            // The message names the prior section, and that section is dropped. Only the section
            // named Pair remains.
            Assert.Contains("31: Prior Cross-section must have at least two points.", errors);
            ICrossSectionIterator crossSections = survey.CrossSections;
            Assert.Equal(1, crossSections.Size);
            Assert.Equal("Pair", crossSections.GetNext().AltName);
            Assert.Contains("33: Unrecognized Point Code: 'ZZ'", errors);
            // A hole outside its exterior polygon is reported with its line and left off the ring,
            // so the area ends up with no internal rings.
            Assert.Contains(errors, e => e.StartsWith("40: Invalid Survey Area Geometry: The hole is not inside the external polygon"));
            Assert.Equal(0, survey.Areas.GetNext().AreaRing.InternalRings.Size);
        }
    }
}
