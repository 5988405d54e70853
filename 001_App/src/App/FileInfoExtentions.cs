using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace App
{
    public static class FileInfoExtentions
    {
        /// <summary>
        /// Hands the file to the shell's Print verb; this needs an application registered for that
        /// verb. The Process object is disposed once started; the print job goes on.
        /// </summary>
        public static void print(this FileInfo value)
        {
            Process process = new Process()
            {
                StartInfo = {
                    FileName = value.FullName,
                    Verb = "Print"
                }
            };
            process.Start();
            process.Dispose();
        }
    }
}
