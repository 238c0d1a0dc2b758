/*
 * Reads a fixed-column survey text file into header values and one profile centerline, exposing
 * them through the survey interface and collecting problems in an error queue. OpenSurvey loads
 * the code table, reads all lines, then pulls records one at a time from ReadNextRecord and hands
 * each to DispatchRecord. A line whose first character is T is a single header record parsed by
 * column; the first other line begins one block running to the end of the file, whose lines become
 * profile points. After all records, CheckForMissingHeaderRecords validates the combined
 * coordinate system. m_lLineNumber is both the read cursor and the line number attached to errors,
 * so parsing depends on it advancing in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace SvyDrv
{
    class ProSurvey :
        ISurvey, IMonitor
    {
        #region Members...
        private string m_strFileName;
        /// <summary>
        /// All lines of the file, read once by OpenSurvey; ReadNextRecord walks them with
        /// m_lLineNumber.
        /// </summary>
        private string[] m_aFileLines;
        /// <summary>
        /// Index of the next line to read; after the line at index k is read it holds k + 1, which
        /// is that line's 1-based number, so errors raised while handling a header line report the
        /// right number.
        /// </summary>
        private int m_lLineNumber;
        public int m_nLine;
        private ISurveyErrorQueue m_errors;

        private string m_strOriginalFileName;
        private DateTime m_dtSurveyDate;
        private string m_strSurveyOrder;
        private string m_strJobNumber;
        private string m_strUnits;
        private string m_strProjection;
        /// <summary>
        /// Starts empty rather than null; the other header fields stay null until their records are
        /// read, and all of them reach CheckForMissingHeaderRecords as they stand.
        /// </summary>
        private string m_strHorizontalDatum = "";
        private string m_strLocation;
        private string m_strContractor;
        private string m_strTitle;
        private string m_strVerticalDatum;
        private string m_strEpoch;

        private string m_strBankReference;
        private string m_strChannel;

        /// <summary>
        /// Custom codes filled by SurveyUtilities.LoadCodesDat on each open; GetCustomCode and
        /// HasCustomCode read it.
        /// </summary>
        private Dictionary<string, string> m_dicCodeDictionary;
        #endregion

        /// <summary>
        /// Running id given to the next profile point; it grows only when a point line is accepted.
        /// </summary>
        int m_lCurrentPid;
        /// <summary>
        /// Replaced with a new centerline on each OpenSurvey, so points from an earlier file do not
        /// carry over.
        /// </summary>
        ProProfileCenterline m_pProfile;
        #region Constructor and Destructor

        /// <summary>
        /// constructor.
        /// </summary>
        /// <returns></returns>
        public ProSurvey()
        {
            m_pProfile = new ProProfileCenterline();
            m_errors = new GenericSurveyErrorQueue();
            m_dicCodeDictionary = new Dictionary<string, string>();
        }
        /// <summary>
        /// Destructor.
        /// </summary>
        ~ProSurvey()
        {
            m_pProfile = null;
            m_errors = null;
        }
        #endregion

        #region ISurvey Members

        /// <summary>
        /// Open a survey.
        /// </summary>
        /// <param name="_strFileName">A string path to the survey</param>
        /// <returns></returns>
        public void OpenSurvey(string _strFileName)
        {
            m_nLine = 0;
            try
            {
                m_lCurrentPid = 0;
                m_lLineNumber = 0;
                m_strFileName = _strFileName;
                // Passed by ref so the call may replace the dictionary, and it runs before the
                // file lines are read; the error queue is not reset here, so errors from an
                // earlier open stay in it.
                SurveyUtilities.LoadCodesDat(m_strFileName, ref m_dicCodeDictionary);
                m_pProfile = new ProProfileCenterline();
                m_aFileLines = File.ReadAllLines(_strFileName);

                // An empty return ends the loop. ReadNextRecord returns empty only at end of file;
                // it skips blank lines.
                for (string lineRead = ReadNextRecord(); lineRead != string.Empty; lineRead = ReadNextRecord())
                {
                    DispatchRecord(lineRead);
                }
                // Runs after every record, so the values from T01, T02 and T03 are all in place
                // whatever order those records appear in.
                CheckForMissingHeaderRecords();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file or a record shorter than three characters,
                // is rethrown as a plain Exception whose text carries the error code, file name,
                // message and the inner exception's message; the original exception object is not
                // attached.
                string errorMessage = Constants.SurveyErrorCode.ERROR_COULD_NOT_OPEN_FILE.ToString()
                            + " : " + "SvyDrv.ProSurvey.OpenSurvey : " + "Could not open survey file "
                            + _strFileName + " Line number " + m_nLine + " :Message: " + ex.Message + " :message_end:";
                throw new Exception(errorMessage + " INNER_MESSAGE: " + (ex.InnerException != null ? ex.InnerException.Message : ""));

            }
        }

        /// <summary>
        /// Check for missing header records.
        /// </summary>
        /// <returns></returns>
        private void CheckForMissingHeaderRecords()
        {
            // A result of 0 is reported as an invalid horizontal coordinate system; this error and
            // the one below pass false, so they carry no line number, as they concern the header
            // as a whole.
            int coordSysConstant = SurveyCoordinateSystemDomain.Instance.LookUpCoordSystemConst(
                m_strProjection, m_strHorizontalDatum, "", m_strUnits);

            if (coordSysConstant==0)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Horizontal Coordinate System. Confirm that HORIZ. DATUM, UNITS, and ZONE values are correct.", false);
            }

            // The vertical datum and epoch are checked together in one call; a file without T02 or
            // T03 reaches here with that field still null.
            if (!SurveyCoordinateSystemDomain.Instance.IsValidVerticalCoordSystemCombo(m_strVerticalDatum, m_strEpoch))
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Coordinate System. Confirm that VERT. DATUM and EPOCH values are correct.", false);
            }
        }


        

        /// <summary>
        /// Read the next record.
        /// </summary>
        /// <returns></returns>
        public string ReadNextRecord()
        {
            string _strLine = "";
            System.Text.StringBuilder sbRecord = new StringBuilder();

            if (m_lLineNumber >= m_aFileLines.Length) return string.Empty;

            try
            {
                _strLine = m_aFileLines[m_lLineNumber];
            }
            catch (Exception)
            {
                return string.Empty;
            }
            m_lLineNumber++;

            // A blank line holds no record; the next line is read instead.
            if (_strLine.Length == 0) return ReadNextRecord();

            //Check if it is a T record, if it is, then return it as is.
            if (_strLine[0] == 'T') return _strLine;

            // Is a multi-line event.
            sbRecord.Append( _strLine + '\n');
            while(m_lLineNumber != m_aFileLines.Length)
            {
                sbRecord.Append(m_aFileLines[m_lLineNumber] + '\n');
                m_lLineNumber++;
            }
            _strLine = sbRecord.ToString();
            return _strLine;
        }
        /// <summary>
        /// Reports through SurveyUtilities.PropogateError; by default the error carries
        /// m_lLineNumber, and passing false gives Constants.NULL_LONG for errors about the file as
        /// a whole.
        /// </summary>
        private void raiseError(Constants.SurveyErrorCode errorCode, Constants.SurveyErrorSeverity _severity, string _strDesc, bool _bShowLineNumber = true)
        {
            if(_bShowLineNumber)
                SurveyUtilities.PropogateError(m_errors, m_strFileName, errorCode, _severity, m_lLineNumber, _strDesc);
            else
                SurveyUtilities.PropogateError(m_errors, m_strFileName, errorCode, _severity, Constants.NULL_LONG, _strDesc);
        }
        
        /// <summary>
        /// Dispatch and parse the current line.
        /// </summary>
        /// <param name="_strRecord"></param>
        /// <returns></returns>
        private void DispatchRecord(string _strRecord)
        {
            // Trimmed at the start only, so the column positions below count from the first
            // non-blank character; a record left shorter than three characters makes Substring
            // throw, which OpenSurvey turns into its open error.
            _strRecord = _strRecord.TrimStart();
            string _strCode;
            int _lRecordLength = _strRecord.Length;
            _strCode = _strRecord.Substring(0, 3);

            // Reported but parsing goes on; for a point block the reported line is the file's last
            // line, since the per-line numbers are set only later.
            if (_strRecord.Contains('\t') == true)
            {
                raiseError(Constants.SurveyErrorCode.ERROR_INVALID_FILE_FORMAT, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "PRO files may not contain tabs.");
            }

            switch (_strCode)
            {
                // Columns are 1-based in the messages and 0-based in Substring: the file name is
                // 21 characters from column 20, and the survey order is the single character in
                // column 50.
                case ("T01"):    // Header

                    bool HorizDatumFail = false;

                    // The datum is read from column 74 for up to 6 characters, so a line of 73 to 78
                    // characters gives what it holds.
                    if (_lRecordLength >= 73)
                    {
                        m_strOriginalFileName = _strRecord.Substring(19, 21).Trim();
                        m_strSurveyOrder = _strRecord.Substring(49, 1).Trim();

                        string _strHorizDatum = _strRecord.Substring(73, Math.Min(6, _lRecordLength - 73)).Trim();

                        m_strHorizontalDatum = SurveyValueDomain.Instance.LookupValue("HORIZONTAL_DATUM", _strHorizDatum);

                        // An unknown datum raises this specific error and then, through
                        // HorizDatumFail, the general T01 error as well, so one bad value gives
                        // two queue entries.
                        if (m_strHorizontalDatum == "")
                        {
                            HorizDatumFail = true;
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Horizontal Datum in T01: " + _strHorizDatum);
                        }
                    }
                    else
                    {
                        // A line shorter than 73 characters reads no field at all, so
                        // m_strHorizontalDatum keeps its earlier value and only the general error
                        // is raised.
                        HorizDatumFail = true;
                    }

                    if (HorizDatumFail)
                    {

                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Header record " + _strCode + " is invalid. Filename should start in column 20, order in column 50, and hoziontal datum in column 75.");
                    }
                    break;

                case ("T02"):    // Header

                    bool UnitsVertDatumFail = false;
                    if (_lRecordLength >= 73)
                    {
                        // Job number is 8 characters from column 20 and units 6 characters from
                        // column 50.
                        m_strJobNumber = _strRecord.Substring(19, 8).Trim();

                        string _strUnits = _strRecord.Substring(49, 6).Trim();

                        m_strUnits = SurveyValueDomain.Instance.LookupValue("UNITS", _strUnits);

                        // As in T01, a failed lookup adds its own error and the general T02 error;
                        // both lookups run even when the first fails, so a line with both values
                        // bad gives three errors.
                        if (m_strUnits=="")
                        {
                            UnitsVertDatumFail = true;
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Units of Measure in T02: " + _strUnits);        
                        }

                        // Up to 7 characters from column 74.
                        string _strVertDatum = _strRecord.Substring(73, Math.Min(7, _lRecordLength - 73)).Trim();

                        m_strVerticalDatum = SurveyValueDomain.Instance.LookupValue("VERTICAL_DATUM", _strVertDatum);
                        if (m_strVerticalDatum == "")
                        {
                            UnitsVertDatumFail = true;
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Datum in T02: " + _strVertDatum); 
                        }

                    }
                    else
                    {
                        UnitsVertDatumFail = true;
                    }
                    if (UnitsVertDatumFail)
                    {

                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Header record " + _strCode + " is invalid. Job should start in column 20, units in column 50, and vertical datum in column 75.");
                    }
                    break;

                case ("T03"):    // Header
                    bool ProjEpochFail = false;
                    if (_lRecordLength >= 73)
                    {
                        string _strSurveyDate = _strRecord.Substring(19, 11).Trim();
                        // The date is 11 characters from column 20 and is copied to the profile as
                        // well; ParseUtilities.ParseDate is given this survey and the message to
                        // use for a bad date.
                        m_dtSurveyDate = ParseUtilities.ParseDate(this, _strSurveyDate, "Invalid SURVEY DATE in T03: " + _strSurveyDate);
                        m_pProfile.SurveyDate = m_dtSurveyDate;

                                               
                        // Projection zone is 12 characters from column 50, a span the 73-character
                        // minimum covers.
                        string _strProjection = _strRecord.Substring(49,12).Trim();

                        m_strProjection = SurveyValueDomain.Instance.LookupValue("PROJECTION", _strProjection);

                        if (m_strProjection=="")
                        {
                            ProjEpochFail = true;
                           raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Projection Zone in T03: " + _strProjection);
                      
                        }
                        // The epoch is read from index 74 to the end of the line, which is one
                        // column later than T01 and T02 use; a 73-character line has none.
                        string _strEpoch = ParseUtilities.ParseString(_strRecord, 74);

                        m_strEpoch = SurveyValueDomain.Instance.LookupValue("VERTICAL_EPOCH", _strEpoch);

                        if (m_strEpoch == "" )
                        {
                            ProjEpochFail = true;
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Invalid Vertical Epoch in T03: " + _strEpoch);
                      
                        }

                    }
                    else
                    {
                        ProjEpochFail = true;
                    }
                    if (ProjEpochFail)
                    {
                        raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Header record " + _strCode + " is invalid. Survey date should start in column 20, zone in column 50, epoch in column 75.");
                    }

                    break;

                case "T04":
                    {
                        // The message says 50 characters, but the test needs 51. The channel takes up
                        // to 3 characters from column 50.
                        if (_lRecordLength > 50)
                        {
                            // The bank reference is 3 characters from column 20; at the minimum
                            // length of 51 the channel gets Math.Min(3, 2), so only 2 characters,
                            // and from 52 characters on it gets all 3.
                            m_strBankReference = _strRecord.Substring(19, 3).Trim();
                            m_strChannel = _strRecord.Substring(49, Math.Min(3, _lRecordLength - 49)).Trim();
                        }
                        else
                        {

                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Header record " + _strCode + " must contain at least 50 characters");
                        }
                    }
                    break;

                case "T05":
                    {
                        // Contractor, location and title take everything from column 20 on; a
                        // length over 20 leaves at least 2 characters for the value.
                        if (_lRecordLength > 20)
                            m_strContractor = _strRecord.Substring(19).Trim();
                        else
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Header record " + _strCode + " must contain at least 20 characters");
                    }
                    break;
                case "T06":
                    {
                        if (_lRecordLength > 20)
                            m_strLocation = _strRecord.Substring(19).Trim();
                        else
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Header record " + _strCode + " must contain at least 20 characters");
                    }
                    break;
                case "T07":
                    {
                        if (_lRecordLength > 20)
                            m_strTitle = _strRecord.Substring(19).Trim();
                        else
                            raiseError(Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "Header record " + _strCode + " must contain at least 20 characters");
                    }
                    break;

                default:    // All fall through to here.
                    {
                        // Worked example: a 10-line file whose block starts at index 7 leaves
                        // m_lLineNumber at 10 and splits into 4 parts (3 lines plus the empty part
                        // after the last '\n'), so lFirstLine is 10 - 4 + 2 = 8, the block's first
                        // 1-based line.
                        string[] strLines = _strRecord.Split('\n');
                        // The block runs to the end of the file and ends in '\n', so its first
                        // line has this 1-based number; each line sets the counter for its errors.
                        int lFirstLine = m_lLineNumber - strLines.Length + 2;
                        // The loop leaves m_lLineNumber one past the file length, so the next
                        // ReadNextRecord returns empty and reading stops. A part whose trimmed
                        // text is empty, the final empty part included, never reaches
                        // AddPointFromLine, and the pid advances only when a line is accepted, so
                        // ids stay consecutive across rejected lines.
                        for (int i = 0; i < strLines.Length; i++)
                        {
                            //Do not allow empty lines!
                            string strTest = strLines[i];
                            m_lLineNumber = lFirstLine + i;
                            if( strTest.Trim().Length > 0 &&
                                m_pProfile.AddPointFromLine(this, m_lCurrentPid, strLines[i]) != false)
                                    m_lCurrentPid++;
                        }
                    }
                    break;
            }	//end switch
        }
        #endregion

        #region ISurvey Members

        /// <summary>
        /// The dictionary loaded at open is returned itself, so callers share it with this survey.
        /// </summary>
        public Dictionary<string, string> CodeDictionary
        {
            get { return m_dicCodeDictionary; }
        }

        public string JobNumber
        {
            get { return m_strJobNumber; }
        }
        
        public string Title
        {
            get { return m_strTitle; }
        }

        public string Comments
        {
            get { return ""; }
        }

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

        public string VerticalDatum
        {
            get { return m_strVerticalDatum; }
        }

        public string Epoch
        {
            get { return m_strEpoch; }
        }

        public string Location
        {
            get { return m_strLocation; }
        }

        public string SurveyOrder
        {
            get { return m_strSurveyOrder; }
        }

        /// <summary>
        /// Cross sections, misc shots, areas, vertical controls, gages, crew, equipment and weather
        /// are returned as fresh iterators created without any of this survey's data.
        /// </summary>
        public ICrossSectionIterator CrossSections
        {
            get { return new EMCrossSectionIterator(); }// No cross sections in pro files.
        }

        /// <summary>
        /// A new iterator is built on each get and given the profile only when it holds points;
        /// otherwise it is returned uninitialised and an error carrying the current m_lLineNumber
        /// is pushed, once per get.
        /// </summary>
        public IProfileCenterlineIterator ProfileCenterlines
        {
            get 
            {
                ProProfileCenterlineIterator iterator = new ProProfileCenterlineIterator();
                IProfileCenterline pProfile = m_pProfile;

                if (pProfile.Points.Size > 0)
                {
                    iterator.InitProfile(m_pProfile);
                }
                else
                {
                    raiseError(Constants.SurveyErrorCode.ERROR_INVALID_FILE_FORMAT, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, "points size is below 1");
                }

                return iterator;
            } 
        }

        /// <summary>
        /// Survey, start and end dates all return the single T03 date, which keeps whatever it held
        /// before, default(DateTime) on a new object, when no T03 was read.
        /// </summary>
        public DateTime SurveyDate
        {
            get { return m_dtSurveyDate; }
        }

        public DateTime SurveyStartDate
        {
            get { return m_dtSurveyDate; }
        }

        public DateTime SurveyEndDate
        {
            get { return m_dtSurveyDate; }
        }

        public IMiscShotPointIterator MiscShotPoints
        {
            get { return new EMMiscShotPointIterator(); }
        }

        public ISurveyAreaIterator Areas
        {
            get { return new EMSurveyAreaIterator(); }
        }

        public string Units
        {
            get { return m_strUnits; }
        }

        public string Projection
        {
            get { return m_strProjection; }
        }

        public IVerticalControlIterator VerticalControls
        {
            get { return new EMVerticalControlIterator(); }
        }

        public IGageIterator Gages
        {
            get { return new EMGageIterator(); }
        }

        public ISurveyErrorQueue Errors
        {
            get { return m_errors; }
        }

        public string FieldBook
        {
            get { return ""; }
        }

        public string PageNumber
        {
            get { return ""; }
        }

        public ICrewMemberIterator CrewMembers
        {
            get { return new CrewMemberIterator(); }
        }

        public IEquipmentIterator Equipment
        {
            get { return new EquipmentIterator(); }
        }

        public IWeatherIterator Weather
        {
            get { return new WeatherIterator(); }
        }

        /// <summary>
        /// No baseline is read from this format, so Baseline is null, while the other unsupported
        /// text fields below return empty strings and numbers return Constants.NULL_DOUBLE.
        /// </summary>
        public ITraverse Baseline
        {
            get { return null; }
        }

        public string BaselineFileName
        {
            get { return ""; }
        }

        public double CombinedScaleFactor
        {
            get { return Constants.NULL_DOUBLE; }
        }

        public string version
        {
            get { return ""; }
        }

        public string HorizontalEpoch
        {
            get { return ""; }
        }

        public string HorizontalAccuracyClass
        {
            get { return ""; }
        }

        public double VerticalAccuracy
        {
            get { return Constants.NULL_DOUBLE; }
        }

        public string ParishName
        {
            get { return ""; }
        }

        public string ContractNumber
        {
            get { return ""; }
        }

        public double HorizontalAccuracy
        {
            get { return Constants.NULL_DOUBLE; }
        }

        public string VerticalAccuracyClass
        {
            get { return ""; }
        }

        public string QuadName
        {
            get { return ""; }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown code; check HasCustomCode first.
        /// </summary>
        public string GetCustomCode(string _code)
        {
            return m_dicCodeDictionary[_code];
        }

        public bool HasCustomCode(string _code)
        {
            return m_dicCodeDictionary.ContainsKey(_code);
        }

        #endregion

        #region IMonitor Members

        public string Filename
        {
            get
            {
                return m_strFileName;
            }
            
        }

        /// <summary>
        /// Setting this moves the read cursor as well as the line number used for errors, so it
        /// changes where ReadNextRecord resumes.
        /// </summary>
        public int LineNumber
        {
            get
            {
                return m_lLineNumber;
            }
            set
            {
                m_lLineNumber = value;
            }
        }      
                
        /// <summary>
        /// Pushes a GenericSurveyError with only description, file name and the current line
        /// number; unlike raiseError, no error code or severity is set here.
        /// </summary>
        public void AppendError(string _strErrorMessage)
        {
            GenericSurveyError surveyError = new GenericSurveyError();
            surveyError.Description = _strErrorMessage;
            surveyError.Filename = m_strFileName;
            surveyError.LineNumber = m_lLineNumber;

            m_errors.Push(surveyError);
        }

        /// <summary>
        /// The same queue as Errors.
        /// </summary>
        public ISurveyErrorQueue errorQueue
        {
            get { return m_errors; }
        }

        /// <summary>
        /// The pipeline, consultant and geoid fields are not read from this format and always
        /// return empty strings.
        /// </summary>
        public string PipelineOwnerCompany
        {
            get { return ""; }
        }

        public string PipelineAddress1
        {
            get { return ""; }
        }

        public string PipelineAddress2
        {
            get { return ""; }
        }

        public string PipelineCity
        {
            get { return ""; }
        }

        public string PipelineState
        {
            get { return ""; }
        }

        public string PipelineZip
        {
            get { return ""; }
        }

        public string PipelinePointOfContact
        {
            get { return "";  }
        }

        public string PipelinePocEmail
        {
            get { return ""; }
        }

        public string PipelinePocPhone
        {
            get { return ""; }
        }

        public string ConsultantCompany
        {
            get { return ""; }
        }

        public string ConsultantAddress1
        {
            get { return ""; }
        }

        public string ConsultantAddress2
        {
            get { return ""; }
        }

        public string ConsultantCity
        {
            get { return ""; }
        }

        public string ConsultantState
        {
            get { return ""; }
        }

        public string ConsultantZip
        {
            get { return ""; }
        }

        public string ConsultantPointOfContact
        {
            get { return ""; }
        }

        public string ConsultantPocEmail
        {
            get { return ""; }
        }

        public string ConsultantPocPhone
        {
            get { return ""; }
        }

        public string Geoid
        {
            get { return ""; }
        }
        #endregion
    }
}
