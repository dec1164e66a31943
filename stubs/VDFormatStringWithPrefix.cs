// Stand-in for the maker's VDir framework (CALBEREL.Atlas.VDir), which can't be had: a log
// message with the adapter's name in front.
using System;
using CALBEREL.Atlas.Resource;

namespace CALBEREL.Atlas.VDir
{
    public class VDFormatStringWithPrefix
    {
        private readonly ATResourceString m_message;
        private readonly Func<string>     m_prefix;

        public VDFormatStringWithPrefix(ATResourceString a_message, Func<string> a_prefix)
        {
            m_message = a_message;
            m_prefix  = a_prefix;
        }

        public override string ToString()
        {
            return m_prefix() + ": " + m_message;
        }
    }
}
