using System;
using System.Runtime.InteropServices;

namespace SvyDrv 
{	
	/// <summary>
	/// This is the main interface into the survey drivers 
	/// </summary>
	[Guid("855A4198-A9FD-44FD-BC11-7CFA0611F40C")]
	public class SurveyFactory
	{
		/// <summary>
		/// The code from IsValidTraverseFile picks the reader: 1 and 2 both use NORVILIATraverse, 3 uses
		/// EMBaseline, and any other value returns null.
		/// </summary>
		public ITraverse OpenTraverseFile( string _strFilename )
		{
			int iExt = SurveyUtilities.IsValidTraverseFile(_strFilename);
			switch(iExt)
			{
					//.NORVILIA
				case 1:
					NORVILIATraverse pTraverse = new NORVILIATraverse();
					pTraverse.OpenTraverse(_strFilename);
					return pTraverse;

					//.TRV
				case 2:
					NORVILIATraverse pTraverse2 = new NORVILIATraverse();
					pTraverse2.OpenTraverse(_strFilename);
					return pTraverse2;

					//.TVR
				case 3:
					EMBaseline pBaseline = new EMBaseline();
					pBaseline.OpenSurvey(_strFilename);
					return pBaseline;

				default:
					break;
			}
			return null;
		}

		public ISurvey OpenEMSurveyFile( string _strFilename )
		{
			EMSurvey pSurvey = new EMSurvey();
			pSurvey.OpenSurvey(_strFilename);
			return pSurvey;
		}

		public ISurvey OpenLMN830SurveyFile( string _strFilename )
		{
			LMN830Survey pSurvey = new LMN830Survey();
			pSurvey.OpenSurvey(_strFilename);
			return pSurvey;
		}

		public ISurvey OpenProSurveyFile( string _strFilename )
		{
			ProSurvey pSurvey = new ProSurvey();
			pSurvey.OpenSurvey(_strFilename);
			return pSurvey;
		}

		public ITraverse OpenBaselineFile( string _strFilename )
		{
			EMBaseline pBaseLine = new EMBaseline();
			pBaseLine.OpenSurvey(_strFilename);
			return pBaseLine;
		}

		/// <summary>
		/// This entry point will attempt to open any type of survey file.
		/// </summary>
		/// <param name="_strFilename"></param>
		/// <returns></returns>
		public ISurvey OpenSurveyFile( string _strFilename )
		{
			object pSurvey = null;
			string lowerCase = _strFilename.ToLower();

			int isExtensionOffset = 3;
			int extensionLength = 3;
			// Takes the last three characters, so "job.em" gives ".em". Names shorter than four
			// characters make Substring throw.
			string _strExtensionCheck = lowerCase.Substring(_strFilename.Length - isExtensionOffset, extensionLength);

			// Takes the last four characters for ".830" and ".pro", for example "site.830" gives
			// ".830".
			string _strExtensionCheck_830 = lowerCase.Substring(_strFilename.Length - extensionLength - 1, extensionLength + 1);

			// ".em" and ".cl" are checked first; both are opened as EM surveys.
			if (_strExtensionCheck.CompareTo(".em") == 0 || _strExtensionCheck.CompareTo(".cl") == 0)
			{
				pSurvey = OpenEMSurveyFile(_strFilename);
			}
			else if (_strExtensionCheck_830.CompareTo(".830") == 0)
			{
				pSurvey = OpenLMN830SurveyFile(_strFilename);
			}
			else if (_strExtensionCheck_830.CompareTo(".pro") == 0)
			{
				pSurvey = OpenProSurveyFile(_strFilename);
			}
			else
			{
				throw new Exception("Could not open file. SvyDrv.SurveyFactory.OpenSurveyFile " + _strFilename + " has an unrecognized survey/traverse extension");
			}
			return (ISurvey)pSurvey;
		}
	}
}
