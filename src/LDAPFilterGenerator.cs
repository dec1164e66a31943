/*
 * Builds the filter string for a directory search. Create first counts the RDNs between the
 * request base and the given DN. Exactly one RDN means a single-record lookup with a match-all
 * filter. Any other count means an index build, whose filter comes from the configuration with
 * this precedence: no options set, then custom filter, then object classes, then contacts and
 * users. CreateFilterToGetPreviewData reuses the index-build filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CALBEREL.Atlas.VDir.Extensions;
using CALBEREL.Atlas.VDir.LDAP.Rfc2251;
using Novell.Directory.Ldap.Utilclass;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  public class LDAPFilterGenerator {
    private const string Filter2GetAll  = "(objectClass=*)";
    private const string PropAccountType = "sAMAccountType";
    /// <summary>
    /// The value is appended to the filter as decimal digits.
    /// </summary>
    private const int    SAM_NORMAL_USER_ACCOUNT = 805306368;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_request"></param>
    /// <param name="a_dn"></param>
    /// <param name="a_config"></param>
    /// <param name="a_isSearch2BuildIndex"></param>
    /// <returns></returns>
    public string Create(RfcSearchRequest a_request, RfcLdapDN a_dn, IConfigParams a_config, out Boolean a_isSearch2BuildIndex) {
      // Defaults to the index-build case, and is cleared only on the single-record branch.
      a_isSearch2BuildIndex = true;

      // Only the size of this list decides the branch that follows.
      List<RDN> rdns = a_request.baseObject.GetRelativeRDNList(a_dn);
       
      if (IsSearchToGetOneRecord(a_request, rdns)) {
        a_isSearch2BuildIndex = false;
        return CreateFilterToGetOneRecord(rdns);
      }
      return CreateFilterToBuildIndex(a_config);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_request"></param>
    /// <param name="a_rdns"></param>
    /// <returns></returns>
    private Boolean IsSearchToGetOneRecord(RfcSearchRequest a_request, List<RDN> a_rdns) {
      // Only the RDN count is checked; the request itself is not inspected.
      if (a_rdns.Count==1) { return true; }
      return false;
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="rdns"></param>
    /// <returns></returns>
    private string CreateFilterToGetOneRecord(List<RDN> rdns) {
      // Returns the match-all filter whatever RDNs are passed.
      return Filter2GetAll;
    }


    /// <summary>
    /// <see cref="CreateFilterToBuildIndex"/>
    /// </summary>
    /// <param name="a_config"></param>
    /// <returns></returns>
    public static string CreateFilterToGetPreviewData(IConfigParams a_config) {
      return CreateFilterToBuildIndex(a_config);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_config"></param>
    /// <returns></returns>
    public static string CreateFilterToBuildIndex(IConfigParams a_config) {

      // Checked first, so when no option is set the match-all filter wins before any other branch
      // runs.
      if (a_config.IsNoFilter()) { return Filter2GetAll; }

      if (a_config.DisplayByCustomLDAPFilter) {
        // A custom filter is returned as it stands, ignoring the object-class, contact and user
        // options, and it is not validated here.
        return a_config.CustomLDAPFilter;
      }

      if (a_config.ObjectClasses.Count != 0) {
        // Object classes take precedence over the contact and user flags.
        return CreateFilterByObjectClasses(a_config);
      }

      // Traced outputs: contacts only gives "(objectClass=contact)". Users only gives
      // "(&(objectClass=user)(sAMAccountType=805306368))". Both give
      // "(|(objectClass=contact)(&(objectClass=user)(sAMAccountType=805306368)))".
      StringBuilder filter = new StringBuilder("(");

      if (a_config.DisplayContacts && a_config.DisplayUser) {
        // The OR prefix is added only when both kinds are wanted, and the matching close is
        // appended at the end.
        filter.Append("|(");
      }

      if (a_config.DisplayContacts) {
        AppendToSearchForContacts(filter);
        filter.Append(")");
      }
      if (a_config.DisplayUser) {
        if (a_config.DisplayContacts) {
          // Opens the second OR operand; the user part supplies no opening parenthesis of its own.
          filter.Append("(");
        }
        AppendToSearchForUsers(filter);
        filter.Append(")");
      }

      if (a_config.DisplayContacts && a_config.DisplayUser) {
        filter.Append(")");
      }

      return filter.ToString();
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_config"></param>
    /// <returns></returns>
    private static string CreateFilterByObjectClasses(IConfigParams a_config) {
      if (a_config.ObjectClasses.Count == 0) { return Filter2GetAll; }

      StringBuilder filter     = new StringBuilder();
      // Examples: one class "person" with no children gives "(objectClass=person)". Classes a and
      // b give "(|(objectClass=a)(objectClass=b))". A parent p with a child c also gives
      // "(|(objectClass=p)(objectClass=c))".
      var           moreThanOne = MoreThanOneObjectClass(a_config.ObjectClasses);
      if (moreThanOne) { filter.Append("(|"); }

      a_config.ObjectClasses.ForEach(cls => { AppendObjectClasses(filter, cls); });
      if (moreThanOne) { filter.Append(")"); }

      return filter.ToString();
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_objClasses"></param>
    /// <returns></returns>
    private static Boolean MoreThanOneObjectClass(List<LDAPObjectClass> a_objClasses) {
      if (a_objClasses.Count>1) { return true; }
      // Reached only with at least one class, because the caller returns earlier on an empty list,
      // so index 0 exists.
      if (a_objClasses[0].HasChildren) { return true; }
      return false;
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_filter"></param>
    /// <param name="a_objClass"></param>
    private static void AppendObjectClasses(StringBuilder a_filter, LDAPObjectClass a_objClass) {

      a_filter.Append("(objectClass=");
      a_filter.Append(a_objClass.Name);
      a_filter.Append(")");

      if (a_objClass.HasChildren == false) { return; }
      // Recurses, so children and deeper descendants are appended flat into the same OR list as
      // their parent.
      a_objClass.Children.ForEach(cls => { AppendObjectClasses(a_filter, cls); }, false);
    }




    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_filter"></param>
    private static void AppendToSearchForContacts(StringBuilder a_filter) {
      a_filter.Append("objectClass=contact");
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_filter"></param>
    private static void AppendToSearchForUsers(StringBuilder a_filter) {
      // Normale Benutzer
      a_filter.Append("&(objectClass=user)");

      // Nur Accounts für Benutzer (sAMAccountType) SAM_NORMAL_USER_ACCOUNT 805306368 (Block 7) (technically speaking)
      a_filter.Append("(");
      // Completes the user branch as "&(objectClass=user)(sAMAccountType=805306368", leaving the
      // closing parenthesis to the caller.
      a_filter.Append(PropAccountType);
      a_filter.Append("=");
      a_filter.Append(SAM_NORMAL_USER_ACCOUNT);
      a_filter.Append(")");
    }

  }
}
