using Mono.Data.Sqlite;
using Newtonsoft.Json;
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
                return System.Convert.ToInt64(command.ExecuteScalar());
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
    public class DevicesFixture : System.IDisposable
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
