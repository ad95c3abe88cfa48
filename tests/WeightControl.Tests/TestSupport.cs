using Mono.Data.Sqlite;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeightControl.Tests
{
    public static class TestSupport
    {
        public const string StateFile = "state.json";

        /// <summary>
        /// Makes the database file anew from the schema.
        /// </summary>
        public static void CreateDatabase()
        {
            File.Delete("WeightControl.db");
            using (SqliteConnection connection = new SqliteConnection("Data Source=WeightControl.db"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = File.ReadAllText("WeightControlDbContext.sql");
                command.ExecuteNonQuery();
            }
        }

        public static long Query(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=WeightControl.db"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Settings.Default of ClassLibrary2 and of the program.
        /// </summary>
        public static ApplicationSettingsBase ClassLibrarySettings => (ApplicationSettingsBase)typeof(ClassLibrary2.Logger).Assembly.GetType("ClassLibrary2.Properties.Settings").GetProperty("Default").GetValue(null);
        public static ApplicationSettingsBase ProgramSettings => (ApplicationSettingsBase)typeof(Weight.Control.WinForm.UCBase).Assembly.GetType("Weight.Control.WinForm.Properties.Settings").GetProperty("Default").GetValue(null);

        /// <summary>
        /// Mono reads application settings from the entry assembly's config, and xunit's test
        /// domain has none, so the settings of the program's App.config are put into each
        /// Settings.Default here, before any test, as the program's own config does for the
        /// program. (Under Mono the test domain's config sections are no longer found once EF
        /// has run.)
        /// </summary>
        static TestSupport()
        {
            foreach (ApplicationSettingsBase settings in new[] { ClassLibrarySettings, ProgramSettings })
            {
                ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/" + settings.GetType().FullName);
                foreach (SettingElement setting in section.Settings)
                {
                    settings[setting.Name] = Convert.ChangeType(setting.Value.ValueXml.InnerText, settings.Properties[setting.Name].PropertyType);
                }
            }
        }

        /// <summary>
        /// Writes what the device stand-ins answer.
        /// </summary>
        public static void WriteState(object state)
        {
            File.WriteAllText(StateFile, JsonConvert.SerializeObject(state));
        }
    }

    /// <summary>
    /// Starts the device stand-ins for a test class and stops them after it.
    /// </summary>
    public class DevicesFixture : IDisposable
    {
        public DevicesFixture()
        {
            TestSupport.WriteState(new { });
            Devices.DeviceStandIns.Start(TestSupport.StateFile);
        }

        public void Dispose()
        {
            Devices.DeviceStandIns.Stop();
        }
    }
}
