/*
 * Reads identity values from an X509Certificate2: the Subject Alternative Name entries as a list,
 * and the subject's simple name. Both methods swallow every exception, so a null or unreadable
 * certificate gives an empty list or null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions
{
    public static class ExtensionsX509Certificate2
    {
        /// <summary>
        /// Extracts all Subject Alternative Names from a certificate
        /// </summary>
        public static List<string> GetSubjectAlternativeNamesValues(this X509Certificate2 a_certificate)
        {
            List<string> results = new List<string>();

            try
            {
                X509Extension sanExtension = a_certificate.Extensions["2.5.29.17"];
                if (sanExtension != null)
                {
                    // Format(true) renders one entry per line as type=value, so "DNS Name=host1"
                    // adds "host1"; a line whose value itself contains '=' splits into more than
                    // two parts and is skipped.
                    foreach (string line in sanExtension.Format(true).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = line.Split('=');
                        if (parts.Length == 2)
                        {
                            results.Add(parts[1].Trim());
                        }
                    }
                }
            } catch
            { }
            
            return results;
        }

        /// <summary>
        /// Extracts Subject of a certificate
        /// </summary>
        public static string GetSubjectValue(this X509Certificate2 a_certificate)
        {

            try
            {
                // The common name is the subject value: "CN=host, O=org" gives "host".
                return a_certificate.GetNameInfo(X509NameType.SimpleName, false);
            } catch { }
            return null;
 
        }

    }
}
