using System;
using System.IO;

namespace ClassLibrary2
{
    /// <summary>
    /// This class is used to save exceptions that occur in the application to txt files
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Creates or overwrites a file in the working directory and writes the provided text in, with the date and time included in the filename.
        /// </summary>
        /// <param name="text">The content of the txt file.</param>
        public static void LogToFile(string text)
        {
            // Two calls within the same second share a filename, so the later text overwrites the
            // earlier.
            File.WriteAllText(DateTime.Now.ToString("yyyyMMddHHmmss") + "log.txt", text);
        }
    }
}
