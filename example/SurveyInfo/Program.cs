/*
 * Reads one file path from the command line and prints a text dump of the survey or traverse that
 * SurveyFactory reads from it. Main picks the kind by extension with
 * SurveyUtilities.IsValidTraverseFile and prints the header fields. It then walks each feature
 * iterator until GetNext returns null, handing point lists to PrintPoints or PrintTraverse. Both
 * branches end with PrintErrors, which empties the object's error queue.
 */
using System;
using SvyDrv;

namespace SurveyInfo
{
    /// <summary>
    /// Opens one survey or traverse file through SurveyFactory and prints what the public
    /// interfaces return.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Exactly one argument is accepted. Anything else writes the usage line to standard
            // error and exits with 2. Both branches that read a file exit with 0, even when errors
            // were printed.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: SurveyInfo <survey or traverse file>");
                return 2;
            }
            // Mono maps the library's backslash paths only when they are absolute.
            string path = System.IO.Path.GetFullPath(args[0]);
            SurveyFactory factory = new SurveyFactory();
            // The traverse check runs first, so an extension that also passes IsValidSurveyFile,
            // such as .27 in LookupTests, is opened as a traverse. Only a nonzero result matters
            // here; which kind code (1, 2 or 3) came back is ignored.
            if (SurveyUtilities.IsValidTraverseFile(path) != 0)
            {
                ITraverse traverse = factory.OpenTraverseFile(path);
                Console.WriteLine("Traverse {0}: job {1}, datum {2}, projection {3}, date {4:d}", traverse.Title, traverse.JobNumber, traverse.HorizontalDatum, traverse.Projection, traverse.TraverseDate);
                PrintTraverse(traverse);
                PrintErrors(traverse.Errors);
                return 0;
            }

            // Every path that is not a traverse lands here. OpenSurveyFile chooses its reader from
            // the extension and throws for one it does not know; Main does not catch that
            // exception.
            ISurvey survey = factory.OpenSurveyFile(path);
            Console.WriteLine("Survey {0} ({1}), job {2}, {3}", survey.Title.Trim(), survey.version, survey.JobNumber, survey.OriginalFileName);
            Console.WriteLine("  date {0:d}, contractor {1}, location {2}", survey.SurveyDate, survey.Contractor, survey.Location);
            Console.WriteLine("  horizontal {0} {1} zone {2} {3}, vertical {4} {5}", survey.HorizontalDatum, survey.HorizontalEpoch, survey.Projection, survey.Units, survey.VerticalDatum, survey.Epoch);

            IVerticalControlIterator benchmarks = survey.VerticalControls;
            // GetNext advances the iterator and returns null past the last item, which is what
            // ends each of these loops.
            for (IVerticalControl benchmark = benchmarks.GetNext(); benchmark != null; benchmark = benchmarks.GetNext())
            {
                Console.WriteLine("Benchmark {0}: documented {1}, measured {2}, at {3}, {4}", benchmark.Name, benchmark.DocumentedElevation, benchmark.MeasuredElevation, benchmark.Easting, benchmark.Northing);
            }
            IGageIterator gages = survey.Gages;
            for (IGage gage = gages.GetNext(); gage != null; gage = gages.GetNext())
            {
                Console.WriteLine("Gage {0}: water surface {1} at {2}", gage.Name, gage.WaterSurfaceElevation, gage.MeasurementDate);
            }
            ICrossSectionIterator crossSections = survey.CrossSections;
            for (ICrossSection crossSection = crossSections.GetNext(); crossSection != null; crossSection = crossSections.GetNext())
            {
                Console.WriteLine("Cross section {0}: station {1}, grid azimuth {2}, baseline intersect {3}, {4}", crossSection.AltName, crossSection.Station, crossSection.GridAzimuth, crossSection.BaselineIntersectX, crossSection.BaselineIntersectY);
                PrintPoints(crossSection.Points);
            }
            IProfileCenterlineIterator profiles = survey.ProfileCenterlines;
            for (IProfileCenterline profile = profiles.GetNext(); profile != null; profile = profiles.GetNext())
            {
                Console.WriteLine("Profile {0}: start station {1}", profile.AltName, profile.Station);
                PrintPoints(profile.Points);
            }
            IMiscShotPointIterator shots = survey.MiscShotPoints;
            for (IMiscShotPoint shot = shots.GetNext(); shot != null; shot = shots.GetNext())
            {
                Console.WriteLine("Misc shot {0}: {1}, {2}, {3}", shot.Description, shot.Point.X, shot.Point.Y, shot.Point.Z);
            }
            ISurveyAreaIterator areas = survey.Areas;
            for (ISurveyArea area = areas.GetNext(); area != null; area = areas.GetNext())
            {
                // Both counts come from the exterior ring. InternalRings.Size counts the holes
                // directly inside it, not rings nested inside those holes.
                Console.WriteLine("Area {0}: {1} points, {2} holes", area.AltName, area.AreaRing.SurveyPoints.Size, area.AreaRing.InternalRings.Size);
            }
            // An empty BaselineFileName is skipped. A survey stationed from a baseline file
            // reports that file's name here.
            if (survey.BaselineFileName != "")
            {
                Console.WriteLine("Baseline {0}", survey.BaselineFileName);
            }
            PrintErrors(survey.Errors);
            return 0;
        }

        private static void PrintPoints(ISurveyPointIterator _points)
        {
            for (ISurveyPoint point = _points.GetNext(); point != null; point = _points.GetNext())
            {
                // The 0.### format keeps up to three decimals and drops trailing zeros, so
                // 141.4213 prints as 141.421 and 100 prints as 100.
                Console.WriteLine("  point {0}: x {1}, y {2}, z {3}, code {4}, station {5:0.###}, lateral offset {6:0.###}, baseline offset {7:0.###}", point.PointTag, point.X, point.Y, point.Z, point.Code, point.Station, point.LateralOffset, point.BaselineOffset);
            }
        }

        private static void PrintTraverse(ITraverse _traverse)
        {
            ITraversePointIterator points = _traverse.TraversePoints;
            for (ITraversePoint point = points.GetNext(); point != null; point = points.GetNext())
            {
                Console.WriteLine("  traverse point {0}: station {1}, easting {2}, northing {3}", point.StationName, point.Station, point.Easting, point.Northing);
            }
        }

        private static void PrintErrors(ISurveyErrorQueue _errors)
        {
            int count = 0;
            // Pop removes each error. After this loop the queue is empty, and a second call for
            // the same object would print 0 errors.
            while (!_errors.IsEmpty())
            {
                ISurveyError error = _errors.Pop();
                Console.WriteLine("Error line {0}: {1}", error.LineNumber, error.Description);
                count++;
            }
            Console.WriteLine("{0} errors", count);
        }
    }
}
