using Dapper;
using System;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace VelriTo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            CreateDatabase();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(Globals.Main = new Main());
        }

        /// <summary>
        /// Creates the category tables from nodes.sql beside the program.
        /// </summary>
        public static void CreateDatabase()
        {
            using (var conn = new SQLiteConnection(Globals.ConnString))
            {
                conn.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nodes.sql")));
            }
        }
    }
}
