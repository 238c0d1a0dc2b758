using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace SvyDrv
{
    /// <summary>
    /// This class is the implementation of the abstract class, CrossSection.
    /// This implementation is used to represent survey records in version
    /// 8.30 of the LMN/LMN1 format. LMN830CrossSection class instances may
    /// be generated using LMN830Survey class's Crosssections property (iterator).
    /// </summary>
    internal class LMN830CrossSection : ICrossSection
    {
        #region parameters
        /// <summary>
        /// This parameter is a handle to the Error Queue.  Error Queues
        /// are used to track errors, warnings and to issue debug
        /// inforamtion.
        /// </summary>
        private ISurveyErrorQueue m_pErrors;

        /// <summary>
        /// This parameter holds the filename of the file containing
        /// this crossesction.
        /// </summary>
        private String m_strFilename;

        /// <summary>
        /// This is an array of SurveyPoint's that hold the points
        /// surveyed for this cross-section.  Note that many, if not
        /// all, of these points may have ID of zero or -1 (missing).
        /// </summary>
        private List<ISurveyPoint> m_pPoints;

        /// <summary>
        /// This is the date that the survey was performed.
        /// </summary>
        private DateTime m_dtDateTime;

        /// <summary>
        /// This is the name of the vertical datum used for the
        /// survey.
        /// </summary>
        private String m_strVerticalDatum;

        /// <summary>
        /// This is the epoch name.
        /// </summary>
        private String m_strEpoch;

        /// <summary>
        /// This is the grid easting of the location where the cross-section
        /// intersects the baseline.  This is usually also the start of the 
        /// survey range.
        /// </summary>
        private Double m_dStartX;

        /// <summary>
        /// This is the grid northing of the location where the cross-section
        /// intersect the baseline.
        /// </summary>
        private Double m_dStartY;

        /// <summary>
        /// This is the grid easting that the range extends to.
        /// </summary>
        private Double m_dStopX;

        /// <summary>
        /// This is the grid northing that the range extends to.
        /// </summary>
        private Double m_dStopY;

        /// <summary>
        /// This is the Station value of the range/cross-section.
        /// This is usually the distance from some transition downstream
        /// to the current range.
        /// </summary>
        private Double m_dStation;

        /// <summary>
        /// This is the gage used when surveying this range.  This is typically
        /// the closest gage in downstream o reservoir/lake outlet,
        /// though not always.
        /// </summary>
        private EMGage m_pGage;

        /// <summary>
        /// This is the alternate range name used to survey the survey section.
        /// This is typically the range name as recorded in the field book.
        /// </summary>
        private String m_strRangeName;

        /// <summary>
        /// This is the datum/starting point used to survey this section.  This is typically
        /// a point on the cross-section line that is visibile from gage survey.
        /// </summary>
        private EMVerticalControl m_pVerticalControl;

        /// <summary>
        /// This is tell-tale value that indiciates the water surface elevation
        /// recorded for this cross-section.  This is the preferred water
        /// surface elevation value (when compared to gage or miscshot water surface
        /// elevation readings).
        /// </summary>
        private Double m_dWse;

        /// <summary>
        /// This is the azimuth (as compared to true geodetic north in degrees) of
        /// the cross-section
        /// </summary>
        private Double m_dGeodeticAzimuth;

        /// <summary>
        /// This is the Azimuth of this cross-section relative to "survey grid north," which
        /// often varies from true north based on the coordinate system elected for reporting
        /// the cross-section data in the LM1/LM1/LM7 file.  Thus, this azimith value may
        /// be zero if the range was (likely) run normal to the relative-to-the-data baseline.
        /// Consequently, this value differs from the GeodeticAzimuth.
        /// </summary>
        private Double m_dGridAzimuth;
        #endregion


        #region privateMethod

        /// <summary>
        /// This method is responsible for initializing instances of
        /// this class, and copying over the cross-section data from the 
        /// provided line record generated from LM830SurveyIterator.
        /// </summary>
        /// <param name="_strRecord">(In)(Read) This is a record, which may be multiple lines of LWDF format data, where the first 3 columns indicate the record type: A01, A02, B01-B99, or comment (//).</param>
        /// <param name="_pSource">(In)(Read) The source LM830Survey instance.</param>
        public void InitCrossSections(String _strRecord, LMN830Survey _pSource)
        {
            // The point list is rebuilt on every call, so calling this twice replaces earlier
            // points instead of adding to them.
            m_pPoints = new List<ISurveyPoint>();
            ISurvey pSurvey = (ISurvey)_pSource;
            IMonitor pMonitor = (IMonitor)_pSource;
            // Errors are reported through the source survey's queue, under its filename and
            // current line number.
            m_pErrors = pMonitor.errorQueue;
            m_strFilename = pMonitor.Filename;
            m_strVerticalDatum = pSurvey.VerticalDatum;
            m_strEpoch = pSurvey.Epoch;
            // The survey-wide date is a default. An A02 record with a date that parses overrides
            // it below.
            m_dtDateTime = pSurvey.SurveyDate;
            m_dWse = Global.NullReplaceDouble;

            //Allocate storage
            Int32  i;

            //Get the length of the line
            Int32 lLength = _strRecord.Length;


            //Get the line type
            String strType = String.Empty;
            // Records shorter than three characters leave strType empty. Record types are actually
            // detected later from columns 9 to 11.
            if (_strRecord.Length >= 3)
            { strType = _strRecord.Substring(0, 3); }


            //Split the string into an array of lines read in
            String[] strLines = _strRecord.Split('\n');

            // The monitor's line number points at the last line of this record. It is rewound per
            // line so errors name the exact line, and restored at the end.
            Int32 lCurrentLine = pMonitor.LineNumber;
            //parse cross-section data
            for (Int32 iLine = 0; iLine < strLines.Length; iLine++)
            {
                //Get the line
                var pLine = strLines[iLine];

                //Get the line number.
                pMonitor.LineNumber = lCurrentLine - strLines.Length + iLine + 1;

                //Alert the user if there was a tab
                Int32 lTab = pLine.IndexOf('\x0009');
                // Fields are read by fixed column, so a tab would shift every later field. It is
                // reported, but parsing goes on.
                if (lTab != -1)//If a tab is found.

                {
                    SurveyUtilities.PropogateError(m_pErrors, m_strFilename, Constants.SurveyErrorCode.ERROR_INVALID_HEADER_RECORD, Constants.SurveyErrorSeverity.ERROR_SEVERITY_NORMAL, pMonitor.LineNumber, "LMN830 files may not contain tabs. Tab found in column " + lTab + ".");
                }//If a tab was found in the line.


                //Get the length of the current line
                Int32 lCurrentLength = pLine.Length;


                //Local variables
                if (lLength > 10)
                {
                    //Test for data line
                    String strIndicator = ParseUtilities.Substring(pLine, 8, 3);

                    //Test for A01 record
                    if (strIndicator.CompareTo("A01") == 0)
                    {
                        //Get the azimuth
                        String strSubString;
                        // Columns 36 to 44 hold the azimuth as DDDMMSS.s: three digits of degrees,
                        // two of minutes, then seconds.
                        strSubString = ParseUtilities.Substring(pLine, 35, 9);
                        Int32 iDegree;
                        Int32 iMinutes;
                        Double dSeconds;
                        iDegree = ParseUtilities.ParseInt(pMonitor, ParseUtilities.Substring(strSubString, 0, 3), "Error Parsing Range Azimuth in A01 record, invalid degrees, (columns 36-38)");
                        iMinutes = ParseUtilities.ParseInt(pMonitor, ParseUtilities.Substring(strSubString, 3, 2), "Error Parsing Range Azimuth in A01 record, invalid minutes, (columns 39-40)");
                        dSeconds = ParseUtilities.ParseDouble(pMonitor, ParseUtilities.Substring(strSubString, 5, -1), "Error Parsing Range Azimuth in A01 record, invalid seconds, (columns 41-44)");
                        // Example: 123 degrees, 30 minutes, 36 seconds gives 123 + 0.5 + 0.01 =
                        // 123.51.
                        m_dGeodeticAzimuth = iDegree + (iMinutes / 60.0) + (dSeconds / 3600.0);
                        m_dGeodeticAzimuth = Math.Round(m_dGeodeticAzimuth, 3);


                        //Parse the range point statistics available on every A01 record
                        m_dStation = ParseUtilities.ParseDouble(pMonitor, ParseUtilities.Substring(pLine, 44, 12), "Error Parsing Station in A01 record (columns 45-56)");
                        // Columns 64 to 75 hold the name used in the field book. It is returned
                        // through AltName; RangeName returns null.
                        m_strRangeName = ParseUtilities.ParseString(pLine, 63, 12);

                        //Get the start/stop coordinates
                        m_dStartX = ParseUtilities.ParseDouble(pMonitor,ParseUtilities.Substring(pLine, 80, 12), "Error Parsing Starting Range Endpoint in A01 record, invalid Easting, (columns 81-92)");
                        m_dStartY = ParseUtilities.ParseDouble(pMonitor, ParseUtilities.Substring(pLine, 92, 12), "Error Parsing Starting Range Endpoint in A01 record, invalid Northing, (columns 93-104)");
                        m_dStopX = ParseUtilities.ParseDouble(pMonitor, ParseUtilities.Substring(pLine, 104, 12), "Error Parsing Ending Range Endpoint in A01 record, invalid Easting, (columns 105-116)");
                        m_dStopY = ParseUtilities.ParseDouble(pMonitor, ParseUtilities.Substring(pLine, 116, 12), "Error Parsing Ending Range Endpoint in A01 record, invalid Northing, (columns 117-128)");
                        // Grid azimuth comes from the range endpoints. Points parsed later use
                        // these endpoints, so the A01 record must come before the data lines.
                        m_dGridAzimuth = SurveyUtilities.GridAzimuth(m_dStartX, m_dStartY, m_dStopX, m_dStopY);
                    }//If it is an A01 record
                    else if (strIndicator.CompareTo("A02") == 0)
                    {

                        //Local variables
                        String strGage = String.Empty;
                        // A02 fields are optional and trailing ones may be cut short, so each
                        // field is read in full when the line is long enough and otherwise to the
                        // end of the line.
                        String strWse = String.Empty;
                        String strDateTime = String.Empty;
                        String strBmToWater = String.Empty;
                        String strCodeDescription = String.Empty;

                        //Get the gage name.
                        strCodeDescription = ParseUtilities.Substring(pLine, 0, 18).Trim();

                        //It might be possible for there to be many white spaces, so we should not test for conditiosn of whitespaces.
                        if (pLine.Length > 42)
                        { strGage = ParseUtilities.Substring(pLine, 17, 25).Trim(); }
                        else if (pLine.Length > 17)
                        { strGage = ParseUtilities.Substring(pLine, 17, -1).Trim(); }

                        //Test for bm to water
                        if (pLine.Length > 76)
                        { strBmToWater = ParseUtilities.Substring(pLine, 70, 6).Trim(); }
                        else if (pLine.Length > 70)
                        { strBmToWater = ParseUtilities.Substring(pLine, 70, -1).Trim(); }


                        // The benchmark is created only when a name is present. Without one,
                        // Benchmark stays null.
                        if (strGage.Length > 0)
                        {
                            m_pVerticalControl = new EMVerticalControl();
                            string strBmToBottom = "";
                            m_pVerticalControl.Name = strGage;
                            
                            // Columns 54 to 59 hold the benchmark-to-bottom reading. If it does
                            // not parse, MeasuredElevation is left unset.
                            if (pLine.Length > 59)
                            { strBmToBottom = ParseUtilities.Substring(pLine, 53, 6).Trim(); }
                            else if (pLine.Length > 53)
                            { strBmToBottom = ParseUtilities.Substring(pLine, 53, -1).Trim(); }
                            // A "PBM:" tag in the first 18 columns marks the benchmark as
                            // permanent.
                            Double d;
                            if (Double.TryParse(strBmToBottom, out d)) { m_pVerticalControl.MeasuredElevation = d; }

                            //Test for PBM survey mode.
                            if (strCodeDescription.Contains("PBM:"))
                            { m_pVerticalControl.Permanent = true; }
                            else
                            { m_pVerticalControl.Permanent = false; }

                            m_pVerticalControl.VerticalDatum = m_strVerticalDatum;
                            m_pVerticalControl.Epoch = m_strEpoch;
                        }//If there is a gage name.

                        // The gage is named from the benchmark-to-water field. A blank field
                        // leaves Gage null, and then WSE and the time are not copied to any gage.
                        if (strBmToWater.Length > 0)
                        {
                            m_pGage = new EMGage();
                            m_pGage.Name = strBmToWater;
                        }//If there is a gage to water value.
                        

                        //Test for WSE
                        if (pLine.Length > 92)
                        { strWse = ParseUtilities.ParseString(pLine, 85, 7); }
                        else if (pLine.Length > 85)
                        { strWse = ParseUtilities.ParseString(pLine, 85, -1); }
                        // A blank or bad WSE gives Global.NullReplaceDouble, not TryParse's 0.
                        if (!Double.TryParse(strWse, out m_dWse))
                        { m_dWse = Global.NullReplaceDouble; }
                        else if (m_pGage != null)
                        {
                            m_pGage.WaterSurfaceElevation = m_dWse;
                        }//If the Wse could be parsed and a gage exists

                        //Test for DATE_TIME
                        if (pLine.Length > 111)
                        { strDateTime = ParseUtilities.ParseString(pLine, 100, 11); }
                        else if (pLine.Length > 100)
                        { strDateTime = ParseUtilities.ParseString(pLine, 100, -1); }
                        DateTime dtDate;
                        // An unparseable date keeps the survey-wide date. The hour field is read
                        // only after the date parses.
                        if (DateTime.TryParse(strDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtDate))
                        {
                            //Try to Parse time for fractional hours.
                            String strFracHour = ParseUtilities.ParseString(pLine, 119, 4);
                            Double dFracHour;
                            if (Double.TryParse(strFracHour, out dFracHour))
                            {
                                String strHour;
                                // Three characters means the hour has one digit, as in "930",
                                // which becomes "9:30". Four characters, as in "1415", become
                                // "14:15".
                                if (strFracHour.Length == 3)
                                {
                                    // Only the first and last two characters are kept, so any
                                    // separator in the middle is dropped.
                                    strHour = strFracHour[0] + ":" + ParseUtilities.Substring(strFracHour, strFracHour.Length - 2, -1);                                    
                                }//Hmm only one character, meaning that data was recorded in hh.h
                                else
                                {
                                    strHour = ParseUtilities.Substring(strFracHour, 0, 2)
                                        + ':' + ParseUtilities.Substring(strFracHour, strFracHour.Length - 2, -1);                                    
                                }//So it was recorded in hh:mm format.

                                //Replace fractional hour with
                                //24 hour clock time
                                strDateTime = strDateTime + " " + strHour;                                
                            }//If parsed the fractional hours

                            //Initialize the
                            //user's survey date. An hour field that does not make a clock
                            //time (decimal, out of range or too short) keeps the bare date.
                            if (!DateTime.TryParse(strDateTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_dtDateTime))
                            { m_dtDateTime = dtDate; }

                            //Synchronize the gage with the survey date
                            //if the gage exists.
                            if (m_pGage != null){ m_pGage.MeasurementDate = m_dtDateTime; }
                        }//If a data/time could be parsed.

                    }//if it is on A02 record
                    else if (lCurrentLength > 80)
                    {
                        // Each data line holds up to four offset and elevation pairs in 17-column
                        // blocks starting at column 13.
                        Double[] dOffset = new Double[4];
                        Double[] dElevation = new Double[4];
                        String[] strSurveyCodes = new String[4];

                        //Pick off points from the cross-section.
                        Int32 i2 = 0;
                        for (; i2 < 4; i2++)
                        {
                            dOffset[i2] = ParseUtilities.ParseDouble(pMonitor, ParseUtilities.Substring(pLine, 12 + (17 * i2), 7), "Error Parsing Offset in Range Data Block, (columns " + (12 + (17 * i2)) + "-" + (18 + (17 * i2)) + ")");
                            // An offset of 9999999 marks the end of data on the line. Blocks after
                            // it are not read, and i2 counts the filled blocks.
                            if (dOffset[i2] == 9999999.0)
                            {
                                //End of the survey Data on this line
                                break;
                            }//If the offset (range distance is missing - marker for end of data.

                            dElevation[i2] = ParseUtilities.ParseDouble(pMonitor, ParseUtilities.Substring(pLine, 19 + (17 * i2), 7), "Error Parsing Elevation in Range Data Block, (columns " + (19 + (17 * i2)) + "-" + (25 + (17 * i2)) + ")");
                            // Three-character survey code after each elevation, later looked up in
                            // the source's code dictionary.
                            strSurveyCodes[i2] = ParseUtilities.Substring(pLine, 26 + (17 * i2), 3).Trim();
                        }//end for loop

                        // Coordinates come in 24-column pairs starting at column 81, one pair per
                        // filled block.
                        Double[] dEasting = new Double[4];
                        Double[] dNorthing = new Double[4];

                        //Get the direction of the range line.
                        Double u = m_dStopX - m_dStartX;
                        // Direction of the range from start to stop. If start equals stop, the
                        // divisor below is zero and the projection becomes NaN.
                        Double v = m_dStopY - m_dStartY;
                        Double u2;
                        Double projectEastingOnBaseline;
                        Double projectNorthingOnBaseline;
                        Double lateralOffset;

                        // A block whose coordinates are cut off gets no point, but it still uses
                        // up its slot, so the index lines up with its offset and elevation.
                        for (i = 0; i < i2; i++)
                        {
                            LMN830SurveyPoint pSurveyPoint = new LMN830SurveyPoint();
                            String strEasting = "";

                            //Test for the easting.
                            if (80 + (24 * i) + 12 < pLine.Length)
                            { strEasting = ParseUtilities.Substring(pLine, 80 + (24 * i), 12).Trim(); }
                            else if (80 + (24 * i) < pLine.Length)
                            { strEasting = ParseUtilities.Substring(pLine, 80 + (24 * i), -1).Trim(); }
                            else
                            { continue; }

                            //Test for the northing
                            String strNorthing = "";
                            if (92 + (24 * i) + 12 < pLine.Length)
                            { strNorthing = ParseUtilities.Substring(pLine, 92 + (24 * i), 12).Trim(); }
                            else if (92 + (24 * i) < pLine.Length)
                            { strNorthing = ParseUtilities.Substring(pLine, 92 + (24 * i), -1).Trim(); }
                            else
                            { continue; }


                            //Parse the easting and northing
                            if (strEasting.CompareTo("") != 0)
                            { dEasting[i] = ParseUtilities.ParseDouble(pMonitor, strEasting, "Error Parsing Easting in Range Data Block, (columns " + (80 + (24 * i)) + "-" + (91 + (24 * i)) + ")"); }
                            // A blank coordinate field leaves the array default of 0, and the
                            // projection then uses 0 for that coordinate.
                            if (strNorthing.CompareTo("") != 0)
                            { dNorthing[i] = ParseUtilities.ParseDouble(pMonitor, strNorthing, "Error Parsing Northing in Range Data Block, (columns " + (92 + (24 * i)) + "-" + (103 + (24 * i)) + ")"); }

                     
                            //Do the stuff for getting station and lateral offset.
                            u2 = dEasting[i] - m_dStartX;
                            Double v2 = dNorthing[i] - m_dStartY;
                            // Fraction of the start-to-stop vector at the foot of the
                            // perpendicular from the point. Example: a range (0,0) to (10,0) with
                            // a point at (4,3) gives 0.4, foot (4,0), lateral offset 3.
                            Double dScalar = ((u2 * u) + (v2 * v)) / ((u * u) + (v * v));
                            projectEastingOnBaseline = m_dStartX + (dScalar * u);
                            projectNorthingOnBaseline = m_dStartY + (dScalar * v);
                            // Always zero or positive, so it does not say which side of the range
                            // the point lies on. The station stored with the point is the parsed
                            // offset, not this projection.
                            lateralOffset = Math.Sqrt(((projectEastingOnBaseline - dEasting[i]) * (projectEastingOnBaseline - dEasting[i])) + ((projectNorthingOnBaseline - dNorthing[i]) * (projectNorthingOnBaseline - dNorthing[i])));


                            //Get the survey code if it exists
                            String strCodeDescription = String.Empty;
                            if ((strSurveyCodes[i] != null) && (strSurveyCodes[i].CompareTo("") != 0))
                            { strCodeDescription = SurveyUtilities.LookupSurveyCode(strSurveyCodes[i], _pSource.CodeDictionary); }

                            //Make a survey point
                            pSurveyPoint.InitSurveyPoint(_pSource.CurrentPID, dEasting[i], dNorthing[i], dElevation[i], strSurveyCodes[i], strCodeDescription, dOffset[i], lateralOffset);
                            // Point ids come from a counter shared across the whole survey, so
                            // every id is unique within the file.
                            _pSource.CurrentPID++;
                            //Add the survey point to the cross-section collection
                            m_pPoints.Add(pSurveyPoint);
                            pSurveyPoint = null;
                        }//End for

                    }//Survey data block
                }//end of if for number of points completely parsed

            }//End for loop to parse cross-section data

            //Restore the line number.
            pMonitor.LineNumber = lCurrentLine;
        }//End InitCrossSections


        /// <summary>
        /// Destructor that frees memory. 
        /// </summary>
        /// <returns> This deconstructor has no return code.</returns>
        ~LMN830CrossSection()
        {
            // m_pPoints is not set here. It stays null until InitCrossSections, and Points cannot
            // be read before that.
            m_pVerticalControl = null;
            m_pGage = null;
        }//End ~CrossSection()


        /// <summary>
        /// Construcutor that initializes this class
        /// </summary>
        public LMN830CrossSection()
        {
            m_pVerticalControl = null;
            m_pGage = null;
        }//End CrossSection()
        #endregion


        #region publicParameters
        /// <summary>
        /// This is an iterator to access the points surveyed within
        /// cross_section.
        /// </summary>
        public ISurveyPointIterator Points
        {
            get
            {
                // A new iterator each time. It sits over the stored list in parsed order.
                LMN830SurveyPointIterator iterator = new LMN830SurveyPointIterator();
                iterator.InitPoints(m_pPoints);
                return iterator;
            }            
        }//End Points


        /// <summary>
        /// This is the easting of the point where the baseline and 
        /// cross-section intersect.
        /// </summary>
        public Double StartX
        {
            get { return m_dStartX; }            
        }//End StartX


        /// <summary>
        /// This is the northing of the point where the baseline and 
        /// cross-section intersect.
        /// </summary>
        public Double StartY
        {
            get { return m_dStartY; }            
        }//End StartY


        /// <summary>
        /// This is the easting of the point where the survey cross-section 
        /// ends.  This is always in the left-overbank of any channel in which
        /// a survey staged - if one exists.
        /// </summary>
        public Double StopX
        {
            get { return m_dStopX; }            
        }//End StopX


        /// <summary>
        /// This is the northing of the point where the survey cross-section
        /// ends.  This is always in the left-overbank of any channel in 
        /// which a survey staged - if one exists.
        /// </summary>
        public Double StopY
        {
            get { return m_dStopY; }            
        }//End StopY


        /// <summary>
        /// This is the station value of the cross-section.  Note that
        /// the range name may be different than the station:  A range
        /// name may derive from a location along a profile line that is
        /// close to the current cross-section (i.e. It may be right-to-the
        /// upstream). Refer to RangeName for the true range name.
        /// </summary>
        public Double Station
        {
            get { return m_dStation; }            
        }//End Station


        /// <summary>
        /// This is the survey range name.  Refer to station for the
        /// the station value of the cross-section along the profile.
        /// </summary>
        public String RangeName
        {
            // Always null for this format. The parsed name is returned by AltName.
            get { return null; }            
        }//End RangeName


        /// <summary>
        /// This is the alternate name used during survey
        /// to identity the current cross-section.
        /// </summary>
        public String AltName
        {
            get { return m_strRangeName; }            
        }//End AltName


        /// <summary>
        /// This is the datum/starting point used to start the survey
        /// of the current cross-section.
        /// </summary>
        public IVerticalControl Benchmark
        {
            get { return m_pVerticalControl; }            
        }//End Benchmark


        /// <summary>
        /// This is the gage used when surveying the current cross-section.
        /// </summary>
        public IGage Gage
        {
            get { return m_pGage; }            
        }//End Gage


        /// <summary>
        /// This is the field book where details of this survey point
        /// are recorded.  This value may be null or nothing.
        /// </summary>
        public String FieldBook
        {
            get { return null; }            
        }//End FieldBook


        /// <summary>
        /// This is page number where details of this survey point
        /// are recorded.  This value may be null or nothing.
        /// </summary>
        public String PageNumber
        {
            get { return null; }            
        }//End PageNumber


        /// <summary>
        /// This is the water surface elevation at the time of the survey.
        /// May be Global.NullReplaceDouble if no valid survey time exits.
        /// </summary>
        public Double WaterSurfaceElevation
        {
            get
            {
                // Global.NullReplaceDouble when the A02 WSE was missing or could not be parsed.
                return m_dWse;
            }
        }//End WaterSurfaceElevation


        /// <summary>
        /// This is the time at which the survey was conducted and the water
        /// surface collected.  May be Global.NullReplaceDate if no valid
        /// water surface time exists.
        /// </summary>
        public DateTime WaterSurfaceTime
        {
            get {
                // The same value as SurveyDate: the A02 date and time if one parsed, otherwise the
                // survey-wide date.
                return m_dtDateTime; 
            }
        }//End WaterSurfaceTime


        /// <summary>
        /// This is the Survey Date of the range.
        /// </summary>
        public DateTime SurveyDate
        {
            get{ return m_dtDateTime; }
        }//End SurveyDate


        /// <summary>
        /// This is a descriptive sentence giving more details about 
        /// what was surveyed.  Currently, all EM/LWRF type data surveyed
        /// appears to be for dams, so almost no surveys contain this
        /// information.
        /// </summary>
        public String Description
        {
            get { return null; }
        }//End Description


        /// <summary>
        /// This is the azimuth (grid angle of the cross-section line).
        /// </summary>
        public Double GridAzimuth
        { get { return m_dGridAzimuth; } }//End Azimuth

        /// <summary>
        /// This is the azimuth (relative to geodetic north in degrees) of the cross-section.
        /// </summary>
        public Double GeodeticAzimuth
        { get { return m_dGeodeticAzimuth; } }//End Azimuth


        /// <summary>
        /// This is the grid easting of the top of the range/hypothetical intersection with baseline
        /// </summary>
        public Double BaselineIntersectX
        { get { return Global.NullReplaceDouble; } }


        /// <summary>
        /// This is the grid northing of the top of the range/hypothetical intersection with baseline
        /// </summary>
        public Double BaselineIntersectY
        { get { return Global.NullReplaceDouble; } }
        #endregion
    }//End LMN830CrossSection
}//End SvyDrv namespace
