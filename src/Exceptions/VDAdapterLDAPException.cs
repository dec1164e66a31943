using System;
using CALBEREL.Atlas.Resource;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions {
  /// <summary>
  /// The message is the text of the resource string.
  /// </summary>
  public class VDAdapterLDAPException : Exception {
    public VDAdapterLDAPException(ATResourceString a_message) : this(a_message, null) {
    }

    public VDAdapterLDAPException(ATResourceString a_message, Exception a_innerException)
      : base(a_message.ToString(), a_innerException) {
    }
  }
}
