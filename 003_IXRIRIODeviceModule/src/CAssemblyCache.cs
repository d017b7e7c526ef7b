/*
 * Pairs a loaded Assembly with a Hashtable that callers fill. Each instance starts with its own
 * empty table, and both members can be replaced through their setters.
 */
namespace IXRIRIO.DeviceModule
{
    using System.Collections;
    using System.Reflection;

    [System.Runtime.InteropServices.ComVisible(false)]
    internal class CAssemblyCache
    {
        private Assembly m_Assembly;
        /// <summary>
        /// The table is untyped, so any key and value types are accepted and readers must cast what
        /// they take out.
        /// </summary>
        private Hashtable m_methodInfos = new Hashtable();

        public Assembly assembly
        {
            get
            {
                return this.m_Assembly;
            }
            set
            {
                this.m_Assembly = value;
            }
        }

        public Hashtable methodInfos
        {
            get
            {
                return this.m_methodInfos;
            }
            set
            {
                this.m_methodInfos = value;
            }
        }
    }
}
