// Runs each test through the dashboard as the program joins it, under Mono and Xvfb: writes the
// Files beside this exe, closes each message box from a timer and takes the sync's post on its
// own HttpListener. The last line is "N passed, N failed".
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LorraBex.Tests
{
    static class Program
    {
        /// <summary>
        /// BaseDirectory ends with a separator, so file names are appended to it directly.
        /// </summary>
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Texts of closed boxes, in the order they were closed; each Open clears it.
        /// </summary>
        static readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Path and body of the last request the listener received; each request overwrites it, and
        /// Open resets it to null so a test can assert nothing was sent.
        /// </summary>
        static string Posted;
        static string Reply;
        static string Service;

        [STAThread]
        static int Main()
        {
            // A WinForms timer ticks on the UI thread from whichever message loop is running,
            // including one a modal box runs, so a box shown during a click is closed instead of
            // blocking the test.
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is frm_MainDashborad)).ToArray())
                {
                    // If a box has no private msgbox_text field, GetField gives null and this line
                    // throws.
                    Shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            closer.Start();
            // Binding port 0 makes the system choose a free port; it is released again so the
            // HttpListener can take it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Service = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(Service + "/");
            listener.Start();
            // A background thread does not keep the process alive after Main returns; it answers
            // one request at a time.
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    Posted = context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Reply is read when each request arrives, so a test that changes it affects
                    // the next post only.
                    byte[] reply = Encoding.UTF8.GetBytes(Reply);
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();

            int passed = 0, failed = 0;
            // Tests are found by reflection as private static methods named Test…; each calls
            // Open, which rewrites the files, so one test's deletions do not carry over to the
            // next.
            foreach (MethodInfo test in typeof(Program).GetMethods(BindingFlags.Static | BindingFlags.NonPublic).Where(m => m.Name.StartsWith("Test")))
            {
                // Invoke wraps a failed assertion in TargetInvocationException, so the inner
                // exception is the one printed.
                try { test.Invoke(null, null); passed++; Console.WriteLine("PASS " + test.Name); }
                catch (TargetInvocationException e) { failed++; Console.WriteLine("FAIL " + test.Name + ": " + e.InnerException); }
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            return failed == 0 ? 0 : 1;
        }

        // Two terminals, only the first with a log; four people, the fourth not enrolled.
        static frm_MainDashborad Open()
        {
            Directory.CreateDirectory(Dir + "Files");
            Directory.CreateDirectory(Dir + "devices");
            // The last field of each terminal line is this run's listener, so the sync's post
            // reaches it.
            File.WriteAllText(Dir + "Files/DevicesDetail.txt", "1,Main Gate,127.0.0.1,00-00-00-00-00-01,4370,0," + Service + "\n2,Back Gate,127.0.0.2,00-00-00-00-00-02,4370,0," + Service + "\n");
            File.WriteAllText(Dir + "Files/hr.txt", "1,Ali,Khan,North,Active,1\n2,Sara,Ahmed,North,Active,1\n3,Omar,Aziz,South,Active,1\n4,Hina,Raza,South,Left,0\n");
            // Traced for 2024-03-07: person 1's in-punches 08:00 then 00:05 leave 12:05 AM, the
            // out-punch gives 12:00 PM; person 2 gets 1:07 PM in, mode 2 is dropped and the
            // out-punch on the 8th leaves N/A; person 3 has no punch; person 4 is not enrolled.
            File.WriteAllText(Dir + "devices/127.0.0.1.txt", "1,0,2024-03-07 08:00:00\n1,0,2024-03-07 00:05:00\n1,1,2024-03-07 12:00:00\n2,0,2024-03-07 13:07:00\n2,2,2024-03-07 14:00:00\n2,1,2024-03-08 17:00:00\n4,0,2024-03-07 09:00:00\n");
            // Set before the form exists so its connect calls find the log folder.
            Environment.SetEnvironmentVariable("ZKEM_DEVICES", Dir + "devices");
            Shown.Clear();
            Posted = null;
            // A numeric reply counts as success; the tests expect "ok" to make the dashboard ask
            // to try later.
            Reply = "3";
            var form = new frm_MainDashborad();
            form.Show();
            return form;
        }

        static T Field<T>(frm_MainDashborad form, string name)
        {
            // A wrong name gives a null FieldInfo and a NullReferenceException; T must match the
            // field's type or the cast throws.
            return (T)typeof(frm_MainDashborad).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static Color StatusIcon(frm_MainDashborad form)
        {
            // The icon is judged by the colour of one pixel, so a test needs only the red and
            // green channels, not the bitmap itself.
            return ((Bitmap)Field<PictureBox>(form, "pb_DeviceStatus").Image).GetPixel(14, 12);
        }

        static void Sync(frm_MainDashborad form, int terminal, DateTime date)
        {
            // A negative terminal leaves the selection as Open left it, with no terminal chosen;
            // setting SelectedIndex also makes the form connect.
            if (terminal >= 0)
                Field<ComboBox>(form, "cb_Terminal_Dashboard").SelectedIndex = terminal;
            Field<DateTimePicker>(form, "dateTimePicker1").Value = date;
            // PerformClick runs the handler on this thread before returning; boxes it shows are
            // closed by the timer.
            Field<Button>(form, "btn_Sync_Attendance").PerformClick();
        }

        static void TestStartListsTerminalsInOrder()
        {
            using (var form = Open())
                Assert.Equal(new object[] { "Main Gate", "Back Gate" }, Field<ComboBox>(form, "cb_Terminal_Dashboard").Items.Cast<object>());
            File.Delete(Dir + "Files/DevicesDetail.txt");
            using (var form = new frm_MainDashborad())
            {
                // The constructor itself shows exactly one box naming the missing file, before the
                // form is shown.
                Assert.Contains("DevicesDetail.txt", Assert.Single(Shown));
                form.Show();
                Assert.True(form.Visible);
                // The form still opens, with an empty terminal list.
                Assert.Empty(Field<ComboBox>(form, "cb_Terminal_Dashboard").Items);
            }
        }

        static void TestChoosingTerminalConnects()
        {
            using (var form = Open())
            {
                Field<ComboBox>(form, "cb_Terminal_Dashboard").SelectedIndex = 0;
                Assert.True(Field<bool>(form, "isConnected"));
                Assert.True(StatusIcon(form).G > StatusIcon(form).R);
                Field<ComboBox>(form, "cb_Terminal_Dashboard").SelectedIndex = 1;
                Assert.False(Field<bool>(form, "isConnected"));
                Assert.True(StatusIcon(form).R > StatusIcon(form).G);
                Assert.Empty(Shown);
            }
        }

        // 12-hour times, the last punch of a mode winning, other modes and dates left out, "N/A"
        // for an enrolled person with no punch, no row for one not enrolled.
        static void TestSyncPostsTheDaysTable()
        {
            using (var form = Open())
            {
                Sync(form, 0, new DateTime(2024, 3, 7));
                Assert.Equal("/api/EmployeeAttendanceAPI/InsertUpdateEmployeeAttendance [{\"PersonnelId\":\"1\",\"CheckInTime\":\"12:05 AM\",\"CheckOutTime\":\"12:00 PM\",\"Date\":\"2024-03-07\"},"
                    + "{\"PersonnelId\":\"2\",\"CheckInTime\":\"1:07 PM\",\"CheckOutTime\":\"N/A\",\"Date\":\"2024-03-07\"},{\"PersonnelId\":\"3\",\"CheckInTime\":\"N/A\",\"CheckOutTime\":\"N/A\",\"Date\":\"2024-03-07\"}]", Posted);
                Assert.Equal(new[] { "Attendance Synced Successfully." }, Shown);
            }
        }

        static void TestDataTableToJson()
        {
            var table = new DataTable();
            table.Columns.Add("A");
            table.Columns.Add("B");
            table.Rows.Add("1", "x");
            table.Rows.Add("2", "y");
            using (var form = Open())
            {
                Assert.Equal("[{\"A\":\"1\",\"B\":\"x\"},{\"A\":\"2\",\"B\":\"y\"}]", form.DataTableToJSONWithStringBuilder(table));
                // A table with no rows gives an empty string rather than "[]".
                Assert.Equal("", form.DataTableToJSONWithStringBuilder(new DataTable()));
            }
        }

        static void TestNothingPostedWithoutTerminalOrPunch()
        {
            using (var form = Open())
            {
                Sync(form, -1, new DateTime(2024, 3, 7));
                // The 9th has no punch, so the dashboard reports no record and posts nothing.
                Sync(form, 0, new DateTime(2024, 3, 9));
                Assert.Equal(new[] { "No Device is Selected", "Record not found." }, Shown);
                Assert.Null(Posted);
            }
        }

        static void TestUnreachableTerminalOrBadReplyAsksToTryLater()
        {
            using (var form = Open())
            {
                // The back gate cannot connect, so nothing is posted.
                Sync(form, 1, new DateTime(2024, 3, 7));
                Assert.Null(Posted);
                Reply = "ok";
                // The post is made, but "ok" is not a count, so the reply is refused.
                Sync(form, 0, new DateTime(2024, 3, 7));
                Assert.NotNull(Posted);
                Assert.Equal(new[] { "Please try again later.", "Please try again later." }, Shown);
            }
        }
    }
}
