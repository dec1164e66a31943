/*
 * Builds the list of preview columns from an LDAP schema and exposes a check for reserved column
 * IDs. GetColumns either takes every attribute the schema knows or only the attributes of the
 * configured object classes and their descendants. When no classes are configured, it falls back
 * to "contact" and/or "user" according to the display flags. Each path passes through AddColumn,
 * which skips null names and names already present.
 */
using System.Collections.Generic;
using System.Linq;
using CALBEREL.Atlas;
using CALBEREL.Atlas.VDir;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Schema;
using CALBEREL.Atlas.VDir.Extensions;
using CALBEREL.Atlas.VDir.Mapping;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Preview
{
    public static class SourceColumns
    {
        /// <summary>
        /// With no filter or a custom LDAP filter, the configured classes cannot narrow the
        /// attributes, so all schema attributes are used. Otherwise attribute names come from
        /// GetAttributesForUI for the collected class names. If no class is configured and both
        /// display flags are off, the class list stays empty and the result is an empty column
        /// list.
        /// </summary>
        public static List<IVDColumn> GetColumns(LDAPSchema a_schema, IConfigParams a_config)
        {
            if (a_config.IsNoFilter() || a_config.DisplayByCustomLDAPFilter)
                return GetAllColumns(a_schema);

            var objectClasses = new List<string>();
            // Each configured class adds itself and, recursively, its children, so selecting a
            // parent class also pulls in the attributes of its subclasses.
            a_config.ObjectClasses.ForEach(a_oc => CollectObjClasses(a_oc, objectClasses));
            if (objectClasses.Count == 0)
            {
                if (a_config.DisplayContacts)
                    objectClasses.Add("contact");
                if (a_config.DisplayUser)
                    objectClasses.Add("user");
            }
            var sourceCols = new List<IVDColumn>();
            a_schema.GetAttributesForUI(objectClasses)
                .ForEach(a_att => AddColumn(sourceCols, a_att));
            return sourceCols;
        }
        private static List<IVDColumn> GetAllColumns(LDAPSchema a_schema)
        {
            var sourceCols = new List<IVDColumn>();
            a_schema.GetAttributesForUI()
                .ForEach(a_attribute => AddColumn(sourceCols, a_attribute));
            return sourceCols;
        }
        /// <summary>
        /// Columns are matched by the string form of their ID, so a second attribute with the same
        /// name is ignored and the list holds each name once.
        /// </summary>
        private static void AddColumn(List<IVDColumn> a_columns, object a_fieldName)
        {
            if (a_fieldName == null)
                return;

            var fieldName = a_fieldName.ToString();
            if (a_columns.Where(col => col.ID.ToString() == fieldName).Count() > 0)
                return;
            a_columns.Add(new VDColumn(fieldName));
        }
        private static void CollectObjClasses(LDAPObjectClass a_objClass, List<string> a_objClasses)
        {
            if(!a_objClasses.Contains(a_objClass.Name))
                a_objClasses.Add(a_objClass.Name);
            if (a_objClass.HasChildren)
                a_objClass.Children.ForEach<LDAPObjectClass>(x => CollectObjClasses(x, a_objClasses), false);
        }
        /// <summary>
        /// The comparison is exact and case-sensitive, so "ObjectClass" is not reserved while
        /// "objectClass" is.
        /// </summary>
        public static bool IsVDirColumn(string a_columnID)
        {
            if (
                    (a_columnID == "vdir")          ||
                    (a_columnID == "adapter")       ||
                    (a_columnID == "editInfo")      ||
                    (a_columnID == "docref")        ||
                    (a_columnID == "objectClass")
                )
            {
                return true;
            }
            return false;
        }
    }
}
