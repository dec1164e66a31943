using System;
using System.DirectoryServices.Protocols;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  public static class ExtensionsForException {
    /// <summary>
    /// 
    /// </summary>
    /// <param name="exception"></param>
    /// <returns></returns>
    public static Boolean IsServerUnavailable(this Exception exception) {
      // Exceptions that are not DirectoryOperationException never count as the server being
      // unavailable.
      if (!(exception is DirectoryOperationException directoryOperationException)) {
        return false;
      }

      // Busy, unavailable, time limit, and every code from Other upward are all treated as
      // unavailable.
      return directoryOperationException.Response.ResultCode == ResultCode.Busy ||
             directoryOperationException.Response.ResultCode == ResultCode.Unavailable ||
             directoryOperationException.Response.ResultCode == ResultCode.TimeLimitExceeded ||
             directoryOperationException.Response.ResultCode >= ResultCode.Other;
    }


    /// <summary>
    /// The server's size limit, seen as a failed operation or as the protocol library's error.
    /// </summary>
    public static Boolean IsSizeLimitExceeded(this Exception exception) {
      if (exception is DirectoryOperationException directoryOperationException) {
        return directoryOperationException.Response.ResultCode == ResultCode.SizeLimitExceeded;
      }
      return exception is LdapException ldapException &&
             ldapException.ErrorCode == LdapExceptionErrorCodes.LDAP_SIZELIMIT_EXCEEDED;
    }


    /// <summary>
    /// A filter the server or the protocol library refuses.
    /// </summary>
    public static Boolean IsInvalidLdapFilter(this Exception exception) {
      return exception is LdapException ldapException &&
             ldapException.ErrorCode == LdapExceptionErrorCodes.LDAP_FILTER_ERROR;
    }

  }
}
