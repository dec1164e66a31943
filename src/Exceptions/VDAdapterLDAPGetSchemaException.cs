using System;
using CALBEREL.Atlas.Resource;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions {
  /// <summary>
  /// The schema could not be read.
  /// </summary>
  public class VDAdapterLDAPGetSchemaException : VDAdapterLDAPException {
    public VDAdapterLDAPGetSchemaException(ATResourceString a_message, Exception a_innerException)
      : base(a_message, a_innerException) {
    }
  }
}
