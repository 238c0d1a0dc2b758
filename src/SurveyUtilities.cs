/*
 * Static helpers shared by the survey drivers: recognising survey, traverse and metadata files by
 * name, locating configuration files, computing grid azimuths, loading survey code descriptions
 * and queuing errors. The Get...Path methods resolve each location once, preferring a per-user
 * ApplicationData copy over the one beside the assembly, and cache it in a public static field for
 * later calls. LoadCodesDat and LookupSurveyCode work as a pair: the first fills a dictionary from
 * a CODES.DAT beside the survey file, and the second checks that dictionary before the shared
 * value domain.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SvyDrv
{
    public static class SurveyUtilities
    {
        /// <summary>
        /// Each path field stays null until its getter first runs; assigning a non-null value
        /// beforehand makes the getter return it without looking on disk.
        /// </summary>
        public static String m_strDocumentationPath = null;
        public static String m_strDomainFilePath = null;
        public static String m_strCoordSysFilePath = null;
        public static String m_strVertCoordSysFilePath = null;
        public static String m_strPrjFilePath = null;
        public static String g_lastFileName = String.Empty;
        public static String g_coordSysPrjPath = String.Empty;

        static List<String> EM_Pipeline_File_Versions = new List<String> { Constants.EM_09P_FILE_VERSION, Constants.EM_15P_FILE_VERSION };

        /// <summary>
        /// Compares the upper-cased version text with the two pipeline version constants; a null
        /// version throws NullReferenceException.
        /// </summary>
        public static Boolean IsPipelineFileVersion(String strFileVersion)
        {
            return EM_Pipeline_File_Versions.Contains(strFileVersion.ToUpper());
        }
        /// <summary>
        /// Lower-cases the path and tests whether it ends with any listed extension; an extension
        /// longer than the path is skipped rather than compared.
        /// </summary>
        public static Boolean IsValidSurveyFile(String _strFilePath)
        {
            Boolean bValidSurveyFile = false;
            String strTestPath = _strFilePath.ToLower();

            List<String> listExt = new List<String>();
            listExt.Add(Constants.EM_FILE_EXTENSION);
            listExt.Add(Constants.EM_FILE_EXTENSION_2);
            listExt.Add(Constants.LMN830_FILE_EXTENSION);
            listExt.Add(Constants.PRO_FILE_EXTENSION);
            listExt.Add(Constants.NORVILIA_TRAVERSE_FILE_EXTENSION_83);
            listExt.Add(Constants.NORVILIA_TRAVERSE_FILE_EXTENSION_27);
            listExt.Add(Constants.EM_BASELINE_FILE_EXTENSION);

            for (int i = 0; i < listExt.Count; i++)
            {
                if (strTestPath.Length >= listExt[i].Length)
                {
                    String strTestString = strTestPath.Substring(strTestPath.Length - listExt[i].Length, listExt[i].Length);
                    if (strTestString.CompareTo(listExt[i]) == 0)
                    {
                        bValidSurveyFile = true;
                        break;
                    }
                }
            }
            return bValidSurveyFile;
        }

        /// <summary>
        /// If the whole name fails the test, the last backslash-separated segment is tried on its
        /// own; a name with no backslash gets no second try.
        /// </summary>
        public static Boolean IsValidSurveyName(String _strFileName)
        {
            Boolean bValidFile = false;

            if( IsValidSurveyFile(_strFileName) )
            {
                bValidFile = true;
            }
            else
            {
				String [] arrayPath = _strFileName.Split(new Char[]{'\\'});
				if ( arrayPath.Length > 1 )
				{
					bValidFile = IsValidSurveyFile(arrayPath[arrayPath.Length - 1]);
				}
            }

            return bValidFile;
        }

        /// <summary>
        /// Returns the index constant paired with the first matching traverse extension, or 0 when
        /// none match.
        /// </summary>
        public static int IsValidTraverseFile( String _strFilePath )
        {
            String strTestPath = _strFilePath.ToLower();
           
            Dictionary<String, int> dict = new Dictionary<string, int>();
            dict.Add(Constants.NORVILIA_TRAVERSE_FILE_EXTENSION_83, Constants.NORVILIA_TRAVERSE_FILE_EXTENSION_83_INDEX);
            dict.Add(Constants.NORVILIA_TRAVERSE_FILE_EXTENSION_27, Constants.NORVILIA_TRAVERSE_FILE_EXTENSION_27_INDEX);
            dict.Add(Constants.EM_BASELINE_FILE_EXTENSION, Constants.EM_BASELINE_FILE_EXTENSION_INDEX);

            for (int i = 0; i < dict.Count; i++)
            {
                String key = dict.Keys.ElementAt(i);
                if (strTestPath.Length >= key.Length)
                {
                    String strTestString = strTestPath.Substring(strTestPath.Length - key.Length, key.Length);
                    if (strTestString.CompareTo(key) == 0)
                    {
                        return dict[key];
                    }
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Treats the last four characters as the metadata extension and the rest as the survey
        /// file it describes. The result is true only when both files exist and the lower-cased
        /// extension matches Constants.XML_FILE_EXTENSION. A path shorter than four characters
        /// makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static Boolean IsValidSurveyMetadataFile(String _strFilePath)
        {
            Boolean bValidSurveyMetadataFile = false;
            String strTestString = "";
            String strXml = "";
            strTestString = _strFilePath.Substring(0, _strFilePath.Length-4);
            strXml = _strFilePath.Substring(_strFilePath.Length-4, 4);
            if( File.Exists(_strFilePath) && File.Exists(strTestString) && (strXml.ToLower().CompareTo(Constants.XML_FILE_EXTENSION) == 0)) 
                bValidSurveyMetadataFile = true;

            return bValidSurveyMetadataFile;
        }
        /// <summary>
        /// Turns the assembly's CodeBase URI into a local path, unescaping characters such as %20,
        /// and returns its folder.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }

        public static String GetDocumentationPath()
        {
            if( m_strDocumentationPath == null )
            {
                m_strDocumentationPath = AssemblyDirectory + Constants.DEFAULT_DOC_FOLDER;
            }
            return m_strDocumentationPath;
        }

        /// <summary>
        /// Checked once: a DOMAINS.csv in the user's ApplicationData Survey_Drivers config folder
        /// wins over the default beside the assembly. The choice stays cached even if that file
        /// appears or vanishes later.
        /// </summary>
        public static String GetDomainFilePath()
        {
            if (m_strDomainFilePath == null)
            {
                String strAppSupportDomainPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Survey_Drivers\config\DOMAINS.csv";

                if (File.Exists(strAppSupportDomainPath))
                {
                    m_strDomainFilePath = strAppSupportDomainPath;
                }
                else
                {
                    m_strDomainFilePath = AssemblyDirectory + Constants.DEFAULT_DOMAIN_FILE;
                }
            }

            return m_strDomainFilePath;
        }

        public static String GetCoordSysFilePath()
        {
            if (m_strCoordSysFilePath == null)
            {
                String strAppSupportCoordPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Survey_Drivers\config\COORDSYS.csv";

                if (File.Exists(strAppSupportCoordPath))
                {
                    m_strCoordSysFilePath = strAppSupportCoordPath;
                }
                else
                {
                    m_strCoordSysFilePath = AssemblyDirectory + Constants.DEFAULT_COORD_SYS_FILE;
                }
            }

            return m_strCoordSysFilePath;
        }

        public static String GetVertCoordSysFilePath()
        {
            if (m_strVertCoordSysFilePath == null)
            {
                String strAppSupportVertCoordPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Survey_Drivers\config\VERT_COORDSYS.csv";

                if ( File.Exists(strAppSupportVertCoordPath) )
                {
                    m_strVertCoordSysFilePath = strAppSupportVertCoordPath;
                }
                else
                {
                    m_strVertCoordSysFilePath = AssemblyDirectory + Constants.DEFAULT_VERT_COORD_SYS_FILE;
                }
            }

            return m_strVertCoordSysFilePath;
        }

        /// <summary>
        /// Unlike the file getters, this one tests for a folder, the coordsys folder under
        /// ApplicationData.
        /// </summary>
        public static String GetPrjFilesPath()
        {
            if( m_strPrjFilePath == null )
            {
                String strAppSupportPrjPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Survey_Drivers\coordsys";

                if (Directory.Exists(strAppSupportPrjPath))
                {
                    m_strPrjFilePath = strAppSupportPrjPath;
                }
                else
                {
                    m_strPrjFilePath = AssemblyDirectory + Constants.DEFAULT_PRJ_PATH;
                }
            }

            return m_strPrjFilePath;
        }

		/// <summary>
		/// Returns a grid azimuth in degrees clockwise from north, or Constants.SURVEY_INVALID_DATA
		/// when any coordinate equals that marker or the two points coincide.
		/// </summary>
		public static double GridAzimuth(double x1, double y1, double x2, double y2)
		{
			const double PI =   3.14159265;
			double dAnswer = 0;
			double dy = 0;
			double dx = 0;
			double acute = 0;
			double x = 0;
			
			if( x1 == Constants.SURVEY_INVALID_DATA || x2 == Constants.SURVEY_INVALID_DATA || y1 == Constants.SURVEY_INVALID_DATA || y2 == Constants.SURVEY_INVALID_DATA )
			{
				return Constants.SURVEY_INVALID_DATA;
			}
			
			// A vertical line (equal x) runs due north (0) or due south (180); the same point
			// twice has no direction and gives invalid data. The dx == 0 branches below are
			// never reached.
			if (x1 == x2)
				dAnswer = (y2 > y1) ? 0 : (y2 < y1) ? 180 : Constants.SURVEY_INVALID_DATA;
			else
			{
				dy = (y2 - y1);
				dx = (x2 - x1);
				// Atan gives an angle from the x axis between -90 and 90 degrees, and the dx < 0
				// branches add or subtract PI to reach the right quadrant. Then 450 minus the
				// degrees turns it into a clockwise bearing from north. Example: (0,0) to (1,1)
				// gives 45 degrees, and 450 - 45 = 405, minus 360 = 45. (0,0) to (-1,0) gives PI,
				// so 450 - 180 = 270.
				acute = Math.Atan(dy / dx);
				if (dx > 0)
					x = acute;
				else if ((dy >= 0) && (dx < 0))
					x = PI + acute;
				else if ((dy < 0) && (dx < 0))
					x = -PI + acute;
				else if ((dy > 0) && (dx == 0))
					x = -PI / 2;
				else
					throw new Exception ("9999999, NAN");
				dAnswer = 450 - x * (180 / PI);
				if (dAnswer > 360.0) 
					dAnswer = dAnswer - 360;
			}
			return dAnswer;
		}     
		
        /// <summary>
        /// Reads CODES.DAT from the survey file's folder and splits each line on ';'. A line with
        /// at least two fields maps its first field to its last, and a later line replaces an
        /// earlier one with the same key. Any exception, such as a missing file, is swallowed,
        /// leaving whatever entries were already added.
        /// </summary>
        public static void LoadCodesDat( String _strSurveyFilename, ref Dictionary<String, String> _surveyCodeDictionary )
        {
            int lLine = 0;
            try
            {
                // Populate the dictionary first with the codes in the directory.
                String strDir = Path.GetDirectoryName( _strSurveyFilename );
                String strCodesPath = Path.Combine( strDir, "CODES.DAT" );
                lLine = 1;
                String[] arrayCodes = System.IO.File.ReadAllLines( strCodesPath );
                lLine = 2;
                if( arrayCodes.Length > 0 )
                {
                    lLine = 3;
                    for( int i = 0; i < arrayCodes.Length; i++ )
                    {
                        lLine++;
                        String strLine = arrayCodes[i];
                        String[] arrayVals = strLine.Split( new Char[] { ';' } );
                        if( arrayVals.Length - 1 > 0 )
                        {
                            if( _surveyCodeDictionary.ContainsKey( arrayVals[0] ) )
                            {
                                _surveyCodeDictionary.Remove( arrayVals[0] );
                            }
                            _surveyCodeDictionary[arrayVals[0]] = arrayVals[arrayVals.Length - 1];
                        }
                    }
                }
            }
            catch( System.Exception  )
            {
            }
        }

        /// <summary>
        /// Codes in the dictionary take priority; other codes are looked up under "CODE" in the
        /// shared SurveyValueDomain.
        /// </summary>
        public static String LookupSurveyCode( String _strCode, Dictionary<String,String> _dictionary )
        {
            String strDesc = "";
            if( _dictionary.ContainsKey( _strCode ) )
            {
                strDesc = _dictionary[_strCode];
            }
            else
            {
                strDesc = SurveyValueDomain.Instance.LookupValue( "CODE", _strCode );
            }

            return strDesc;
        }
        /// <summary>
        /// Copies the description, file name, line number and severity (as an int) into a new
        /// GenericSurveyError and pushes it onto the given queue.
        /// </summary>
        public static void PropogateError(ISurveyErrorQueue errorQueue, String _fName, Constants.SurveyErrorCode  _errorCode, Constants.SurveyErrorSeverity  _severity, int _lLineNumber, String _strDesc)
        {
            GenericSurveyError  pError     = new GenericSurveyError();
            pError.Description =   _strDesc;
            pError.Filename =   _fName;
            pError.LineNumber =   _lLineNumber;
            pError.severity =   (int)_severity;
            errorQueue.Push(pError);
            return;
        } 

    }
}
