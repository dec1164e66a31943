// Stand-in for the maker's logging framework (CALBEREL.Atlas.Log), which can't be had: only the
// members this library calls, plus one logger that writes the enabled levels to a TextWriter.
using System;
using System.IO;

namespace CALBEREL.Atlas.Log
{
    /// <summary>
    /// DEBUGHIGH is the more detailed level: a logger set to it writes DEBUG too.
    /// </summary>
    public enum ATLogLevel
    {
        DEBUG,
        DEBUGHIGH
    }

    public enum ATLogEventType
    {
        ERROR
    }

    public interface IATLoggingEx
    {
        bool IsLogEnabled(ATLogLevel a_level);
        void LOG_DEBUG(string a_source, object a_message);
        void LOG_DEBUGHIGH(string a_source, object a_message);
        void LOG_ERROR(ATLogEventType a_eventType, string a_source, object a_message);
    }

    /// <summary>
    /// Writes errors always and debug messages up to the given level, one line each.
    /// </summary>
    public class ATTextWriterLogger : IATLoggingEx
    {
        private readonly TextWriter m_writer;
        private readonly ATLogLevel m_level;

        public ATTextWriterLogger(TextWriter a_writer, ATLogLevel a_level)
        {
            m_writer = a_writer;
            m_level  = a_level;
        }

        public bool IsLogEnabled(ATLogLevel a_level)
        {
            return a_level <= m_level;
        }

        public void LOG_DEBUG(string a_source, object a_message)
        {
            Write(ATLogLevel.DEBUG, a_source, a_message);
        }

        public void LOG_DEBUGHIGH(string a_source, object a_message)
        {
            Write(ATLogLevel.DEBUGHIGH, a_source, a_message);
        }

        public void LOG_ERROR(ATLogEventType a_eventType, string a_source, object a_message)
        {
            WriteLine(a_eventType.ToString(), a_source, a_message);
        }

        private void Write(ATLogLevel a_level, string a_source, object a_message)
        {
            if (IsLogEnabled(a_level))
                WriteLine(a_level.ToString(), a_source, a_message);
        }

        private void WriteLine(string a_level, string a_source, object a_message)
        {
            lock (m_writer)
            {
                m_writer.WriteLine("{0} {1}: {2}", a_level, a_source, a_message);
            }
        }
    }
}
