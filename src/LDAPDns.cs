using System;
using System.Collections.Generic;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  /// <summary>
  /// One node of the directory tree: its name, its DN (Path), its LDAP://host:port/dn
  /// (PathComplete) and the children read so far.
  /// </summary>
  public class LDAPDns {
    public String DisplayName { get; set; }

    public String Path { get; set; }

    public String PathComplete { get; set; }

    public Boolean HasSubDN { get; set; }

    public Boolean UseAsSearchRoot { get; set; }

    public List<LDAPDns> SubDN { get; } = new List<LDAPDns>();
  }
}
