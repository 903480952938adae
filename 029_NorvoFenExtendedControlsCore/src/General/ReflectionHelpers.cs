/*
 * Extension methods that read and write properties and fields and call methods by name through
 * reflection, including non-public and static members. Lookup walks the runtime type and then each
 * base type, listing only the members each level declares, and matches names while ignoring case.
 * The first match wins, which is the most derived one. Unknown names are not errors: getters
 * return default(T), and SetField does nothing.
 */
namespace NorvoFen.ExtendedControls.Core.General
{
    public static class ReflectionHelpers
    {
        /// <summary>
        /// Unlike the other helpers, this one has no null check, so value must not be null.
        /// </summary>
        public static bool HasProperty(this object value, string propertyName)
        {
            var properties = getAllProperties(value.GetType());

            return properties.Any(p => string.Equals(p.Name, propertyName, StringComparison.InvariantCultureIgnoreCase));
        }

        public static T GetProperty<T>(this object value, string propertyName)
        {
            if (value == null)
            {
                return default(T);
            }

            var properties = getAllProperties(value.GetType());
            var prop = properties.FirstOrDefault(p => string.Equals(p.Name, propertyName, StringComparison.InvariantCultureIgnoreCase));
            if (prop != null)
            {
                var result = prop.GetValue(value);
                // The stored value must be a T; a null value with a value-type T fails at the
                // unboxing cast.
                return (T)result;
            }

            return default(T);
        }

        public static void SetField<T>(this object value, string fieldName, T fieldValue)
        {
            if (value == null)
            {
                return;
            }

            var fields = getAllFields(value.GetType());
            var fieldInfo = fields.FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.InvariantCultureIgnoreCase));
            // An unknown field name is ignored silently, and a value of the wrong type makes
            // SetValue throw.
            fieldInfo?.SetValue(value, fieldValue);
        }

        public static T GetField<T>(this object value, string fieldName)
        {
            if (value == null)
            {
                return default(T);
            }

            var fields = getAllFields(value.GetType());
            var fieldInfo = fields.FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.InvariantCultureIgnoreCase));
            // An unknown field name yields default(T), like GetProperty.
            return fieldInfo != null ? (T)fieldInfo.GetValue(value) : default(T);
        }

        public static void CallMethod(this object value, string methodName, params object[] parameters)
        {
            // Discards whatever the called method returns.
            CallMethod<object>(value, methodName, parameters);
        }

        /// <summary>
        /// Calls the first method of that name (any visibility, also on base classes) that takes
        /// as many parameters as given; an unknown name does nothing and yields default(T).
        /// </summary>
        public static T CallMethod<T>(this object value, string methodName, params object[] parameters)
        {
            if (value == null)
            {
                return default(T);
            }

            // Passing a literal null binds to the params array itself, so it is treated as no
            // arguments.
            parameters ??= Array.Empty<object>();
            for (var type = value.GetType(); type != null; type = type.BaseType)
            {
                // Only the name and the parameter count are matched, not the parameter types.
                // Among overloads with the same count, the one GetMethods lists first is called.
                var method = type.GetMethods(System.Reflection.BindingFlags.DeclaredOnly |
                                             System.Reflection.BindingFlags.Instance |
                                             System.Reflection.BindingFlags.Static |
                                             System.Reflection.BindingFlags.Public |
                                             System.Reflection.BindingFlags.NonPublic)
                    .FirstOrDefault(m => string.Equals(m.Name, methodName, StringComparison.InvariantCultureIgnoreCase) &&
                                         m.GetParameters().Length == parameters.Length);
                if (method != null)
                {
                    // Exceptions thrown by the called method come back wrapped in a
                    // TargetInvocationException.
                    return (T)method.Invoke(value, parameters);
                }
            }

            return default(T);
        }
        
        /// <summary>
        /// Recursion ends at the null BaseType of object. A private field of a base class and a
        /// same-named field in a derived class both appear, with the derived one first.
        /// </summary>
        private static IEnumerable<System.Reflection.FieldInfo> getAllFields(Type type)
        {
            if (type == null) return Array.Empty<System.Reflection.FieldInfo>();
            return type.GetFields(System.Reflection.
                BindingFlags.DeclaredOnly |
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic).Concat(getAllFields(type.BaseType));
        }

        /// <summary>
        /// Built the same way as getAllFields, so a property hidden with new is found in the
        /// derived class first.
        /// </summary>
        private static IEnumerable<System.Reflection.PropertyInfo> getAllProperties(Type type)
        {
            if (type == null) return Array.Empty<System.Reflection.PropertyInfo>();
            return type.GetProperties(System.Reflection.
                BindingFlags.DeclaredOnly |
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.GetProperty).Concat(getAllProperties(type.BaseType));
        }
    }
}
