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

  }
}
