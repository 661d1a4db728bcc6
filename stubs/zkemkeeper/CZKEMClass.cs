// Stand-in for the zkemkeeper terminal SDK and its fingerprint device, which can't be had here.
// A terminal answers when the folder named by ZKEM_DEVICES holds its punch log, "<IP>.txt",
// one punch a line: enrollNo,inOutMode,yyyy-MM-dd HH:mm:ss
using System;
using System.Globalization;
using System.IO;

namespace zkemkeeper
{
    public class CZKEMClass
    {
        string logFile;
        string[] records = new string[0];
        int position;

        /// <summary>
        /// Port is ignored in this stub, which only looks for a log file named after the IP; the
        /// real SDK connects to the terminal over the network at that IP and port.
        /// </summary>
        public bool Connect_Net(string IPAdd, int Port)
        {
            string folder = Environment.GetEnvironmentVariable("ZKEM_DEVICES");
            logFile = folder == null ? null : Path.Combine(folder, IPAdd + ".txt");
            if (logFile != null && !File.Exists(logFile))
                logFile = null;
            return logFile != null;
        }

        public bool ReadGeneralLogData(int dwMachineNumber)
        {
            if (logFile == null || !File.Exists(logFile))
                return false;
            records = File.ReadAllLines(logFile);
            position = 0;
            return true;
        }

        public bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode, out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
        {
            while (position < records.Length && records[position].Trim() == "")
                position++;
            dwEnrollNumber = null;
            dwVerifyMode = dwInOutMode = dwYear = dwMonth = dwDay = dwHour = dwMinute = dwSecond = 0;
            if (position >= records.Length)
                return false;
            string[] fields = records[position++].Split(',');
            DateTime time = DateTime.ParseExact(fields[2].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            dwEnrollNumber = fields[0].Trim();
            dwInOutMode = int.Parse(fields[1]);
            dwYear = time.Year;
            dwMonth = time.Month;
            dwDay = time.Day;
            dwHour = time.Hour;
            dwMinute = time.Minute;
            dwSecond = time.Second;
            dwWorkCode = 0;
            return true;
        }
    }
}
