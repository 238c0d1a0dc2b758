using System;
using System.Collections.Generic;
using System.IO;
using SvyDrv;

namespace SvyDrv.Tests
{
    /// <summary>
    /// Finds the data files copied beside the test assembly and drains error queues.
    /// </summary>
    internal static class TestData
    {
        public static string Path(string _strRelative)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", _strRelative);
        }

        public static List<string> Errors(ISurveyErrorQueue _errors)
        {
            List<string> messages = new List<string>();
            while (!_errors.IsEmpty())
            {
                ISurveyError error = _errors.Pop();
                messages.Add(error.LineNumber + ": " + error.Description);
            }
            return messages;
        }
    }
}
