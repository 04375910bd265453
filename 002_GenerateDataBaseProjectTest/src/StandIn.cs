namespace GenerateDataBaseProjectTest
{
    using System;
    using System.Configuration;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// What the tests need of the SQL Server stand-in that stubs/run starts
    /// </summary>
    internal static class StandIn
    {
        /// <summary>
        /// The server named in the test project's App.config
        /// </summary>
        public static string Server
        {
            get { return ConfigurationManager.AppSettings["server"]; }
        }

        /// <summary>
        /// Runs an action on fresh connections and returns what the stand-in logged meanwhile
        /// </summary>
        public static string LogOf(Action action)
        {
            string log = Environment.GetEnvironmentVariable("SQLSTANDIN_LOG");
            Assert.IsNotNull(log, "run the tests through stubs/run");
            SqlConnection.ClearAllPools();
            long start = new FileInfo(log).Length;
            action();
            using (var reader = new StreamReader(File.Open(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                reader.BaseStream.Seek(start, SeekOrigin.Begin);
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Asserts that the parts stand in the text in this order
        /// </summary>
        public static void AssertInOrder(string text, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                int found = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.IsTrue(found >= 0, "'" + part + "' missing after position " + at + " of:\n" + text);
                at = found + part.Length;
            }
        }

        /// <summary>
        /// Acts on a form of type T as a user would, once the next dialog opens it
        /// </summary>
        public static void WhenOpened<T>(Action<T> user) where T : Form
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, args) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    user(form);
                }
            };
            timer.Start();
        }
    }
}
