using System;
using System.DirectoryServices.Protocols;
using System.Threading;
using CALBEREL.Atlas.Security;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  public class DataSourceAvailability {
    public delegate void AvailabilityChecked(LdapDataSourceAvailability a_availability);

    public event AvailabilityChecked OnAvailabilityChecked;

    private Timer              m_checkConnectionTimer;
    internal const int         RetryIn2Seconds = 2000;
    internal AutoResetEvent    m_unitTestEventTimerClosed;

    private LdapConnectionFactory _connectionFactory;

    /// <summary>
    /// 
    /// </summary>
    public IConnectionParams ConnParams { get; set; }


    /// <summary>
    /// 
    /// </summary>
    public int RetryInXXXSeconds { private get; set; }


    public String LastError { get; private set; }

    //=== Functions  ==================================================================
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_availability"></param>
    private void FireOnCheckResultAvailability(LdapDataSourceAvailability a_availability) {
      if (OnAvailabilityChecked == null) { return; }

      OnAvailabilityChecked(a_availability);
    }


    /// <summary>
    /// 
    /// </summary>
    public DataSourceAvailability() : this(RetryIn2Seconds) {
    }



    /// <summary>
    /// 
    /// </summary>
    public DataSourceAvailability(int a_retryInXXXSeconds) {
      ConnParams     = null;
      RetryInXXXSeconds = a_retryInXXXSeconds;
      m_unitTestEventTimerClosed = new AutoResetEvent(false);
      _connectionFactory = new LdapConnectionFactory();
    }



    /// <summary>
    /// 
    /// </summary>
    public void Start() {
      if (m_checkConnectionTimer != null) { return; }

      try {
        m_checkConnectionTimer = new Timer(Retry2ConnectProc, null, RetryInXXXSeconds, RetryInXXXSeconds);
      } catch (Exception) {
      }
    }


    //=== Event-Functions =============================================================

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_val"></param>
    private void Retry2ConnectProc(Object a_val) {
      AuthenticationCallContext.DeleteContext();
      if (ConnParams==null) { return; }

      LastError = string.Empty;
      bool isCheckSuccessful = true;
      LdapConnection lc = null;
      try {
        lc = _connectionFactory.Create(ConnParams);
      } catch (VDAdapterLDAPBindException ex) {
        LastError = ex.ToString();
        isCheckSuccessful = false;
      } finally {
        if (lc!=null) { lc.Dispose(); }
      }

      if (isCheckSuccessful) {
        Stop();
        FireOnCheckResultAvailability(LdapDataSourceAvailability.Available);
      } else {
        FireOnCheckResultAvailability(LdapDataSourceAvailability.NotAvailable);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public void Stop() {
      if (m_checkConnectionTimer == null) { return; }

      try {
        m_checkConnectionTimer.Change(Timeout.Infinite, Timeout.Infinite);
        m_checkConnectionTimer.Dispose();
        m_checkConnectionTimer = null;

      } catch (Exception) {
      }

      SetUnitTestEventTimerClosed();
    }


    /// <summary>
    /// 
    /// </summary>
    private void SetUnitTestEventTimerClosed() {
#if UNITTEST
      if (m_unitTestEventTimerClosed != null) {
        m_unitTestEventTimerClosed.Set();
      }
#endif

    }
  }
}
