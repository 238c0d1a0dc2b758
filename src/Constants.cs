/*
 * Collects the literal values shared across the survey data code: file extensions and their
 * numeric indices, dataset names and index positions, error codes and severities, file-version
 * tags, marker values for missing data, relative paths to configuration files, record and column
 * names, and slash-separated paths into survey metadata. Nothing here runs or holds state; every
 * member is a compile-time constant or a nested enum. C# copies const values into each assembly
 * that reads them at build time, so changing a value here also means rebuilding those callers.
 */
namespace SvyDrv
{
    /// <summary>
    /// This is a container class that stores all the constants used in the system
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Survey file extension
        /// </summary>
        public const string EM_FILE_EXTENSION = ".em";

        /// <summary>
        /// Survey file extension
        /// </summary>
        public const string EM_FILE_EXTENSION_2 = ".cl";

        /// <summary>
        /// 8.30 II Data File extension
        /// </summary>
        public const string LMN830_FILE_EXTENSION = ".830";
        public const string NORVILIA_TRAVERSE_FILE_EXTENSION_83 = ".83";
        public const string NORVILIA_TRAVERSE_FILE_EXTENSION_27 = ".27";
        public const string EM_BASELINE_FILE_EXTENSION = ".bl";
        /// <summary>
        /// Pro* Formatted text file extension
        /// </summary>
        public const string PRO_FILE_EXTENSION = ".pro";
        public const string XML_FILE_EXTENSION = ".xml";
        /// <summary>
        /// This is the XML extension with .backup appended, so Path.GetExtension on such a file
        /// returns .backup, not .xml.backup.
        /// </summary>
        public const string XML_BACKUP_EXTENSION = ".xml.backup";

        /// <summary>
        /// These indices pair with the two NORVILIA_TRAVERSE extensions and the EM_BASELINE
        /// extension, in the same order: 1 for .83, 2 for .27 and 3 for .bl. They start at 1, not
        /// 0, and no index is defined for the other extensions.
        /// </summary>
        public const int NORVILIA_TRAVERSE_FILE_EXTENSION_83_INDEX = 1;
        public const int NORVILIA_TRAVERSE_FILE_EXTENSION_27_INDEX = 2;
        public const int EM_BASELINE_FILE_EXTENSION_INDEX = 3;

        /// <summary>
        /// This is a list of the dataset names that are used in the system
        /// </summary>
        public const string CS_DATASET_NAME = "CrossSections", CSP_DATASET_NAME = "CrossSectionPoints",
                            P_DATASET_NAME = "Profiles", PP_DATASET_NAME = "ProfilePoints",
                            MSP_DATASET_NAME = "MiscellaneousShotPoints", S_DATASET_NAME = "SurveyText",
                            TRAVERSE_DATASET_NAME = "Traverses", TRAVERSE_POINT_DATASET_NAME = "TraversePoints",
                            GAGE_DATASET_NAME = "Gages", BENCHMARK_DATASET_NAME = "Benchmarks",
                            AREA_DATASET_NAME = "Areas", AREA_POINT_DATASET_NAME = "AreaPoints";
        public const int E_NOTIMPL = 16385;

        /// <summary>
        /// Error Codes for survey file input errors
        /// </summary>
        public enum SurveyErrorCode
        {
            /// <summary>
            /// Each member has an explicit value, so adding or reordering members renumbers
            /// nothing. The values are not sequential, so a new code cannot be worked out from the
            /// last member's value.
            /// </summary>
            ERROR_COULD_NOT_OPEN_FILE = -200001,
            ERROR_INVALID_FILE_FORMAT = -200002,
            ERROR_INVALID_HEADER_RECORD = -200003,
            ERROR_INVALID_DATA_RECORD = -200004,
            ERROR_UNKNOWN_RECORD = -200008,
            ERROR_UNEXPECTED_ERROR = -200010,
            ERROR_CROSS_SECTION_BASELINE_INTERSECT_ERROR = -200009,
            ERROR_INVALID_BASELINE_CALCULATION = -200016,
        };

        /// <summary>
        /// Error Seveirit levels for error statements
        /// </summary>
        public enum SurveyErrorSeverity
        {
            /// <summary>
            /// ISurveyError.severity is typed int, so matching it to these members needs a cast,
            /// and any value other than 0 or 1 names neither member.
            /// </summary>
            ERROR_SEVERITY_WARNING = 0,
            ERROR_SEVERITY_NORMAL = 1,
        };
        /// <summary>
        /// This is a list of the indeces for each of the datasets
        /// in the survey database
        /// </summary>
        public const int CS_DATASET_INDEX = 0;
        /// <summary>
        /// With CS_DATASET_INDEX, these five indices cover 0 through 4 with no gaps or repeats, but
        /// they are declared out of numeric order: CS 0, P 1, MSP 2, CSP 3, PP 4.
        /// </summary>
        public const int CSP_DATASET_INDEX = 3;
        public const int P_DATASET_INDEX = 1;
        public const int PP_DATASET_INDEX = 4;
        public const int MSP_DATASET_INDEX = 2;

        /// <summary>
        /// Traverse indices start again at 0 and reuse the values 0 and 1 already given to CS and
        /// P, so the two groups cannot address one indexed collection without colliding.
        /// </summary>
        public const int TRAVERSE_DATASET_INDEX = 0;
        public const int TRAVERSE_POINT_DATASET_INDEX = 1;

        /// <summary>
        /// Version tags are exact strings. EM09-P differs from EM09 only by its -P suffix, so a
        /// prefix test such as StartsWith("EM09") matches both.
        /// </summary>
        public const string EM_DEFAULT_FILE_VERSION = "EM06";
        public const string EM_09_FILE_VERSION = "EM09";
        public const string EM_09P_FILE_VERSION = "EM09-P";
        public const string EM_15P_FILE_VERSION = "EM15-P";
        public const string EM_INVALID_FILE_VERSION = "INVALID_EM_VERSION";

        public const long INVALID_FILE_HANDLE = -99999;
        public const int NULL_LONG = 9999999;
        /// <summary>
        /// Tests against this marker need exact equality with a value assigned from this constant;
        /// a computed result that happens to equal 0.0001 reads the same as the marker.
        /// </summary>
        public const double NULL_DOUBLE = 0.0001;
        /// <summary>
        /// Marks survey data that is not set or cannot be computed; it equals NULL_DOUBLE.
        /// </summary>
        public const double SURVEY_INVALID_DATA = NULL_DOUBLE;
        public const string NULL_DATE = "12/31/2000";
        public const string NULL_STRING = "";

        // default file locations
        public const string DEFAULT_DOC_FOLDER = "\\doc";
        /// <summary>
        /// Each of these paths begins with a backslash, so appending it to a folder path with no
        /// trailing separator gives a well-formed path. Path.Combine would instead treat it as
        /// rooted and drop that folder.
        /// </summary>
        public const string DEFAULT_DOMAIN_FILE = "\\config\\DOMAINS.csv";
        public const string DEFAULT_COORD_SYS_FILE = "\\config\\COORDSYS.csv";
        public const string DEFAULT_VERT_COORD_SYS_FILE = "\\config\\VERT_COORDSYS.csv";
        public const string DEFAULT_PRJ_PATH = "\\coordsys";
        // file version record strings
        public const string PROJECTION_RECORD = "PROJECTION";
        public const string UNITS_RECORD = "UNITS";
        public const string HORIZONTAL_DATUM_RECORD = "HORIZONTAL_DATUM";
        public const string HORIZONTAL_EPOCH_RECORD = "HORIZONTAL_EPOCH";
        public const string VERTICAL_DATUM_RECORD = "VERTICAL_DATUM";
        public const string VERTICAL_EPOCH_RECORD = "VERTICAL_EPOCH";
        public const string CODE_RECORD = "CODE";
        public const string GEOID_RECORD = "GEOID";
        public const string VERTICAL_ACCURACY_CLASS_RECORD = "VERTICAL_ACCURACY_CLASS";
        public const string HORIZONTAL_ACCURACY_CLASS_RECORD = "HORIZONTAL_ACCURACY_CLASS";
        public const string CONDITION_RECORD = "CONDITION";
        public const string VERSION_RECORD = "VERSION";
        public const string INSTRUMENT_TYPE_RECORD = "INSTRUMENT_TYPE";
        public const string WIND_DIRECTION_RECORD = "WIND_DIRECTION";

        // file version record column names
        public const string RECORD_COLUMN = "RECORD";
        public const string SV_KEY_COLUMN = "SV_KEY";
        public const string DOMAIN_RESULT_COLUMN = "SR_VALUE";
        public const string PROJECTION_COLUMN = "PROJECTION";
        /// <summary>
        /// Column names do not always match the record names: the horizontal datum column is
        /// HORIZONTAL while its record is HORIZONTAL_DATUM, so the two sets of constants are not
        /// interchangeable.
        /// </summary>
        public const string HORIZONTAL_DATUM_COLUMN = "HORIZONTAL";
        public const string UNITS_COLUMN = "UNITS";
        public const string COORDSYS_RESULT_COLUMN = "CSID";

        // he smd record names
        public const string SMD_ORIGINAL_FILENAME = "idinfo/citation/citeinfo/title";
        /// <summary>
        /// These metadata paths have no leading slash, so when used as XPath they are relative to
        /// whatever node they are evaluated from.
        /// </summary>
        public const string SMD_CONTRACTOR = "idinfo/citation/citeinfo/origin";
        public const string SMD_COMMENTS = "idinfo/descript/supplinf";
        public const string SMD_VERTICAL_DATUM = "spref/vertdef/altsys/altdatum";
        public const string SMD_VUNITS = "spref/vertdef/altsys/altUnits";
        public const string SMD_DATE = "idinfo/citation/citeinfo/pubdate";
        public const string SMD_TITLE = "idinfo/citation/serinfo/sername";
        public const string SMD_JOB_NUMBER = "idinfo/citation/serinfo/issue";
        public const string SMD_LOCATION = "idinfo/citation/keywords/place/placekey";
        public const string SMD_PROJECTION = "spref/horizsys/planar/mapproj/mapprojn";
        public const string SMD_COORDINATE_SYSTEM = "spref/horizsys/planar/gridsys/gridsysn";
        public const string SMD_FIPS = "spref/horizsys/planar/gridsys/spcs/spcszone";
        public const string SMD_EPOCH = "spref/vertdef/depthsys/depthdn";
        public const string SMD_HORIZONTAL_DATUM = "spref/horizsys/geodetic/horizdn";
        public const string SMD_UNITS = "spref/horizsys/planar/planci/plandu";
        public const string SMD_VERTICAL_CONTROL = "sellano/vertcntl";
        /// <summary>
        /// Paths containing [X] hold it literally. In XPath, [X] tests for a child element named X
        /// rather than picking a position, so a position such as [1] has to replace [X] before the
        /// path selects a particular item.
        /// </summary>
        public const string SMD_VERTICAL_CONTROL_NAME = "sellano/vertcntl/permbm[X]/name";
        public const string SMD_VERTICAL_CONTROL_VERTICAL_DATUM = "sellano/vertcntl/permbm[X]/vdatum";
        public const string SMD_VERTICAL_CONTROL_EPOCH = "sellano/vertcntl/permbm[X]/epoch";
        public const string SMD_VERTICAL_CONTROL_PID = "sellano/vertcntl/permbm[X]/pid";
        public const string SMD_VERTICAL_CONTROL_DOCUMENTED_ELEVATION = "sellano/vertcntl/permbm[X]/documentedelevation";
        public const string SMD_VERTICAL_CONTROL_MEASURED_ELEVATION = "sellano/vertcntl/permbm[X]/measuredelevation";
        public const string SMD_VERTICAL_CONTROL_STATUS = "sellano/vertcntl/permbm[X]/status";
        public const string SMD_VERTICAL_CONTROL_ADJUSTMENT = "sellano/vertcntl/permbm[X]/adjustment";
        public const string SMD_VERTICAL_CONTROL_DESCRIPTION = "sellano/vertcntl/permbm[X]/descript";
        public const string SMD_GAGE = "sellano/gages";
        public const string SMD_GAGE_NAME = "sellano/gages/gageread[X]/name";
        public const string SMD_GAGE_ID = "sellano/gages/gageread[X]/id";
        public const string SMD_GAGE_WATER_SURFACE_ELEVATION = "sellano/gages/gageread[X]/wselevation";
        public const string SMD_GAGE_LMSL = "sellano/gages/gageread[X]/lmsl";
        public const string SMD_GAGE_MLLW = "sellano/gages/gageread[X]/mllw";
        public const string SMD_GAGE_DATE = "sellano/gages/gageread[X]/date";
        public const string SMD_GAGE_DESCRIPTION = "sellano/gages/gageread[X]/descript";
        public const string SMD_EQUIPMENT = "sellano/equip";
        /// <summary>
        /// Equipment, crew and weather each also have an _ITEM path to the repeated element itself.
        /// Vertical control and gage have only their group path and [X] field paths.
        /// </summary>
        public const string SMD_EQUIPMENT_ITEM = "sellano/equip/instrument";
        public const string SMD_EQUIPMENT_NAME = "sellano/equip/instrument[X]/name";
        public const string SMD_EQUIPMENT_SERIAL_NUMBER = "sellano/equip/instrument[X]/serial";
        public const string SMD_EQUIPMENT_MODEL = "sellano/equip/instrument[X]/model";
        public const string SMD_CREW = "sellano/crew";
        public const string SMD_CREW_ITEM = "sellano/crew/person";
        public const string SMD_CREW_NAME = "sellano/crew/person[X]/name";
        public const string SMD_WEATHER = "sellano/weather";
        public const string SMD_WEATHER_ITEM = "sellano/weather/obs";
        public const string SMD_WEATHER_DATETIME = "sellano/weather/obs[X]/datetime";
        public const string SMD_WEATHER_TEMPERATURE = "sellano/weather/obs[X]/temperature";
        public const string SMD_WEATHER_CLOUD_COVER = "sellano/weather/obs[X]/cloud";
        public const string SMD_WEATHER_HUMIDITY = "sellano/weather/obs[X]/humidity";
        public const string SMD_WEATHER_WIND_SPEED = "sellano/weather/obs[X]/windspeed";
        public const string SMD_WEATHER_WIND_DIRECTION = "sellano/weather/obs[X]/winddirection";
        public const string SMD_WEATHER_PRESSURE = "sellano/weather/obs[X]/pressure";


    };
}
