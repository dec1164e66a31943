using System;
using System.Linq;
using Novell.Directory.Ldap.Rfc2251;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  public static class LdapFilterCheck {
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_filter"></param>
    /// <returns></returns>
    public static Boolean Check(String a_filter) {
      Boolean result = true;

      try {
        // Blank or whitespace-only filters are rejected before parsing; a null filter throws and
        // is also reported false.
        if (a_filter.Trim().Length==0) { return false; }
        // Parsing throws on bad syntax, which the catch turns into false.
        new RfcFilter(a_filter).filterToString();
        if (!ContainsStartingAndEndingBrackets(a_filter)) { result = false; }
        if (!IsEqualCorrect(a_filter)) { result = false; }
      } catch (Exception) {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// LDAP-Filter: Searches for an object with a common name of "John Smith" or "Bob Jones"
    /// (|(cn=John Smith)(cn=Bob Jones)). It is true only if there is one or more of the two objects with a cn attribute.
    /// </summary>
    /// <param name="a_filter"></param>
    /// <returns></returns>
    private static Boolean ContainsStartingAndEndingBrackets(String a_filter) {

      if (a_filter.Length > 0 && a_filter[0] != '(') { return false; }
      // The filter has to start with '(' and end with ')'.
      return a_filter.Length <= 0 || a_filter.Last() == ')';
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_filter"></param>
    /// <returns></returns>
    private static Boolean IsEqualCorrect(String a_filter) {
      // Rejects an empty value such as "(cn=)" or "(cn= )", because spaces are removed before the
      // check.
      return !a_filter.Replace(" ", "").Contains("=)");
    }
  }
}
