/*
 * Holds both the connection settings and the display settings that choose which entries are
 * listed. The constructor gives each property a starting value: version 3, recursive search,
 * anonymous bind, port 0 and no display filters. PW and IsSecureLDAP are not set there, so they
 * start as null and false. The same object can be passed wherever connection parameters are
 * expected, as DNReader and SubDN do when they open connections.
 */
using System;
using System.Collections.Generic;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  //=== class .======================================================================
  public class ConfigParamsImpl : IConfigParams, IConnectionParams{
    /// <summary>
    /// 
    /// </summary>
    public ConfigParamsImpl() {
      LDAPVersion                      = LDAPVersions.Version3;
      RecursiveSearch                  = true;
      CustomLDAPFilter                 = string.Empty;
      DisplayByCustomLDAPFilter        = false;
      // Starts as an empty list rather than null, because IsNoFilter and CreateFilterToBuildIndex
      // read ObjectClasses.Count directly and would throw on null.
      ObjectClasses                    = new List<LDAPObjectClass>();
                       
      BaseDN                           = string.Empty;
      Host                             = string.Empty;
      // Port 0 makes DNReader.CreatePath leave out the ":port" part of the path.
      Port                             = 0;
      User                             = string.Empty;
                      
      // Anonymous here, while ConnectionParamsImpl starts with Authenticated.
      Authentication                   = LDAPAuthenticationTypes.Anonymous;
    
      DisplayContacts                  = false;
      DisplayUser                      = false;

      // False here, while ConnectionParamsImpl starts with true.
      ConnectAutomatically2GC          = false;
    }

    public LDAPVersions LDAPVersion { get; set; }

    public Boolean RecursiveSearch { get; set; }

    public String CustomLDAPFilter { get; set; }

    public Boolean DisplayByCustomLDAPFilter { get; set; }

    public List<LDAPObjectClass> ObjectClasses { get; set; }

    public Boolean DisplayUser { get; set; }

    public Boolean DisplayContacts { get; set; }



    // From Params
    public String BaseDN { get; set; }

    public String Host { get; set; }

    public Int32 Port { get; set; }

    public String User { get; set; }

    public String PW { get; set; }

    public Boolean ConnectAutomatically2GC { get; set; }

    public LDAPAuthenticationTypes Authentication { get; set; }

    public Boolean IsSecureLDAP { get; set; }

  }
}
