using System;
using System.Reflection;

namespace Shared.UI.Forms
{
    /// <summary>
    /// Reaches the internal types and members of an assembly by name (FolderSelectDialog uses
    /// it for the Vista folder dialog inside System.Windows.Forms). Type names are given without
    /// the assembly's namespace; a nested type is named "Outer.Inner".
    /// </summary>
    internal class Reflector
    {
        #region Private Data
        private readonly string _strNamespace;
        private readonly System.Reflection.Assembly _asmb;
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        #endregion

        #region Constructors
        /// <param name="strNamespace">namespace of the types, also the name of the assembly loaded</param>
        public Reflector(string strNamespace)
        {
            _strNamespace = strNamespace;
            _asmb = null;
            foreach (AssemblyName aN in System.Reflection.Assembly.GetExecutingAssembly().GetReferencedAssemblies())
            {
                if (aN.FullName.StartsWith(strNamespace))
                {
                    _asmb = System.Reflection.Assembly.Load(aN);
                    break;
                }
            }
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// The type of that name, or null.
        /// </summary>
        public Type GetType(string typeName)
        {
            Type type = null;
            string[] names = typeName.Split('.');

            if (names.Length > 0)
                type = _asmb.GetType(_strNamespace + "." + names[0]);

            // Each further part names a type nested in the one before.
            for (int i = 1; i < names.Length && type != null; ++i)
            {
                type = type.GetNestedType(names[i], BindingFlags.NonPublic | BindingFlags.Public);
            }
            return type;
        }

        /// <summary>
        /// Creates an object of the named type with the constructor that takes the parameters.
        /// </summary>
        public object New(string name, params object[] parameters)
        {
            Type type = GetType(name);
            foreach (ConstructorInfo ci in type.GetConstructors(Flags))
            {
                try
                {
                    return ci.Invoke(parameters);
                }
                catch
                {
                    // not this constructor: try the next
                }
            }
            return null;
        }

        /// <summary>
        /// Calls a method of the object's own type.
        /// </summary>
        public object Call(object obj, string func, params object[] parameters)
        {
            return CallAs2(obj.GetType(), obj, func, parameters);
        }

        /// <summary>
        /// Calls a method as declared by the given type (a base class or an interface).
        /// </summary>
        public object CallAs(Type type, object obj, string func, params object[] parameters)
        {
            return CallAs2(type, obj, func, parameters);
        }

        /// <summary>
        /// As CallAs, with the parameters in an array that receives out and ref values.
        /// </summary>
        public object CallAs2(Type type, object obj, string func, object[] parameters)
        {
            MethodInfo methInfo = type.GetMethod(func, Flags);
            return methInfo.Invoke(obj, parameters);
        }

        /// <summary>
        /// The value of an enum member, by the names of the enum type and of the member.
        /// </summary>
        public object GetEnum(string typeName, string name)
        {
            Type type = GetType(typeName);
            FieldInfo fieldInfo = type.GetField(name);
            return fieldInfo.GetValue(null);
        }
        #endregion
    }
}
