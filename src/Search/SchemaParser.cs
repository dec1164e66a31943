/*
 * Turns directory schema search results into an LDAPSchema. Each byte-valued attribute value is
 * decoded as UTF-8 and read as an object class description. Its name, superior classes and
 * MUST/MAY attribute names are cut out by plain string searches on fixed tokens. Each helper
 * catches its own exceptions and returns what it holds at that point: an empty string, or an empty
 * or complete list. A malformed description therefore yields a class with fewer details, or no
 * class at all when no name is found.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Search {

  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.DirectoryServices.Protocols;
  using System.Linq;
  using CALBEREL.Atlas.VDir.Adapter.LDAP.Schema;

  public class SchemaParser {
    #region Fields (3)

    private const int NotFound = -1;
    private const string StartToken_May = "MAY (";
    private const string StartToken_Must = "MUST (";

    #endregion Fields

    #region Methods (5)

    // Public Methods (1) 

    public LDAPSchema Parse(SearchResultEntryCollection a_results) {
      LDAPSchema schema = new LDAPSchema();
      System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
      // Every attribute of every entry is scanned, not only objectClasses, so each byte-valued
      // value is treated as an object class description; string values fail the byte[] cast and
      // are skipped.
      foreach (SearchResultEntry result in a_results) {
        if (result.Attributes.Count == 0) continue;
        foreach (DictionaryEntry de in result.Attributes) {
          DirectoryAttribute entry = de.Value as DirectoryAttribute;
          if (null == entry) continue;
          System.Collections.IEnumerator e = entry.GetEnumerator();
          string t = string.Empty;
          while (e.MoveNext()) {
            byte[] bytes = e.Current as byte[];
            if (bytes == null) continue;
            try {
              // A decoding failure skips just this value and keeps the loop going.
              t = enc.GetString(bytes, 0, bytes.Length);
            } catch (Exception) {
              continue;
            }
            //Parse schemaAttribute
            ParseObjectClassDesc(t, out string className, out List<string> parent, out List<string> attributes);
            // A description without a quoted NAME gives an empty name and is dropped; for example
            // a NAME ( 'a' 'b' ) list does not match the NAME ' token.
            if (!string.IsNullOrEmpty(className)) {
              schema.AddObjectClass(new LDAPObjectClassDesc(className, parent, attributes));
            }
          }
        }
      }
      return schema;
    }

    // Internal Methods (1) 

    internal void ParseObjectClassDesc(string a_objectClassDesc, out string a_className, out List<string> a_parent, out List<string> a_attributes) {
      // Each helper searches the whole description on its own, so their order does not matter and
      // a failure in one leaves the others' results intact.
      a_className = GetClassName(a_objectClassDesc);
      a_parent = GetParentClasses(a_objectClassDesc);
      a_attributes = GetAttributes(a_objectClassDesc);
    }

    // Private Methods (3) 

    private string GetClassName(string a_objectClassDesc) {
      string className = string.Empty;
      try {
        const string token = "NAME '";
        // Example: "( ... NAME 'person' SUP top ... )" puts posStart just after the opening quote
        // and posEnd at the closing quote, so the result is person; any exception leaves the empty
        // string.
        int posStart = a_objectClassDesc.IndexOf(token);
        if (NotFound == posStart) return className;
        posStart += token.Length;
        const string tokenEnd = "'";
        int posEnd = a_objectClassDesc.IndexOf(tokenEnd, posStart + 1);
        className = a_objectClassDesc.Substring(posStart, posEnd - posStart);
      } catch (Exception) {
      }
      return className;
    }

    private List<string> GetParentClasses(string a_objectClassDesc) {
      List<string> parents = new List<string>();
      try {
        const string token = "SUP ";
        int posStart = a_objectClassDesc.IndexOf(token);
        if (NotFound == posStart) return parents;
        posStart += token.Length;
        const string tokenEnd = " ";
        // The cut ends at the first space after the name, so SUP top MUST gives top; a list
        // written as SUP ( makes the cut a lone parenthesis.
        int posEnd = a_objectClassDesc.IndexOf(tokenEnd, posStart + 1);
        string cls = a_objectClassDesc.Substring(posStart, posEnd - posStart);
        //Not only one parent
        if ("(" == cls) {
          posStart++;
          const string tokenEnd2 = ")";
          posEnd = a_objectClassDesc.IndexOf(tokenEnd2, posStart);
          // Example: SUP ( top $ person ) splits the text between the parentheses on $ into top
          // and person after trimming; empty pieces are dropped.
          string[] allCls = a_objectClassDesc.Substring(posStart, posEnd - posStart).Split(new string[] { "$" }, StringSplitOptions.RemoveEmptyEntries);
          allCls.ToList().ForEach(x => parents.Add(x.Trim()));
        }
        //Only one parent
        else {
          parents.Add(cls);
        }
      } catch (Exception) {
      }
      return parents;
    }

    private List<string> GetAttributes(string a_objectClassDesc) {
      List<string> all = new List<string>();
      // MUST names come before MAY names in the combined list, and names found in both are kept
      // twice.
      var must = ExtractAttributes(a_objectClassDesc, StartToken_Must);
      var may = ExtractAttributes(a_objectClassDesc, StartToken_May);
      try {
        if (must.Count > 0) all.AddRange(must);
        if (may.Count > 0) all.AddRange(may);
      } catch (Exception) {
      }
      return all;
    }

    private List<string> ExtractAttributes(string a_objectClassDesc, string a_tokenStart) {
      List<string> attr = new List<string>();
      try {
        // Only the parenthesized form MUST ( ... ) or MAY ( ... ) is matched, ending at the first
        // closing parenthesis; for example MAY ( mail $ cn ) gives mail and cn.
        if (!a_objectClassDesc.Contains(a_tokenStart)) return attr;
        int posStart = a_objectClassDesc.IndexOf(a_tokenStart) + a_tokenStart.Length;
        const string tokenEnd = ")";
        int posEnd = a_objectClassDesc.IndexOf(tokenEnd, posStart + 1);
        string[] allAttr = a_objectClassDesc.Substring(posStart, posEnd - posStart).Split(new char[] { '$' });
        foreach (var a in allAttr) {
          attr.Add(a.Trim());
        }
      } catch (Exception) {
      }
      return attr;
    }
    #endregion Methods
  }
}
