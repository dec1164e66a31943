// ReSharper disable once CheckNamespace 
// (DO NOT CHANGE NAMESPACE)
// ReSharper disable CheckNamespace
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Schema
// ReSharper restore CheckNamespace
{
    using System.Collections;

    using CALBEREL.Atlas.Log;

    using CALBEREL.Atlas.VDir.Extensions;

    using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
    using CALBEREL.Atlas.VDir.Adapter.LDAP.Search;

    /// <summary>
    /// Reads the LDAP schema for a configuration and caches it. The cached schema is reused while
    /// the connection and filter settings match a snapshot of the configuration it was read with.
    /// </summary>
    public class LDAPSchemaReaderFacade
    {
        /// <summary>
        /// This is a copy made in WasSchemaAlreadyRead, not the caller's object, so later changes
        /// to the caller's configuration are detected.
        /// </summary>
        private IConfigParams m_lastConfig;

        private LDAPSchema m_lastSchema;
        /// <summary>
        /// Holds the version detected during the last read. WasSchemaAlreadyRead uses it to decide
        /// whether filter settings matter.
        /// </summary>
        private LDAPVersions m_ldapVersion = LDAPVersions.Undefined;

        public LDAPSchemaReaderFacade()
        {
            m_lastSchema = new LDAPSchema();
        }
        
        /// <summary>
        /// WasSchemaAlreadyRead must run first: on a cache miss it takes the snapshot in
        /// m_lastConfig that the searchers below use, and it resets the detected version.
        /// </summary>
        public LDAPSchema GetSchema(IConfigParams a_config, IATLoggingEx a_logger, string a_adapterName)
        {
            if (WasSchemaAlreadyRead(a_config))
                return m_lastSchema;

            // The cache is emptied before reading. If the read throws, Filled is false afterwards,
            // so the next call reads the schema again.
            m_lastSchema = new LDAPSchema();

            m_ldapVersion = m_lastConfig.LDAPVersion;
            // Only a configured Version3 triggers a server query. Its numeric result is cast
            // directly to LDAPVersions and decides which schema searcher runs.
            if (m_ldapVersion == LDAPVersions.Version3)
            {
                using (var searcher = new SearcherToGetVersion(m_lastConfig, a_adapterName))
                    m_ldapVersion = (LDAPVersions)searcher.Execute(a_logger);
            }

            SearcherBase<LDAPSchema> searcherForSchema;
            // Undefined and Version2 use the searcher for servers without a published schema;
            // every other version uses the published-schema searcher.
            if ((m_ldapVersion == LDAPVersions.Undefined) || 
                (m_ldapVersion == LDAPVersions.Version2))
            {
                searcherForSchema = new SearcherToGetSchemaIfNotAvailable(m_lastConfig, a_adapterName);
            }
            else
            {
                searcherForSchema = new SearcherToGetSchemaIfPublished(m_lastConfig, a_adapterName);
            }

            LDAPSchema schema;
            using (searcherForSchema)
                schema = searcherForSchema.Execute(a_logger);
            
            // A recorded search exception is wrapped in a get-schema exception whose message
            // includes the original message, and the original is kept as the inner exception.
            if (searcherForSchema.OccuredException != null)
                throw new VDAdapterLDAPGetSchemaException(ResX.Ids_Ex_GetSchemaObj(
                    searcherForSchema.OccuredException.Message), searcherForSchema.OccuredException);

            m_lastSchema = schema;

            return m_lastSchema;
        }

        private bool WasSchemaAlreadyRead(IConfigParams a_config)
        {
            // The schema is reread when: there is no snapshot; the GC flag differs; the host
            // differs (case-insensitive, checked only without GC); the port, security,
            // authentication type or LDAP version setting differs; the user or password differs
            // under Simple or Negotiate authentication; or the cached schema is empty. The filter
            // settings and the object class tree are compared only when the last detected version
            // was not Version3.
            if ((m_lastConfig == null)                                                      ||
                (m_lastConfig.ConnectAutomatically2GC != a_config.ConnectAutomatically2GC)  ||
                (
                    !m_lastConfig.ConnectAutomatically2GC                                   && 
                    (string.Compare(m_lastConfig.Host, a_config.Host,
                        System.StringComparison.CurrentCultureIgnoreCase) != 0))            ||
                (m_lastConfig.Port              != a_config.Port)                           ||
                (m_lastConfig.IsSecureLDAP      != a_config.IsSecureLDAP)                   ||
                (m_lastConfig.Authentication    != a_config.Authentication)                 ||
                (
                    ((m_lastConfig.Authentication   == LDAPAuthenticationTypes.Simple)      ||
                     (m_lastConfig.Authentication   == LDAPAuthenticationTypes.Negotiate))  &&
                (
                    (m_lastConfig.User != a_config.User)                                    || 
                    (m_lastConfig.PW != a_config.PW)
                ))                                                                          ||
                (m_lastConfig.LDAPVersion != a_config.LDAPVersion)                          ||
                // filter for version 3 is not relevant --- version 3 expects that GC is available (FQDN - SDS)
                ((m_ldapVersion != LDAPVersions.Version3) 
                && (
                        (m_lastConfig.BaseDN                != a_config.BaseDN)                 ||
                        (m_lastConfig.RecursiveSearch       != a_config.RecursiveSearch)        ||
                        (m_lastConfig.DisplayContacts       != a_config.DisplayContacts)        ||
                        (m_lastConfig.DisplayUser           != a_config.DisplayUser)            ||
                        (m_lastConfig.DisplayByCustomLDAPFilter != a_config.DisplayByCustomLDAPFilter)                 ||
                        (m_lastConfig.CustomLDAPFilter          != a_config.CustomLDAPFilter)  ||
                        (!SameObjectClasses(m_lastConfig.ObjectClasses, a_config.ObjectClasses))
                    )
                )                                                                           ||
                !m_lastSchema.Filled)
            {
                // The snapshot copies each compared setting, and the object class tree is
                // deep-copied below. Later edits to the caller's object therefore cannot change
                // what the cache is compared against.
                m_lastConfig = new ConfigParamsImpl()
                {
                    ConnectAutomatically2GC     = a_config.ConnectAutomatically2GC,
                    Host              = a_config.Host,
                    Port             = a_config.Port,
                    IsSecureLDAP     = a_config.IsSecureLDAP,
                    BaseDN           = a_config.BaseDN,
                    RecursiveSearch    = a_config.RecursiveSearch,
                    Authentication = a_config.Authentication,
                    User             = a_config.User,
                    PW               = a_config.PW,
                    LDAPVersion      = a_config.LDAPVersion,
                    DisplayContacts   = a_config.DisplayContacts,
                    DisplayUser        = a_config.DisplayUser,
                    DisplayByCustomLDAPFilter = a_config.DisplayByCustomLDAPFilter,
                    CustomLDAPFilter = a_config.CustomLDAPFilter
                };
                CopyObjectClasses(m_lastConfig.ObjectClasses, a_config.ObjectClasses);
                // The reset makes GetSchema detect the version again for the new snapshot.
                m_ldapVersion = LDAPVersions.Undefined;
                return false;
            }
            return true;
        }
        /// <summary>
        /// The trees are compared in order, by name, at every level: [a, b] and [b, a] count as
        /// different. An item that is not an LDAPObjectClass makes the trees unequal.
        /// </summary>
        private bool SameObjectClasses(IList a_first, IList a_second)
        {
            if (a_first.Count != a_second.Count)
                return false;
            
            for (var i = 0; i < a_first.Count; i++)
            {
                var firstClass = a_first[i] as LDAPObjectClass;
                if (firstClass == null)
                    return false;
                var secondClass = a_second[i] as LDAPObjectClass;
                if (secondClass == null)
                    return false;

                if ( firstClass.Name != secondClass.Name)
                    return false;

                if (!SameObjectClasses(firstClass.Children, secondClass.Children))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Builds new LDAPObjectClass nodes by name at each level. If either list is null, nothing
        /// is copied.
        /// </summary>
        private void CopyObjectClasses(IList a_destination, IList a_source)
        {
            if ((a_destination == null) || (a_source == null))
                return;
         
            foreach (var clsItem in a_source)
            {
                var source = clsItem as LDAPObjectClass;
                if (source == null)
                    return;
                var destination = new LDAPObjectClass(source.Name);

                CopyObjectClasses(destination.Children, source.Children);

                a_destination.Add(destination);
            }
        }
    }
}
