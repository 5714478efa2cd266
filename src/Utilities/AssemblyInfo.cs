using System.Reflection;

namespace Mobster.Utilities
{
    /// <summary>
    /// The program's product name and version, read from its assembly attributes.
    /// </summary>
    public class AssemblyInfo
    {
        public static string Product
        {
            get { return Attribute<AssemblyProductAttribute>().Product; }
        }

        public static string InformationalVersion
        {
            get { return Attribute<AssemblyInformationalVersionAttribute>().InformationalVersion; }
        }

        static T Attribute<T>()
        {
            return (T)typeof(AssemblyInfo).Assembly.GetCustomAttributes(typeof(T), false)[0];
        }
    }
}
