using System;
using System.IO;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProcessManagement.Tests
{
    /// <summary>
    /// Runs the program's own start-up initialisation (definition file, connection string, system
    /// master, tax rows) once against the seeded database that test.sh loads.
    /// </summary>
    public static class TestDatabase
    {
        private static bool s_Initialized;

        public static string BinDirectory
        {
            get { return Path.GetDirectoryName(typeof(TestDatabase).Assembly.Location); }
        }

        public static void Initialize()
        {
            if (s_Initialized) return;
            Environment.CurrentDirectory = BinDirectory;
            Assert.True(CommonMotions.Initialize(), "CommonMotions.Initialize failed against the seeded database");
            s_Initialized = true;
        }

        /// <summary>Runs SQL through the program's own free-SQL access class.</summary>
        public static void Execute(string sql)
        {
            Initialize();
            Assert.True(new IOAllFreeSQL().ExecuteNonQuery(sql), sql);
        }
    }
}
