/*
 * One shared instance collects error messages and integer locations in two separate lists, which
 * grow independently through their add methods and are emptied together by ClearError, so nothing
 * pairs a message with a location.
 */
using System.Collections.Generic;

namespace SYMELOR.Desktop
{
    public class ErrorManager
    {
        static readonly ErrorManager instance = new ErrorManager();  // Singleton

        public List<string> ErrorMessages { get; private set; }
        public List<int> ErrorLocations { get; private set; }

        /// <summary>
        /// Private, so Instance is the only way to reach the two lists.
        /// </summary>
        private ErrorManager()
        {
            ErrorMessages = new List<string>();
            ErrorLocations = new List<int>();
        }

        public static ErrorManager Instance
        {
            get { return instance; }
        }

        public void AddErrorMessage(string message)
        {
            ErrorMessages.Add(message);
        }

        public void AddErrorLocations(int number)
        {
            ErrorLocations.Add(number);
        }

        public void ClearError()
        {
            ErrorMessages.Clear();
            ErrorLocations.Clear();
        }
    }
}
