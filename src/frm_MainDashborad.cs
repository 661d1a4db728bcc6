/*
 * Loads a list of attendance terminals from a comma-separated file into the dashboard's terminal
 * box, and connects to a terminal through the zkemkeeper SDK when one is chosen. On Sync it reads
 * that terminal's attendance log for the picked date. The selection handler stores the terminal's
 * IP, port and API base address in fields that the Sync handler reuses, so a terminal must be
 * selected before syncing. For each enrolled employee in hr.txt, Sync builds one row of check-in
 * and check-out times, turns the table into a JSON array and POSTs it only if at least one time
 * was found. Exceptions in either handler end in a message box rather than propagating.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using zkemkeeper;
using Newtonsoft.Json;
using LorraBex.Properties;

namespace LorraBex
{
    public partial class frm_MainDashborad : Form
    {
        /// <summary>
        /// Holds the result of the last Connect_Net call made by the selection handler; it drives
        /// the status icon.
        /// </summary>
        bool isConnected = false;
        /// <summary>
        /// Machine number passed to both log-reading SDK calls.
        /// </summary>
        int iMachineNO = 1;
        string filePath;
        string fullPath;
        string Time;
        string Date;
        string enrollNo;
        string Name;
        string Password;
        string UName;
        string UenrollNo;
        string UPassword;
        bool Enable;
        bool UEnable;
        int verifyMode;
        int InOutMode;
        int Year;
        int Month;
        int Day;
        int Hour;
        int Minute;
        int Second;
        int WorkCode;
        int Priv;
        int UPriv;
        int recordCounter;
        string AID;
        string AName;
        string CheckIn;
        string CheckOut;
        string ID;
        string name;
        string Father;
        string Campus;
        string Status;
        string IsEnrolled;
        DataTable dt;
        string[] textData;
        string IP;
        string PortNo;
        string deviceName;
        string MAC;
        /// <summary>
        /// API base address taken from the seventh field (index 6) of the selected terminal's line;
        /// Sync appends the endpoint path to it.
        /// </summary>
        string SyncURL_API;

        /// <summary>
        /// Single SDK instance shared by both handlers; Sync connects again with the same IP and
        /// port before reading logs.
        /// </summary>
        public CZKEMClass axCZKEM1 = new CZKEMClass();

        public frm_MainDashborad()
        {
            InitializeComponent();
            LoadComboBoxValues();
        }

        /// <summary>
        /// Splits each line of DevicesDetail.txt on commas and adds its second field (index 1) to
        /// the box. A missing file, or a line with no comma, jumps to the catch, and entries added
        /// before that point stay in the box.
        /// </summary>
        private void LoadComboBoxValues()
        {
            try
            {
                filePath = System.Windows.Forms.Application.StartupPath + @"\Files\";
                filePath += "DevicesDetail.txt";
                fullPath = Path.GetFullPath(filePath);
                textData = File.ReadAllLines(fullPath);

                for (int i = 0; i < textData.Length; i++)
                {
                    deviceName = textData[i].Split(',')[1];
                    cb_Terminal_Dashboard.Items.Add(deviceName);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "attendance-sync.example 18.1.0000", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Rereads DevicesDetail.txt and takes the first line whose name field equals the selected
        /// text, reading IP (index 2), MAC (3), port (4) and API base (6). If no line matches,
        /// these fields keep their previous values. The Connect_Net result then picks the checked
        /// or cancel icon, and a non-numeric port throws into the catch.
        /// </summary>
        private void cb_Terminal_Dashboard_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                filePath = System.Windows.Forms.Application.StartupPath + @"\Files\";
                filePath += "DevicesDetail.txt";
                fullPath = Path.GetFullPath(filePath);
                textData = File.ReadAllLines(fullPath);

                for(int i = 0; i < textData.Length; i++)
                {
                    deviceName = textData[i].Split(',')[1];
                    if(deviceName == cb_Terminal_Dashboard.Text)
                    {
                        IP = textData[i].Split(',')[2];
                        MAC = textData[i].Split(',')[3];
                        PortNo = textData[i].Split(',')[4];
                        SyncURL_API = textData[i].Split(',')[6];
                        break;
                    }
                }

                isConnected = axCZKEM1.Connect_Net(IP, Convert.ToInt32(PortNo));

                if (isConnected)
                {
                    pb_DeviceStatus.Image = LorraBex.Properties.Resources._002_checked;
                }else
                {
                    pb_DeviceStatus.Image = LorraBex.Properties.Resources._001_cancel;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "attendance-sync.example 18.1.0000", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Rebuilds the attendance table on every click, then reconnects to the terminal stored by
        /// the selection handler. If that connection fails, no file is read and "Please try again
        /// later." is shown.
        /// </summary>
        private void btn_Sync_Attendance_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Stops before any device call when no terminal text is present, since IP and port
                // would not be set.
                if(cb_Terminal_Dashboard.Text == "")
                {
                    MessageBox.Show("No Device is Selected", "attendance-sync.example 18.1.0000", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // The column names become the JSON keys sent to the API.
                dt = new DataTable();

                dt.Columns.Add("PersonnelId");
                dt.Columns.Add("CheckInTime");
                dt.Columns.Add("CheckOutTime");
                dt.Columns.Add("Date");

                recordCounter = 0;
                int hour12 = 0;
                int anyAttendance = 0;
                if (axCZKEM1.Connect_Net(IP, Convert.ToInt32(PortNo)))
                {
                    filePath = System.Windows.Forms.Application.StartupPath + @"\Files\";
                    filePath += "hr.txt";
                    fullPath = Path.GetFullPath(filePath);
                    textData = File.ReadAllLines(fullPath);

                    // Each hr.txt line is read as id, name, father, campus, status and enrolled
                    // flag; only lines whose sixth field is exactly "1" produce a row.
                    for (int i = 0; i < textData.Length; i++)
                    {
                        ID = textData[i].Split(',')[0];
                        Name = textData[i].Split(',')[1];
                        Father = textData[i].Split(',')[2];
                        Campus = textData[i].Split(',')[3];
                        Status = textData[i].Split(',')[4];
                        IsEnrolled = textData[i].Split(',')[5];
                        if (IsEnrolled == "1")
                        {
                            AID = ID;
                            AName = Name;
                            CheckIn = null;
                            CheckOut = null;
                            recordCounter++;
                            // The log is loaded again for every enrolled employee, and the while
                            // loop then walks every record from the start.
                            if (axCZKEM1.ReadGeneralLogData(iMachineNO))
                            {
                                while (axCZKEM1.SSR_GetGeneralLogData(iMachineNO, out enrollNo, out verifyMode, out InOutMode, out Year, out Month, out Day, out Hour, out Minute, out Second, ref WorkCode))
                                {
                                    hour12 = 0;
                                    // Zero-pads single-digit month and day, so the string has the
                                    // same yyyy,MM,dd shape as the picker's formatted date and the
                                    // two can be compared as plain text.
                                    Date = Year + "," + (Month < 10 ? "0" + Month : Month.ToString())  + "," + (Day < 10 ? "0" + Day : Day.ToString());
                                    if (dateTimePicker1.Value.Date.ToString("yyyy,MM,dd") == Date)
                                    {
                                        // Converts to 12-hour form: Hour 13 gives 1, Hour 0 gives
                                        // 12, Hour 12 stays 12. With Hour 9 and Minute 5 the text
                                        // is "9:05 AM"; Hour 12 gets PM.
                                        if (Hour > 12)
                                        {
                                            hour12 = Hour - 12;
                                        }
                                        else if (Hour == 0)
                                        {
                                            hour12 = 12;
                                        }
                                        else
                                        {
                                            hour12 = Hour;
                                        }
                                        Time = hour12 + ":" + (Minute < 10 ? "0" + Minute : Minute.ToString()) + " " + (Hour >= 12 ? "PM" : "AM");
                                        // Only records whose enrollment number equals the employee
                                        // ID count. Mode 0 sets check-in, mode 1 sets check-out,
                                        // and any other mode is ignored. A later record of the
                                        // same mode overwrites an earlier one, so the last one
                                        // read wins.
                                        if (AID == enrollNo)
                                        {
                                            if (InOutMode == 0)
                                            {
                                                CheckIn = Time;
                                            }
                                            else if (InOutMode == 1)
                                            {
                                                CheckOut = Time;
                                            }
                                        }
                                    }
                                }
                                // Every enrolled employee gets a row, with "N/A" for a missing
                                // time, whether or not any record matched.
                                dt.Rows.Add(AID, CheckIn == null ? "N/A" : CheckIn, CheckOut == null ? "N/A" : CheckOut, dateTimePicker1.Value.Date.ToString("yyyy-MM-dd"));
                                if (CheckIn != null || CheckOut != null)
                                    anyAttendance = 1;
                            }
                        }
                    }
                    // The POST happens only when at least one employee has a time; otherwise
                    // "Record not found." is shown.
                    if (anyAttendance == 1)
                    {
                        string jsonString = DataTableToJSONWithStringBuilder(dt);

                        // Sets TLS 1.2 for the whole process before the request is created.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        var httpRequest = (HttpWebRequest)WebRequest.Create(SyncURL_API + @"/api/EmployeeAttendanceAPI/InsertUpdateEmployeeAttendance");

                        httpRequest.Method = "POST";
                        httpRequest.ContentType = "application/json";
                        // The body must be written and closed before GetResponse sends the
                        // request.
                        using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
                        {
                            streamWriter.Write(jsonString);
                            streamWriter.Flush();
                            streamWriter.Close();
                        }
                        using (var httpResponse = httpRequest.GetResponse())
                        using (Stream responseStream = httpResponse.GetResponseStream())
                        using (StreamReader streamReader = new StreamReader(responseStream))
                        {
                            string json = streamReader.ReadToEnd();

                            // The reply is parsed as an integer. A body that is not one throws
                            // into the catch, so the success message appears only after a parsable
                            // reply.
                            int result = Newtonsoft.Json.JsonConvert.DeserializeObject<int>(json);
                        }
                        MessageBox.Show("Attendance Synced Successfully.", "attendance-sync.example 18.1.0000", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Record not found.", "attendance-sync.example 18.1.0000", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show("Please try again later.", "attendance-sync.example 18.1.0000", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                // Every exception, whether from files, the device, HTTP or parsing, is shown with
                // the same generic message.
                MessageBox.Show("Please try again later.", "attendance-sync.example 18.1.0000", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Builds a JSON array with one object per row, using column names as keys and each value's
        /// ToString as a string. For a table with no rows it returns an empty string, not "[]". One
        /// row with id 5 gives [{"PersonnelId":"5","CheckInTime":"9:05
        /// AM","CheckOutTime":"N/A","Date":"..."}].
        /// </summary>
        public string DataTableToJSONWithStringBuilder(DataTable table)
        {
            var JSONString = new StringBuilder();
            if (table.Rows.Count > 0)
            {
                JSONString.Append("[");
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    JSONString.Append("{");
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        // A comma follows every field but the last, so no object ends with a
                        // trailing comma.
                        if (j < table.Columns.Count - 1)
                        {
                            JSONString.Append("\"" + table.Columns[j].ColumnName + "\":" + "\"" + table.Rows[i][j].ToString() + "\",");
                        }
                        else if (j == table.Columns.Count - 1)
                        {
                            JSONString.Append("\"" + table.Columns[j].ColumnName + "\":" + "\"" + table.Rows[i][j].ToString() + "\"");
                        }
                    }
                    // The same rule applies between objects: the last one closes without a comma.
                    if (i == table.Rows.Count - 1)
                    {
                        JSONString.Append("}");
                    }
                    else
                    {
                        JSONString.Append("},");
                    }
                }
                JSONString.Append("]");
            }
            return JSONString.ToString();
        }
    }
}
