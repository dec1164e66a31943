/*
 * Holds only the settings needed to open a directory connection, with no display or filter
 * options. Its starting values differ from ConfigParamsImpl: it uses an authenticated bind,
 * connects to the global catalog automatically, has an Unknown protocol version and an empty
 * password instead of null.
 */
using System;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  public class ConnectionParamsImpl : IConnectionParams {
    /// <summary>
    /// 
    /// </summary>
    public ConnectionParamsImpl() {
      BaseDN                  = string.Empty;
      Host                    = string.Empty;
      Port                    = 0;
      User                    = string.Empty;
      // PW starts as an empty string, so code reading it does not meet null unless a caller sets
      // null.
      PW                      = string.Empty;
      // True by default here, unlike ConfigParamsImpl, where it starts as false.
      ConnectAutomatically2GC = true;
      Authentication          = LDAPAuthenticationTypes.Authenticated;
      // Unknown leaves the version choice open, whereas ConfigParamsImpl fixes Version3.
      LDAPVersion             = LDAPVersions.Unknown;
      IsSecureLDAP            = false;
    }


    // https://msdn.microsoft.com/en-us/library/system.directoryservices.protocols.ldapdirectoryidentifier(v=vs.110).aspx
    /// <summary>
    /// 
    /// </summary>
    public String BaseDN { get; set; }

    /// <summary>
    /// 
    /// </summary>
    public String Host { get; set; }


    /// <summary>
    /// 
    /// </summary>
    public Int32 Port { get; set; }


    /// <summary>
    /// 
    /// </summary>
    public String User { get; set; }

    /// <summary>
    /// 
    /// </summary>
    public String PW { get; set; }


    /// <summary>
    /// 
    /// </summary>
    public Boolean ConnectAutomatically2GC { get; set; }


    /// <summary>
    /// 
    /// </summary>
    public LDAPAuthenticationTypes Authentication { get; set; }


    /// <summary>
    /// 
    /// </summary>
    public LDAPVersions LDAPVersion { get; set; }

    /// <summary>
    /// 
    /// </summary>
    public Boolean IsSecureLDAP { get; set; }
  }
}
