// Plain stand-in for the DotNetNuke host, which can't run here: only the types and members that the
// module calls, written from its callers. The database behind DataProvider is MariaDB.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.UI;
using MySqlConnector;

namespace DotNetNuke.Common
{
    public static class Globals
    {
        /// <summary>
        /// The host's page, which shows the module's list.
        /// </summary>
        public static string NavigateURL()
        {
            return HttpContext.Current.Request.Path;
        }
    }
}

namespace DotNetNuke.Common.Utilities
{
    public static class Null
    {
        public const int NullInteger = -1;
    }

    /// <summary>
    /// Fills objects from a data reader, each column into the property of the same name.
    /// </summary>
    public static class CBO
    {
        public static List<T> FillCollection<T>(IDataReader dr)
            where T : new()
        {
            var objects = new List<T>();
            using (dr)
            {
                while (dr.Read())
                    objects.Add(Fill<T>(dr));
            }
            return objects;
        }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        public static T FillObject<T>(IDataReader dr)
            where T : new()
        {
            using (dr)
            {
                return dr.Read() ? Fill<T>(dr) : default(T);
            }
        }

        private static T Fill<T>(IDataRecord dr)
            where T : new()
        {
            var obj = new T();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                PropertyInfo property = typeof(T).GetProperty(dr.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite && !dr.IsDBNull(i))
                    property.SetValue(obj, Convert.ChangeType(dr.GetValue(i), property.PropertyType), null);
            }
            return obj;
        }
    }
}

namespace DotNetNuke.Data
{
    /// <summary>
    /// Runs a stored routine with positional values on the database of the connection string
    /// "SiteSqlServer" in the config file, read when the provider is first used.
    /// </summary>
    public class DataProvider
    {
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString;

        private static readonly DataProvider _Instance = new DataProvider();

        public static DataProvider Instance()
        {
            return _Instance;
        }

        public IDataReader ExecuteReader(string procedureName, params object[] commandParameters)
        {
            return Command(procedureName, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
        }

        public object ExecuteScalar(string procedureName, params object[] commandParameters)
        {
            using (MySqlCommand command = Command(procedureName, commandParameters))
            using (command.Connection)
                return command.ExecuteScalar();
        }

        public void ExecuteNonQuery(string procedureName, params object[] commandParameters)
        {
            using (MySqlCommand command = Command(procedureName, commandParameters))
            using (command.Connection)
                command.ExecuteNonQuery();
        }

        private static MySqlCommand Command(string procedureName, object[] commandParameters)
        {
            var connection = new MySqlConnection(ConnectionString);
            var command = new MySqlCommand(string.Empty, connection);
            var names = new string[commandParameters.Length];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = "@p" + i;
                command.Parameters.AddWithValue(names[i], commandParameters[i]);
            }
            command.CommandText = "CALL " + procedureName + "(" + string.Join(", ", names) + ")";
            connection.Open();
            return command;
        }
    }
}

namespace DotNetNuke.Entities.Users
{
    public static class UserController
    {
        /// <summary>
        /// The stand-in's signed-in user, the one row of its Users.sql.
        /// </summary>
        public const int StandInUserId = 1;
    }
}

namespace DotNetNuke.Security
{
    public enum SecurityAccessLevel
    {
        Edit
    }
}

namespace DotNetNuke.Security.Permissions
{
    public static class ModulePermissionController
    {
        /// <summary>
        /// The stand-in's signed-in user is the one who edits the module.
        /// </summary>
        public static bool CanEditModuleContent(int userId)
        {
            return userId == Entities.Users.UserController.StandInUserId;
        }
    }
}

namespace DotNetNuke.Services.Exceptions
{
    public static class Exceptions
    {
        public static void LogException(Exception exc)
        {
            // A redirect ends its request by aborting the thread, which is no failure.
            if (!(exc is ThreadAbortException))
                Console.Error.WriteLine(exc);
        }

        /// <summary>
        /// Logs the failure and shows its message in the module.
        /// </summary>
        public static void ProcessModuleLoadException(Control ctrl, Exception exc)
        {
            LogException(exc);
            ctrl.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(exc.Message)));
        }
    }
}

namespace DotNetNuke.Services.Localization
{
    public static class Localization
    {
        /// <summary>
        /// Answers from the key, with no resource file: "AddContent" reads "Add Content".
        /// </summary>
        public static string GetString(string key, string resourceFile)
        {
            return Regex.Replace(key, "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
