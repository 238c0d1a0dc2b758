/*
 * Covers the lookups that sit beside the readers. The tests check extension-based dispatch and
 * file checks in SurveyFactory and SurveyUtilities, and the value domains that normalise header
 * spellings. They also check the coordinate system domain: ids, bounding boxes, projection text
 * and vertical datum-epoch pairs. Shared Instance objects hold the shipped tables, while a new
 * object is filled from a CSV with LoadTable or LoadVerticalTable.
 */
using System;
using System.Collections.Generic;
using Xunit;
using SvyDrv;

namespace SvyDrv.Tests
{
    public class LookupTests
    {
        [Fact]
        public void OpenSurveyFileChoosesTheReaderByExtension()
        {
            SurveyFactory factory = new SurveyFactory();

            Assert.Equal("EM09", factory.OpenSurveyFile(TestData.Path("em/headers.em")).version);
            Assert.Equal("Short Line", factory.OpenSurveyFile(TestData.Path("em/short.cl")).Title.Trim());
            Assert.Equal("J-830", factory.OpenSurveyFile(TestData.Path("lmn/lake.830")).JobNumber);
            Assert.Equal("J-PRO", factory.OpenSurveyFile(TestData.Path("pro/line.pro")).JobNumber);
            // An extension with no reader throws exactly System.Exception, because Assert.Throws
            // does not accept subclasses.
            Assert.Throws<Exception>(() => factory.OpenSurveyFile(TestData.Path("extra-domains.csv")));
        }

        [Fact]
        public void SurveyUtilitiesRecognizeSurveyTraverseAndMetadataFiles()
        {
            // Extension checks ignore case. The .27 extension is also a traverse extension, as the
            // checks below show.
            Assert.True(SurveyUtilities.IsValidSurveyFile("LAKE.EM"));
            Assert.True(SurveyUtilities.IsValidSurveyFile("levee.27"));
            Assert.False(SurveyUtilities.IsValidSurveyFile("notes.txt"));
            // IsValidSurveyName accepts a path with backslash separators and judges it by its
            // extension.
            Assert.True(SurveyUtilities.IsValidSurveyName("jobs\\lake.pro"));
            Assert.False(SurveyUtilities.IsValidSurveyName("jobs\\notes.txt"));

            // The return code gives the kind of traverse file: 1 for .83, 2 for .27, 3 for .BL and
            // 0 for anything else.
            Assert.Equal(1, SurveyUtilities.IsValidTraverseFile("levee.83"));
            Assert.Equal(2, SurveyUtilities.IsValidTraverseFile("levee.27"));
            Assert.Equal(3, SurveyUtilities.IsValidTraverseFile("lake.BL"));
            Assert.Equal(0, SurveyUtilities.IsValidTraverseFile("lake.em"));

            // Both names end in .em.xml, so validity here comes from the files' contents, not
            // their names.
            Assert.True(SurveyUtilities.IsValidSurveyMetadataFile(TestData.Path("em/headers.em.xml")));
            Assert.False(SurveyUtilities.IsValidSurveyMetadataFile(TestData.Path("em/records.em.xml")));
        }

        [Fact]
        public void SurveyValueDomainLooksUpShippedAndLoadedTables()
        {
            SurveyValueDomain domain = SurveyValueDomain.Instance;
            // Lookups trim the key and ignore its case. An unknown key returns an empty string,
            // while an unknown domain name throws.
            Assert.Equal("US_FEET", domain.LookupValue("UNITS", " ft "));
            Assert.Equal("", domain.LookupValue("UNITS", "CUBITS"));
            Assert.Contains("FEET", domain.LookupKeys("UNITS"));
            Assert.Throws<KeyNotFoundException>(() => domain.LookupValue("NO_SUCH_DOMAIN", "FT"));

            SurveyValueDomain loaded = new SurveyValueDomain();
            loaded.LoadTable(TestData.Path("extra-domains.csv"));
            Assert.Equal("BETA", loaded.LookupValue("TEST", "a"));
            // Keys are stored upper-case, so the CSV key a comes back as A.
            Assert.Equal(new List<string> { "A" }, loaded.LookupKeys("TEST"));
            // The new object answers PROJECTION lookups as well as lookups in the TEST domain it
            // loaded.
            Assert.Equal("1702", loaded.LookupValue("PROJECTION", "LA SOUTH"));
        }

        [Fact]
        public void CoordinateSystemDomainResolvesIdsBoxesPrjAndVerticalCombos()
        {
            SurveyCoordinateSystemDomain domain = SurveyCoordinateSystemDomain.Instance;

            // The datum is matched without regard to case. An unknown combination returns 0
            // instead of throwing.
            Assert.Equal(6479, domain.LookupCoordinateSystemId("1702", "nad83", "2011", "US_FEET"));
            Assert.Equal(0, domain.LookupCoordinateSystemId("1702", "NAD27", "", "US_FEET"));
            // LookUpCoordSystemConst takes a zone name and accepts both FT and FEET as unit
            // spellings.
            Assert.Equal(3452, domain.LookUpCoordSystemConst("LA SOUTH", "NAD83", "", "FT"));
            Assert.Equal(3451, domain.LookUpCoordSystemConst("LA NORTH", "NAD83", "", "FEET"));

            Assert.True(domain.HasBoundingBox(3452));
            // Id 0, the not-found result above, has no bounding box.
            Assert.False(domain.HasBoundingBox(0));
            Assert.Equal(2400000, domain.LookupMinX(3452));
            Assert.Equal(0, domain.LookupMinY(3452));
            Assert.Equal(4200000, domain.LookupMaxX(3452));
            Assert.Equal(1000000, domain.LookupMaxY(3452));
            // The box includes its edges, so the exact maximum corner counts as inside.
            Assert.True(domain.IsXYInBoundingBox(3452, 4200000, 1000000));
            Assert.False(domain.IsXYInBoundingBox(3452, 100, 500000));

            SurveyFactory factory = new SurveyFactory();
            ISurvey survey = factory.OpenEMSurveyFile(TestData.Path("em/headers.em"));
            Assert.True(domain.IsPointInBoundingBox(6479, survey.CrossSections.GetNext().Points.GetNext()));
            Assert.True(domain.IsVerticalControlInBoundingBox(6479, survey.VerticalControls.GetNext()));
            Assert.False(domain.IsGageInBoundingBox(6479, survey.Gages.GetNext()));
            Assert.True(domain.IsTraversePointInBoundingBox(3452, factory.OpenTraverseFile(TestData.Path("trav/levee.83")).TraversePoints.GetNext()));

            // Without an epoch, the same zone, datum and units resolve to a different id than with
            // epoch 2011. That id also names the .prj file.
            Assert.EndsWith("3452.prj", domain.LookupCoordinateSystemPrjFileName("1702", "NAD83", "", "US_FEET"));
            Assert.StartsWith("PROJCS[\"NAD83 / Louisiana South (ftUS)\"", domain.LookupCoordinateSystemPrj("1702", "NAD83", "", "US_FEET"));
            Assert.Contains("Louisiana North", domain.LookupCoordinateSystemPrj("1701", "NAD83", "", "US_FEET"));

            // Datum and epoch are checked as a pair. The datum ignores case, but a pair the table
            // lacks is rejected.
            Assert.True(domain.IsValidVerticalCoordSystemCombo("navd88", "2006.81"));
            Assert.False(domain.IsValidVerticalCoordSystemCombo("NAVD88", "1999"));

            // Signed, decimal and padded bounds load; a line without a pair is skipped.
            SurveyCoordinateSystemDomain loaded = new SurveyCoordinateSystemDomain();
            loaded.LoadTable(TestData.Path("coordsys/COORDSYS.csv"));
            Assert.Equal(-100.5, loaded.LookupMinX(9001));
            Assert.True(loaded.IsXYInBoundingBox(9001, -100, 50.25));
            // This object accepts only pairs the loaded file gives it, so the NAVD88 2004.65 pair
            // used by the EM and LMN headers is rejected here.
            loaded.LoadVerticalTable(TestData.Path("coordsys/VERT_COORDSYS.csv"));
            Assert.True(loaded.IsValidVerticalCoordSystemCombo("NAVD88", "2006.81"));
            Assert.False(loaded.IsValidVerticalCoordSystemCombo("NAVD88", "2004.65"));
        }
    }
}
