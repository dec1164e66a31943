using System;
using System.Collections.Generic;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  /// <summary>
  /// An object class as the UI and the filter see it, with its subclasses; ordered by Name.
  /// </summary>
  public class LDAPObjectClass : IComparable<LDAPObjectClass> {
    public LDAPObjectClass(String a_name) {
      Name = a_name;
    }

    public String Name { get; }

    public List<LDAPObjectClass> Children { get; } = new List<LDAPObjectClass>();

    public Boolean HasChildren { get { return Children.Count > 0; } }

    public int CompareTo(LDAPObjectClass a_other) {
      return String.Compare(Name, a_other.Name, StringComparison.Ordinal);
    }
  }
}
