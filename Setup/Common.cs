using System.Diagnostics;

namespace Setup
{
    public class Common
    {
        public Common()
        {
        }


 

        /// <summary>
        /// Runs a program without a window and returns its standard output followed by its standard
        /// error, only after the program has closed its output.
        /// </summary>
        public static string ExecuteCmd(string CommandFileName, string Arguments)
        {
            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.FileName = CommandFileName;
            p.StartInfo.Arguments = Arguments;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
            p.Start();

            // Standard error is read alongside, so a program that fills its error pipe first
            // cannot block before it closes its output.
            System.Threading.Tasks.Task<string> error = p.StandardError.ReadToEndAsync();
            string output = p.StandardOutput.ReadToEnd() + error.Result;
            p.Close();
            return output;
        }
    }
}
