/*
 * Marks an assembly as a beta build and detects such assemblies. The static constructor hooks
 * AppDomain.AssemblyLoad the first time the type is used, for instance when a handler is added to
 * betaAssemblyLoadedEvent. From then on, each newly loaded assembly carrying the attribute raises
 * that event. Assemblies loaded earlier are found only by isBetaAppDomain.
 */
using System;
using System.Reflection;

namespace IXRIRIO.PureBaseTools
{
    [AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = false)]
    public class BetaVersionAttribute : Attribute
    {
        static event EventHandler m_betaAssemblyLoadedEventHandler;
        public static event EventHandler betaAssemblyLoadedEvent {
            add {
                m_betaAssemblyLoadedEventHandler += value;
            }
            remove {
                m_betaAssemblyLoadedEventHandler -= value;
            }
        }

        static BetaVersionAttribute()
        {
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
        }

        static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            if (isAssemblyBeta(args.LoadedAssembly))
            {
                if (m_betaAssemblyLoadedEventHandler != null)
                {
                    // Sender is null and no arguments are passed, so handlers learn that a beta
                    // assembly arrived but not which one.
                    m_betaAssemblyLoadedEventHandler(null, EventArgs.Empty);
                }
            }
        }

        public static bool isAssemblyBeta(Assembly a_assembly)
        {
            object[] attrs = a_assembly.GetCustomAttributes(typeof(global::IXRIRIO.PureBaseTools.BetaVersionAttribute), false);
            return attrs.Length >= 1;
        }

        public static bool isBetaAppDomain()
        {
            Assembly[] arrAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in arrAssemblies)
            {
                // Assemblies whose names start with System, mscorlib or Microsoft are skipped
                // without reading their attributes.
                if( assembly.GetName().Name.StartsWith( "System" ) )
                    continue;
                if (assembly.GetName().Name.StartsWith("mscorlib"))
                    continue;
                if( assembly.GetName().Name.StartsWith( "Microsoft" ) )
                    continue;

                if (isAssemblyBeta(assembly))
                    return true;
            }
            return false;
        }
    }
}
