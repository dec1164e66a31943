/*
 * Named integer constants for LDAP result and error codes, so a numeric code such as
 * LdapException.ErrorCode or a cast ResultCode can be tested against a name instead of a literal.
 * The values are not contiguous, so not every number in the range has a name.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    /// <summary>
    /// Offical defined LDs Error Codes
    /// </summary>
    public static class LdapExceptionErrorCodes
    {
        #region error class codes

        /// <summary>
        /// Zero means success; every other value is a non-success code, though 0x5 and 0x6 report
        /// the answer of a compare request rather than a failure.
        /// </summary>
        public const int LDAP_SUCCESS = 0x0;
        public const int LDAP_OPERATIONS_ERROR = 0x1;
        public const int LDAP_PROTOCOL_ERROR = 0x2;
        public const int LDAP_TIMELIMIT_EXCEEDED = 0x3;
        public const int LDAP_SIZELIMIT_EXCEEDED = 0x4;
        public const int LDAP_COMPARE_FALSE = 0x5;
        public const int LDAP_COMPARE_TRUE = 0x6;
        public const int LDAP_STRONG_AUTH_NOT_SUPPORTED = 0x7;
        public const int LDAP_STRONG_AUTH_REQUIRED = 0x8;
        public const int LDAP_PARTIAL_RESULT = 0x9;
        public const int LDAP_REFERRAL = 0xA;
        public const int LDAP_ADMIN_LIMIT_EXCEEDED = 0xB;
        public const int LDAP_UNAVAILABLE_CRITICAL_EXTENSION = 0xC;
        public const int LDAP_CONFIDENTIALITY_REQUIRED = 0xD;
        public const int LDAP_SASLBIND_IN_PROGRESS = 0xE;
        /// <summary>
        /// 0xF (15) has no constant, and the next block starts at 0x10 = 16; a later gap runs from
        /// 0x16 to 0x1F.
        /// </summary>
        public const int LDAP_NO_SUCH_ATTRIBUTE = 0x10;
        public const int LDAP_UNDEFINED_TYPE = 0x11;
        public const int LDAP_INAPPROPRIATE_MATCHING = 0x12;
        public const int LDAP_CONSTRAINT_VIOLATION = 0x13;
        public const int LDAP_TYPE_OR_VALUE_EXISTS = 0x14;
        public const int LDAP_INVALID_SYNTAX = 0x15;
        /// <summary>
        /// 0x20 to 0x24 (32 to 36) concern the named entry, such as a DN that does not exist or
        /// cannot be parsed.
        /// </summary>
        public const int LDAP_NO_SUCH_OBJECT = 0x20;
        public const int LDAP_ALIAS_PROBLEM = 0x21;
        public const int LDAP_INVALID_DN_SYNTAX = 0x22;
        public const int LDAP_IS_LEAF = 0x23;
        public const int LDAP_ALIAS_DEREF_PROBLEM = 0x24;
        /// <summary>
        /// 0x30 to 0x36 (48 to 54) cover authentication and access failures; 0x31 = 49 is the code
        /// for a wrong user name or password.
        /// </summary>
        public const int LDAP_INAPPROPRIATE_AUTH = 0x30;
        public const int LDAP_INVALID_CREDENTIALS = 0x31;
        public const int LDAP_INSUFFICIENT_ACCESS = 0x32;
        public const int LDAP_BUSY = 0x33;
        public const int LDAP_UNAVAILABLE = 0x34;
        public const int LDAP_UNWILLING_TO_PERFORM = 0x35;
        public const int LDAP_LOOP_DETECT = 0x36;
        public const int LDAP_NAMING_VIOLATION = 0x40;
        public const int LDAP_OBJECT_CLASS_VIOLATION = 0x41;
        public const int LDAP_NOT_ALLOWED_ON_NONLEAF = 0x42;
        public const int LDAP_NOT_ALLOWED_ON_RDN = 0x43;
        public const int LDAP_ALREADY_EXISTS = 0x44;
        public const int LDAP_NO_OBJECT_CLASS_MODS = 0x45;
        public const int LDAP_RESULTS_TOO_LARGE = 0x46;
        public const int LDAP_AFFECTS_MULTIPLE_DSAS = 0x47;
        /// <summary>
        /// 0x50 = 80 is the last code here that a server itself returns.
        /// </summary>
        public const int LDAP_OTHER = 0x50;
        /// <summary>
        /// From 0x51 (81) on, the client library raises the codes itself, for example when the host
        /// cannot be reached (81) or a request times out (0x55 = 85).
        /// </summary>
        public const int LDAP_SERVER_DOWN = 0x51;
        public const int LDAP_LOCAL_ERROR = 0x52;
        public const int LDAP_ENCODING_ERROR = 0x53;
        public const int LDAP_DECODING_ERROR = 0x54;
        public const int LDAP_TIMEOUT = 0x55;
        public const int LDAP_AUTH_UNKNOWN = 0x56;
        public const int LDAP_FILTER_ERROR = 0x57;
        public const int LDAP_USER_CANCELLED = 0x58;
        public const int LDAP_PARAM_ERROR = 0x59;
        public const int LDAP_NO_MEMORY = 0x5a;
        public const int LDAP_CONNECT_ERROR = 0x5b;
        public const int LDAP_NOT_SUPPORTED = 0x5c;
        public const int LDAP_CONTROL_NOT_FOUND = 0x5d;
        public const int LDAP_NO_RESULTS_RETURNED = 0x5e;
        public const int LDAP_MORE_RESULTS_TO_RETURN = 0x5f;
        public const int LDAP_URL_ERR_NOTLDAP = 0x60;
        public const int LDAP_URL_ERR_NODN = 0x61;
        public const int LDAP_URL_ERR_BADSCOPE = 0x62;
        public const int LDAP_URL_ERR_MEM = 0x63;
        public const int LDAP_CLIENT_LOOP = 0x64;
        public const int LDAP_REFERRAL_LIMIT_EXCEEDED = 0x65;
        /// <summary>
        /// 0x70 to 0x76 (112 to 118) name failures in setting up the SSL layer.
        /// </summary>
        public const int LDAP_SSL_ALREADY_INITIALIZED = 0x70;
        public const int LDAP_SSL_INITIALIZE_FAILED = 0x71;
        public const int LDAP_SSL_CLIENT_INIT_NOT_CALLED = 0x72;
        public const int LDAP_SSL_PARAM_ERROR = 0x73;
        public const int LDAP_SSL_HANDSHAKE_FAILED = 0x74;
        public const int LDAP_SSL_GET_CIPHER_FAILED = 0x75;
        public const int LDAP_SSL_NOT_AVAILABLE = 0x76;
        public const int LDAP_NO_EXPLICIT_OWNER = 0x80;
        public const int LDAP_NO_LOCK = 0x81;

        #endregion
    }
}
