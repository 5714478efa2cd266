/*
 * Provides the assembly-wide setup and helpers that the fixtures share. Before any test,
 * StartServer copies the server's data files into a new temporary directory, picks a free loopback
 * port, starts FennonorServer there and sets http_proxy to it; StopServer stops it after all
 * tests. The static helpers reach private fields and methods through reflection, run the WinForms
 * message loop until a condition holds, and collect and close message boxes. KeepsLogin is a base
 * class whose SetUp and TearDown save and put back the stored login.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace Mobster.Tests
{
    /// <summary>
    /// Starts the web stand-in once for all tests and points the program's proxy setting at it.
    /// </summary>
    [SetUpFixture]
    public class TestSupport
    {
        public static FennonorServer.Server Server;
        public static string DataDir;

        [SetUp]
        public void StartServer()
        {
            // A new GUID-named directory for each run, so files that tests rewrite, such as
            // version.xml, never change the source data.
            DataDir = Path.Combine(Path.GetTempPath(), "mobster-data-" + Guid.NewGuid());
            Directory.CreateDirectory(DataDir);
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "stubs/FennonorServer/data")))
                File.Copy(file, Path.Combine(DataDir, Path.GetFileName(file)));
            // Binding to port 0 lets the OS choose a free port, which is read and then released
            // for the server to use.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new FennonorServer.Server(port, DataDir);
            Server.Start();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port + "/");
        }

        [TearDown]
        public void StopServer()
        {
            Server.Stop();
        }

        public static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("MOBSTER_ROOT") ?? AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from MOBSTER_ROOT or the test binary folder until a folder holds
                // Mobster.sln; if none does, dir becomes null above the drive root and
                // Path.Combine throws.
                while (!File.Exists(Path.Combine(dir, "Mobster.sln")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>Reads a private field, such as a designer control.</summary>
        public static T Get<T>(object obj, string field)
        {
            // Walks the base-type chain because GetField with NonPublic does not return private
            // fields declared in base classes; throws ArgumentException naming the field if no
            // type has it.
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(obj);
            }
            throw new ArgumentException(field);
        }

        /// <summary>Calls a private method, such as an event handler.</summary>
        public static object Call(object obj, string method, params object[] args)
        {
            // The method name must be unique on the runtime type, since GetMethod by name throws
            // AmbiguousMatchException for overloads.
            return obj.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obj, args);
        }

        /// <summary>Runs the UI loop until the condition holds; fails after the timeout.</summary>
        public static void Pump(Func<bool> until, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            // The condition is checked first, so one that already holds returns without pumping;
            // each pass runs DoEvents and then sleeps 20 ms.
            while (!until())
            {
                if (DateTime.Now > end)
                    Assert.Fail("timed out waiting on the UI");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs the action and closes every message box it shows, returning each box's caption and text.
        /// </summary>
        public static List<string> Messages(Action action)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Copies the open-forms collection before closing any form, because closing
                // changes Application.OpenForms during enumeration.
                foreach (Form form in new List<Form>(OpenForms()))
                {
                    // Boxes are found by type name, and every private string field is appended to
                    // the caption to get the box's text.
                    if (form.GetType().Name != "MessageBoxForm")
                        continue;
                    string text = form.Text;
                    foreach (FieldInfo f in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                        if (f.FieldType == typeof(string))
                            text += "\n" + f.GetValue(form);
                    messages.Add(text);
                    form.Close();
                }
            };
            // A WinForms timer ticks only while the action pumps messages, for example inside a
            // message box's own modal loop.
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        static IEnumerable<Form> OpenForms()
        {
            // Wraps the non-generic FormCollection as IEnumerable<Form> so that it can fill a
            // List<Form>.
            foreach (Form form in Application.OpenForms)
                yield return form;
        }
    }

    /// <summary>
    /// Puts back the stored login that a test changes.
    /// </summary>
    public class KeepsLogin
    {
        /// <summary>
        /// Login saved before each test, with nulls kept as empty strings.
        /// </summary>
        string username, password;

        [SetUp]
        public void SaveLogin()
        {
            username = Options.Value.Username ?? "";
            password = Options.Value.Password ?? "";
        }

        [TearDown]
        public void RestoreLogin()
        {
            Options.Value.SetLogin(username, password);
        }
    }
}
