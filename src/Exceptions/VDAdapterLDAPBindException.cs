using System;
using CALBEREL.Atlas.Resource;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions {
  /// <summary>
  /// A connection could not be opened or bound.
  /// </summary>
  public class VDAdapterLDAPBindException : VDAdapterLDAPException {
    public VDAdapterLDAPBindException(ATResourceString a_message, Exception a_innerException)
      : base(a_message, a_innerException) {
    }
  }
}
