/*
 * Checks schema reading through LDAPSchemaReaderFacade and the LDAPSchema tree. The facade reads
 * the server's published class tree and returns the same object on a second call with the same
 * config. Once the LDAP version is changed to Unknown it infers classes and attributes from the
 * entries instead, and it throws when the server does not reveal where its schema is. LDAPSchema
 * is expected to link classes to parents that arrive later and to gather a class's own and
 * inherited attributes in sorted order. SourceColumns picks the columns to offer from the config's
 * filter choices.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Preview;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Schema;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class SchemaTests
    {
        private readonly StringWriter m_log = new StringWriter();

        [Fact]
        public void GetSchema_ReadsThePublishedClassTreeWithInheritedAttributes()
        {
            var config = TestDirectory.Config();
            var facade = new LDAPSchemaReaderFacade();
            var schema = facade.GetSchema(config, TestDirectory.Logger(m_log), TestDirectory.AdapterName);

            // top is the root of the published tree and person hangs below it.
            var top = schema.GetObjectClassesForUI().Single(a_cls => a_cls.Name == "top");
            Assert.Contains(top.Children, a_cls => a_cls.Name == "person");
            // GetObjectClassParent("person") is expected to return the person node itself, with
            // its two subclasses as children.
            var person = schema.GetObjectClassParent("person");
            Assert.Equal(new[] { "organizationalPerson", "residentialPerson" }, person.Children.Select(a_cls => a_cls.Name));

            // user's own attribute, organizationalPerson's and person's.
            var attributes = schema.GetAttributesForUI(new List<string> { "user" });
            Assert.Contains("sAMAccountType", attributes);
            Assert.Contains("title", attributes);
            Assert.Contains("sn", attributes);
            // The attribute list is sorted with the current culture's string comparer.
            Assert.Equal(attributes.OrderBy(a_attr => a_attr, System.StringComparer.CurrentCulture), attributes);

            // A second call with the same config returns the cached schema object.
            Assert.Same(schema, facade.GetSchema(config, TestDirectory.Logger(m_log), TestDirectory.AdapterName));
        }

        /// <summary>
        /// Builds a class description with at most one parent and one attribute; a null parent
        /// makes it a root.
        /// </summary>
        private static LDAPObjectClassDesc Class(string a_name, string a_parent, string a_attribute)
        {
            return new LDAPObjectClassDesc(a_name, a_parent == null ? new List<string>() : new List<string> { a_parent },
                                           new List<string> { a_attribute });
        }

        [Fact]
        public void AddObjectClass_LinksClassesThatArriveBeforeTheirParent()
        {
            var schema = new LDAPSchema();
            schema.AddObjectClass(Class("top", null, "objectClass"));
            // user waits for person, whose own parent is already in the tree.
            schema.AddObjectClass(Class("user", "person", "sAMAccountType"));
            schema.AddObjectClass(Class("person", "top", "sn"));
            // The attributes gathered from user, person and top are expected in sorted order.
            Assert.Equal(new[] { "objectClass", "sAMAccountType", "sn" }, schema.GetAttributesForUI(new List<string> { "user" }));

            // A second root that arrives after a class below it.
            schema.AddObjectClass(Class("mailRecipient", "extensibleRoot", "mail"));
            schema.AddObjectClass(Class("extensibleRoot", null, "description"));
            // extensibleRoot arrives last with no parent, so it becomes a root and takes
            // mailRecipient as its child.
            Assert.Equal(new[] { "mailRecipient" }, schema.GetObjectClassParent("extensibleRoot").Children.Select(a_cls => a_cls.Name));
        }

        [Fact]
        public void GetSchema_InfersTheSchemaFromEntriesAfterTheVersionChanges()
        {
            // The base is the suffix, so entries of every kind in the tree are in reach when the
            // schema is inferred.
            var config = TestDirectory.Config(TestDirectory.Suffix);
            var facade = new LDAPSchemaReaderFacade();
            var published = facade.GetSchema(config, TestDirectory.Logger(m_log), TestDirectory.AdapterName);

            // Changing the version makes the facade read again instead of returning the cached
            // schema, and with Unknown the classes are inferred from the entries found.
            config.LDAPVersion = LDAPVersions.Unknown;
            var inferred = facade.GetSchema(config, TestDirectory.Logger(m_log), TestDirectory.AdapterName);
            Assert.NotSame(published, inferred);
            Assert.Equal(new[] { "contact", "domain", "inetOrgPerson", "organizationalUnit", "person", "user" },
                         inferred.GetObjectClassesForUI().Select(a_cls => a_cls.Name).OrderBy(a_name => a_name));
            // Attributes seen on the entries, cn left out.
            Assert.Equal(new[] { "sAMAccountType", "sn" }, inferred.GetAttributesForUI(new List<string> { "user" }));
        }

        [Fact]
        public void GetSchema_ThrowsWhenTheServerDoesNotSayWhereItsSchemaIs()
        {
            var config = TestDirectory.Config();
            config.Authentication = LDAPAuthenticationTypes.Basic;
            // With the Reader account the server does not reveal where its schema is, and the
            // facade throws VDAdapterLDAPGetSchemaException.
            config.User = "cn=Reader," + TestDirectory.Suffix;
            config.PW = "reader";

            var ex = Assert.Throws<VDAdapterLDAPGetSchemaException>(
                () => new LDAPSchemaReaderFacade().GetSchema(config, TestDirectory.Logger(m_log), TestDirectory.AdapterName));
            Assert.StartsWith("Reading the schema of the LDAP server failed: ", ex.Message);
        }

        [Fact]
        public void GetColumns_OffersAllAttributesOrThoseOfTheSelectedClasses()
        {
            var config = TestDirectory.Config();
            var schema = new LDAPSchemaReaderFacade().GetSchema(config, TestDirectory.Logger(m_log), TestDirectory.AdapterName);
            var all = schema.GetAttributesForUI();
            // Attributes of classes below the roots too.
            Assert.Superset(new HashSet<string> { "sn", "mail", "title", "sAMAccountType" }, new HashSet<string>(all));

            // With no display choice, and also with only a custom filter, the columns are expected
            // to be all attributes in the same order.
            Assert.Equal(all, SourceColumns.GetColumns(schema, config).Select(a_col => a_col.ID));
            config.DisplayByCustomLDAPFilter = true;
            config.CustomLDAPFilter = "(title=Manager)";
            Assert.Equal(all, SourceColumns.GetColumns(schema, config).Select(a_col => a_col.ID));

            config.DisplayByCustomLDAPFilter = false;
            config.DisplayContacts = true;
            // For contacts only the presence of mail and sn is checked, not the exact list.
            var contacts = SourceColumns.GetColumns(schema, config).Select(a_col => a_col.ID).ToList();
            Assert.Contains("mail", contacts);
            Assert.Contains("sn", contacts);

            config.DisplayContacts = false;
            config.DisplayUser = true;
            // With users chosen, the columns are expected to match the user class's attributes in
            // the same order.
            Assert.Equal(schema.GetAttributesForUI(new List<string> { "user" }),
                         SourceColumns.GetColumns(schema, config).Select(a_col => a_col.ID));

            // Selected classes win over the user choice; their subclasses count too.
            var person = new LDAPObjectClass("person");
            person.Children.Add(new LDAPObjectClass("contact"));
            config.ObjectClasses = new List<LDAPObjectClass> { person };
            // The selected person class and its child contact decide the columns, even though
            // DisplayUser is still set.
            Assert.Equal(schema.GetAttributesForUI(new List<string> { "person", "contact" }),
                         SourceColumns.GetColumns(schema, config).Select(a_col => a_col.ID));

            Assert.True(SourceColumns.IsVDirColumn("objectClass"));
            Assert.False(SourceColumns.IsVDirColumn("mail"));
        }
    }
}
