/*
 * Parses a line-based survey text file into memory and exposes the result as header values,
 * benchmarks, gages, cross-sections, profiles, areas, shot points, baseline points, weather, crew
 * and equipment. OpenSurvey resets all state, reads every line and calls Update, which takes
 * records from ReadNextRecord and hands each one to DispatchRecord. DispatchRecord routes '#'
 * records by their two-character prefix to a handler, and sends blocks of plain lines to a point
 * parser. The handlers share 'current' fields, so a point lands on whichever feature was declared
 * last, and each new feature declaration first runs clearDataRecords to check and close the
 * previous one. After the last record, Update stores pending weather and equipment, computes
 * baseline offsets and profile stationing, and checks required headers. Problems found in records
 * are pushed onto an error queue rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SvyDrv
{
    /// <summary>
    /// Serves both as the parsed survey and as the monitor object that parsing helpers receive:
    /// methods pass this to ParseUtilities, to EMCrossSection.SetMonitor and to
    /// EMSurveyArea.InitSurveyArea. All parse state lives in instance fields, so one instance
    /// parses one file at a time. Its results stay readable after OpenSurvey returns.
    /// </summary>
    internal class EMSurvey : ISurvey, IMonitor
    {
        private string m_strFilename;
        /// <summary>
        /// Every line of the file, read at once by OpenSurvey. ReadNextRecord walks this array by
        /// index and never steps back, so it is the single source both for records and for the line
        /// numbers quoted in messages.
        /// </summary>
        private string[] m_aFileLines;
        /// <summary>
        /// Zero-based index of the next unread entry in m_aFileLines. After each increment it also
        /// equals the one-based number of the line just read. DispatchSurveyPoint temporarily
        /// rewinds it to each point's own line so that AppendError can report that line, and its
        /// loop ends with the value restored. The LineNumber property exposes it.
        /// </summary>
        private int m_lLineNumber;
        /// <summary>
        /// One-based number of the most recent line that starts with '#'. raiseError reports this
        /// line when asked to show one, so an error raised while handling a block of point lines
        /// points at the feature record above them unless raiseSurveyPointError is used.
        /// </summary>
        private int m_lLastRecordLineNumber;
        /// <summary>
        /// Format version chosen by #H00, defaulting to EM_DEFAULT_FILE_VERSION. Later records read
        /// it, for example to choose the pipeline profile and point parsers, so #H00 has to come
        /// before those records for them to take the version-specific path.
        /// </summary>
        private string m_strFileVersion;
        private string m_strOriginalFileName;
        /// <summary>
        /// Set from the first #H02 date in the file; later #H02 records leave it alone.
        /// </summary>
        private DateTime m_dtSurveyStartDate;
        /// <summary>
        /// Set once, at the end of Update, to the date of the last #H02 record.
        /// </summary>
        private DateTime m_dtSurveyEndDate;
        /// <summary>
        /// Numeric form of #H03, filled when the value starts with '+-' or, for pipeline versions,
        /// when it does not. Otherwise m_strVerticalAccuracyClass holds a looked-up class name
        /// instead, and this stays NULL_DOUBLE.
        /// </summary>
        private double m_dVerticalAccuracy;
        private string m_strVerticalAccuracyClass;
        private string m_strHorizontalDatum;
        private string m_strJobNumber;
        private string m_strUnits;
        private string m_strProjection;
        private string m_strLocation;
        private string m_strContractor;
        private string m_strFieldBook;
        private string m_strPageNumber;
        private double m_dScaleFactor;
        private string m_strParish;
        private string m_strQuadname;
        private string m_strContractNumber;
        private string m_strHorizontalEpoch;
        /// <summary>
        /// Numeric #H17 value. DispatchArea tests it against NULL_DOUBLE, so a class-style #H17
        /// still triggers the survey area warning.
        /// </summary>
        private double m_dHorizontalAccuracy;
        private string m_strHorizontalAccuracyClass;
        /// <summary>
        /// Text of every header record whose code starts with '2', each part followed by one space,
        /// so Title always ends with a trailing space once any title record is read.
        /// </summary>
        private StringBuilder m_sbTitle;
        /// <summary>
        /// Text of other unclaimed header records, each part followed by a space. Outside the 15P
        /// version, every such code that does not start with '2' lands here; with 15P, only codes
        /// starting with '3' do.
        /// </summary>
        private StringBuilder m_sbComments;
        private string m_strPipelineOwner;
        private string m_strPipelineAddress1;
        private string m_strPipelineAddress2;
        private string m_strPipelineCity;
        private string m_strPipelineState;
        private string m_strPipelineZip;
        private string m_strPipelinePointOfContact;
        private string m_strPipelinePocEmail;
        private string m_strPipelinePocPhone;
        private string m_strConsultantCompany;
        private string m_strConsultantAddress1;
        private string m_strConsultantAddress2;
        private string m_strConsultantCity;
        private string m_strConsultantState;
        private string m_strConsultantZip;
        private string m_strConsultantPointOfContact;
        private string m_strConsultantPocEmail;
        private string m_strConsultantPocPhone;
        private string m_strVerticalDatum;
        private string m_strEpoch;
        private string m_strGeoid;
        private string m_strBaselineFilename;
        /// <summary>
        /// Date of the most recent #H02. Every feature, benchmark, weather record and time-of-day
        /// value created afterwards is stamped from it, so a #H02 must come before the records it
        /// dates.
        /// </summary>
        private DateTime m_dtCurrentDate;
        /// <summary>
        /// Template for miscellaneous shot points, set by the last #M record. Each point line after
        /// it is stored as a clone, so one #M can yield several shot points.
        /// </summary>
        private EMMiscShotPoint m_pCurrentMiscShotPoint;
        /// <summary>
        /// Open feature slots. In practice at most one is non-null, because each feature
        /// declaration runs clearDataRecords, which checks and nulls all of them before the new one
        /// is set.
        /// </summary>
        private EMCrossSection m_pCurrentCrossSection;
        /// <summary>
        /// Description text from #X codes 10 and up. It is held until the next point is added to a
        /// cross-section and is then moved onto that cross-section.
        /// </summary>
        private StringBuilder m_sbCurrentCrossSectionDesc;
        private EMProfileCenterline m_pCurrentProfile;
        /// <summary>
        /// Same role for #P codes 10 and up; the text is trimmed when it is moved onto the profile.
        /// </summary>
        private StringBuilder m_sbCurrentProfileDesc;
        private EMSurveyArea m_pCurrentArea;
        /// <summary>
        /// Set after a hole of the open area fails its containment test. Later points of that hole,
        /// and of islands after it, are then skipped, so only one error is raised per ring.
        /// </summary>
        private bool m_bCurrentAreaHoleHasError;
        private bool m_bCurrentAreaIslandHasError;
        /// <summary>
        /// Benchmark that later features attach to. It is set by #V01 or #T01 and cleared only by
        /// Reset, so once any benchmark exists, every later feature gets one.
        /// </summary>
        private EMVerticalControl m_pCurrentBenchmark;
        /// <summary>
        /// Running adjustment from the latest #V09. New benchmarks copy it when they are created
        /// and every survey point receives it in Initialize, so a #V09 affects only records that
        /// come after it.
        /// </summary>
        private double m_dCurrentVerticalAdjustment;
        /// <summary>
        /// Identifier from the latest #G01, copied into the Code of the next gage that #G02
        /// creates.
        /// </summary>
        private string m_strCurrentGageId;
        private StringBuilder m_sbCurrentMiscShotPointDesc;
        /// <summary>
        /// True once a point has consumed the shot-point description. The next #M record then
        /// starts a fresh buffer instead of extending the old text.
        /// </summary>
        private bool m_bCurrentMiscShotPointDescUsed;
        /// <summary>
        /// Gage that later features attach to. clearDataRecords checks it but never clears it.
        /// </summary>
        private EMGage m_pCurrentGage;
        private DateTime m_dtCurrentWSEDate;
        private EMWeather m_pCurrentWeatherRecord;
        private EMEquipment m_pCurrentEquipment;
        private StringBuilder m_sbCurrentEquipmentDesc;
        /// <summary>
        /// Field book and page from the latest #H10 and #H11. They are copied into each feature,
        /// benchmark, gage and weather record created afterwards.
        /// </summary>
        private string m_strCurrentFieldBook;
        private string m_strCurrentFieldBookPage;
        private List<EMBaselinePoint> m_baselinePoints;
        private List<EMCrossSection> m_CrossSections;
        private List<EMMiscShotPoint> m_miscShotPoints;
        private List<EMProfileCenterline> m_profiles;
        private List<EMSurveyArea> m_areas;
        /// <summary>
        /// Benchmarks keyed by the name from #V01 or #T01; a repeated name reuses the stored
        /// object.
        /// </summary>
        private Dictionary<string, EMVerticalControl> m_verticalControls;
        /// <summary>
        /// Gages keyed by name, measurement time and water surface elevation joined with
        /// underscores. An entry is stored only when a #G04 record is handled.
        /// </summary>
        private Dictionary<string, EMGage> m_gages;
        /// <summary>
        /// Crew members keyed by name, so each name appears once whatever its role.
        /// </summary>
        private Dictionary<string, EMCrewMember> m_crewMembers;
        private List<EMEquipment> m_equipmentRecords;
        private List<EMWeather> m_weather;
        /// <summary>
        /// Point codes and their descriptions, loaded by SurveyUtilities.LoadCodesDat. They are
        /// used to describe point codes and to answer HasCustomCode and GetCustomCode.
        /// </summary>
        private Dictionary<string, string> m_codeDictionary;
        /// <summary>
        /// Line where the last weather code was read, quoted in the duplicate message when a #H02
        /// closes that weather record.
        /// </summary>
        private int m_lLastWeatherRecordLine;
        /// <summary>
        /// Collects every message raised while parsing; bad input is reported here instead of being
        /// thrown.
        /// </summary>
        private ISurveyErrorQueue m_pErrors;
        /// <summary>
        /// Presence flags set by the handlers when a required record is seen.
        /// CheckForMissingHeaderRecords tests them once, after all records are read, so a header
        /// anywhere in the file counts.
        /// </summary>
        private bool m_bFoundFilename;
        private bool m_bFoundSurveyDate;
        private bool m_bFoundVerticalAccuracy;
        private bool m_bFoundHorizontalDatum;
        private bool m_bFoundJobNumber;
        private bool m_bFoundUnitsOfMeasure;
        private bool m_bFoundProjectionZone;
        private bool m_bFoundLocation;
        private bool m_bFoundSurveyOrganization;
        private bool m_bFoundJobTitle;
        private bool m_bFoundHorizontalEpoch;
        private bool m_bFoundVersion;
        /// <summary>
        /// Set by any #P01 in a pipeline version, even one whose values then fail to parse.
        /// </summary>
        private bool m_bFoundProfile;
        private bool m_bFoundSubmissionType;
        private bool m_bFoundVerticalDatum;
        private bool m_bFoundVerticalEpoch;
        private bool m_bFoundSurveyedElevation;
        /// <summary>
        /// Set by a #P10 of ASBUILT. It turns on the vertical datum checks and the three-point
        /// minimum in CheckForMissingHeaderRecords.
        /// </summary>
        private bool m_bIsAsBuilt;
        /// <summary>
        /// Number of pipeline points stored on a profile, summed across all profiles in the file.
        /// </summary>
        private int m_iPointCount;
        /// <summary>
        /// Presence flags for the 15P owner contact records #H40, #H41 and #H43 to #H48. A record
        /// with blank text still sets its flag.
        /// </summary>
        private bool m_bFoundPipelineOwner;
        private bool m_bFoundAddress;
        private bool m_bFoundCity;
        private bool m_bFoundState;
        private bool m_bFoundZipCode;
        private bool m_bFoundPOC;
        private bool m_bFoundEmail;
        private bool m_bFoundPhone;
        /// <summary>
        /// Set by Update just before its final clearDataRecords call, so messages about the last
        /// feature lose the 'Prior' prefix. OpenSurvey sets it back to false.
        /// </summary>
        private bool m_bAtEndOfFile;
        /// <summary>
        /// Line of the #B00 record, reported by the messages from the Baseline property. It stays
        /// NULL_LONG until a #B00 is read.
        /// </summary>
        private int m_lBaselineLineNumber = Constants.NULL_LONG;

        /// <summary>
        /// Returns the list itself, not a copy, so changes a caller makes are seen by this survey.
        /// </summary>
        public List<EMBaselinePoint> BaselinePoints
        {
            get { return m_baselinePoints; }
        }

        /// <summary>
        /// Text of #H05 as given; pipeline versions call it a permit number in their messages.
        /// </summary>
        public string JobNumber
        {
            get { return m_strJobNumber; }
        }

        /// <summary>
        /// Because each appended part ends with a space, a single #H20 of 'Levee survey' reads back
        /// as 'Levee survey ' with the trailing space kept.
        /// </summary>
        public string Title
        {
            get { return m_sbTitle.ToString(); }
        }

        public string Comments
        {
            get { return m_sbComments.ToString(); }
        }

        /// <summary>
        /// Text of #H01 as written in the file; nothing compares it with the real file name.
        /// </summary>
        public string OriginalFileName
        {
            get { return m_strOriginalFileName; }
        }

        public string Contractor
        {
            get { return m_strContractor; }
        }

        public string HorizontalDatum
        {
            get { return m_strHorizontalDatum; }
        }

        /// <summary>
        /// File-wide datum from the first #V04 whose text is found in the VERTICAL_DATUM domain. An
        /// unknown value leaves it empty, so a later #V04 can still set it.
        /// </summary>
        public string VerticalDatum
        {
            get { return m_strVerticalDatum; }
        }

        /// <summary>
        /// File-wide epoch from #V03, following the same first-found rule as VerticalDatum.
        /// </summary>
        public string Epoch
        {
            get { return m_strEpoch; }
        }

        public string Location
        {
            get { return m_strLocation; }
        }

        /// <summary>
        /// Same value as VerticalAccuracyClass; it is empty when #H03 held a numeric '+-' value.
        /// </summary>
        public string SurveyOrder
        {
            get { return m_strVerticalAccuracyClass; }
        }

        /// <summary>
        /// Builds a new iterator on every read, each one starting at the first cross-section of the
        /// live list.
        /// </summary>
        public ICrossSectionIterator CrossSections
        {
            get
            {
                EMCrossSectionIterator iterator = new EMCrossSectionIterator();
                iterator.InitCrossSections(m_CrossSections);
                return iterator;
            }
        }

        public IProfileCenterlineIterator ProfileCenterlines
        {
            get
            {
                EMProfileCenterlineIterator iterator = new EMProfileCenterlineIterator();
                iterator.InitProfile(m_profiles);
                return iterator;
            }
        }

        /// <summary>
        /// Same value as SurveyStartDate.
        /// </summary>
        public DateTime SurveyDate
        {
            get { return m_dtSurveyStartDate; }
        }

        public DateTime SurveyStartDate
        {
            get { return m_dtSurveyStartDate; }
        }

        /// <summary>
        /// Holds Global.NullReplaceDate until Update finishes, then the date from the last #H02.
        /// </summary>
        public DateTime SurveyEndDate
        {
            get { return m_dtSurveyEndDate; }
        }

        /// <summary>
        /// Copies into a List&lt;IMiscShotPoint&gt;, because a List&lt;EMMiscShotPoint&gt; cannot
        /// be passed where a list of the interface type is expected. The shot points themselves are
        /// shared, not cloned.
        /// </summary>
        public IMiscShotPointIterator MiscShotPoints
        {
            get
            {
                EMMiscShotPointIterator iterator = new EMMiscShotPointIterator();
                List<IMiscShotPoint> shotPoints = new List<IMiscShotPoint>();
                for (int i = 0; i < m_miscShotPoints.Count; i++)
                {
                    shotPoints.Add(m_miscShotPoints[i]);
                }
                iterator.InitShotPoints(shotPoints);
                return iterator;
            }
        }

        public ISurveyAreaIterator Areas
        {
            get
            {
                EMSurveyAreaIterator iterator = new EMSurveyAreaIterator();
                List<ISurveyArea> areas = new List<ISurveyArea>();
                for (int i = 0; i < m_areas.Count; i++)
                {
                    areas.Add(m_areas[i]);
                }
                iterator.InitAreas(areas);
                return iterator;
            }
        }

        public string Units
        {
            get { return m_strUnits; }
        }

        public string Projection
        {
            get { return m_strProjection; }
        }

        /// <summary>
        /// Rebuilds a dictionary typed on the interface, mapping each stored name to the same
        /// benchmark object.
        /// </summary>
        public IVerticalControlIterator VerticalControls
        {
            get
            {
                EMVerticalControlIterator iterator = new EMVerticalControlIterator();
                Dictionary<string, IVerticalControl> controls = new Dictionary<string, IVerticalControl>();
                for (int i = 0; i < m_verticalControls.Values.Count; i++)
                {
                    string key = m_verticalControls.Keys.ElementAt(i);
                    controls[key] = m_verticalControls[key];
                }
                iterator.InitVerticalControls(controls);
                return iterator;
            }
        }

        /// <summary>
        /// Only gages that reached m_gages appear, and that happens only in #G04 handling. A gage
        /// declared by #G02 without a #G04 is never listed.
        /// </summary>
        public IGageIterator Gages
        {
            get
            {
                EMGageIterator iterator = new EMGageIterator();
                List<IGage> gages = new List<IGage>();
                for (int i = 0; i < m_gages.Count; i++)
                {
                    gages.Add(m_gages.Values.ElementAt(i));
                }
                iterator.InitGages(gages);
                return iterator;
            }
        }

        public ISurveyErrorQueue Errors
        {
            get { return m_pErrors; }
        }

        public string FieldBook
        {
            get { return m_strFieldBook; }
        }

        public string PageNumber
        {
            get { return m_strPageNumber; }
        }

        /// <summary>
        /// Lists one member per distinct name, in the dictionary's enumeration order.
        /// </summary>
        public ICrewMemberIterator CrewMembers
        {
            get
            {
                CrewMemberIterator iterator = new CrewMemberIterator();
                List<ICrewMember> crewMembers = new List<ICrewMember>();
                for (int i = 0; i < m_crewMembers.Count; i++)
                {
                    crewMembers.Add(m_crewMembers.Values.ElementAt(i));
                }
                iterator.Init(crewMembers);
                return iterator;
            }
        }

        public IEquipmentIterator Equipment
        {
            get
            {
                EquipmentIterator iterator = new EquipmentIterator();
                List<IEquipment> equipment = new List<IEquipment>();
                for (int i = 0; i < m_equipmentRecords.Count; i++)
                {
                    equipment.Add(m_equipmentRecords[i]);
                }
                iterator.Init(equipment);
                return iterator;
            }
        }

        public IWeatherIterator Weather
        {
            get
            {
                WeatherIterator iterator = new WeatherIterator();
                List<IWeather> weather = new List<IWeather>();
                for (int i = 0; i < m_weather.Count; i++)
                {
                    weather.Add(m_weather[i]);
                }
                iterator.Init(weather);
                return iterator;
            }
        }

        /// <summary>
        /// Resolves the #B00 name against the survey's own folder and opens it as a new EMBaseline
        /// on every read, so each read rereads the file and can push the same message again. It
        /// yields null with no message when there was no #B00 record. It yields null with a message
        /// when the name matches the survey's own name or the file is missing.
        /// </summary>
        public ITraverse Baseline
        {
            get
            {
                EMBaseline baseline = null;
                // Compares the #B00 name with the survey's own file name, and below the built path
                // with the survey path, both case-insensitively.
                if (m_strBaselineFilename.ToLower().CompareTo(Path.GetFileName(m_strFilename).ToLower()) == 0)
                {
                    SurveyUtilities.PropogateError(m_pErrors, m_strFilename, Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, m_lBaselineLineNumber, "Invalid baseline filename. #B00 record can not be the same as the survey file name.");
                    return null;
                }
                // An empty name means no #B00 record was read, so the null baseline is returned
                // silently.
                if (m_strBaselineFilename.CompareTo(string.Empty) != 0)
                {
                    string directory = Path.GetDirectoryName(m_strFilename);
                    // For a survey at jobs\s1.txt and a #B00 of base.txt, the path becomes
                    // jobs\base.txt. A name that contains folders stays relative to the survey's
                    // folder.
                    string baselinePath = directory + '\\' + m_strBaselineFilename;
                    if (File.Exists(baselinePath))
                    {
                        if (baselinePath.ToLower().CompareTo(m_strFilename.ToLower()) == 0)
                        {
                            SurveyUtilities.PropogateError(m_pErrors, m_strFilename, Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, m_lBaselineLineNumber, "Invalid baseline filename. #B00 record can not be the same as the survey file name.");
                            return null;
                        }
                        baseline = new EMBaseline();
                        // Opening the baseline parses its file right away.
                        baseline.OpenSurvey(baselinePath);
                    }
                    else
                    {
                        SurveyUtilities.PropogateError(m_pErrors, m_strFilename, Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, m_lBaselineLineNumber, "Baseline File Not Found : " + baselinePath);
                        return null;
                    }
                }
                return baseline;
            }
        }

        /// <summary>
        /// Same path that the Baseline property builds, but without checking that the file exists.
        /// It is empty when no #B00 record was read.
        /// </summary>
        public string BaselineFileName
        {
            get
            {
                string baselinePath = string.Empty;
                if (m_strBaselineFilename.CompareTo(string.Empty) != 0)
                {
                    string directory = Path.GetDirectoryName(m_strFilename);
                    baselinePath = directory + '\\' + m_strBaselineFilename;
                }
                return baselinePath;
            }
        }

        /// <summary>
        /// Value of #H12, or NULL_DOUBLE when the record is absent.
        /// </summary>
        public double CombinedScaleFactor
        {
            get { return m_dScaleFactor; }
        }

        public string version
        {
            get { return m_strFileVersion; }
        }

        public string HorizontalEpoch
        {
            get { return m_strHorizontalEpoch; }
        }

        public string HorizontalAccuracyClass
        {
            get { return m_strHorizontalAccuracyClass; }
        }

        public double VerticalAccuracy
        {
            get { return m_dVerticalAccuracy; }
        }

        public string ParishName
        {
            get { return m_strParish; }
        }

        public string ContractNumber
        {
            get { return m_strContractNumber; }
        }

        public double HorizontalAccuracy
        {
            get { return m_dHorizontalAccuracy; }
        }

        public string VerticalAccuracyClass
        {
            get { return m_strVerticalAccuracyClass; }
        }

        public string QuadName
        {
            get { return m_strQuadname; }
        }

        public string PipelineOwnerCompany
        {
            get { return m_strPipelineOwner; }
        }

        public string PipelineAddress1
        {
            get { return m_strPipelineAddress1; }
        }

        public string PipelineAddress2
        {
            get { return m_strPipelineAddress2; }
        }

        public string PipelineCity
        {
            get { return m_strPipelineCity; }
        }

        public string PipelineState
        {
            get { return m_strPipelineState; }
        }

        public string PipelineZip
        {
            get { return m_strPipelineZip; }
        }

        public string PipelinePointOfContact
        {
            get { return m_strPipelinePointOfContact; }
        }

        public string PipelinePocEmail
        {
            get { return m_strPipelinePocEmail; }
        }

        public string PipelinePocPhone
        {
            get { return m_strPipelinePocPhone; }
        }

        public string ConsultantCompany
        {
            get { return m_strConsultantCompany; }
        }

        public string ConsultantAddress1
        {
            get { return m_strConsultantAddress1; }
        }

        public string ConsultantAddress2
        {
            get { return m_strConsultantAddress2; }
        }

        public string ConsultantCity
        {
            get { return m_strConsultantCity; }
        }

        public string ConsultantState
        {
            get { return m_strConsultantState; }
        }

        public string ConsultantZip
        {
            get { return m_strConsultantZip; }
        }

        public string ConsultantPointOfContact
        {
            get { return m_strConsultantPointOfContact; }
        }

        public string ConsultantPocEmail
        {
            get { return m_strConsultantPocEmail; }
        }

        public string ConsultantPocPhone
        {
            get { return m_strConsultantPocPhone; }
        }

        /// <summary>
        /// File geoid from the first #V13 found in the GEOID domain; it is copied into benchmarks
        /// created after it.
        /// </summary>
        public string Geoid
        {
            get { return m_strGeoid; }
        }

        /// <summary>
        /// Reset does not clear the baseline name, so it is set to empty here. Reset then gives
        /// every other field it handles its starting value.
        /// </summary>
        public EMSurvey()
        {
            m_strBaselineFilename = string.Empty;
            m_pErrors = new GenericSurveyErrorQueue();
            Reset();
        }

        /// <summary>
        /// Returns an empty string for codes that are not in the dictionary; otherwise
        /// SurveyUtilities.LookupSurveyCode supplies the description.
        /// </summary>
        public string GetCustomCode(string _code)
        {
            string customCode = "";
            if (m_codeDictionary.ContainsKey(_code))
            {
                customCode = SurveyUtilities.LookupSurveyCode(_code, m_codeDictionary);
            }
            return customCode;
        }

        public bool HasCustomCode(string _code)
        {
            return m_codeDictionary.ContainsKey(_code);
        }

        public string Filename
        {
            get { return m_strFilename; }
        }

        /// <summary>
        /// Writable, so code holding this as a monitor can move the reported line. ReadNextRecord
        /// reads from this same index, so changing it during Update changes which line is read
        /// next.
        /// </summary>
        public int LineNumber
        {
            get { return m_lLineNumber; }
            set { m_lLineNumber = value; }
        }

        /// <summary>
        /// Unlike raiseError, this records m_lLineNumber rather than the last '#' line, and it
        /// carries no error code or severity. DispatchSurveyPoint calls it after setting
        /// m_lLineNumber to the failing point's line.
        /// </summary>
        public void AppendError(string _strError)
        {
            GenericSurveyError error = new GenericSurveyError();
            error.Description = _strError;
            error.Filename = m_strFilename;
            error.LineNumber = m_lLineNumber;
            m_pErrors.Push(error);
        }

        public ISurveyErrorQueue errorQueue
        {
            get { return m_pErrors; }
        }

        /// <summary>
        /// Order matters here. Reset wipes m_strFilename, so the name is stored after it, and the
        /// code dictionary is loaded before any point is checked against it. File.ReadAllLines
        /// throws for a missing or unreadable file, and nothing here catches that. Update then
        /// parses the whole file before OpenSurvey returns.
        /// </summary>
        public void OpenSurvey(string _strFileName)
        {
            Reset();
            m_strFilename = _strFileName;
            SurveyUtilities.LoadCodesDat(m_strFilename, ref m_codeDictionary);
            m_aFileLines = File.ReadAllLines(_strFileName);
            m_lLineNumber = 0;
            m_lLastRecordLineNumber = 0;
            m_bAtEndOfFile = false;
            Update();
        }

        /// <summary>
        /// Replaces m_pErrors with a new queue, so a caller that kept the old Errors reference no
        /// longer sees new messages. The collections are likewise recreated rather than cleared, so
        /// lists handed out earlier keep their old contents.
        /// </summary>
        public void Reset()
        {
            m_bCurrentMiscShotPointDescUsed = false;
            // Until a #H00 is read, every version test uses this default.
            m_strFileVersion = Constants.EM_DEFAULT_FILE_VERSION;
            m_strOriginalFileName = "";
            m_dtSurveyStartDate = Global.NullReplaceDate;
            m_dtSurveyEndDate = Global.NullReplaceDate;
            m_dVerticalAccuracy = Constants.NULL_DOUBLE;
            m_strVerticalAccuracyClass = "";
            m_strHorizontalDatum = "";
            m_strJobNumber = "";
            m_strUnits = "";
            m_strProjection = "";
            m_strLocation = "";
            m_strContractor = "";
            m_strFieldBook = "";
            m_strPageNumber = "";
            m_dScaleFactor = Constants.NULL_DOUBLE;
            m_strParish = "";
            m_strQuadname = "";
            m_strContractNumber = "";
            m_strHorizontalEpoch = "";
            m_dHorizontalAccuracy = Constants.NULL_DOUBLE;
            m_strHorizontalAccuracyClass = "";
            m_sbTitle = new StringBuilder();
            m_sbComments = new StringBuilder();
            m_strVerticalDatum = "";
            m_strEpoch = "";
            m_strGeoid = "";
            m_strFilename = string.Empty;
            m_lLineNumber = 0;
            m_dCurrentVerticalAdjustment = 0d;
            m_dtCurrentDate = Global.NullReplaceDate;
            m_pCurrentMiscShotPoint = null;
            m_pCurrentCrossSection = null;
            m_sbCurrentCrossSectionDesc = new StringBuilder();
            m_pCurrentProfile = null;
            m_sbCurrentProfileDesc = new StringBuilder();
            m_pCurrentArea = null;
            m_bCurrentAreaHoleHasError = false;
            m_bCurrentAreaIslandHasError = false;
            m_pCurrentBenchmark = null;
            m_pCurrentGage = null;
            m_pCurrentWeatherRecord = null;
            m_pCurrentEquipment = null;
            m_sbCurrentEquipmentDesc = new StringBuilder();
            m_CrossSections = new List<EMCrossSection>();
            m_miscShotPoints = new List<EMMiscShotPoint>();
            m_sbCurrentMiscShotPointDesc = new StringBuilder();
            m_areas = new List<EMSurveyArea>();
            m_profiles = new List<EMProfileCenterline>();
            m_crewMembers = new Dictionary<string, EMCrewMember>();
            m_gages = new Dictionary<string, EMGage>();
            m_baselinePoints = new List<EMBaselinePoint>();
            m_equipmentRecords = new List<EMEquipment>();
            m_verticalControls = new Dictionary<string, EMVerticalControl>();
            m_pCurrentWeatherRecord = null;
            m_strCurrentFieldBookPage = string.Empty;
            m_weather = new List<EMWeather>();
            m_codeDictionary = new Dictionary<string, string>();
            m_pErrors = new GenericSurveyErrorQueue();
            m_lLastWeatherRecordLine = 0;
            m_dtCurrentWSEDate = Global.NullReplaceDate;
        }

        /// <summary>
        /// Drives a full parse in this order: every non-empty record goes to DispatchRecord, then
        /// pending objects are stored, baseline offsets and profile stationing are computed,
        /// missing headers are reported, and the last open feature is checked.
        /// </summary>
        public void Update()
        {
            string strRecord;
            for (strRecord = ReadNextRecord(); strRecord != null; strRecord = ReadNextRecord())
            {
                // ReadNextRecord returns an empty string for blank and ';' comment lines, and
                // returns null only at the end of the array.
                if (strRecord.CompareTo(string.Empty) != 0)
                {
                    DispatchRecord(strRecord);
                }
            }

            // Every benchmark is added to m_verticalControls when #V01 or #T01 creates it, so this
            // store matters only if the current benchmark's name is absent as a key.
            if (m_pCurrentBenchmark != null)
            {
                IVerticalControl benchmark = m_pCurrentBenchmark;
                if (!m_verticalControls.ContainsKey(benchmark.Name))
                {
                    m_verticalControls[benchmark.Name] = m_pCurrentBenchmark;
                }
            }

            // Weather codes accumulate into one open record that only a #H02 stores. The final
            // record has no #H02 after it, so it is stored here, restamped with the last survey
            // date.
            if (m_pCurrentWeatherRecord != null)
            {
                m_pCurrentWeatherRecord.TimeStamp = m_dtCurrentDate;
                // AddNoDuplicate works on List<object>, so the typed list is copied out, checked
                // and rebuilt. A weather record equal to one already stored is dropped with a
                // warning that carries no line number.
                List<object> weather = new List<object>();
                for (int i = 0; i < m_weather.Count; i++)
                {
                    weather.Add(m_weather[i]);
                }
                AddNoDuplicate(weather, m_pCurrentWeatherRecord, "Duplicate weather observation ignored", false);
                m_weather = new List<EMWeather>();
                for (int i = 0; i < weather.Count; i++)
                {
                    m_weather.Add((EMWeather)weather[i]);
                }
            }

            // The last equipment record is likewise waiting for an #E01 that never comes. Its
            // buffered description is applied before the duplicate check, so two records differing
            // only in description count as distinct if Equals compares descriptions.
            if (m_pCurrentEquipment != null)
            {
                m_pCurrentEquipment.Description = m_sbCurrentEquipmentDesc.ToString();
                List<object> equipment = new List<object>();
                for (int i = 0; i < m_equipmentRecords.Count; i++)
                {
                    equipment.Add(m_equipmentRecords[i]);
                }
                AddNoDuplicate(equipment, m_pCurrentEquipment, "Duplicate equipment ignored", false);
                m_equipmentRecords = new List<EMEquipment>();
                for (int i = 0; i < equipment.Count; i++)
                {
                    m_equipmentRecords.Add((EMEquipment)equipment[i]);
                }
            }

            // After the loop, m_dtCurrentDate holds the date of the last #H02, which becomes the
            // end date.
            m_dtSurveyEndDate = m_dtCurrentDate;

            ISurvey survey = this;
            // Reading the property can push baseline messages. An opened baseline with no points,
            // or with a null point list, is then treated the same as having no baseline.
            ITraverse baseline = survey.Baseline;
            if (baseline != null)
            {
                if (baseline.TraversePoints == null)
                {
                    baseline = null;
                }
                else if (baseline.TraversePoints.Size == 0)
                {
                    baseline = null;
                }
            }

            if (baseline != null)
            {
                // For each cross-section, the calculator finds where its range line meets the
                // baseline. A NULL_DOUBLE in either coordinate means no intersection; that is
                // reported as a warning without a line number, and the values are stored as the
                // calculator gives them.
                OffsetCalculator calculator = new OffsetCalculator();
                calculator.Baseline = survey.Baseline;
                foreach (EMCrossSection crossSection in m_CrossSections)
                {
                    calculator.CrossSection = crossSection;
                    crossSection.BaselineIntersectX = calculator.IntersectX;
                    crossSection.BaselineIntersectY = calculator.IntersectY;
                    if (calculator.IntersectX == Constants.NULL_DOUBLE || calculator.IntersectY == Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_CROSS_SECTION_BASELINE_INTERSECT_ERROR, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Cross-section (" + crossSection.AltName + ") does not intersect baseline", false);
                    }
                    ISurveyPointIterator points = crossSection.Points;
                    EMSurveyPoint point = (EMSurveyPoint)points.GetNext();
                    while (point != null)
                    {
                        if (calculator.RangeStartToBaselineDistance == Constants.NULL_DOUBLE)
                        {
                            point.BaselineOffset = Constants.NULL_DOUBLE;
                        }
                        else
                        {
                            // A point's baseline offset is its station minus the distance from the
                            // range start to the baseline. For a point at station 120 and a
                            // distance of 45, the offset is 75. When the distance is unknown,
                            // every point of that cross-section gets NULL_DOUBLE.
                            point.BaselineOffset = point.Station - calculator.RangeStartToBaselineDistance;
                        }
                        point = (EMSurveyPoint)points.GetNext();
                    }
                }
            }

            // Stationing runs for every profile, even when baseline is null. An exception from one
            // profile is turned into an error and the loop goes on with the next profile.
            foreach (EMProfileCenterline profile in m_profiles)
            {
                try
                {
                    profile.BuildStationing(baseline);
                }
                catch (Exception)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_BASELINE_CALCULATION, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, " Unable to project baseline on centerline. Centerline may be located too far away. Usually this is because the baseline is associated with the wrong centerline or baseline and centerline coordinate reference system do not match.", true);
                }
            }

            // Header checks wait until here because the presence flags can be set by a record
            // anywhere in the file.
            CheckForMissingHeaderRecords();
            // The flag must be set before this clearDataRecords call, so that messages about the
            // final feature lose their 'Prior' prefix.
            m_bAtEndOfFile = true;
            clearDataRecords();
        }

        /// <summary>
        /// Each missing required record is reported without a line number, since there is no line
        /// to point at. Pipeline versions change the wording, calling #H05, #H09 and #H20 permit
        /// number, owner and permit title.
        /// </summary>
        private void CheckForMissingHeaderRecords()
        {
            if (!m_bFoundFilename)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Filename #H01.", false);
            }
            if (!m_bFoundSurveyDate)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Survey Date #H02.", false);
            }
            if (!m_bFoundVerticalAccuracy)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Vertical Accuracy #H03.", false);
            }
            if (!m_bFoundHorizontalDatum)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Horizontal Datum #H04.", false);
            }
            if (!m_bFoundJobNumber)
            {
                string message = "Missing Job Number #H05";
                if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
                {
                    message = "Missing Permit Number #H05";
                }
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, message, false);
            }
            if (!m_bFoundUnitsOfMeasure)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Units of Measure #H06.", false);
            }
            if (!m_bFoundProjectionZone)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Projection Zone #H07.", false);
            }
            if (!m_bFoundLocation)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Location #H08.", false);
            }
            if (!m_bFoundSurveyOrganization)
            {
                string message = "Missing Survey Organization #H09";
                if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
                {
                    message = "Missing Owner #H09";
                }
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, message, false);
            }
            if (!m_bFoundJobTitle)
            {
                string message = "Missing Job Title #H20";
                if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
                {
                    message = "Missing Permit Title #H20";
                }
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, message, false);
            }
            if (!m_bFoundVersion)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Warning: Missing Version #H00.", false);
            }
            // A horizontal epoch is expected only with NAD83; with any other datum, a missing #H16
            // passes.
            if (!m_bFoundHorizontalEpoch && m_strHorizontalDatum == "NAD83")
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Warning: Missing Horizontal Epoch #H16.", false);
            }

            // A result of 0 means that the projection, datum, epoch and units from #H07, #H04,
            // #H16 and #H06 do not form a known coordinate system.
            int coordSystem = SurveyCoordinateSystemDomain.Instance.LookUpCoordSystemConst(m_strProjection, m_strHorizontalDatum, m_strHorizontalEpoch, m_strUnits);
            if (coordSystem == 0)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Horizontal Coordinate System Combination. Confirm that #H04, #H06, #H07, and #H16 values are correct.", false);
            }

            // Non-pipeline files get the vertical checks only when IsValidTraverseFile returns 0
            // for the survey path. A missing #V04 is then only a warning, while a bad datum and
            // epoch pair is an error.
            if (!SurveyUtilities.IsPipelineFileVersion(m_strFileVersion) && SurveyUtilities.IsValidTraverseFile(m_strFilename) == 0)
            {
                if (!m_bFoundVerticalDatum)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing Vertical Datum #V04.", false);
                }
                if (!SurveyCoordinateSystemDomain.Instance.IsValidVerticalCoordSystemCombo(m_strVerticalDatum, m_strEpoch))
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Coordinate System Combination. Confirm that #V04 and #V03 values are correct.", false);
                }
            }

            if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
            {
                if (!m_bFoundProfile)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing #P01 Profile Declaration", false);
                }
                if (!m_bFoundSubmissionType)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing #P10 Submission Type", false);
                }
                // Pipeline vertical checks are conditional. They apply to an ASBUILT submission,
                // to a file with any point elevation other than zero, or once a vertical record
                // appears. A PERMIT file whose points all have elevation 0, and which has no #V03
                // or #V04, skips them all.
                if (m_bIsAsBuilt || m_bFoundSurveyedElevation || m_bFoundVerticalEpoch)
                {
                    if (!m_bFoundVerticalDatum)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Vertical Datum #V04.", false);
                    }
                }
                if (m_bIsAsBuilt || m_bFoundSurveyedElevation || m_bFoundVerticalDatum)
                {
                    // The vertical epoch is demanded only when the datum is NAVD88.
                    if (!m_bFoundVerticalEpoch && m_strVerticalDatum == "NAVD88")
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Vertical Epoch #V03.", false);
                    }
                }
                if (m_bIsAsBuilt || m_bFoundSurveyedElevation || m_bFoundVerticalDatum || m_bFoundVerticalEpoch)
                {
                    if (!SurveyCoordinateSystemDomain.Instance.IsValidVerticalCoordSystemCombo(m_strVerticalDatum, m_strEpoch))
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Coordinate System Combination. Confirm that #V04 and #V03 values are correct.", false);
                    }
                }
                // The count covers points kept on any profile, so two profiles of two points each,
                // four points in all, satisfy the minimum of three.
                if (m_bIsAsBuilt && m_iPointCount < 3)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "An ASBUILT Pipeline requires a minimum of three points.", false);
                }
            }

            // Owner contact records are required only for the 15P version; #H42 is optional and
            // has no check.
            if (m_strFileVersion == Constants.EM_15P_FILE_VERSION)
            {
                if (!m_bFoundPipelineOwner)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner #H40.", false);
                }
                if (!m_bFoundAddress)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner Address #H41.", false);
                }
                if (!m_bFoundCity)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner City #H43.", false);
                }
                if (!m_bFoundState)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner State #H44.", false);
                }
                if (!m_bFoundZipCode)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner Zip Code #H45.", false);
                }
                if (!m_bFoundPOC)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner Point of Contact #H46.", false);
                }
                if (!m_bFoundEmail)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner Email #H47.", false);
                }
                if (!m_bFoundPhone)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Missing Pipeline Owner Phone Number #H48.", false);
                }
            }
        }

        /// <summary>
        /// Scans with Equals and stops at the first match, reporting a warning against the last '#'
        /// line and leaving the collection unchanged. When _bSuppressError is true, a match no
        /// longer stops the scan, so the duplicate is added. Every call in this class passes false.
        /// </summary>
        private void AddNoDuplicate(List<object> _collection, object _v, string _strErrorMessage, bool _bSuppressError = false)
        {
            foreach (object item in _collection)
            {
                if (item.Equals(_v) && !_bSuppressError)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, _strErrorMessage, true);
                    return;
                }
            }
            _collection.Add(_v);
        }

        /// <summary>
        /// Handles one #H record. _strSecondaryCode is the two characters after '#H', and
        /// _strRecordContents is the trimmed text after the first space.
        /// </summary>
        public void DispatchHeaderRecord(string _strSecondaryCode, string _strRecordContents)
        {
            switch (_strSecondaryCode)
            {
                case "00":
                    m_bFoundVersion = true;
                    // An empty lookup result means the text is not a known version. The
                    // invalid-version marker then replaces it, so later version tests compare
                    // against that marker instead of the default.
                    m_strFileVersion = SurveyValueDomain.Instance.LookupValue("VERSION", _strRecordContents);
                    if (m_strFileVersion == "")
                    {
                        m_strFileVersion = Constants.EM_INVALID_FILE_VERSION;
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid File Format Version : " + _strRecordContents, true);
                    }
                    break;
                case "01":
                    m_bFoundFilename = true;
                    m_strOriginalFileName = _strRecordContents;
                    break;
                case "02":
                    m_bFoundSurveyDate = true;
                    // Each #H02 moves the current date forward. ParseDate receives this survey as
                    // its monitor along with the message for bad text.
                    m_dtCurrentDate = ParseUtilities.ParseDate(this, _strRecordContents, "Invalid #H02 Record");
                    // Only the first #H02 sets the start date: the test passes while the start
                    // date still equals the null date parsed the same way.
                    if (m_dtSurveyStartDate == ParseUtilities.ParseDate(this, Constants.NULL_DATE, ""))
                    {
                        m_dtSurveyStartDate = m_dtCurrentDate;
                    }
                    // A new date closes the open weather record. It is stored unless IsUndefined
                    // reports it as empty, and the slot is nulled so the next #W code starts a
                    // record stamped with the new date.
                    if (m_pCurrentWeatherRecord != null && !m_pCurrentWeatherRecord.IsUndefined())
                    {
                        List<object> weather = new List<object>();
                        for (int i = 0; i < m_weather.Count; i++)
                        {
                            weather.Add(m_weather[i]);
                        }
                        AddNoDuplicate(weather, m_pCurrentWeatherRecord, "Duplicate weather observation from line " + m_lLastWeatherRecordLine.ToString() + " ignored.", false);
                        m_weather = new List<EMWeather>();
                        for (int i = 0; i < weather.Count; i++)
                        {
                            m_weather.Add((EMWeather)weather[i]);
                        }
                        m_pCurrentWeatherRecord = null;
                    }
                    break;
                case "03":
                    m_bFoundVerticalAccuracy = true;
                    // A '+-' prefix marks a numeric accuracy, so '+-0.05' stores 0.05. The length
                    // test keeps Substring from throwing on a value of one character.
                    if (_strRecordContents.Length > 1 && _strRecordContents.Substring(0, 2).CompareTo("+-") == 0)
                    {
                        m_dVerticalAccuracy = ParseUtilities.ParseDouble(this, _strRecordContents.Substring(2), "Invalid #H03 record");
                    }
                    else if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
                    {
                        // Pipeline versions accept a bare number, with a warning.
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Vertical Accuracy #H03 value should be preceded by +-", true);
                        m_dVerticalAccuracy = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #H03 record");
                    }
                    else
                    {
                        // Other versions read the text as a class name from the
                        // VERTICAL_ACCURACY_CLASS domain, and leave the numeric accuracy at
                        // NULL_DOUBLE.
                        m_strVerticalAccuracyClass = SurveyValueDomain.Instance.LookupValue("VERTICAL_ACCURACY_CLASS", _strRecordContents);
                        if (m_strVerticalAccuracyClass == "")
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Accuracy #H03: " + _strRecordContents, true);
                        }
                    }
                    break;
                case "04":
                    m_bFoundHorizontalDatum = true;
                    m_strHorizontalDatum = SurveyValueDomain.Instance.LookupValue("HORIZONTAL_DATUM", _strRecordContents);
                    if (m_strHorizontalDatum == "")
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Horizontal Datum #H04: " + _strRecordContents, true);
                    }
                    break;
                case "05":
                    m_bFoundJobNumber = true;
                    m_strJobNumber = _strRecordContents;
                    break;
                case "06":
                    m_bFoundUnitsOfMeasure = true;
                    m_strUnits = SurveyValueDomain.Instance.LookupValue("UNITS", _strRecordContents);
                    if (m_strUnits == "")
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Units of Measure #H06: " + _strRecordContents, true);
                    }
                    break;
                case "07":
                    m_bFoundProjectionZone = true;
                    m_strProjection = SurveyValueDomain.Instance.LookupValue("PROJECTION", _strRecordContents);
                    if (m_strProjection == "")
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Projection Zone #H07: " + _strRecordContents, true);
                    }
                    break;
                case "08":
                    m_bFoundLocation = true;
                    m_strLocation = _strRecordContents;
                    break;
                case "09":
                    m_bFoundSurveyOrganization = true;
                    m_strContractor = _strRecordContents;
                    break;
                case "10":
                    // The first #H10 becomes the survey's field book; every #H10 updates the
                    // current book copied into the records that follow.
                    if (m_strFieldBook == null || m_strFieldBook.CompareTo(string.Empty) == 0)
                    {
                        m_strFieldBook = _strRecordContents;
                    }
                    m_strCurrentFieldBook = _strRecordContents;
                    break;
                case "11":
                    // Same first-one-wins rule for the survey's page number, while every #H11
                    // updates the current page.
                    if (m_strPageNumber == null || m_strPageNumber.CompareTo(string.Empty) == 0)
                    {
                        m_strPageNumber = _strRecordContents;
                    }
                    m_strCurrentFieldBookPage = _strRecordContents;
                    break;
                case "12":
                    // #H12 has no presence flag, so a missing scale factor is never reported.
                    m_dScaleFactor = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #H12 record");
                    break;
                case "13":
                    m_strParish = _strRecordContents;
                    break;
                case "14":
                    m_strQuadname = _strRecordContents;
                    break;
                case "15":
                    m_strContractNumber = _strRecordContents;
                    break;
                case "16":
                    m_bFoundHorizontalEpoch = true;
                    m_strHorizontalEpoch = SurveyValueDomain.Instance.LookupValue("HORIZONTAL_EPOCH", _strRecordContents);
                    if (m_strHorizontalEpoch == "")
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Horizontal Epoch #H16: " + _strRecordContents, true);
                    }
                    break;
                case "17":
                    if (_strRecordContents.Length > 1 && _strRecordContents.Substring(0, 2).CompareTo("+-") == 0)
                    {
                        m_dHorizontalAccuracy = ParseUtilities.ParseDouble(this, _strRecordContents.Substring(2), "Invalid #H17 record");
                    }
                    else if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Horizontal Accuracy #H17 value should be preceded by +-", true);
                        m_dHorizontalAccuracy = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #H17 record");
                    }
                    else
                    {
                        m_strHorizontalAccuracyClass = SurveyValueDomain.Instance.LookupValue("HORIZONTAL_ACCURACY_CLASS", _strRecordContents);
                        if (m_strHorizontalAccuracyClass == "")
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Horizontal Accuracy #H17: " + _strRecordContents, true);
                        }
                    }
                    break;
                // Codes 18 and 19 are accepted and ignored.
                case "18":
                case "19":
                    break;
                default:
                    // Outside the 15P version, any other code is text: codes starting with '2'
                    // build the title, and all the rest, such as #H30 or #H40, go to comments.
                    if (m_strFileVersion != Constants.EM_15P_FILE_VERSION)
                    {
                        if (_strSecondaryCode.Substring(0, 1).CompareTo("2") == 0)
                        {
                            m_bFoundJobTitle = true;
                            m_sbTitle.Append(_strRecordContents + " ");
                        }
                        else
                        {
                            m_sbComments.Append(_strRecordContents + " ");
                        }
                        break;
                    }
                    // The 15P version gives codes 40 to 58 their own fields. Leftover codes
                    // starting with '2' or '3' still feed the title and comments, and any other
                    // code is dropped.
                    switch (_strSecondaryCode)
                    {
                        case "40":
                            m_bFoundPipelineOwner = true;
                            // Blank contents raise a warning and leave the field unset, yet the
                            // presence flag is already true, so no 'Missing' error follows for it.
                            // The same pattern holds for #H41 and #H43 to #H48.
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline owner : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelineOwner = _strRecordContents;
                            }
                            break;
                        case "41":
                            m_bFoundAddress = true;
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline address1 : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelineAddress1 = _strRecordContents;
                            }
                            break;
                        case "42":
                            // The second address line and all consultant fields are optional and
                            // carry no flags.
                            m_strPipelineAddress2 = _strRecordContents;
                            break;
                        case "43":
                            m_bFoundCity = true;
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline city : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelineCity = _strRecordContents;
                            }
                            break;
                        case "44":
                            m_bFoundState = true;
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline state : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelineState = _strRecordContents;
                            }
                            break;
                        case "45":
                            m_bFoundZipCode = true;
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline zip : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelineZip = _strRecordContents;
                            }
                            break;
                        case "46":
                            m_bFoundPOC = true;
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline point of contact : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelinePointOfContact = _strRecordContents;
                            }
                            break;
                        case "47":
                            m_bFoundEmail = true;
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline point of contact email : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelinePocEmail = _strRecordContents;
                            }
                            break;
                        case "48":
                            m_bFoundPhone = true;
                            if (_strRecordContents.Trim().CompareTo("") == 0)
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Missing required pipeline point of contact phone : " + _strRecordContents, true);
                            }
                            else
                            {
                                m_strPipelinePocPhone = _strRecordContents;
                            }
                            break;
                        case "50":
                            m_strConsultantCompany = _strRecordContents;
                            break;
                        case "51":
                            m_strConsultantAddress1 = _strRecordContents;
                            break;
                        case "52":
                            m_strConsultantAddress2 = _strRecordContents;
                            break;
                        case "53":
                            m_strConsultantCity = _strRecordContents;
                            break;
                        case "54":
                            m_strConsultantState = _strRecordContents;
                            break;
                        case "55":
                            m_strConsultantZip = _strRecordContents;
                            break;
                        case "56":
                            m_strConsultantPointOfContact = _strRecordContents;
                            break;
                        case "57":
                            m_strConsultantPocEmail = _strRecordContents;
                            break;
                        case "58":
                            m_strConsultantPocPhone = _strRecordContents;
                            break;
                        default:
                            if (_strSecondaryCode.Substring(0, 1).CompareTo("2") == 0)
                            {
                                m_bFoundJobTitle = true;
                                m_sbTitle.Append(_strRecordContents + " ");
                            }
                            else if (_strSecondaryCode.Substring(0, 1).CompareTo("3") == 0)
                            {
                                m_sbComments.Append(_strRecordContents + " ");
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles #V records in two passes over the same code. The first switch picks or creates
        /// the benchmark and records file-wide values; the second applies the record to the current
        /// benchmark. #V03, #V04, #V09 and #V13 take effect in both passes.
        /// </summary>
        public void DispatchPermanentBenchmarkRecord(string _strSecondaryCode, string _strRecordContents)
        {
            switch (_strSecondaryCode)
            {
                case "01":
                    // Reuse needs both a current benchmark and a stored name. The current
                    // benchmark is null only before the first #V01 or #T01, when the dictionary is
                    // still empty, so Add below cannot hit an existing key.
                    if (m_pCurrentBenchmark != null && m_verticalControls.ContainsKey(_strRecordContents))
                    {
                        m_pCurrentBenchmark = m_verticalControls[_strRecordContents];
                    }
                    else
                    {
                        m_pCurrentBenchmark = new EMVerticalControl();
                        m_pCurrentBenchmark.SurveyDate = m_dtCurrentDate;
                        m_pCurrentBenchmark.Name = _strRecordContents;
                        // A geoid and adjustment from earlier #V13 and #V09 records are copied in,
                        // so those records must come before #V01 to apply when the benchmark is
                        // created.
                        if (m_strGeoid != "")
                        {
                            m_pCurrentBenchmark.Geoid = m_strGeoid;
                        }
                        m_verticalControls.Add(_strRecordContents, m_pCurrentBenchmark);
                        m_pCurrentBenchmark.Adjustment = m_dCurrentVerticalAdjustment;
                    }
                    break;
                case "03":
                    // Only the first #V03 sets the file-wide epoch and its presence flag; later
                    // ones reach only the current benchmark, in the second switch.
                    if (m_strEpoch.CompareTo("") == 0)
                    {
                        m_bFoundVerticalEpoch = true;
                        m_strEpoch = SurveyValueDomain.Instance.LookupValue("VERTICAL_EPOCH", _strRecordContents);
                        if (m_strEpoch == "")
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Epoch #V03: " + _strRecordContents, true);
                        }
                    }
                    break;
                case "04":
                    // Same first-one-wins rule for the file-wide vertical datum.
                    if (m_strVerticalDatum.CompareTo("") == 0)
                    {
                        m_bFoundVerticalDatum = true;
                        m_strVerticalDatum = SurveyValueDomain.Instance.LookupValue("VERTICAL_DATUM", _strRecordContents);
                        if (m_strVerticalDatum == "")
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Datum #V04: " + _strRecordContents, true);
                        }
                    }
                    break;
                case "09":
                    // Changes the adjustment used for later benchmarks and points; the second
                    // switch also applies it to the current benchmark.
                    m_dCurrentVerticalAdjustment = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid vertical adjustment #V09");
                    break;
                case "13":
                    // The file geoid is set by the first #V13 whose text is found in the GEOID
                    // domain. An unknown value leaves it empty, so a later #V13 can still set it.
                    if (m_strGeoid == "")
                    {
                        m_strGeoid = SurveyValueDomain.Instance.LookupValue("GEOID", _strRecordContents);
                        if (m_strGeoid == "")
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Geoid #V13: " + _strRecordContents, true);
                        }
                    }
                    break;
            }

            if (m_pCurrentBenchmark != null)
            {
                EMVerticalControl benchmark = m_pCurrentBenchmark;
                switch (_strSecondaryCode)
                {
                    // Codes 14 to 19 are ignored; any other unlisted code becomes description
                    // text.
                    case "14":
                    case "15":
                    case "16":
                    case "17":
                    case "18":
                    case "19":
                        break;
                    // This also runs for reused benchmarks: #V01 marks the benchmark permanent and
                    // moves it to the current field book and page, even if #T01 created it.
                    case "01":
                        m_pCurrentBenchmark.Permanent = true;
                        m_pCurrentBenchmark.Name = _strRecordContents;
                        m_pCurrentBenchmark.FieldBook = m_strCurrentFieldBook;
                        m_pCurrentBenchmark.PageNumber = m_strCurrentFieldBookPage;
                        break;
                    case "02":
                        // Each single-value field counts as unset while it holds NULL_DOUBLE or an
                        // empty string. A second record for the field is ignored with a warning
                        // that names the benchmark.
                        if (benchmark.DocumentedElevation == Constants.NULL_DOUBLE)
                        {
                            m_pCurrentBenchmark.DocumentedElevation = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #V02 record");
                        }
                        else
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #V02 record ignored for " + benchmark.Name, true);
                        }
                        break;
                    case "03":
                        if (benchmark.Epoch.CompareTo("") == 0)
                        {
                            // The benchmark's epoch is looked up in the VERTICAL_EPOCH domain. An
                            // unknown value stores an empty string, which the next #V03 may
                            // replace.
                            benchmark.Epoch = SurveyValueDomain.Instance.LookupValue("VERTICAL_EPOCH", _strRecordContents);
                        }
                        else
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #V03 record ignored for " + benchmark.Name, true);
                        }
                        break;
                    case "04":
                        if (benchmark.VerticalDatum.CompareTo("") == 0)
                        {
                            benchmark.VerticalDatum = SurveyValueDomain.Instance.LookupValue("VERTICAL_DATUM", _strRecordContents);
                        }
                        else
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #V04 record ignored for " + benchmark.Name, true);
                        }
                        break;
                    case "05":
                        // A condition already set makes this #V05 a duplicate.
                        if (!string.IsNullOrEmpty(benchmark.Condition))
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #V05 record ignored for " + benchmark.Name, true);
                        }
                        else
                        {
                            m_pCurrentBenchmark.Condition = SurveyValueDomain.Instance.LookupValue("CONDITION", _strRecordContents);
                            if (m_pCurrentBenchmark.Condition == "")
                            {
                                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Benchmark Condition #V05: " + _strRecordContents, true);
                            }
                        }
                        break;
                    case "06":
                        if (benchmark.MeasuredElevation == Constants.NULL_DOUBLE)
                        {
                            m_pCurrentBenchmark.MeasuredElevation = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #V06 record");
                        }
                        else
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #V06 record ignored for " + benchmark.Name, true);
                        }
                        break;
                    case "07":
                        // Coordinates count as unset only while both are NULL_DOUBLE.
                        // ParseCoordinates returns the easting first and the northing second.
                        if (benchmark.Easting == Constants.NULL_DOUBLE && benchmark.Northing == Constants.NULL_DOUBLE)
                        {
                            double[] coordinates = ParseUtilities.ParseCoordinates(this, _strRecordContents, "Invalid Benchmark Coordinate");
                            m_pCurrentBenchmark.Easting = coordinates[0];
                            m_pCurrentBenchmark.Northing = coordinates[1];
                        }
                        else
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #V07 record ignored for " + benchmark.Name, true);
                        }
                        break;
                    case "08":
                        if (benchmark.PID.CompareTo("") == 0)
                        {
                            m_pCurrentBenchmark.PID = _strRecordContents;
                        }
                        else
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #V08 record ignored for " + benchmark.Name, true);
                        }
                        break;
                    case "09":
                        // Copies the adjustment that the first switch just parsed.
                        m_pCurrentBenchmark.Adjustment = m_dCurrentVerticalAdjustment;
                        break;
                    case "10":
                        m_pCurrentBenchmark.LocalMeanSeaLevelRelationship = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #V10 record");
                        break;
                    case "11":
                        m_pCurrentBenchmark.MeanLowerLowWaterRelationship = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #V11 record");
                        break;
                    case "12":
                        m_pCurrentBenchmark.NationalTidalDatumEpoch = _strRecordContents;
                        break;
                    case "13":
                        // Unlike the file geoid, the benchmark's geoid is replaced by every #V13,
                        // with no duplicate check.
                        m_pCurrentBenchmark.Geoid = SurveyValueDomain.Instance.LookupValue("GEOID", _strRecordContents);
                        break;
                    default:
                        // Other codes extend the description with a leading space, so starting
                        // from empty, the records 'iron rod' and 'near gate' give ' iron rod near
                        // gate'.
                        m_pCurrentBenchmark.Description = m_pCurrentBenchmark.Description + " " + _strRecordContents;
                        break;
                }
            }
            else if (_strSecondaryCode.CompareTo("03") != 0 && _strSecondaryCode.CompareTo("04") != 0 && _strSecondaryCode.CompareTo("09") != 0 && _strSecondaryCode.CompareTo("13") != 0)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Permanent benchmark record must be preceded by #V01 record : " + _strRecordContents, true);
            }
        }

        /// <summary>
        /// Mirrors the #V handler for temporary benchmarks. Here, every code except #T01 needs a
        /// benchmark that is already current, and #T03 and #T04 store their text as given, without
        /// a domain lookup.
        /// </summary>
        public void DispatchTemporaryBenchmarkRecord(string _strSecondaryCode, string _strRecordContents)
        {
            // Any current benchmark satisfies this check, including a permanent one, so #T codes
            // after a #V01 update that permanent benchmark.
            if (m_pCurrentBenchmark == null && _strSecondaryCode.CompareTo("01") != 0)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Temporary benchmark record must be preceded by #T01 record : " + _strRecordContents, true);
                return;
            }

            IVerticalControl benchmark = m_pCurrentBenchmark;
            switch (_strSecondaryCode)
            {
                case "01":
                    // Reuse follows the same rule as #V01, except that a reused benchmark keeps
                    // its Permanent flag, field book and page.
                    if (m_pCurrentBenchmark != null && m_verticalControls.ContainsKey(_strRecordContents))
                    {
                        m_pCurrentBenchmark = m_verticalControls[_strRecordContents];
                    }
                    else
                    {
                        m_pCurrentBenchmark = new EMVerticalControl();
                        m_pCurrentBenchmark.SurveyDate = m_dtCurrentDate;
                        m_pCurrentBenchmark.Name = _strRecordContents;
                        if (m_strGeoid != "")
                        {
                            m_pCurrentBenchmark.Geoid = m_strGeoid;
                        }
                        m_verticalControls.Add(_strRecordContents, m_pCurrentBenchmark);
                        m_pCurrentBenchmark.Adjustment = m_dCurrentVerticalAdjustment;
                        m_pCurrentBenchmark.Permanent = false;
                        m_pCurrentBenchmark.FieldBook = m_strCurrentFieldBook;
                        m_pCurrentBenchmark.PageNumber = m_strCurrentFieldBookPage;
                    }
                    break;
                case "02":
                    if (benchmark.DocumentedElevation != Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #T02 record ignored for " + benchmark.Name, true);
                    }
                    else
                    {
                        m_pCurrentBenchmark.DocumentedElevation = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #T02 record");
                    }
                    break;
                case "03":
                    if (benchmark.Epoch.CompareTo("") != 0)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #T03 record ignored for " + benchmark.Name, true);
                    }
                    else
                    {
                        m_pCurrentBenchmark.Epoch = _strRecordContents;
                    }
                    break;
                case "04":
                    if (benchmark.VerticalDatum.CompareTo("") != 0)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #T04 record ignored for " + benchmark.Name, true);
                    }
                    else
                    {
                        m_pCurrentBenchmark.VerticalDatum = _strRecordContents;
                    }
                    break;
                case "05":
                    if (!string.IsNullOrEmpty(benchmark.Condition))
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #T05 record ignored for " + benchmark.Name, true);
                    }
                    else
                    {
                        m_pCurrentBenchmark.Condition = SurveyValueDomain.Instance.LookupValue("CONDITION", _strRecordContents);
                        if (m_pCurrentBenchmark.Condition == "")
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Benchmark Condition #T05: " + _strRecordContents, true);
                        }
                    }
                    break;
                case "06":
                    if (benchmark.MeasuredElevation != Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #T06 record ignored for " + benchmark.Name, true);
                    }
                    else
                    {
                        m_pCurrentBenchmark.MeasuredElevation = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #T06 record");
                    }
                    break;
                case "07":
                    if (benchmark.Easting != Constants.NULL_DOUBLE || benchmark.Northing != Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #T07 record ignored for " + benchmark.Name, true);
                    }
                    else
                    {
                        double[] coordinates = ParseUtilities.ParseCoordinates(this, _strRecordContents, "Invalid Benchmark Coordinate for" + benchmark.Name);
                        m_pCurrentBenchmark.Easting = coordinates[0];
                        m_pCurrentBenchmark.Northing = coordinates[1];
                    }
                    break;
                case "08":
                    if (benchmark.PID.CompareTo("") != 0)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate #T08 record ignored for " + benchmark.Name, true);
                    }
                    else
                    {
                        m_pCurrentBenchmark.PID = _strRecordContents;
                    }
                    break;
                case "09":
                    // #T09 is accepted and does nothing; only #V09 changes the adjustment.
                    break;
                default:
                    // Description text is appended with a trailing space, unlike #V, which puts
                    // the space in front.
                    m_pCurrentBenchmark.Description = m_pCurrentBenchmark.Description + _strRecordContents + " ";
                    break;
            }
        }

        /// <summary>
        /// Builds gage readings. #G01 and #G02 may open a gage, and every other code needs one
        /// already open.
        /// </summary>
        public void DispatchGageRecord(string _strSecondaryCode, string _strRecordContents)
        {
            if (m_pCurrentGage == null && _strSecondaryCode.CompareTo("01") != 0 && _strSecondaryCode.CompareTo("02") != 0)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "No previously defined #G02 record for gage record", true);
                return;
            }
            // A #G01 or #G02 with no gage open first creates a blank one, so after a #G01 that
            // blank gage stays current until a #G02 replaces it.
            if (m_pCurrentGage == null)
            {
                m_pCurrentGage = new EMGage();
            }

            IGage gage = m_pCurrentGage;
            switch (_strSecondaryCode)
            {
                case "01":
                    // Saved for the Code of the gage that the next #G02 creates.
                    m_strCurrentGageId = _strRecordContents;
                    break;
                case "02":
                    // A stored key equal to the bare name is reused. Otherwise a new gage is
                    // started, tied to the current benchmark, field book and page; it is not
                    // stored until #G04.
                    if (m_gages.ContainsKey(_strRecordContents))
                    {
                        m_pCurrentGage = m_gages[_strRecordContents];
                    }
                    else
                    {
                        m_pCurrentGage = new EMGage();
                        m_pCurrentGage.Name = _strRecordContents;
                        m_pCurrentGage.Code = m_strCurrentGageId;
                        m_pCurrentGage.FieldBook = m_strCurrentFieldBook;
                        m_pCurrentGage.PageNumber = m_strCurrentFieldBookPage;
                        m_pCurrentGage.Benchmark = m_pCurrentBenchmark;
                    }
                    break;
                case "03":
                    // A gage holds one reading, so a second #G03 is ignored; each reading needs
                    // its own #G02.
                    if (m_pCurrentGage.WaterSurfaceElevation != Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate water surface elevation (#G03) record ignored for " + gage.Name + ". (Make sure a separate #G02 record exists for each gage reading) This value will be ignored :" + _strRecordContents, true);
                    }
                    else
                    {
                        m_pCurrentGage.WaterSurfaceElevation = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid water surface elevation (#G03)");
                    }
                    break;
                case "04":
                    if (gage.MeasurementDate.CompareTo(Global.NullReplaceDate) != 0)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate measurement date/time (#G04) record ignored for " + gage.Name + ". (Make sure a separate #G02 record exists for each gage reading) This value will be ignored :" + _strRecordContents, true);
                        break;
                    }
                    // The time of day is added to the current #H02 date, so hours 14 and minutes
                    // 30 give 14:30 on that date. A -1 from either parser leaves MeasurementDate
                    // unset.
                    DateTime measurementDate = m_dtCurrentDate;
                    int minutes = ParseUtilities.ParseTimeMinutes(this, _strRecordContents, "Invalid Gage date/time #G04");
                    int hours = ParseUtilities.ParseTimeHours(this, _strRecordContents, "Invalid Gage date/time #G04");
                    if (minutes == -1 || hours == -1)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate gage (name/time/water surface elevation) entry", true);
                    }
                    else
                    {
                        measurementDate = measurementDate.AddHours(hours);
                        measurementDate = measurementDate.AddMinutes(minutes);
                        m_pCurrentGage.MeasurementDate = measurementDate;
                    }
                    // The storage key joins name, time and water surface elevation, so #G03 must
                    // come before #G04 for its value to be part of the key. Gage 'G1' with
                    // elevation 2.5 gives 'G1_<time>_2.5'. A key seen before is reported and not
                    // stored again. The stored object stays current, so later #G05 to #G07 records
                    // still update it.
                    string gageKey = gage.Name + "_" + gage.MeasurementDate.ToString() + "_" + gage.WaterSurfaceElevation.ToString();
                    if (!m_gages.ContainsKey(gageKey))
                    {
                        m_gages[gageKey] = m_pCurrentGage;
                    }
                    else
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate gage (name/time/water surface elevation) entry", true);
                    }
                    break;
                case "05":
                    if (gage.LocalMeanSeaLevelReference != Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate LMSL (#G05) record ignored for " + gage.Name, true);
                    }
                    else
                    {
                        m_pCurrentGage.LocalMeanSeaLevelReference = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid local mean sea level #G05");
                    }
                    break;
                case "06":
                    if (gage.MeanLowerLowWaterReference != Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate LMLW (#G06) record ignored for " + gage.Name, true);
                    }
                    else
                    {
                        m_pCurrentGage.MeanLowerLowWaterReference = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid mean lower low water reference #G06");
                    }
                    break;
                case "07":
                    if (gage.Easting != Constants.NULL_DOUBLE || gage.Northing != Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate coordinates (#G07) record ignored for " + gage.Name, true);
                    }
                    else
                    {
                        double[] coordinates = ParseUtilities.ParseCoordinates(this, _strRecordContents, "Invalid Gage Coordinate");
                        m_pCurrentGage.Easting = coordinates[0];
                        m_pCurrentGage.Northing = coordinates[1];
                    }
                    break;
                case "08":
                // Codes 08 and 09 are accepted and ignored; the rest extend the description.
                case "09":
                    break;
                default:
                    m_pCurrentGage.AddDescription(_strRecordContents + " ");
                    break;
            }
        }

        /// <summary>
        /// Handles #X records: #X01 opens a cross-section, #X02 to #X04 fill it in, and numeric
        /// codes 10 and up collect description text.
        /// </summary>
        public void DispatchCrossSectionRecord(string _strSecondaryCode, string _strRecordContents)
        {
            switch (_strSecondaryCode)
            {
                case "01":
                    // Runs of spaces are dropped, so the record needs at least five tokens: start
                    // X, start Y, stop X, stop Y and station. Any further tokens are joined by
                    // single spaces as the name, so '1000 2000 1100 2100 50 Upper Reach' gives the
                    // name 'Upper Reach'.
                    string[] tokens = _strRecordContents.Split(new char[] { ' ' }).Where(x => x != string.Empty).ToArray();
                    if (tokens.Length - 1 < 4)
                    {
                        // The open feature is closed even when the record is rejected, so the
                        // point lines that follow have no feature and are reported.
                        clearDataRecords();
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid #X01 data record. #X01 records must contain a StartX, StartY, StopX, StopY, Station, and Name separated by spaces.", true);
                        return;
                    }
                    clearDataRecords();
                    m_pCurrentCrossSection = new EMCrossSection();
                    m_pCurrentCrossSection.SetMonitor(this);
                    m_pCurrentCrossSection.FieldBook = m_strCurrentFieldBook;
                    m_pCurrentCrossSection.PageNumber = m_strCurrentFieldBookPage;
                    m_pCurrentCrossSection.Benchmark = m_pCurrentBenchmark;
                    m_pCurrentCrossSection.Gage = m_pCurrentGage;
                    string altName = "";
                    if (tokens.Length - 1 > 4)
                    {
                        string[] nameParts = new string[tokens.Length - 5];
                        for (int i = 0; i < tokens.Length - 5; i++)
                        {
                            nameParts[i] = tokens[i + 5];
                        }
                        altName = string.Join(" ", nameParts);
                    }
                    m_pCurrentCrossSection.StartX = ParseUtilities.ParseDouble(this, tokens[0], "Invalid #X01 Start X");
                    m_pCurrentCrossSection.StartY = ParseUtilities.ParseDouble(this, tokens[1], "Invalid #X01 Start Y");
                    m_pCurrentCrossSection.StopX = ParseUtilities.ParseDouble(this, tokens[2], "Invalid #X01 Stop X");
                    m_pCurrentCrossSection.StopY = ParseUtilities.ParseDouble(this, tokens[3], "Invalid #X01 Stop Y");
                    // A zero-length range line is reported here; clearDataRecords later removes
                    // the cross-section for it without another message.
                    if (m_pCurrentCrossSection.StartX != Constants.NULL_DOUBLE && m_pCurrentCrossSection.StartX == m_pCurrentCrossSection.StopX && m_pCurrentCrossSection.StartY == m_pCurrentCrossSection.StopY)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Cross-section range line end points must have different coordinates.", true);
                    }
                    m_pCurrentCrossSection.SurveyDate = m_dtCurrentDate;
                    m_pCurrentCrossSection.Station = ParseUtilities.ParseDouble(this, tokens[4], "Invalid Station");
                    m_pCurrentCrossSection.AltName = altName;
                    // Stored at once. clearDataRecords removes the last list entry when the
                    // cross-section fails its checks, which relies on it still being last.
                    m_CrossSections.Add(m_pCurrentCrossSection);
                    break;
                case "02":
                    if (m_pCurrentCrossSection == null)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Range Name (#X02) specified out of order. #X02 records must be recorded after #X01 records.", true);
                    }
                    else
                    {
                        m_pCurrentCrossSection.RangeName = _strRecordContents;
                    }
                    break;
                case "03":
                    if (m_pCurrentCrossSection == null)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Water Surface Time (#X03) specified out of order. #X03 records must be recorded after #X01 records.", true);
                        break;
                    }
                    // The time of day is added to the current date, as for gages. On a parse
                    // failure the bare date is stored and a warning is raised.
                    int minutes = ParseUtilities.ParseTimeMinutes(this, _strRecordContents, "Invalid Water Surface Time (#X03)");
                    int hours = ParseUtilities.ParseTimeHours(this, _strRecordContents, "Invalid Water Surface Time (#X03)");
                    DateTime waterSurfaceTime = m_dtCurrentDate;
                    if (minutes == -1 || hours == -1)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Water Surface Time (#X03) parse error", true);
                    }
                    else
                    {
                        waterSurfaceTime = waterSurfaceTime.AddHours(hours);
                        waterSurfaceTime = waterSurfaceTime.AddMinutes(minutes);
                    }
                    m_pCurrentCrossSection.WaterSurfaceTime = waterSurfaceTime;
                    break;
                case "04":
                    if (m_pCurrentCrossSection == null)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Water Surface Elevation (#X04) specified out of order. #X04 records must be recorded after #X01 records.", true);
                    }
                    else
                    {
                        m_pCurrentCrossSection.WaterSurfaceElevation = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #X04 Pro-rated Water Surface Elevation");
                    }
                    break;
                default:
                    double codeNumber;
                    // Codes that parse as 10 or more are description text held for the next point;
                    // smaller numbers and non-numeric codes are errors. Description records reach
                    // this cross-section only if a point follows them.
                    if (double.TryParse(_strSecondaryCode, out codeNumber))
                    {
                        if (codeNumber >= 10d)
                        {
                            m_sbCurrentCrossSectionDesc.Append(_strRecordContents + " ");
                            return;
                        }
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid survey code: #X" + _strSecondaryCode, true);
                        return;
                    }
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid survey code: #X" + _strSecondaryCode, true);
                    break;
            }
        }

        /// <summary>
        /// Every #M record, whatever its secondary code, closes the open feature and starts a new
        /// shot-point template stamped with the current date, book, page, benchmark and gage. Its
        /// text joins the description buffer, which keeps growing across #M records until a point
        /// uses it; the next #M after that starts a fresh buffer.
        /// </summary>
        public void DispatchMiscShotPointsRecord(string _strSecondaryCode, string _strRecordContents)
        {
            if (m_bCurrentMiscShotPointDescUsed)
            {
                m_sbCurrentMiscShotPointDesc = new StringBuilder();
                m_bCurrentMiscShotPointDescUsed = false;
            }
            m_sbCurrentMiscShotPointDesc.Append(_strRecordContents + ' ');
            clearDataRecords();
            m_pCurrentMiscShotPoint = new EMMiscShotPoint();
            m_pCurrentMiscShotPoint.FieldBook = m_strCurrentFieldBook;
            m_pCurrentMiscShotPoint.PageNumber = m_strCurrentFieldBookPage;
            m_pCurrentMiscShotPoint.SurveyDate = m_dtCurrentDate;
            m_pCurrentMiscShotPoint.Benchmark = m_pCurrentBenchmark;
            m_pCurrentMiscShotPoint.Gage = m_pCurrentGage;
        }

        /// <summary>
        /// Pipeline form of the #P handler, in which only #P01 and #P10 are valid. #P01 closes the
        /// open feature, parses start X, start Y and start station, and warns when the start falls
        /// outside the coordinate system's bounding box.
        /// </summary>
        public void DispatchProfileCenterlineRecord_Pipeline(string _strSecondaryCode, string _strRecordContents)
        {
            switch (_strSecondaryCode)
            {
                case "01":
                    m_bFoundProfile = true;
                    clearDataRecords();
                    // Tokens after the third are joined with single spaces as the profile name, so
                    // '5000 3000 0 Line A' names 'Line A'.
                    string[] tokens = ParseUtilities.SplitNoDuplicates(_strRecordContents, " ");
                    double startX = Constants.NULL_DOUBLE;
                    double startY = Constants.NULL_DOUBLE;
                    double startStation = Constants.NULL_DOUBLE;
                    string profileName = "";
                    if (tokens.Length >= 3)
                    {
                        startX = ParseUtilities.ParseDouble(this, tokens[0], "Invalid Profile Start X");
                        startY = ParseUtilities.ParseDouble(this, tokens[1], "Invalid Profile Start Y");
                        startStation = ParseUtilities.ParseDouble(this, tokens[2], "Invalid Profile Start Station");
                        if (startX == Constants.NULL_DOUBLE || startY == Constants.NULL_DOUBLE || startStation == Constants.NULL_DOUBLE)
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid #P01 Profile Declaration '" + _strRecordContents + "'", true);
                            return;
                        }
                        // The bounding box test uses the header values read so far, so #H04, #H06,
                        // #H07 and #H16 need to come first for the intended coordinate system to
                        // be used.
                        int coordSystem = SurveyCoordinateSystemDomain.Instance.LookUpCoordSystemConst(m_strProjection, m_strHorizontalDatum, m_strHorizontalEpoch, m_strUnits);
                        SurveyCoordinateSystemDomain coordSystemDomain = SurveyCoordinateSystemDomain.Instance;
                        if (coordSystemDomain.HasBoundingBox(coordSystem) && !coordSystemDomain.IsXYInBoundingBox(coordSystem, startX, startY))
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Coordinate in the #P01 Profile Declaration falls outside the bounding box for the horizontal coordinate system.", true);
                        }
                        if (tokens.Length >= 4)
                        {
                            string[] nameParts = new string[tokens.Length - 3];
                            for (int i = 0; i < tokens.Length - 3; i++)
                            {
                                nameParts[i] = tokens[i + 3];
                            }
                            profileName = string.Join(" ", nameParts);
                        }
                    }
                    else
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid #P01 Profile Declaration '" + _strRecordContents + "'", true);
                        return;
                    }
                    // Unlike the non-pipeline form, the new profile takes no field book, benchmark
                    // or gage.
                    m_pCurrentProfile = new EMProfileCenterline();
                    m_pCurrentProfile.SurveyDate = m_dtCurrentDate;
                    m_pCurrentProfile.Initialize(startX, startY, startStation, profileName);
                    m_profiles.Add(m_pCurrentProfile);
                    break;
                case "10":
                    if (m_pCurrentProfile == null)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Submission Type (#P10) specified out of order. #P10 records must be recorded after #P01 records.", true);
                        break;
                    }
                    // A #P10 with no open profile is rejected before this flag is set. The type is
                    // compared case-insensitively and stored trimmed with its original case; only
                    // ASBUILT sets the as-built flag used by the final checks.
                    m_bFoundSubmissionType = true;
                    _strRecordContents = _strRecordContents.Trim();
                    switch (_strRecordContents.ToUpper())
                    {
                        case "PERMIT":
                            m_pCurrentProfile.SubmissionType = _strRecordContents;
                            break;
                        case "ASBUILT":
                            m_pCurrentProfile.SubmissionType = _strRecordContents;
                            m_bIsAsBuilt = true;
                            break;
                        default:
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid #P10 Submission Type '" + _strRecordContents + "'. Must be PERMIT or ASBUILT.", true);
                            break;
                    }
                    break;
                default:
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid survey code: #P" + _strSecondaryCode, true);
                    break;
            }
        }

        /// <summary>
        /// Non-pipeline #P handler: #P01 opens a profile, #P02 is ignored, #P03 and #P04 set water
        /// surface time and elevation, and numeric codes 10 and up collect description text.
        /// </summary>
        public void DispatchProfileCenterlineRecord(string _strSecondaryCode, string _strRecordContents)
        {
            switch (_strSecondaryCode)
            {
                case "02":
                    break;
                case "01":
                    clearDataRecords();
                    string[] tokens = ParseUtilities.SplitNoDuplicates(_strRecordContents, " ");
                    double startX = Constants.NULL_DOUBLE;
                    double startY = Constants.NULL_DOUBLE;
                    double startStation = Constants.NULL_DOUBLE;
                    string profileName = "";
                    if (tokens.Length >= 3)
                    {
                        startX = ParseUtilities.ParseDouble(this, tokens[0], "Invalid Profile Start X");
                        startY = ParseUtilities.ParseDouble(this, tokens[1], "Invalid Profile Start Y");
                        startStation = ParseUtilities.ParseDouble(this, tokens[2], "Invalid Profile Start Station");
                        if (startX == Constants.NULL_DOUBLE || startY == Constants.NULL_DOUBLE || startStation == Constants.NULL_DOUBLE)
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid #P01 Profile Declaration '" + _strRecordContents + "'", true);
                            return;
                        }
                        int coordSystem = SurveyCoordinateSystemDomain.Instance.LookUpCoordSystemConst(m_strProjection, m_strHorizontalDatum, m_strHorizontalEpoch, m_strUnits);
                        SurveyCoordinateSystemDomain coordSystemDomain = SurveyCoordinateSystemDomain.Instance;
                        if (coordSystemDomain.HasBoundingBox(coordSystem) && !coordSystemDomain.IsXYInBoundingBox(coordSystem, startX, startY))
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Coordinate in the #P01 Profile Declaration falls outside the bounding box for the horizontal coordinate system.", true);
                        }
                        if (tokens.Length >= 4)
                        {
                            string[] nameParts = new string[tokens.Length - 3];
                            for (int i = 0; i < tokens.Length - 3; i++)
                            {
                                nameParts[i] = tokens[i + 3];
                            }
                            profileName = string.Join(" ", nameParts);
                        }
                    }
                    else
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid #P01 Profile Declaration '" + _strRecordContents + "'", true);
                        return;
                    }
                    // Besides the date, this profile takes the current field book, page, benchmark
                    // and gage.
                    m_pCurrentProfile = new EMProfileCenterline();
                    m_pCurrentProfile.FieldBook = m_strCurrentFieldBook;
                    m_pCurrentProfile.PageNumber = m_strCurrentFieldBookPage;
                    m_pCurrentProfile.SurveyDate = m_dtCurrentDate;
                    m_pCurrentProfile.Benchmark = m_pCurrentBenchmark;
                    m_pCurrentProfile.Gage = m_pCurrentGage;
                    m_pCurrentProfile.Initialize(startX, startY, startStation, profileName);
                    m_profiles.Add(m_pCurrentProfile);
                    break;
                case "03":
                    if (m_pCurrentProfile == null)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Water Surface Time (#P03) specified out of order. #P03 records must be recorded after #P01 records.", true);
                        break;
                    }
                    int minutes = ParseUtilities.ParseTimeMinutes(this, _strRecordContents, "Invalid #P03 Water Surface Time");
                    int hours = ParseUtilities.ParseTimeHours(this, _strRecordContents, "Invalid #P03 Water Surface Time");
                    DateTime waterSurfaceTime = m_dtCurrentDate;
                    if (minutes == -1 || hours == -1)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Water Surface Time (#P03) parse error", true);
                    }
                    else
                    {
                        waterSurfaceTime = waterSurfaceTime.AddHours(hours);
                        waterSurfaceTime = waterSurfaceTime.AddMinutes(minutes);
                    }
                    m_pCurrentProfile.WaterSurfaceTime = waterSurfaceTime;
                    break;
                case "04":
                    if (m_pCurrentProfile == null)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Water Surface Elevation (#P04) specified out of order. #P04 records must be recorded after #P01 records.", true);
                    }
                    else
                    {
                        m_pCurrentProfile.WaterSurfaceElevation = ParseUtilities.ParseDouble(this, _strRecordContents, "Invalid #P04 Pro-rated Water Surface Elevation");
                    }
                    break;
                default:
                    int codeNumber = -1;
                    // Numeric codes below 10 that are not listed are ignored without a message
                    // here, while non-numeric codes raise an error. Cross-sections treat those
                    // small numbers as errors too.
                    if (int.TryParse(_strSecondaryCode, out codeNumber))
                    {
                        if (codeNumber >= 10)
                        {
                            m_sbCurrentProfileDesc.Append(_strRecordContents + " ");
                        }
                    }
                    else
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid survey code: #P" + _strSecondaryCode, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// All #W codes fill one open weather record, created on first use with the current date,
        /// book and page. It is stored by the next #H02 or at the end of Update. Values are kept as
        /// text, except wind direction, which is looked up in the WIND_DIRECTION domain.
        /// </summary>
        public void DispatchWeatherRecord(string _strSecondaryCode, string _strRecordContents)
        {
            // Kept for the duplicate message raised when #H02 stores this record.
            m_lLastWeatherRecordLine = m_lLineNumber;
            if (m_pCurrentWeatherRecord == null)
            {
                m_pCurrentWeatherRecord = new EMWeather();
                m_pCurrentWeatherRecord.TimeStamp = m_dtCurrentDate;
                m_pCurrentWeatherRecord.FieldBook = m_strCurrentFieldBook;
                m_pCurrentWeatherRecord.PageNumber = m_strCurrentFieldBookPage;
            }
            switch (_strSecondaryCode)
            {
                case "01":
                    m_pCurrentWeatherRecord.Temperature = _strRecordContents;
                    break;
                case "02":
                    m_pCurrentWeatherRecord.Pressure = _strRecordContents;
                    break;
                case "03":
                    m_pCurrentWeatherRecord.Humidity = _strRecordContents;
                    break;
                case "04":
                    m_pCurrentWeatherRecord.CloudConditions = _strRecordContents;
                    break;
                case "05":
                    m_pCurrentWeatherRecord.WindSpeed = _strRecordContents;
                    break;
                case "06":
                    m_pCurrentWeatherRecord.WindDirection = SurveyValueDomain.Instance.LookupValue("WIND_DIRECTION", _strRecordContents);
                    if (m_pCurrentWeatherRecord.WindDirection == "")
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Wind Direction #W06: " + _strRecordContents, true);
                    }
                    break;
                default:
                    // An unknown code still leaves the weather record created above in place.
                    raiseError(Constants.SurveyErrorCode.ERROR_UNKNOWN_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Unrecognized Record", true);
                    break;
            }
        }

        /// <summary>
        /// Each #C record adds one crew member named by its text. #C01 to #C03 give fixed roles,
        /// and any other code gives 'Other'.
        /// </summary>
        public void DispatchCrewRecord(string _strSecondaryCode, string _strRecordContents)
        {
            EMCrewMember crewMember = new EMCrewMember();
            crewMember.Name = _strRecordContents;
            switch (_strSecondaryCode)
            {
                case "01":
                    crewMember.Assignment = "Party Chief";
                    break;
                case "02":
                    crewMember.Assignment = "Instrument Man";
                    break;
                case "03":
                    crewMember.Assignment = "Rodman";
                    break;
                default:
                    crewMember.Assignment = "Other";
                    break;
            }
            // Names are the key, so the same name under #C01 and then #C03 keeps the first role
            // and warns about the second.
            if (!m_crewMembers.Keys.Contains(crewMember.Name))
            {
                m_crewMembers[crewMember.Name] = crewMember;
                return;
            }
            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Duplicate crew member ignored: " + _strRecordContents, true);
        }

        public void DispatchEquipment(string _strSecondaryCode, string _strRecordContents)
        {
            if (_strSecondaryCode.CompareTo("01") == 0)
            {
                if (m_pCurrentEquipment != null)
                {
                    m_pCurrentEquipment.Description = m_sbCurrentEquipmentDesc.ToString();
                    m_sbCurrentEquipmentDesc = new StringBuilder();
                    // List.Contains and AddNoDuplicate both compare with Equals, so an equal
                    // record is dropped here without a warning; only the flush at the end of
                    // Update can raise the duplicate warning.
                    if (!m_equipmentRecords.Contains(m_pCurrentEquipment))
                    {
                        List<object> equipment = new List<object>();
                        for (int i = 0; i < m_equipmentRecords.Count; i++)
                        {
                            equipment.Add(m_equipmentRecords[i]);
                        }
                        AddNoDuplicate(equipment, m_pCurrentEquipment, "Duplicate equipment ignored", false);
                        m_equipmentRecords.Clear();
                        for (int i = 0; i < equipment.Count; i++)
                        {
                            m_equipmentRecords.Add((EMEquipment)equipment[i]);
                        }
                    }
                }
                m_pCurrentEquipment = new EMEquipment();
                // The instrument name is trimmed; the description buffer was just reset for this
                // record.
                m_pCurrentEquipment.Instrument = _strRecordContents.Trim();
                return;
            }

            if (m_pCurrentEquipment != null)
            {
                switch (_strSecondaryCode)
                {
                    case "02":
                        m_pCurrentEquipment.SerialNumber = _strRecordContents.Trim();
                        return;
                    case "03":
                        // The model comes from the INSTRUMENT_TYPE domain; an unknown value is
                        // stored as empty and reported.
                        m_pCurrentEquipment.Model = SurveyValueDomain.Instance.LookupValue("INSTRUMENT_TYPE", _strRecordContents.Trim());
                        if (m_pCurrentEquipment.Model == "")
                        {
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Instrument Type #E03: " + _strRecordContents.Trim(), true);
                        }
                        return;
                }
                double codeNumber;
                // Numeric codes 04 to 09 give an unrecognized-record warning, codes of 10 or more
                // are description text, and non-numeric codes are errors.
                if (double.TryParse(_strSecondaryCode, out codeNumber))
                {
                    if (codeNumber >= 10d)
                    {
                        m_sbCurrentEquipmentDesc.Append(_strRecordContents + " ");
                        return;
                    }
                    raiseError(Constants.SurveyErrorCode.ERROR_UNKNOWN_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Unrecognized Equipment Record", true);
                    return;
                }
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid survey code: #E" + _strSecondaryCode, true);
                return;
            }
            // Reached only when no #E01 has opened a record yet.
            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "No Equipment initializer record (#E01) found", true);
        }

        /// <summary>
        /// #A01 opens a survey area, and #A02 and #A03 start a hole and an island in it. Numeric
        /// codes 10 and up add description text directly to the area.
        /// </summary>
        public void DispatchArea(string _strSecondaryCode, string _strRecordContents)
        {
            // Every code but #A01 needs an open area from #A01.
            if (m_pCurrentArea == null && _strSecondaryCode.CompareTo("01") != 0)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Survey Area record (#A" + _strSecondaryCode + ") specified out of order. #A02, #A03 and description records must be recorded after #A01 records.", true);
                return;
            }
            switch (_strSecondaryCode)
            {
                case "01":
                    // Only a numeric #H17 sets the horizontal accuracy, so a class-style #H17
                    // still draws this warning.
                    if (m_dHorizontalAccuracy == Constants.NULL_DOUBLE)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Survey Area Features (#A01, #A02, #A03) specified without Horizontal Accuray Record (#H17). Last point will be included in polygon rendering and may result in incorrect topology.", true);
                    }
                    clearDataRecords();
                    m_pCurrentArea = new EMSurveyArea();
                    // Both ring error flags restart with each new area, so every ring of it is
                    // tested afresh.
                    m_bCurrentAreaHoleHasError = false;
                    m_bCurrentAreaIslandHasError = false;
                    m_pCurrentArea.InitSurveyArea(this);
                    m_pCurrentArea.FieldBook = m_strCurrentFieldBook;
                    m_pCurrentArea.PageNumber = m_strCurrentFieldBookPage;
                    m_pCurrentArea.SurveyDate = m_dtCurrentDate;
                    m_pCurrentArea.Benchmark = m_pCurrentBenchmark;
                    m_pCurrentArea.Gage = m_pCurrentGage;
                    m_pCurrentArea.AltName = _strRecordContents;
                    m_areas.Add(m_pCurrentArea);
                    break;
                case "02":
                    m_pCurrentArea.AddNewHole();
                    // A new hole clears both flags.
                    m_bCurrentAreaHoleHasError = false;
                    m_bCurrentAreaIslandHasError = false;
                    break;
                case "03":
                    m_pCurrentArea.AddNewIsland();
                    // A new island clears only its own flag, so a failed hole still blocks its
                    // islands.
                    m_bCurrentAreaIslandHasError = false;
                    break;
                default:
                    double codeNumber;
                    // Numeric codes below 10, other than 01 to 03, are errors, while non-numeric
                    // codes are ignored without a message.
                    if (double.TryParse(_strSecondaryCode, out codeNumber))
                    {
                        if (codeNumber >= 10d)
                        {
                            m_pCurrentArea.AddDescription(_strRecordContents + " ");
                            return;
                        }
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid survey code: #A" + _strSecondaryCode, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Parses a block of pipeline point lines, each with at least nine fields: point id,
        /// northing, easting, elevation, depth of water over, depth of mud cover, total pipeline
        /// depth, surface elevation, and one or more code fields. Every valid point goes to the
        /// open profile.
        /// </summary>
        public void DispatchSurveyPoint_Pipeline(string _strRecord)
        {
            int lastLineNumber = m_lLineNumber;
            // The block ends with '\n', so the split leaves an empty last element, which the loop
            // skips.
            string[] lines = _strRecord.Split(new char[] { '\n' });
            for (int i = 0; i < lines.Length - 1; i++)
            {
                // Turns the position back into the point's own line: for a three-line block whose
                // last line is 12, lines has 4 elements and i = 0 gives 12 - 2 + 0 = 10. The last
                // pass restores the value that ReadNextRecord left.
                m_lLineNumber = lastLineNumber - (lines.Length - 2) + i;
                int pointLineNumber = m_lLineNumber;
                string[] fields = new string[0];
                string separator = "";
                EMSurveyPoint point = new EMSurveyPoint();
                ISurveyPoint surveyPoint = point;
                string[] commaFields = lines[i].Split(new char[] { ',' });
                string[] spaceFields = ParseUtilities.SplitNoDuplicates(lines[i], " ");
                // Comma splitting wins when it gives nine fields; space splitting is tried next. A
                // line with fewer than nine fields either way is reported and then skipped,
                // because fields stays empty.
                if (commaFields.Length >= 9)
                {
                    separator = ",";
                    fields = commaFields;
                }
                else if (spaceFields.Length >= 9)
                {
                    separator = " ";
                    fields = spaceFields;
                }
                else
                {
                    raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Coordinate has less than the minimum # of attributes :" + lines[i], pointLineNumber);
                }

                if (fields.Length >= 9)
                {
                    // Fields from the ninth on are joined back with the separator that was found,
                    // so a code containing the separator survives. An unknown code is reported,
                    // but the point is still built.
                    string[] codeParts = new string[fields.Length - 8];
                    for (int j = 0; j < codeParts.Length; j++)
                    {
                        codeParts[j] = fields[j + 8];
                    }
                    string code = string.Join(separator, codeParts);
                    string codeDescription = SurveyUtilities.LookupSurveyCode(code, m_codeDictionary);
                    if (codeDescription == "")
                    {
                        raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Unrecognized Point Code: '" + code + "'", pointLineNumber);
                    }
                    double easting = ParseUtilities.ParseDouble(this, fields[2], "Invalid Easting value in point coordinate");
                    double northing = ParseUtilities.ParseDouble(this, fields[1], "Invalid Northing value in point coordinate");
                    double elevation = ParseUtilities.ParseDouble(this, fields[3], "Invalid Elevation value in point coordinate");
                    int coordSystem = SurveyCoordinateSystemDomain.Instance.LookUpCoordSystemConst(m_strProjection, m_strHorizontalDatum, m_strHorizontalEpoch, m_strUnits);
                    SurveyCoordinateSystemDomain coordSystemDomain = SurveyCoordinateSystemDomain.Instance;
                    if (coordSystemDomain.HasBoundingBox(coordSystem) && !coordSystemDomain.IsXYInBoundingBox(coordSystem, easting, northing))
                    {
                        raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Survey Point Coordinate falls outside the bounding box for the horizontal coordinate system.", pointLineNumber);
                    }
                    double? depthOfWaterOver = null;
                    // Blank optional fields stay null rather than being parsed. For
                    // 'P1,5000.0,3000.0,-4.2,,,6.1,1.5,TOP', the water and mud depths are null,
                    // total depth is 6.1, surface elevation is 1.5 and the code is TOP.
                    if (fields[4].Trim() != "")
                    {
                        depthOfWaterOver = ParseUtilities.ParseDouble(this, fields[4], "Invalid Data Record Depth Of Water Over");
                    }
                    double? depthOfMudCover = null;
                    if (fields[5].Trim() != "")
                    {
                        depthOfMudCover = ParseUtilities.ParseDouble(this, fields[5], "Invalid Data Record Depth Of Mud Cover");
                    }
                    double? totalPipelineDepth = null;
                    if (fields[6].Trim() != "")
                    {
                        totalPipelineDepth = ParseUtilities.ParseDouble(this, fields[6], "Invalid Data Record Total Pipeline Depth");
                    }
                    double? surfaceElevation = null;
                    if (fields[7].Trim() != "")
                    {
                        surfaceElevation = ParseUtilities.ParseDouble(this, fields[7], "Invalid Data Record Water or Ground Surface Elevation");
                    }
                    point.Initialize_Pipeline(fields[0], easting, northing, elevation, m_dCurrentVerticalAdjustment, code, codeDescription, depthOfWaterOver, depthOfMudCover, totalPipelineDepth, surfaceElevation, Constants.NULL_DOUBLE, Constants.NULL_DOUBLE);
                    // A coordinate that failed to parse is NULL_DOUBLE, and such a point is
                    // dropped without another message here.
                    if (surveyPoint.X != Constants.NULL_DOUBLE && surveyPoint.Y != Constants.NULL_DOUBLE && surveyPoint.Z != Constants.NULL_DOUBLE)
                    {
                        // Any point with all three coordinates and a non-zero elevation turns on
                        // the pipeline vertical checks, even one then rejected for lacking a
                        // profile.
                        if (surveyPoint.Z != 0d)
                        {
                            m_bFoundSurveyedElevation = true;
                        }
                        if (m_pCurrentProfile != null)
                        {
                            // Only points kept on a profile count toward the ASBUILT minimum.
                            m_iPointCount++;
                            m_pCurrentProfile.AddPoint(point);
                        }
                        else
                        {
                            raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Point must be preceded by a #P01 record: " + lines[i], pointLineNumber);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses a block of ordinary point lines of at least four fields: point id, northing,
        /// easting, elevation and optional code fields. Each point is then routed to the single
        /// open feature.
        /// </summary>
        public void DispatchSurveyPoint(string _strRecord)
        {
            int lastLineNumber = m_lLineNumber;
            string[] lines = _strRecord.Split(new char[] { '\n' });
            for (int i = 0; i < lines.Length - 1; i++)
            {
                m_lLineNumber = lastLineNumber - (lines.Length - 2) + i;
                int pointLineNumber = m_lLineNumber;
                string[] fields = new string[0];
                string separator = "";
                EMSurveyPoint point = new EMSurveyPoint();
                ISurveyPoint surveyPoint = point;
                string[] commaFields = lines[i].Split(new char[] { ',' });
                string[] spaceFields = ParseUtilities.SplitNoDuplicates(lines[i], " ");
                // Comma splitting wins when it yields four or more fields. A line with fewer
                // fields either way is reported and skipped.
                if (commaFields.Length - 1 >= 3)
                {
                    separator = ",";
                    fields = commaFields;
                }
                else if (spaceFields.Length - 1 >= 3)
                {
                    separator = " ";
                    fields = spaceFields;
                }
                else
                {
                    raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Coordinate has less than the minimum # of attributes :" + lines[i], pointLineNumber);
                    continue;
                }

                double easting = ParseUtilities.ParseDouble(this, fields[2], "Invalid Easting value in point coordinate");
                double northing = ParseUtilities.ParseDouble(this, fields[1], "Invalid Northing value in point coordinate");
                double elevation = ParseUtilities.ParseDouble(this, fields[3], "Invalid Elevation value in point coordinate");
                int coordSystem = SurveyCoordinateSystemDomain.Instance.LookUpCoordSystemConst(m_strProjection, m_strHorizontalDatum, m_strHorizontalEpoch, m_strUnits);
                SurveyCoordinateSystemDomain coordSystemDomain = SurveyCoordinateSystemDomain.Instance;
                if (coordSystemDomain.HasBoundingBox(coordSystem) && !coordSystemDomain.IsXYInBoundingBox(coordSystem, easting, northing))
                {
                    raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_WARNING, "Survey Point Coordinate falls outside the bounding box for the horizontal coordinate system.", pointLineNumber);
                }

                // Exactly four fields means no code. For '101 5000.0 3000.0 12.3 EOW', the
                // northing is 5000.0, the easting is 3000.0, and the fifth field gives the code
                // EOW.
                if (fields.Length - 1 == 3)
                {
                    point.Initialize(fields[0], easting, northing, elevation, m_dCurrentVerticalAdjustment, string.Empty, string.Empty, Constants.NULL_DOUBLE, Constants.NULL_DOUBLE);
                }
                else
                {
                    string[] codeParts = new string[fields.Length - 4];
                    for (int j = 0; j < codeParts.Length; j++)
                    {
                        codeParts[j] = fields[j + 4];
                    }
                    string code = string.Join(separator, codeParts);
                    string codeDescription = SurveyUtilities.LookupSurveyCode(code, m_codeDictionary);
                    if (codeDescription == "")
                    {
                        raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Unrecognized Point Code: '" + code + "'", pointLineNumber);
                    }
                    point.Initialize(fields[0], easting, northing, elevation, m_dCurrentVerticalAdjustment, code, codeDescription, Constants.NULL_DOUBLE, Constants.NULL_DOUBLE);
                }

                // The order of the tests below matters only if several features were open. Since
                // clearDataRecords nulls them all at each declaration, normally just one is set.
                if (surveyPoint.X != Constants.NULL_DOUBLE && surveyPoint.Y != Constants.NULL_DOUBLE && surveyPoint.Z != Constants.NULL_DOUBLE)
                {
                    if (m_pCurrentCrossSection != null)
                    {
                        m_pCurrentCrossSection.AddPoint(point);
                        // A pending description is attached when the next point arrives and then
                        // cleared, so it belongs to the feature that holds that point.
                        if (m_sbCurrentCrossSectionDesc.Length > 0)
                        {
                            m_pCurrentCrossSection.Description = m_sbCurrentCrossSectionDesc.ToString();
                            m_sbCurrentCrossSectionDesc = new StringBuilder();
                        }
                    }
                    else if (m_pCurrentProfile != null)
                    {
                        m_pCurrentProfile.AddPoint(point);
                        if (m_sbCurrentProfileDesc.Length > 0)
                        {
                            m_pCurrentProfile.Description = m_sbCurrentProfileDesc.ToString().Trim();
                            m_sbCurrentProfileDesc = new StringBuilder();
                        }
                    }
                    else if (m_pCurrentArea != null)
                    {
                        // An island is tested only while neither it nor its hole has failed. After
                        // a failure, the ring's remaining points are skipped, so the error is
                        // raised once.
                        if (m_pCurrentArea.InIsland())
                        {
                            if (!m_bCurrentAreaIslandHasError && !m_bCurrentAreaHoleHasError && !m_pCurrentArea.AddPointToIsland(point))
                            {
                                // AppendError reports m_lLineNumber, which is already set to this
                                // point's line.
                                AppendError("Invalid Survey Area Geometry: The island is not inside the hole: " + lines[i]);
                                m_bCurrentAreaIslandHasError = true;
                            }
                        }
                        else if (m_pCurrentArea.InHole())
                        {
                            if (!m_bCurrentAreaHoleHasError && !m_pCurrentArea.AddPointToHole(point))
                            {
                                AppendError("Invalid Survey Area Geometry: The hole is not inside the external polygon: " + lines[i]);
                                m_bCurrentAreaHoleHasError = true;
                            }
                        }
                        else
                        {
                            m_pCurrentArea.AddExteriorPoint(point);
                        }
                    }
                    else if (m_pCurrentMiscShotPoint != null)
                    {
                        m_pCurrentMiscShotPoint.SetPoint(point);
                        m_pCurrentMiscShotPoint.SetDescription(m_sbCurrentMiscShotPointDesc.ToString().Trim());
                        // A clone is stored so the template can take the next point. The flag
                        // makes the next #M start a fresh description.
                        m_miscShotPoints.Add(m_pCurrentMiscShotPoint.Clone());
                        m_bCurrentMiscShotPointDescUsed = true;
                    }
                    else
                    {
                        // With no open feature, every point is reported against its own line.
                        raiseSurveyPointError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Point must be preceded by a #P01, #X01, #A01, or #M01 record: " + lines[i], pointLineNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Routes one record from ReadNextRecord. '#' records go by their two-character prefix to a
        /// handler; anything else is a block of point lines for the point parser that the file
        /// version selects.
        /// </summary>
        public void DispatchRecord(string strRecord)
        {
            // Any exception from parsing or from a handler ends work on this record only. The
            // catch discards it, so Update moves on to the next record.
            try
            {
                // Tabs count as spaces, both for the space rule and for the splitting done below.
                strRecord = strRecord.Replace("\t", " ");
                int spaceIndex = strRecord.IndexOf(" ");
                // The prefix is upper-cased, so '#h05' works, but the secondary code is kept as
                // written. A record shorter than four characters makes Substring throw, and the
                // catch then skips it with no message.
                string primaryCode = strRecord.Substring(0, 2).ToUpper();
                string secondaryCode = strRecord.Substring(2, 2);
                if (primaryCode[0] == '#')
                {
                    // The code must be followed by a space at index 4. '#H05 Job' passes, while
                    // '#H05Job' is reported and, having no space, gets empty contents. #B records
                    // are exempt from this rule.
                    if (spaceIndex != 4 && strRecord.Length > 4 && primaryCode != "#B")
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "There must be a space between the record code and its contents: " + strRecord, true);
                    }
                    string contents;
                    if (spaceIndex > 0)
                    {
                        // Contents are everything after the first space, trimmed, so extra spaces
                        // after the code do not matter.
                        contents = strRecord.Substring(spaceIndex).Trim();
                    }
                    else
                    {
                        contents = "";
                    }
                    // Unknown prefixes fall through and are ignored without a message.
                    switch (primaryCode)
                    {
                        case "#H":
                            DispatchHeaderRecord(secondaryCode, contents);
                            break;
                        case "#V":
                            DispatchPermanentBenchmarkRecord(secondaryCode, contents);
                            break;
                        case "#T":
                            DispatchTemporaryBenchmarkRecord(secondaryCode, contents);
                            break;
                        case "#G":
                            DispatchGageRecord(secondaryCode, contents);
                            break;
                        case "#B":
                            DispatchBaselineRecord(secondaryCode, contents);
                            break;
                        case "#X":
                            DispatchCrossSectionRecord(secondaryCode, contents);
                            break;
                        case "#M":
                            DispatchMiscShotPointsRecord(secondaryCode, contents);
                            break;
                        case "#P":
                            // The choice uses the version known when this record is read, so #H00
                            // has to precede #P records for the pipeline form to apply.
                            if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
                            {
                                DispatchProfileCenterlineRecord_Pipeline(secondaryCode, contents);
                            }
                            else
                            {
                                DispatchProfileCenterlineRecord(secondaryCode, contents);
                            }
                            break;
                        case "#W":
                            DispatchWeatherRecord(secondaryCode, contents);
                            break;
                        case "#C":
                            DispatchCrewRecord(secondaryCode, contents);
                            break;
                        case "#E":
                            DispatchEquipment(secondaryCode, contents);
                            break;
                        case "#I":
                            DispatchEquipment(secondaryCode, contents);
                            break;
                        case "#A":
                            DispatchArea(secondaryCode, contents);
                            break;
                    }
                }
                else if (SurveyUtilities.IsPipelineFileVersion(m_strFileVersion))
                {
                    DispatchSurveyPoint_Pipeline(strRecord);
                }
                else
                {
                    DispatchSurveyPoint(strRecord);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Nothing to release: OpenSurvey already read the whole file into memory.
        /// </summary>
        public void CloseSurvey()
        {
        }

        /// <summary>
        /// Returns null once the array is used up, an empty string for blank or ';' lines, a '#'
        /// line on its own, or a run of data lines joined with a '\n' after each. A run stops
        /// before a blank, '#' or ';' line. For the lines '#P01 a', '1,2,3,4' and '5,6,7,8', it
        /// returns '#P01 a' and then '1,2,3,4\n5,6,7,8\n'.
        /// </summary>
        public string ReadNextRecord()
        {
            string strRecord = null;
            if (m_lLineNumber < m_aFileLines.Length)
            {
                strRecord = m_aFileLines[m_lLineNumber].Trim();
                m_lLineNumber++;
                if (strRecord.Length == 0 || strRecord[0] == ';')
                {
                    strRecord = "";
                }
                else
                {
                    if (strRecord[0] == '#')
                    {
                        // Only '#' lines update the line used by raiseError; point blocks keep the
                        // number of the record above them.
                        m_lLastRecordLineNumber = m_lLineNumber;
                        return strRecord;
                    }
                    strRecord = strRecord + '\n';
                    string nextLine = "";
                    if (m_lLineNumber < m_aFileLines.Length)
                    {
                        nextLine = m_aFileLines[m_lLineNumber].Trim();
                        while (nextLine.Length != 0 && nextLine[0] != '#' && nextLine[0] != ';')
                        {
                            strRecord = strRecord + nextLine + '\n';
                            m_lLineNumber++;
                            // Ends the run at the end of the array, since the next index would be
                            // past it.
                            if (m_lLineNumber == m_aFileLines.Length)
                            {
                                nextLine = "";
                            }
                            else
                            {
                                nextLine = m_aFileLines[m_lLineNumber].Trim();
                            }
                        }
                    }
                }
            }
            return strRecord;
        }

        /// <summary>
        /// Drops the current cross-section, shot-point and profile references without the checks
        /// that clearDataRecords runs. The open area and its ring flags are left as they are.
        /// </summary>
        public void PostDataRecords()
        {
            if (m_pCurrentCrossSection != null)
            {
                ICrossSection crossSection = m_pCurrentCrossSection;
                if (crossSection.Points.Size <= 0)
                {
                    EMCrossSection emptyCrossSection = new EMCrossSection(crossSection.StartX, crossSection.StartY, crossSection.StopX, crossSection.StopY, crossSection.SurveyDate, crossSection.Station, crossSection.AltName);
                    emptyCrossSection.SetMonitor(this);
                }
            }
            m_pCurrentCrossSection = null;
            m_pCurrentMiscShotPoint = null;
            m_pCurrentProfile = null;
        }

        /// <summary>
        /// Closes whatever feature is open, both before a new declaration and at the end of Update.
        /// Features that fail their point minimums are removed from their lists and reported, with
        /// 'Prior ' in front while more records remain.
        /// </summary>
        public void clearDataRecords()
        {
            if (m_pCurrentGage != null)
            {
                IGage gage = m_pCurrentGage;
                // An incomplete gage is reported again at each feature declaration, because the
                // gage stays current and this check repeats.
                if (gage.MeasurementDate.CompareTo(Global.NullReplaceDate) == 0 || gage.WaterSurfaceElevation.CompareTo(Constants.NULL_DOUBLE) == 0)
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Gage Record. Gage must define a time (#G04) and water surface elevation (#G03) before the declaration of a feature record (#X01, #P01, #M01, or #A01)", true);
                }
            }

            if (m_pCurrentCrossSection != null)
            {
                EMCrossSection crossSection = m_pCurrentCrossSection;
                bool removeCrossSection = false;
                // Fewer than two points, or a zero-length range line, removes the cross-section.
                // The removal takes the last list entry, which is this cross-section because it
                // was added when declared.
                if (crossSection.Points != null && crossSection.Points.Size < 2)
                {
                    removeCrossSection = true;
                    string message = "Cross-section must have at least two points.";
                    if (!m_bAtEndOfFile)
                    {
                        message = "Prior " + message;
                    }
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, message, true);
                }
                if (m_pCurrentCrossSection.StartX != Constants.NULL_DOUBLE && m_pCurrentCrossSection.StartX == m_pCurrentCrossSection.StopX && m_pCurrentCrossSection.StartY == m_pCurrentCrossSection.StopY)
                {
                    removeCrossSection = true;
                }
                if (removeCrossSection && m_CrossSections.Count > 0)
                {
                    m_CrossSections.RemoveAt(m_CrossSections.Count - 1);
                }
            }

            if (m_pCurrentProfile != null)
            {
                IProfileCenterline profile = m_pCurrentProfile;
                // A profile with one point, for example, is removed and reported as 'Prior Profile
                // must have at least two points.' when the next #P01 closes it.
                if (profile.Points.Size < 2)
                {
                    m_profiles.RemoveAt(m_profiles.Count - 1);
                    string message = "Profile must have at least two points.";
                    if (!m_bAtEndOfFile)
                    {
                        message = "Prior " + message;
                    }
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, message, true);
                }
            }

            if (m_pCurrentArea != null)
            {
                ISurveyArea area = m_pCurrentArea;
                IAreaRing exteriorRing = area.AreaRing;
                // An area needs three exterior points or it is removed. Internal rings are checked
                // for size only, and a short one is reported while the area is kept.
                if (exteriorRing.SurveyPoints.Size < 3)
                {
                    m_areas.RemoveAt(m_areas.Count - 1);
                    string message = "Survey Area external ring must have at least three points.";
                    if (!m_bAtEndOfFile)
                    {
                        message = "Prior " + message;
                    }
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, message, true);
                }
                IAreaRingIterator internalRings = area.AreaRing.InternalRings;
                bool hasInvalidInternalRing = false;
                IAreaRing internalRing = internalRings.GetNext();
                while (internalRing != null)
                {
                    if (internalRing.SurveyPoints.Size < 3)
                    {
                        hasInvalidInternalRing = true;
                        break;
                    }
                    internalRing = internalRings.GetNext();
                }
                if (hasInvalidInternalRing)
                {
                    string message = "Survey Area internal ring must have at least three points.";
                    if (!m_bAtEndOfFile)
                    {
                        message = "Prior " + message;
                    }
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, message, true);
                }
            }

            // Only the feature slots are cleared; the current benchmark, gage, equipment and
            // weather carry on to later features.
            m_pCurrentCrossSection = null;
            m_pCurrentMiscShotPoint = null;
            m_pCurrentProfile = null;
            m_pCurrentArea = null;
            m_bCurrentAreaHoleHasError = false;
            m_bCurrentAreaIslandHasError = false;
        }

        /// <summary>
        /// #B00 names the baseline file and records its line; every other #B code is read as a
        /// baseline point.
        /// </summary>
        public void DispatchBaselineRecord(string _strSecondaryRecord, string _strRecordContents)
        {
            try
            {
                if (_strSecondaryRecord.CompareTo("00") == 0)
                {
                    m_lBaselineLineNumber = m_lLineNumber;
                    m_strBaselineFilename = _strRecordContents;
                    return;
                }
                // Whichever of comma or space splitting gives more fields is used.
                string[] fields = _strRecordContents.Split(new char[] { ',' });
                string[] spaceFields = ParseUtilities.SplitNoDuplicates(_strRecordContents, " ");
                if (spaceFields.Length > fields.Length)
                {
                    fields = spaceFields;
                }
                // Three fields are three numbers with an empty description. Four or more add the
                // rest, joined by spaces, as the description, so '1000,2000,0,start' stores the
                // description 'start'. Fewer fields throw so that the catch reports them, as does
                // any number that double.Parse rejects under the current culture.
                if (fields.Length - 1 == 2)
                {
                    m_baselinePoints.Add(new EMBaselinePoint(double.Parse(fields[0]), double.Parse(fields[1]), double.Parse(fields[2]), ""));
                }
                else if (fields.Length - 1 >= 3)
                {
                    string[] descriptionParts = new string[fields.Length - 3];
                    for (int i = 0; i < fields.Length - 3; i++)
                    {
                        descriptionParts[i] = fields[i + 3];
                    }
                    string description = string.Join(" ", descriptionParts);
                    m_baselinePoints.Add(new EMBaselinePoint(double.Parse(fields[0]), double.Parse(fields[1]), double.Parse(fields[2]), description));
                }
                else
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                // Reported against the last '#' line, which is this record's own line.
                SurveyUtilities.PropogateError(m_pErrors, m_strFilename, Constants.SurveyErrorCode.ERROR_INVALID_DATA_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, m_lLastRecordLineNumber, "Invalid Baseline Point data record :" + _strRecordContents);
            }
        }

        /// <summary>
        /// Reports either the last '#' line or, when no line applies, NULL_LONG, as for the checks
        /// that run after all records.
        /// </summary>
        private void raiseError(Constants.SurveyErrorCode _errorCode, Constants.SurveyErrorSeverity _severity, string _strDesc, bool _bShowLineNumber = true)
        {
            if (_bShowLineNumber)
            {
                SurveyUtilities.PropogateError(m_pErrors, m_strFilename, _errorCode, _severity, m_lLastRecordLineNumber, _strDesc);
                return;
            }
            SurveyUtilities.PropogateError(m_pErrors, m_strFilename, _errorCode, _severity, Constants.NULL_LONG, _strDesc);
        }

        /// <summary>
        /// Used inside point blocks, where the point's own line is known and the last '#' line
        /// would point at the record above it instead.
        /// </summary>
        private void raiseSurveyPointError(Constants.SurveyErrorCode _errorCode, Constants.SurveyErrorSeverity _severity, string _strDesc, int lLineNumberOfSurveyPoint)
        {
            SurveyUtilities.PropogateError(m_pErrors, m_strFilename, _errorCode, _severity, lLineNumberOfSurveyPoint, _strDesc);
        }
    }
}
