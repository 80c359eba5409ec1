using System;
using System.IO;

namespace FT.GenericBL
{
    public static class ErrorLog
    {
        /// <summary>
        /// Appends one entry to App_Data/ErrorLog.txt under the application's folder; the stack trace
        /// goes in only when strStackTraceStatus is "Y".
        /// </summary>
        public static void WriteLog(string strFileName, string strMethodName, string strStackTraceStatus, Exception exp)
        {
            string strFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            string strEntry = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + " | " + strFileName + " | " + strMethodName
                + " | " + exp.GetType().FullName + ": " + exp.Message + Environment.NewLine;

            if (strStackTraceStatus == "Y")
            {
                strEntry += exp.StackTrace + Environment.NewLine;
            }
            Directory.CreateDirectory(strFolder);
            File.AppendAllText(Path.Combine(strFolder, "ErrorLog.txt"), strEntry);
        }
    }
}
