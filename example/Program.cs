/*
 * Runs each part of the library once against one server named on the command line, printing
 * results to standard output and log lines to standard error. Main turns the arguments into one
 * ConfigParamsImpl that every step shares. It then calls the steps in a fixed order: availability,
 * DN browsing, schema, source columns, preview, mapping records, filters and one task on the
 * thread pool. ReadSchema must come before the source columns, because GetColumns takes the schema
 * it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Threading;
using CALBEREL.Atlas.Log;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Preview;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Schema;
using CALBEREL.Atlas.VDir.LDAP.Rfc2251;

namespace VDirAdapterLDAPEngineCommon.Example
{
    /// <summary>
    /// Runs each job of the library once against a server and prints what came back:
    /// HOST PORT BASEDN FILTER [USERDN PASSWORD]
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Passed to every library call as the adapter name; the pool and its workers put it in
        /// front of their log lines.
        /// </summary>
        private const string AdapterName = "Example";

        public static int Main(string[] a_args)
        {
            // Only four or six arguments are accepted; the optional pair is the user DN and its
            // password.
            if (a_args.Length != 4 && a_args.Length != 6)
            {
                Console.Error.WriteLine("usage: HOST PORT BASEDN FILTER [USERDN PASSWORD]");
                // Exit code 2 marks a usage error; 0 is returned once every step has run, and a
                // step that throws ends the program with that exception instead.
                return 2;
            }
            // int.Parse throws FormatException when PORT is not a number, before any server is
            // contacted.
            var config = new ConfigParamsImpl { Host = a_args[0], Port = int.Parse(a_args[1]), BaseDN = a_args[2] };
            if (a_args.Length == 6)
            {
                // Basic authentication is set only when credentials are given; with four arguments
                // the config keeps its default.
                config.Authentication = LDAPAuthenticationTypes.Basic;
                config.User           = a_args[4];
                config.PW             = a_args[5];
            }
            // Errors always reach the log, debug messages only when asked for.
            IATLoggingEx logger = new ATTextWriterLogger(Console.Error, ATLogLevel.DEBUG);

            CheckAvailability(config);
            Browse(config, logger);
            // The schema is kept because GetColumns on the next line needs it.
            LDAPSchema schema = ReadSchema(config, logger);
            Console.WriteLine("Source columns: " + string.Join(", ", SourceColumns.GetColumns(schema, config).Select(a_col => a_col.ID)));
            Preview(config, logger);
            ShowMappingRecords(config, logger);
            ShowFilters(config, a_args[3]);
            RunTaskOnPool(config, logger);
            return 0;
        }

        private static void CheckAvailability(ConfigParamsImpl a_config)
        {
            var availability = new DataSourceAvailability(100) { ConnParams = a_config };
            // Set by the handler below, so this thread can wait for a result that arrives through
            // an event.
            var checkedEvent = new ManualResetEvent(false);
            // Stays NotAvailable if no result arrives within the wait.
            LdapDataSourceAvailability result = LdapDataSourceAvailability.NotAvailable;
            // The handler may run on another thread; result is written before the event is set, so
            // the waiting thread reads the new value.
            availability.OnAvailabilityChecked += a_result => { result = a_result; checkedEvent.Set(); };
            availability.Start();
            // Waits at most 10 seconds; a timeout is not reported on its own, it only leaves
            // result at NotAvailable.
            checkedEvent.WaitOne(10000);
            availability.Stop();
            Console.WriteLine("Availability of {0}: {1} {2}", LdapConnectionFactory.GetServer(a_config, out _), result, availability.LastError);
        }

        private static void Browse(ConfigParamsImpl a_config, IATLoggingEx a_logger)
        {
            List<LDAPDns> roots = DNReader.GetDNs(a_config, a_logger, AdapterName);
            Console.WriteLine("Root DNs:");
            roots.ForEach(a_dn => Console.WriteLine("  {0}  {1}", a_dn.DisplayName, a_dn.PathComplete));
            // Children are listed only for the first root, and only when there is one.
            if (roots.Count > 0)
            {
                Console.WriteLine("Children of {0}:", roots[0].Path);
                DNReader.GetSubDNs(roots[0], a_config, a_logger, AdapterName).SubDN
                        .ForEach(a_dn => Console.WriteLine("  {0}  {1}  search root: {2}", a_dn.DisplayName, a_dn.PathComplete, a_dn.UseAsSearchRoot));
            }
            // GetDN and GetParent may return null, which is printed as (none).
            Console.WriteLine("DN {0}: {1}", a_config.BaseDN, DNReader.GetDN(a_config.BaseDN, a_config, a_logger, AdapterName)?.PathComplete ?? "(none)");
            Console.WriteLine("Its parent: {0}", DNReader.GetParent(a_config.BaseDN, a_config, a_logger, AdapterName)?.Path ?? "(none)");
        }

        private static LDAPSchema ReadSchema(ConfigParamsImpl a_config, IATLoggingEx a_logger)
        {
            LDAPSchema schema = new LDAPSchemaReaderFacade().GetSchema(a_config, a_logger, AdapterName);
            var names = new HashSet<string>();
            // Local recursive function: visits each class and then its subclasses, depth first.
            void Collect(LDAPObjectClass a_cls)
            {
                // The HashSet keeps a name once even if it is reached twice, so the count is of
                // distinct names.
                names.Add(a_cls.Name);
                a_cls.Children.ForEach(Collect);
            }
            schema.GetObjectClassesForUI().ForEach(Collect);
            Console.WriteLine("Schema: {0} object classes", names.Count);
            Console.WriteLine("Attributes of person: " + string.Join(", ", schema.GetAttributesForUI(new List<string> { "person" })));
            return schema;
        }

        private static void Preview(ConfigParamsImpl a_config, IATLoggingEx a_logger)
        {
            DataTable table = SourceDataForListView.GetResultsTable(a_config, 0, 5, new List<string> { "cn", "mail" }, a_logger, AdapterName);
            Console.WriteLine("Preview, rows 0 to 5 (cn, mail):");
            foreach (DataRow row in table.Rows)
                Console.WriteLine("  {0}  {1}", row["cn"], row["mail"]);
        }

        private static void ShowMappingRecords(ConfigParamsImpl a_config, IATLoggingEx a_logger)
        {
            var source = new SourceDataForMappingDlg(a_logger);
            Console.WriteLine("Records for the mapping dialog:");
            // The same source object is asked three times, so any position it keeps carries over
            // between calls; a null record prints (none).
            for (int i = 0; i < 3; i++)
            {
                var record = source.GetNext(a_config, AdapterName);
                Console.WriteLine("  " + (record == null ? "(none)" : string.Join("; ", record.Values.Select(a_value => a_value.Name + "=" + a_value.Value))));
            }
        }

        private static void ShowFilters(ConfigParamsImpl a_config, string a_filter)
        {
            // The request's base lies one level below the configured base, e.g.
            // cn=Example,dc=example,dc=org for the base dc=example,dc=org.
            var request = new RfcSearchRequest(new RfcLdapDN("cn=Example," + a_config.BaseDN));
            // The generator gets the request and the configured base separately and returns a flag
            // through isSearch2BuildIndex, printed as "index build".
            string filter = new LDAPFilterGenerator().Create(request, new RfcLdapDN(a_config.BaseDN), a_config, out bool isSearch2BuildIndex);
            Console.WriteLine("Filter for cn=Example,{0}: {1} (index build: {2})", a_config.BaseDN, filter, isSearch2BuildIndex);
            // The FILTER argument is used only here, and it is only checked, not sent to the
            // server.
            Console.WriteLine("Filter {0}: {1}", a_filter, LdapFilterCheck.Check(a_filter) ? "valid" : "not valid");
        }

        private static void RunTaskOnPool(ConfigParamsImpl a_config, IATLoggingEx a_logger)
        {
            // Two workers, each opening its own connection in Init; their DEBUGHIGH log lines are
            // dropped by the DEBUG-level logger from Main.
            var pool = new LDAPThreadPool(2, a_logger);
            pool.Init(a_config, AdapterName);
            var task = new ReadNamingContextsTask();
            // AddTask returns false unless the pool is Working, e.g. after a worker failed to
            // connect; then nothing is awaited and Result stays (none).
            if (pool.AddTask(task))
                task.Done.WaitOne(10000);
            // Disposes each worker's connection and joins its thread, so no worker runs after this
            // returns.
            pool.Close();
            // A worker's exception, if there was one, is shown in place of "ran".
            Console.WriteLine("Pool of two workers: {0}, task read naming contexts: {1}", pool.OccuredException?.Message ?? "ran", task.Result);
        }

        /// <summary>
        /// Reads the root DSE's naming contexts through the worker's connection.
        /// </summary>
        private class ReadNamingContextsTask : ILDAPTask
        {
            /// <summary>
            /// Set at the end of Execute; if the search throws, the worker catches the exception,
            /// this is never set, and the caller's wait runs its full 10 seconds.
            /// </summary>
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public string Result = "(none)";

            public void Execute(LdapConnection connection, ExecutionInfos executionInfo)
            {
                // A base-scope search with a null DN reads the root DSE, asking only for
                // namingContexts.
                var response = (SearchResponse)connection.SendRequest(new SearchRequest(null, "(objectClass=*)", SearchScope.Base, "namingContexts"));
                // Entries[0] is the root DSE; all its naming contexts are joined into one line.
                Result = string.Join(", ", response.Entries[0].Attributes["namingContexts"].GetValues(typeof(string)));
                Done.Set();
            }

            /// <summary>
            /// Close calls this on a running task; here it does nothing, so closing waits until
            /// SendRequest returns.
            /// </summary>
            public void CancelOperation()
            {
            }
        }
    }
}
